/*
 * Builds a WPF Rect from four multi-binding values, using the first two as its position and the
 * last two as its size, each rounded up to a whole number.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace wpf_project.Converters
{
    public class RectangleConverter : IMultiValueConverter
    {
        /// <summary>
        /// Сосчитать прямоугольник sqr*sqr
        /// </summary>
        /// <param name="values">мин. ширина, мин. высота, ширина экрана, высота экрана</param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any value that is not a double, such as an unset binding, falls back to 0 for the
            // position.
            double x = values[0] is double ? (double) values[0] : 0;
            double y = values[1] is double ? (double) values[1] : 0;

            // A missing size takes the unrounded position value, so 10.2, 5.5 and two non-double
            // values give Rect(11, 6, 11, 6).
            double sqrX = values[2] is double ? (double) values[2] : x;
            double sqrY = values[3] is double ? (double) values[3] : y;
            x = Math.Ceiling(x);
            y = Math.Ceiling(y);
            sqrX = Math.Ceiling(sqrX);
            sqrY = Math.Ceiling(sqrY);
            return new Rect(x, y, sqrX, sqrY);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // Conversion only goes from the bound values to the Rect.
            throw new NotSupportedException();
        }
    }
}
