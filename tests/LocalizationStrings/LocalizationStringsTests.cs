using System;
using System.Globalization;
using System.Reflection;
using System.Threading;
using Xunit;
using LocalizationStrings;

namespace Tests.LocalizationStrings
{
    public class LocalizationStringsTests
    {
        [Fact]
        public void EveryStringOfEveryClassResolvesUnderTheStartCulture()
        {
            // `TelteRio ru` sets the UI culture; no satellite assembly ships, so the neutral resources answer.
            var old = Thread.CurrentThread.CurrentUICulture;
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("ru");
            try
            {
                foreach (var type in new[] { typeof(ColumnName), typeof(DBActionAndStatus), typeof(ErrorList), typeof(AnalizerCN), typeof(CommonStrings), typeof(ControlsStrings) })
                    foreach (var p in type.GetProperties(BindingFlags.Public | BindingFlags.Static))
                        if (p.PropertyType == typeof(string))
                            Assert.False(string.IsNullOrEmpty((string)p.GetValue(null)), type.Name + "." + p.Name);
                Assert.Equal("Start correct order", DBActionAndStatus.ORDER_START_CORRECT);
                Assert.Equal("Enter a new password.", CommonStrings.CHANGE_PASSWORD_ERROR_2);
                Assert.Equal(615, Images.splash_2_0.Width);
                Assert.Equal("2 Hour. 05 Minute.", string.Format("{0} " + CommonStrings.HOUR + ". {1:00} " + CommonStrings.MINUTE + ".", 2, 5));
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = old;
            }
        }
    }
}
