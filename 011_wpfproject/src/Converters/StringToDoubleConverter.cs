/*
 * Passes values through unchanged toward the target. On the way back it turns typed text into a
 * non-negative number, truncating extra decimals and capping the result. Any non-null
 * ConverterParameter keeps three decimals with a cap of 1,000,000,000; without one, two decimals
 * are kept and the cap is 1,000,000. Text that fails to parse gives 0.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace wpf_project.Converters
{
 
    internal class StringToDoubleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string stValue = value.ToString();

            double doubleValue;
            const int unlimitedValue = 1000000;

            if (parameter != null)
            {
                // Extra digits are cut off and dots are turned into the current culture's decimal
                // separator, e.g. "12.34567" becomes "12.345" (or "12,345"). Parsing uses the
                // current culture.
                if (stValue.IndexOf('.') > 0)
                {
                    if (stValue.Length - stValue.IndexOf('.') > 3)
                        stValue = stValue.Substring(0, stValue.IndexOf('.') + 4);

                    stValue = stValue.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                }

                // TryParse uses the current culture, which is why dots were first replaced with
                // its decimal separator.
                if (double.TryParse(stValue, out doubleValue))
                {
                    if (doubleValue > unlimitedValue*1000)
                        return unlimitedValue*1000;

                    // The cap is checked before Math.Abs, so negative input comes back as its
                    // absolute value; for example, "-5" gives 5.
                    return Math.Abs(doubleValue);
                }

                return 0;
            }

            // Only a dot after at least one character is handled. For "12.3456": 7 − 2 = 5 > 2, so
            // the text is cut to "12.34" and parses as 12.34.
            if (stValue.IndexOf('.') > 0)
            {
                if (stValue.Length - stValue.IndexOf('.') > 2)
                    stValue = stValue.Substring(0, stValue.IndexOf('.') + 3);

                stValue = stValue.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            }

            if (double.TryParse(stValue, out doubleValue))
            {
                if (doubleValue > unlimitedValue)
                    return unlimitedValue;

                return Math.Abs(doubleValue);
            }

            return 0;
        }
    }
}
