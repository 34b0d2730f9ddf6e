/*
 * Formats a level's price: "Бесплатно" when either the percent value or the cost is zero,
 * otherwise the percent (15 → "15%"), or, when the percent is null, the cost with its unit (200,
 * "руб" → "200 руб").
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace wpf_project.Converters
{
	public class LevelCostToLevelNameMultiConverter : IMultiValueConverter
	{
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			double? levelVaue = (double?)values[0];
			double? levelCost = (double?)values[1];
			var payUnit = values[2].ToString();

			if (levelVaue == 0 || levelCost == 0)
				return "Бесплатно";
			
			return levelVaue != null
				? $"{levelVaue}%"
				: $"{levelCost} {payUnit}";
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
