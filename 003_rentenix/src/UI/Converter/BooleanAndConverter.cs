/*
 * Combines multi-binding values with a logical AND: the result is false once any value is a
 * boolean false, and true otherwise. Converting back is not supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace rentenix.UI.Converter
{
    public class BooleanAndConverter : IMultiValueConverter
    {
        /// <summary>
        /// Приведение
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            foreach (object value in values)
            {
                // Non-boolean values, including null, are skipped, so both [true, null, "x"] and
                // an empty array yield true.
                if (value is bool && !(bool)value)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Обратное приведение
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("BooleanAndConverter is a OneWay converter.");
        }
    }
}
