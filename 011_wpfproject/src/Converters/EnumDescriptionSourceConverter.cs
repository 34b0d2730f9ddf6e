using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Data;
using LocalizationStrings;

namespace wpf_project.Converters
{
    /// <summary>
    ///     Конвертер значения Enum в пару КлючЗначение, необходим для ComboBox,
    ///     позволяет отображать Description атрибут значения Enum.
    /// </summary>
    public class EnumDescriptionSourceConverter : IValueConverter
    {
        # region Implementation of IValueConverter

        /// <summary>
        ///     Значение конвертера = коллекция KeyValuePair
        /// </summary>
        /// <param name="value">Значение Enum</param>
        /// <param name="targetType">тип Enum</param>
        /// <param name="parameter">null</param>
        /// <param name="culture">culture</param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter,
            CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }
            // A non-enum value passes through unchanged, so the binding still shows it.
            if (!value.GetType().IsEnum) return value;
            // Dictionaries are built once per enum type and cached; the cache is never cleared, so
            // a later culture change does not relabel a type already seen.
            if (!_localDictionaries.ContainsKey(value.GetType()))
                CreateDictionaries(value.GetType());
            // The result is the whole value-to-text table for the type, not the single value's
            // text, so it can feed a ComboBox item source.
            return _localDictionaries[value.GetType()].EnumDescriptions;
        }

        /// <summary>
        ///     Метод конвертации из коллекции KeyValuePair в Enum
        /// </summary>
        /// <param name="value">Значение конвертируемоего объекта</param>
        /// <param name="targetType">Тип возвращаемого объекта, тип Enum</param>
        /// <param name="parameter">null</param>
        /// <param name="culture">culture</param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter,
            CultureInfo culture)
        {
            if (value == null) return null;
            if (!targetType.IsEnum) return value;
            if (!_localDictionaries.ContainsKey(targetType))
                CreateDictionaries(targetType);
            // A raw int (for example a SelectedValue bound to the key) is cast straight to the
            // enum without a dictionary lookup.
            if (value.GetType() == typeof(int))
            {
                return Enum.ToObject(targetType, value);
            }
                if (value.GetType() == typeof(KeyValuePair<int, string>))
                {
                    var valueKeyPair = (KeyValuePair<int, string>)value;
                    var strValue = valueKeyPair.Value;
                    // The lookup goes by the displayed text, not by the pair's key, so the text
                    // must match a cached entry exactly or the indexer throws.
                    var intValue = _localDictionaries[targetType].EnumIntValues[strValue];

                    return Enum.ToObject(targetType, intValue);
                }
                // Any other value type is rejected rather than passed through.
                throw new Exception("Нет подходящего метода преобразования для " + value.GetType());
        }

        #endregion

        /// <summary>
        ///     Коллекция интерпретаций Enum значений, для кеширования.
        /// </summary>
        private readonly Dictionary<Type, LocalDictionaries> _localDictionaries =
            new Dictionary<Type, LocalDictionaries>();

        /// <summary>
        ///     Создает коллекию эквивалентных KeyValuePair значений для Enum, чтобы вытащить из локализации значения.
        /// </summary>
        /// <param name="e">тип интересуемого Enum</param>
        private void CreateDictionaries(Type e)
        {
            var localDicts = new LocalDictionaries();
            foreach (var value in Enum.GetValues(e))
            {
                // Each value's declared field is looked up by name to read its
                // DescriptionAttribute.
                var fi = value.GetType().GetField(value.ToString());

                var attributes = (DescriptionAttribute[])fi.GetCustomAttributes(
                    typeof(DescriptionAttribute), false);

                // Only a single Description attribute counts; with none, the enum member name is
                // shown.
                if (attributes.Length == 1)
                {
                    // The Description text is used as a resource key; when no resource exists, the
                    // key itself is shown.
                    string description = CommonStrings.ResourceManager.GetString(attributes[0].Description, CommonStrings.Culture);
                    if (description != null)
                    {
                        // Two members that share a numeric value or display text make Add throw,
                        // so both keys must be unique per enum.
                        localDicts.EnumDescriptions.Add((int)value, description);
                        localDicts.EnumIntValues.Add(description, (int)value);
                    }
                    else
                    {
                        localDicts.EnumDescriptions.Add((int)value, attributes[0].Description);
                        localDicts.EnumIntValues.Add(attributes[0].Description, (int)value);
                    }
                }
                else
                {
                    localDicts.EnumDescriptions.Add((int)value, value.ToString());
                    localDicts.EnumIntValues.Add(value.ToString(), (int)value);
                }
            }
            _localDictionaries.Add(e, localDicts);
        }
        /// <summary>
        ///     Класс словаря, закешированное значение конвертации.
        /// </summary>
        private class LocalDictionaries
        {
            public readonly Dictionary<int, string> EnumDescriptions =
                new Dictionary<int, string>();
            public readonly Dictionary<string, int> EnumIntValues =
                new Dictionary<string, int>();
        }
    }
}
