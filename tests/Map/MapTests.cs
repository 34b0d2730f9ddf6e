using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SQLite;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using NewMapViewer;
using NewMapViewer.Abstract;
using NewMapViewer.Facade;
using NewMapViewer.MapWraps.Entities;
using SelneRio.CoordinateScale;
using SelneRio.MathLibrary;
using SelneRio.TransportNet;
using WellKnow;
using Xunit;

namespace Tests.Map
{
    public class MapTests
    {
        [Fact]
        public void LocalNetworkFindsTheShortestRouteAlongEdgeDirections()
        {
            var net = new CTransportNetLocal();
            for (int id = 1; id <= 5; id++)
                net.AddVert(new CVertTransportNetLocal(id, new CLocalCoordinate(id * 100, 0)));
            void Edge(int from, int to, int length) =>
                net.ListEdges.AddEdge(new CEdgeTransportNetLocal(net.ListVerts.GetVertByID(from), net.ListVerts.GetVertByID(to), length, (byte)1));
            Edge(1, 2, 10); Edge(2, 4, 10); Edge(1, 3, 5); Edge(3, 4, 30); Edge(4, 1, 1);

            CRouteResult route = net.CalculateRoute(1, 4);
            Assert.Equal(_e_TypeResultCalculateRoute._e_Success, route.ResultCalculateRoute);
            Assert.Equal(new[] { 1, 2, 4 }, route.VertsRoute.ConvertAll(v => v.ID));
            Assert.Equal(20, route.LengthRoute);
            Assert.Equal(_e_TypeResultCalculateRoute._e_RouteNotFound, net.CalculateRoute(1, 5).ResultCalculateRoute);
            Assert.Equal(_e_TypeResultCalculateRoute._e_FinishNotFound, net.CalculateRoute(1, 9).ResultCalculateRoute);
        }

        [Fact]
        public void AnEmptyLocalNetworkFindsNeitherEnd()
        {
            Assert.Equal(_e_TypeResultCalculateRoute._e_StartAndFinishNotFound, new CTransportNetLocal().CalculateRoute(1, 2).ResultCalculateRoute);
        }

        // A road drawn across the view, both of its ends outside it, is in the view.
        [Fact]
        public void ASegmentAcrossTheViewCrossesIt()
        {
            var view = new CMapRect(0, 0, 100, 100);
            Assert.True(view.IsLineCrossingRect(new CLocalCoordinate(-50, 50), new CLocalCoordinate(150, 50)));
            Assert.False(view.IsLineCrossingRect(new CLocalCoordinate(-50, 150), new CLocalCoordinate(150, 150)));
        }

        [Fact]
        public void WktTextRoundTrips()
        {
            string multiLine = "MULTILINESTRING((1 2, 3 4), (5 6, 7 8))";
            string multiPolygon = "MULTIPOLYGON(((0 0, 4 0, 4 4, 0 0), (1 1, 2 1, 1 1)), ((10 10, 11 10, 10 10)))";
            Assert.Equal(multiLine, WktEncoder.Encode(WktDecoder.Parse(multiLine)));
            Assert.Equal(multiPolygon, WktEncoder.Encode(WktDecoder.Parse(multiPolygon)));
        }

        [Fact]
        public void WktFractionsRoundTripWhereTheCultureWritesADecimalComma()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE"); // decimal comma, period between thousands
            try
            {
                string multiLine = "MULTILINESTRING((82.5 54.75, 82.625 54.8))";
                Assert.Equal(multiLine, WktEncoder.Encode(WktDecoder.Parse(multiLine)));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        /// <summary>A SQLite map with its start info and a two-edge road network.</summary>
        internal static string WriteSQLiteMap()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
            using (var connection = new SQLiteConnection("Data Source=" + path))
            {
                connection.Open();
                var command = connection.CreateCommand();
                command.CommandText = @"CREATE TABLE start_info (info TEXT);
                    CREATE TABLE transport_net_vertex (id INTEGER, x INTEGER, y INTEGER);
                    CREATE TABLE transport_net_edge (id INTEGER, start_id INTEGER, finish_id INTEGER, cost INTEGER, road_type INTEGER);
                    INSERT INTO transport_net_vertex VALUES (1, 50000000, -610000000), (2, 50100000, -610000000), (3, 50100000, -610100000);
                    INSERT INTO transport_net_edge VALUES (1, 1, 2, 40, 4), (2, 2, 3, 50, 4);
                    INSERT INTO start_info VALUES (@info);";
                command.Parameters.AddWithValue("@info", "{\"MapId\":\"55\",\"MapName\":\"Testcity\",\"MapVersion\":\"1.2\",\"UTMZone\":43,"
                    + "\"MinX\":50000000,\"MaxX\":50100000,\"MinY\":-610100000,\"MaxY\":-610000000}");
                command.ExecuteNonQuery();
            }
            return path;
        }

        [Fact]
        public void SQLiteMapFileIsRegisteredWithItsInfo()
        {
            var manager = new MapManager();
            manager.Register("55", new MapFileInfo { Id = "55", Name = WriteSQLiteMap(), Key = "" });

            Assert.True(manager.IsRegistered("55"));
            Assert.Equal("Testcity ver.1.2", manager.GetMapInfo("55").ToString());
        }
    

        [Fact]
        public void AnOrderRouteFarOffTheMapStillShowsItsMarks()
        {
            var view = new View();
            var map = new MapAdapter { MapView = view };
            map.RegisterMap(new MapFileInfo { Id = "55", Name = WriteSQLiteMap(), Key = "" });
            // 2500 km west of the map: beyond the local units of its projection
            var points = new List<GeoPoint> { new GeoPoint(55.75, 37.6), new GeoPoint(55.76, 37.62) };
            map.UpdateMapData("55", MapType.VectorESM, null, new[] { new MapLabel(points[0], MarkerType.RouteStart, "A"), new MapLabel(points[1], MarkerType.RouteFinish, "B") },
                new[] { new RouteWrap { Points = points, Type = RouteType.AllOptimalRoute } }, true);

            var bitmap = new Bitmap(200, 200);
            view.MapControl.DrawToBitmap(bitmap, new Rectangle(0, 0, 200, 200));
            int pin = Color.FromArgb(200, 30, 30).ToArgb();
            Assert.Contains(pin, Enumerable.Range(0, 200 * 200).Select(i => bitmap.GetPixel(i % 200, i / 200).ToArgb()));
        }

        // Map: a route fitted to the view leaves room for its pins and their captions:
        // the start pin of a short route from north-east to south-west (the map's grid is turned
        // against the meridians), standing on the route's top right corner, is drawn whole with
        // its caption, which stands right of it.
        [Fact]
        public void AFittedRouteShowsItsPinsAndCaptionsWhole()
        {
            var view = new View();
            view.MapControl.Size = new Size(400, 300);
            var map = new MapAdapter { MapView = view };
            map.RegisterMap(new MapFileInfo { Id = "55", Name = WriteSQLiteMap(), Key = "" });
            var points = new List<GeoPoint> { new GeoPoint(54.805, 82.798), new GeoPoint(54.8, 82.79) };
            map.UpdateMapData("55", MapType.VectorESM, null, new[] { new MapLabel(points[0], MarkerType.RouteStart, "sq. Station, 1") },
                new[] { new RouteWrap { Points = points, Type = RouteType.AllOptimalRoute } }, true);

            var bitmap = new Bitmap(400, 300);
            view.MapControl.DrawToBitmap(bitmap, new Rectangle(0, 0, 400, 300));
            var pixels = Enumerable.Range(0, 400 * 300).Select(i => new { X = i % 400, Y = i / 400, C = bitmap.GetPixel(i % 400, i / 400).ToArgb() }).ToList();
            int pin = Color.FromArgb(200, 30, 30).ToArgb();
            Assert.True(pixels.First(p => p.C == pin).Y > 0, "the pin is cut at the top edge");
            int caption = Color.FromArgb(240, 247, 252).ToArgb(); // its box's fill over the map
            Assert.True(pixels.First(p => p.C == caption).Y > 1, "the caption is cut at the top edge");
            Assert.True(pixels.Where(p => p.C == caption).Max(p => p.X) < 398, "the caption is cut at the right edge");
        }

        // Map: an order's route fitted to the view is drawn at least 10 px wide (its
        // fill 6 px) however far out the view is, so its fill shows along it.
        [Fact]
        public void AFittedRouteIsDrawnWideEnoughToSee()
        {
            var view = new View();
            view.MapControl.Size = new Size(400, 300);
            var map = new MapAdapter { MapView = view };
            map.RegisterMap(new MapFileInfo { Id = "55", Name = WriteSQLiteMap(), Key = "" });
            var points = new List<GeoPoint> { new GeoPoint(54.805, 82.798), new GeoPoint(54.8, 82.79) };
            map.UpdateMapData("55", MapType.VectorESM, null, null, new[] { new RouteWrap { Points = points, Type = RouteType.AllOptimalRoute } }, true);

            var bitmap = new Bitmap(400, 300);
            view.MapControl.DrawToBitmap(bitmap, new Rectangle(0, 0, 400, 300));
            int fill = Color.FromArgb(116, 188, 87).ToArgb();
            Assert.True(Enumerable.Range(0, 400 * 300).Count(i => bitmap.GetPixel(i % 400, i / 400).ToArgb() == fill) > 100, "the route is too thin to see");
        }

        // Map: a driver's caption shows on the vector map while the mouse is over his
        // pin (as on the tile maps), and goes when the mouse leaves it.
        [Fact]
        public void ADriversCaptionShowsWhileTheMouseIsOverHisPin()
        {
            var view = new View();
            var map = new MapAdapter { MapView = view };
            map.RegisterMap(new MapFileInfo { Id = "55", Name = WriteSQLiteMap(), Key = "" });
            var point = new GeoPoint(54.8, 82.79);
            map.UpdateMapData("55", MapType.VectorESM, new IDriver[] { new DriverStub("7", point, DriverStatus.Free, "Ivanov Ivan") }, null, null, false);
            map.ShowPosition(point);
            Func<int, int, int> captionAfterMove = (x, y) =>
            {
                typeof(System.Windows.Forms.Control).GetMethod("OnMouseMove", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(view.MapControl, new object[] { new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.None, 0, x, y, 0) });
                var bitmap = new Bitmap(200, 200);
                view.MapControl.DrawToBitmap(bitmap, new Rectangle(0, 0, 200, 200));
                return bitmap.GetPixel(125, 55).ToArgb(); // inside the caption's box, up right of the pin
            };
            int plain = captionAfterMove(0, 0);
            Assert.NotEqual(plain, captionAfterMove(100, 90));
            Assert.Equal(plain, captionAfterMove(150, 150));
        }

        class View : IMapView
        {
            public MapControl MapControl { get; } = new MapControl { Size = new Size(200, 200) };
        }

        [Fact]
        public void VectorMapDrawsADriverPinOnItsPoint()
        {
            var view = new View();
            var map = new MapAdapter { MapView = view };
            map.RegisterMap(new MapFileInfo { Id = "55", Name = WriteSQLiteMap(), Key = "" });
            var point = new GeoPoint(54.8, 82.79);
            map.UpdateMapData("55", MapType.VectorESM, new IDriver[] { new DriverStub("7", point, DriverStatus.Free, "7") }, null, null, false);
            map.ShowPosition(point);

            var bitmap = new Bitmap(200, 200);
            view.MapControl.DrawToBitmap(bitmap, new Rectangle(0, 0, 200, 200));
            // The pin's tip stands on the point, now the centre of the view: its body is just above.
            int pin = Color.FromArgb(200, 30, 30).ToArgb();
            Assert.Equal(pin, bitmap.GetPixel(100, 95).ToArgb());
            Assert.NotEqual(pin, bitmap.GetPixel(100, 105).ToArgb());
            Assert.NotEqual(pin, bitmap.GetPixel(130, 95).ToArgb());
        }

        // A street takes a second named building, and holds its buildings by id.
        [Fact]
        public void AStreetTakesASecondBuilding()
        {
            var street = new NewMapViewer.Model.ESMParser.CAdressStreet("1", "Lenina", "pr", "", "", "Testcity");
            street.AddBuildingAdressInStreet(2, "12A", null);
            street.AddBuildingAdressInStreet(1, "3", null);
            Assert.Equal(new[] { "3", "12A" }, street.ToArray());
        }

        // A click a pixel off a drawn polyline picks it; one on its line's run past its end does not.
        [Fact]
        public void AClickNextToAPolylinePicksIt()
        {
            var line = new SelneRio.GraphicImplementation.CObjectDrawPrimitivePolyline(1);
            line.AddPointInPolyline(new CLocalCoordinate(0, 0));
            line.AddPointInPolyline(new CLocalCoordinate(100, 30));
            var coords = new COperationAboveCoords(new CLocalCoordinate(0, 0), 1);
            Assert.True(line.IsPointInObject(new CLocalCoordinate(50, 16), coords));
            Assert.False(line.IsPointInObject(new CLocalCoordinate(200, 60), coords));
        }

        // The centre of a drawing skips a primitive that has no points yet; with no points at all it is not defined.
        [Fact]
        public void ADrawingsCentreSkipsAPrimitiveWithoutPoints()
        {
            var drawing = new SelneRio.GraphicImplementation.CDrawImplementation();
            drawing.AddObjectDrawImpl(new SelneRio.GraphicImplementation.CObjectDrawPrimitivePolyline(1));
            Assert.Null(drawing.GetCenter());
            var line = new SelneRio.GraphicImplementation.CObjectDrawPrimitivePolyline(2);
            line.AddPointInPolyline(new CLocalCoordinate(10, 20));
            line.AddPointInPolyline(new CLocalCoordinate(30, 40));
            drawing.AddObjectDrawImpl(line);
            CLocalCoordinate centre = drawing.GetCenter();
            Assert.Equal(new[] { 20, 30 }, new[] { centre.X, centre.Y });
        }

        // A label drawn on a segment that runs right to left stands on that segment.
        [Fact]
        public void ALabelOnASegmentRunningLeftIsDrawnAlongIt()
        {
            var bitmap = new Bitmap(300, 100);
            using (var g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                var coords = new COperationAboveCoords(new CLocalCoordinate(0, 0), 1);
                var label = new SelneRio.GraphicImplementation.CObjectDrawPrimitiveTextLabel(1, new CLocalCoordinate(200, 50), "Lenina",
                    new SelneRio.Collections.TextFonts.CFontMap(1, 14, "Arial", FontStyle.Regular), Color.Black, g, coords);
                label.AddPointInPolyline(new CLocalCoordinate(60, 50), g, coords);
                label.Draw(g, coords, Brushes.Black, Pens.Black, new CMapRect(0, 0, 300, 100));
            }
            AssertTextOnlyOnTheSegment(bitmap);
        }

        /// <summary>The text of a label drawn on the segment from (200, 50) to (60, 50) inks that segment and nothing right of it.</summary>
        static void AssertTextOnlyOnTheSegment(Bitmap bitmap)
        {
            Func<int, int, bool> inked = (from, to) => Enumerable.Range(from, to - from).Any(x => Enumerable.Range(0, 100).Any(y => bitmap.GetPixel(x, y).R < 128));
            Assert.True(inked(60, 200), "no text on the segment");
            Assert.False(inked(205, 300), "text right of the segment");
        }

        // So is a two-point label of the vector map whose second point lies left of its first.
        [Fact]
        public void AVectorMapLabelRunningLeftIsDrawnAlongIt()
        {
            var assembly = typeof(MapAdapter).Assembly;
            Type labelType = assembly.GetType("NewMapViewer.Model.Storage.CYVADEX.TextLabel");
            var labels = Array.CreateInstance(labelType, 1);
            labels.SetValue(Activator.CreateInstance(labelType, 1, "Lenina", 3000, new[] { new Point(200, 50), new Point(60, 50) }), 0);
            object overlay = Activator.CreateInstance(assembly.GetType("NewMapViewer.Model.VectorMap.CYVADEX.TextLabelOverlay"), labels);
            var bitmap = new Bitmap(300, 100);
            using (var g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                overlay.GetType().GetMethod("Render").Invoke(overlay, new object[] { g, new Rectangle(0, 0, 300, 100), 1.0 });
            }
            AssertTextOnlyOnTheSegment(bitmap);
        }

        // A branch whose stored address the map's catalogue no longer holds loads without it, and is written again.
        [Fact]
        public void ABranchLoadsWithoutAnAddressTheCatalogueNoLongerHolds()
        {
            var map = new SelneRio.CMap(new System.Windows.Forms.Panel(), new CLocalCoordinate(0, 0), 1, "Testcity", "Test", "1.0");
            typeof(SelneRio.CMap).GetField("pAdressCatalogue", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .SetValue(map, new SelneRio.AddressList.CAdressCatalogue("Testcity", map));
            var branch = new SelneRio.OrganizationList.CBranch(null, "", null);
            branch.AddAdress(new SelneRio.AddressList.CAdressBuilding(5, "3", null, null));

            var loaded = SelneRio.OrganizationList.CBranch.LoadFromBuffer(null, map, branch.GetBytes(), 0, out int length);
            Assert.Equal("", loaded.GetAdressesLine());
            Assert.Equal(length - 4, loaded.GetBytes().Length); // the same record less the address's ID
        }

        // An organization in two sections names both.
        [Fact]
        public void AnOrganizationNamesEachOfItsSections()
        {
            var organization = new SelneRio.OrganizationList.COrganization(1, "Cafe Luna");
            organization.AddParent(new SelneRio.OrganizationList.CLevelHeading(1, "Cafes", null));
            organization.AddParent(new SelneRio.OrganizationList.CLevelHeading(2, "Restaurants", null));
            Assert.Equal("Cafes, Restaurants", organization.GetParentLevelsString());
        }
    }
}
