using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CYVADEX.Core;
using CYVADEX.UserControls;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using CYVADEX.CYVADEX_MAP_Dispatcher;
using NewMapViewer;
using NewMapViewer.Abstract;
using NewMapViewer.Facade;
using NewMapViewer.MapWraps.Entities;
using SelneRio.ObjectImplementation;
using SysaZa;
using TelteRioServer;
using Xunit;

namespace Tests.Map
{
    [Collection("Global")]
    public class MapWindowTests
    {
        // Map: a free driver (his shift has no order) the top panel shows is marked on the
        // map window where his position is, the map centred on him; the window lists him and the
        // city's open order, and his last address as his pushed shift brings it.
        [Fact]
        public void AShownFreeDriverIsMarkedWhereHisPositionIsAndListed()
        {
            var server = new TelteRioServer.Server(new Dispatcher(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "demo.json"))));
            MapFileManager.MapFiles["55"] = new MapFileInfo { Id = "55", Name = MapTests.WriteSQLiteMap(), Key = "" };
            var shift = ListDriverShift.Get().Add(new DriverShift { Id = "ds55", DriverId = "d55", IdCity = "55" });
            var location = new DriverLocation(82.79, 54.8) { Id = "ds55" };
            ListDriverLocation.RemoveAll(); // the positions other tests left
            ListDriverLocation.Add(location);
            ListOrganization.AddAllowableOrganization(new AllowableOrganization { Id = "55", CityId = "55" });
            var order = new Order { Id = "o55", CityId = "55", OrganizationId = "55", Status = EnumOrderStatus.Accepted };
            _List_Orders.Add(order);
            try
            {
                Assert.True(Commander.Instance.Connect("127.0.0.1", server.Start(0)));
                Global.Commander = Commander.Instance;
                CESTMapInterface.InitMapForm();
                TopInfoPresenter.ShowDriverOnMap(shift);

                var window = (fSelneRio)typeof(CESTMapInterface).GetField("formMap", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                MapControl map = Find<MapControl>(window);
                var bitmap = new Bitmap(map.Width, map.Height);
                map.DrawToBitmap(bitmap, new Rectangle(0, 0, map.Width, map.Height));
                // the pin's tip stands on the driver's point, the middle of the map: its body just above
                Assert.Equal(Color.FromArgb(200, 30, 30).ToArgb(), bitmap.GetPixel(map.Width / 2, map.Height / 2 - 5).ToArgb());
                Assert.Equal(new[] { "(1)", "(1)" }, new[] { "tSL_CountDriverShift", "tSL_CountOrders" }.Select(n => ((ToolStripItem)typeof(fSelneRio).GetField(n, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window)).Text));

                // his shift pushed again (the link removes and adds it) with a new last address: the list shows it
                CESTMapInterface.ActivateFormMap(); // the window up, as the map button brings it
                ListDriverShift.Get().Remove(shift.Id);
                ListDriverShift.Get().Add(new DriverShift { Id = "ds55", DriverId = "d55", IdCity = "55", LastAddress = "ave. Park, 3" });
                object panel = typeof(fSelneRio).GetField("p_ucPanelDrivers", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
                Func<string> last = () => ((List<CGPSDriver>)panel.GetType().GetField("pLastDrivers", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel))
                    .Select(d => (string)typeof(CGPSDriver).GetField("sLastAdress", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(d)).SingleOrDefault();
                for (int i = 0; i < 100 && last() != "ave. Park, 3"; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
                Assert.Equal("ave. Park, 3", last());
            }
            finally
            {
                CESTMapInterface.Dispose();
                Commander.Instance.close();
                server.Stop();
                _List_Orders.Remove(order);
                ListOrganization.RemoveAllowableOrganization("55");
                ListDriverLocation.Remove(location);
                ListDriverShift.Get().Remove(shift.Id);
                MapFileManager.MapFiles.Remove("55");
            }
        }

        // Map: a busy driver's track, as "Show driver" draws it, leaves the map when a
        // new order's pickup is shown.
        [Fact]
        public void ANewOrdersPickupTakesTheDriversTrackOff()
        {
            MapFileManager.MapFiles["56"] = new MapFileInfo { Id = "56", Name = MapTests.WriteSQLiteMap(), Key = "" };
            try
            {
                CESTMapInterface.InitMapForm();
                CESTMapInterface.ShowPoint(new OrderAddress { Latitude = 54.8, Longitude = 82.79 }, "56");
                var window = (fSelneRio)typeof(CESTMapInterface).GetField("formMap", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                var drawn = (System.Collections.IList)typeof(MapAdapter).GetField("routeCache", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window.Map);
                CESTMapInterface.AddPolyline("0x03", new List<GeoPoint> { new GeoPoint(54.8, 82.79), new GeoPoint(54.801, 82.792) }, RouteType.Real);
                Assert.Equal(1, drawn.Count);
                CESTMapInterface.ShowPoint(new OrderAddress { Latitude = 54.801, Longitude = 82.792 }, "56");
                Assert.Equal(0, drawn.Count);
            }
            finally
            {
                CESTMapInterface.Dispose();
                MapFileManager.MapFiles.Remove("56");
            }
        }

        // Map: an order double-clicked in its list draws its driver's track; the part he
        // has travelled (the points with the order's status) too, not only the part still ahead.
        [Fact]
        public void ADoubleClickedOrderDrawsTheTrackItsDriverTravelled()
        {
            var server = Tests.Screens.ReportTests.LogIn();
            var polylines = (Dictionary<string, RouteWrap>)typeof(CESTMapInterface).GetField("polylines", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            try
            {
                Assert.Equal(0, Commander.Instance.action(new cyvadex.core.Commands.PCGetReference(JsonReferenceType.Order), true));
                using (var form = new Form())
                {
                    var list = new UC_OrdersList(_ET_OrderListType.DriverAssign) { Dock = DockStyle.Fill };
                    form.Controls.Add(list);
                    form.Show();
                    var grid = (DataGridView)typeof(UC_OrdersList).GetField("dGV_Orders", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list);
                    var row = grid.Rows.Cast<DataGridViewRow>().Single(x => ((Order)((EST_ObjectTag)x.Tag).Tag1).Id == "2"); // 101's order, two points on its way
                    grid.ClearSelection();
                    row.Selected = true;
                    typeof(UC_OrdersList).GetMethod("dGV_Orders_CellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { grid, new DataGridViewCellEventArgs(0, row.Index) });
                    Assert.Equal(new[] { 55.027, 55.031 }, polylines["0x01"].Points.Select(p => p.Lat));
                }
            }
            finally
            {
                CESTMapInterface.RemovePolyline("0x01");
                CESTMapInterface.RemovePolyline("0x02");
                _List_Orders.RemoveAll();
                Commander.Instance.close();
                server.Stop();
            }
        }

        // Map: a driver's card opened in the window's list stays open when his data is
        // pushed again, and shows the data pushed.
        [Fact]
        public void AnOpenedDriverCardStaysOpenAndShowsThePushedData()
        {
            using (var panel = new SysaZa.Controls.Containers.ucPanelDrivers())
            {
                FieldInfo cards = typeof(SysaZa.Controls.Containers.ucPanelDrivers).GetField("pListDriverCards", BindingFlags.NonPublic | BindingFlags.Instance);
                panel.RefreshDrivers(new List<CGPSDriver> { new CGPSDriver("North", "101", "Ivanov", "B101BB", 101, false) });
                ((List<SysaZa.Controls.Containers.CElemDrawForDriver>)cards.GetValue(panel)).Single().Expand = true;
                var pushed = new CGPSDriver("North", "101", "Ivanov", "B102BB", 101, false);
                panel.RefreshDrivers(new List<CGPSDriver> { pushed });
                var card = ((List<SysaZa.Controls.Containers.CElemDrawForDriver>)cards.GetValue(panel)).Single();
                Assert.Same(pushed, card.Driver);
                Assert.True(card.Expand);
            }
        }

        private static T Find<T>(Control _c) where T : Control
        {
            return _c as T ?? _c.Controls.Cast<Control>().Select(Find<T>).FirstOrDefault(x => x != null);
        }
    }
}
