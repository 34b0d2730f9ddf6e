using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using cyvadex.core.Data;
using cyvadex.core.Storages;
using CYVADEX.CYVADEX_MAP_Dispatcher;
using NewMapViewer;
using NewMapViewer.MapWraps.Entities;
using SysaZa;
using Xunit;

namespace Tests.Map
{
    [Collection("Global")]
    public class MapWindowTests
    {
        // Map (job 19): the driver the top panel shows is marked on the map window where his
        // position is, the map centred on him.
        [Fact]
        public void AShownDriverIsMarkedWhereHisPositionIs()
        {
            MapFileManager.MapFiles["55"] = new MapFileInfo { Id = "55", Name = MapTests.WriteSQLiteMap(), Key = "" };
            var shift = ListDriverShift.Get().Add(new DriverShift { Id = "ds55", DriverId = "d55", IdCity = "55" });
            var location = new DriverLocation(82.79, 54.8) { Id = "ds55" };
            ListDriverLocation.Add(location);
            try
            {
                CESTMapInterface.InitMapForm();
                CESTMapInterface.ShowDriver("d55", "55");

                var window = (fSelneRio)typeof(CESTMapInterface).GetField("formMap", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                MapControl map = Find<MapControl>(window);
                var bitmap = new Bitmap(map.Width, map.Height);
                map.DrawToBitmap(bitmap, new Rectangle(0, 0, map.Width, map.Height));
                // the pin's tip stands on the driver's point, the middle of the map: its body just above
                Assert.Equal(Color.FromArgb(200, 30, 30).ToArgb(), bitmap.GetPixel(map.Width / 2, map.Height / 2 - 5).ToArgb());
            }
            finally
            {
                CESTMapInterface.Dispose();
                ListDriverLocation.Remove(location);
                ListDriverShift.Get().Remove(shift.Id);
                MapFileManager.MapFiles.Remove("55");
            }
        }

        private static T Find<T>(Control _c) where T : Control
        {
            return _c as T ?? _c.Controls.Cast<Control>().Select(Find<T>).FirstOrDefault(x => x != null);
        }
    }
}
