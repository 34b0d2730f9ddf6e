using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows.Data;
using wpf_project.core.mvvm.model;

namespace wpf_project.Converters
{
    /// <summary>
    /// Класс, определяющий ситуацию, в какой ситуации может быть "пустой" уровень сервиса.
    /// Это происходит когда в тарифном плане больше одного уровня.
    /// </summary>
    public class ServiceLevelAllowSetNullToVisibilityConverter : IMultiValueConverter
    {
        #region Implementation of IMultiValueConverter

        /// <summary>
        /// Converts source values to a value for the binding target. The data binding engine calls this method when it propagates the values from source bindings to the binding target.
        /// </summary>
        /// <returns>
        /// A converted value.If the method returns null, the valid null value is used.A return value of <see cref="T:System.Windows.DependencyProperty"/>.<see cref="F:System.Windows.DependencyProperty.UnsetValue"/> indicates that the converter did not produce a value, and that the binding will use the <see cref="P:System.Windows.Data.BindingBase.FallbackValue"/> if it is available, or else will use the default value.A return value of <see cref="T:System.Windows.Data.Binding"/>.<see cref="F:System.Windows.Data.Binding.DoNothing"/> indicates that the binding does not transfer the value or use the <see cref="P:System.Windows.Data.BindingBase.FallbackValue"/> or the default value.
        /// </returns>
        /// <param name="values">The array of values that the source bindings in the <see cref="T:System.Windows.Data.MultiBinding"/> produces. The value <see cref="F:System.Windows.DependencyProperty.UnsetValue"/> indicates that the source binding has no value to provide for conversion.</param><param name="targetType">The type of the binding target property.</param><param name="parameter">The converter parameter to use.</param><param name="culture">The culture to use in the converter.</param>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // values[0] must be the service level list and values[1] the tariff list; any other
            // type gives null, which leaves the target without a source.
            var serviseLevelSource = values[0] as ObservableCollection<ServiceLevelModel>;
            var tariffPlansSource = values[1] as ObservableCollection<TariffModel>;
            if (tariffPlansSource == null || serviseLevelSource == null)
                return null;

            // Считаем кол-во имеющихся уровней (без учета кнопки "добавить" )
            int levelsCount = 0;
            foreach (var tariffModel in tariffPlansSource)
            {
                // Rows with an empty id or the "addnew" placeholder are not counted as real
                // levels.
                if (!string.IsNullOrEmpty(tariffModel.ServiceLevelId) && !tariffModel.ServiceLevelId.Equals("addnew"))
                    levelsCount++;
            }
            // A new collection is returned here, so changes to the source list after this point do
            // not show up until the binding converts again.
            var collectionWithoutNullItem = new ObservableCollection<ServiceLevelModel>();
            // With zero or one real level the "addnew" item is filtered out, so the empty choice
            // cannot be picked.
            if (levelsCount < 2)
            {
                // Удаляем элемент с пустым значением в выходной коллекции, если уровень сервиса в тарифе единственный
                foreach (var item in serviseLevelSource)
                    if (!item.Id.Equals("addnew")) collectionWithoutNullItem.Add(item);
                return collectionWithoutNullItem;
            }
            // With two or more levels the original collection is returned as is, including the
            // empty item.
            return serviseLevelSource;
        }

        /// <summary>
        /// Converts a binding target value to the source binding values.
        /// </summary>
        /// <returns>
        /// An array of values that have been converted from the target value back to the source values.
        /// </returns>
        /// <param name="value">The value that the binding target produces.</param><param name="targetTypes">The array of types to convert to. The array length indicates the number and types of values that are suggested for the method to return.</param><param name="parameter">The converter parameter to use.</param><param name="culture">The culture to use in the converter.</param>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // The binding is one-way only.
            throw new NotSupportedException();
        }

        #endregion
    }
}
