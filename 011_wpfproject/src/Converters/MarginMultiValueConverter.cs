/*
 * Returns a left margin that centres a text label under one of count equal slots. The bound width
 * minus 380 is split by count and the slot width is clamped to 45–85. The label is measured with
 * FormattedText, and the result is a Thickness with a fixed top of 81.5.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace wpf_project.Converters
{
	public class MarginMultiValueConverter : IMultiValueConverter
	{
		private const double Min = 45.0;
		private const double Max = 85.0;

		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			double width = (double)values[0] - 380.0;
			int count = (int)values[1];
			int position = (int)values[2];

			// Подсчитываем ширину текста чтобы сделать отдуп от края
			var text = values[3].ToString();
			var typeface = new Typeface(values[4].ToString());
			double fontSize = (double) values[5];
			var ft = new FormattedText(text, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, typeface, fontSize, Brushes.Black);
			double textWidth = ft.Width;

			double width1 = width / count;
			// Example: width 780 and count 4 give 400/4 = 100, clamped to 85; position 2 with a
			// 35-wide text gives 170 + 25 − 2 = 193.
			width1 = width1 > Max ? Max : width1 < Min ? Min : width1;
			double left = width1 * position;//place
			left += (width1 - textWidth) / 2;

			return new Thickness(left - position, 81.5, 0, 0);
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
