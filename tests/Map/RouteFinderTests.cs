using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CYVADEX.App;
using CYVADEX.Core;
using CYVADEX.CYVADEX_MAP_Dispatcher;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Utils;
using NewMapViewer.Abstract;
using TelteRioServer;
using Xunit;

namespace Tests.Map
{
    [Collection("Global")]
    public class RouteFinderTests
    {
        // The route of an order comes from the server; asked again once the server is gone, it is no
        // route: the earlier one is not shown again.
        [Fact]
        public void TheRouteOfAnOrderComesFromTheServer()
        {
            var server = new TelteRioServer.Server(new Dispatcher(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "demo.json"))));
            try
            {
                try { Global.Logger.ToString(); } catch { Global.Logger = new _T_Log(); }
                Assert.True(Commander.Instance.Connect("127.0.0.1", server.Start(0)));
                Global.Commander = Commander.Instance;
                _T_ORACLE_CON.sLogin = "dispatcher";
                _T_ORACLE_CON.sPassword = "demo";
                Assert.Equal(0, Commander.Instance.action(new PCGetSalt { Login = "dispatcher" }, true));
                Assert.Equal(0, Commander.Instance.action_Login("dispatcher", _T_ORACLE_CON.sPasswordHash, "1", out JsonCommandResult r));
                var points = new[] { new GeoPoint(55.025, 82.908), new GeoPoint(55.045, 82.94) };
                var finder = new DSRouteFinder();
                var stops = points.Select(p => new RoutePoint { Location = p }).ToList();
                List<GeoPoint> route = finder.FindRoute(stops, "1");
                Assert.Equal(points.Select(p => p.Lat + " " + p.Lng), route.Select(p => p.Lat + " " + p.Lng));
                Commander.Instance.close();
                Assert.Empty(finder.FindRoute(stops, "1"));
            }
            finally
            {
                Commander.Instance.close();
                server.Stop();
            }
        }
    }
}
