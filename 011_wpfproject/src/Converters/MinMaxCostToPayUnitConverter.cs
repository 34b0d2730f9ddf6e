/*
 * Builds the minimum/maximum wording for a cost from values[1] (minimum), values[0] (maximum) and
 * values[3] (pay unit). A non-null values[2] is returned as text instead.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace wpf_project.Converters
{
	public class MinMaxCostToPayUnitConverter : IMultiValueConverter
	{
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			double? minCost = null;
			double? maxCost = null;
			if (values[1] != null)
				minCost = (double?) values[1];
			if (values[0] != null)
				maxCost = (double?) values[0];
			if (values[2] != null)
				return values[2].ToString();

			var payUnit = values[3].ToString();

			// && binds tighter than ||: this returns an empty string when both limits are null or
			// either is zero; otherwise one or both phrases follow.
			if (minCost == null && maxCost == null || minCost == 0 || maxCost == 0)
				return string.Empty;

			return maxCost == null
				? $"но не менее {minCost} {payUnit}"
				: minCost == null
					? $"но не более {maxCost} {payUnit}"
					: $"но не менее {minCost} {payUnit} " +
					  $"и не более {maxCost} {payUnit}";
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
