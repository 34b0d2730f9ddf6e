using System.IO;
using rentenix.UI.Model;
using Xunit;

namespace Tests.Wpf
{
    public class DisplaySettingsTests
    {
        [Fact]
        public void FontSizeIsSavedAndReloadedWithinTwelveToTwenty()
        {
            string file = Path.GetTempFileName();
            try
            {
                var settings = new DisplaySettingsModel(file) { FontSize = 17 };
                settings.Save();
                Assert.Equal(17, new DisplaySettingsModel(file).FontSize);

                settings.FontSize = 25;
                settings.Save();
                Assert.Equal(20, new DisplaySettingsModel(file).FontSize);

                File.WriteAllText(file, "{\"FontSize\": 5}");
                Assert.Equal(12, new DisplaySettingsModel(file).FontSize);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
