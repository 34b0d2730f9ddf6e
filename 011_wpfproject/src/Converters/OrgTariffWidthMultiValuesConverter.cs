/*
 * Gives a column width by the rule MarginMultiValueConverter uses, so labels line up with their
 * columns. The bound width minus 380 is split by count and clamped to 45–85; for example, 500 and
 * 10 give 12, clamped to 45. When the TextBlock in values[2] shows "Бесплатно", 85 is used.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;

namespace wpf_project.Converters
{
	public class OrgTariffWidthMultiValuesConverter : IMultiValueConverter
	{
		private const double Min = 45.0;
		private const double Max = 85.0;

		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			if (((TextBlock) values[2]).Text.Equals("Бесплатно"))
				return Max;

			double width = (double) values[0] - 380.0;
			int count = (int) values[1];

			double result = width / count;

			return result > Max ? Max : result < Min ? Min : result;
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
