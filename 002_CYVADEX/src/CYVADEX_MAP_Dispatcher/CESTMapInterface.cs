using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using cyvadex.core.Data;
using NewMapViewer.Abstract;
using NewMapViewer.Facade;
using NewMapViewer.MapWraps.Entities;
using SysaZa;

namespace CYVADEX.CYVADEX_MAP_Dispatcher
{
    /// <summary>
    /// The dispatcher's side of the vector map window (006's fSelneRio): one window for the whole
    /// program, fed through its MapAdapter. The map of a city is the map file registered under the
    /// city id (MapFileManager). Every call does nothing while no window exists or no map of the
    /// city is loaded, so the callers need not check.
    /// </summary>
    public static class CESTMapInterface
    {
        private static fSelneRio formMap;
        private static readonly OrderManager orderManager = new OrderManager();
        // Named polylines (driver tracks) drawn over the order routes.
        private static readonly Dictionary<string, RouteWrap> polylines = new Dictionary<string, RouteWrap>();
        private static List<RouteWrap> orderRoutes = new List<RouteWrap>();
        private static List<MapLabel> orderLabels = new List<MapLabel>();

        /// <summary>
        /// True once the window exists and at least one city map is at hand.
        /// </summary>
        public static bool IsLoadMap
        {
            get { return formMap != null && !formMap.IsDisposed && MapFileManager.MapFiles.Count > 0; }
        }

        public static void InitMapForm()
        {
            if (formMap != null)
                return;
            formMap = new fSelneRio(MapFileManager.MapFiles);
            MapFileManager.MapFilesUpdate += (sender, e) => Run(() => formMap.AddMaps(MapFileManager.MapFiles));
        }

        public static void ActivateFormMap()
        {
            Run(() =>
            {
                if (formMap.WindowState == FormWindowState.Minimized)
                    formMap.WindowState = FormWindowState.Normal;
                formMap.Show();
                formMap.BringToFront();
            });
        }

        /// <summary>
        /// Gives the map back to the drivers' positions: the order's marks and route are taken off.
        /// </summary>
        public static void ActivateGPSNavigations()
        {
            ClearOrder();
        }

        public static void Hide()
        {
            Run(() => formMap.Hide());
        }

        public static void Dispose()
        {
            if (formMap == null)
                return;
            fSelneRio f = formMap;
            formMap = null;
            f.Map.Dispose();
            f.Dispose();
        }

        /// <summary>
        /// Marks the order's addresses and draws its route (asked from the server); the window is
        /// brought up when _bActivate is set.
        /// </summary>
        public static void ShowOrder(Order _order, bool _bActivate)
        {
            if (_order == null)
                return;
            Order order = orderManager.UpdateOrder(_order) ?? _order;
            SendCommandGetRoute(orderManager.GetAddressList(order), order.CityId, false);
            if (_bActivate)
                ActivateFormMap();
        }

        public static void ClearOrder()
        {
            orderRoutes = new List<RouteWrap>();
            orderLabels = new List<MapLabel>();
            Run(() => Update(formMap.Map.MapId, false));
        }

        /// <summary>
        /// Shows the driver's city map. No driver marks are put on the map (UpdateMapData is given
        /// none), so no mark is picked: the map's ShowDriver would match an order mark, whose ids
        /// are its places in the route ("0", "1", ...).
        /// </summary>
        public static void ShowDriver(string _sDriverId, string _sCityId)
        {
            Run(() => SelectCity(_sCityId));
        }

        public static void ShowPoint(OrderAddress _address, string _sCityId)
        {
            if (_address == null || !_address.IsCorrectCoords)
                return;
            GeoPoint point = new GeoPoint(_address.Latitude, _address.Longitude);
            orderLabels = new List<MapLabel> { new MapLabel(point, MarkerType.RouteStart, _address.ToString()) };
            Run(() =>
            {
                if (!SelectCity(_sCityId))
                    return;
                Update(_sCityId, false);
                formMap.Map.ShowPosition(point);
            });
        }

        public static void AddPolyline(string _sId, List<GeoPoint> _points, RouteType _type)
        {
            polylines[_sId] = new RouteWrap { Points = _points, Type = _type };
            Run(() => Update(formMap.Map.MapId, false));
        }

        public static void RemovePolyline(string _sId)
        {
            if (polylines.Remove(_sId))
                Run(() => Update(formMap.Map.MapId, false));
        }

        /// <summary>
        /// Asks the server for the route through the addresses (pc-get-distance) and draws it with
        /// a mark on each address: start, stops, finish. Addresses without coordinates are skipped;
        /// the window is brought up when _bActivate is set.
        /// </summary>
        public static void SendCommandGetRoute(List<OrderAddress> _addresses, string _sCityId, bool _bActivate)
        {
            if (formMap == null || _addresses == null)
                return;
            List<OrderAddress> located = _addresses.Where(a => a != null && a.IsCorrectCoords).ToList();
            orderLabels = located.Select((a, i) => new MapLabel(new GeoPoint(a.Latitude, a.Longitude),
                i == 0 ? MarkerType.RouteStart : (i == located.Count - 1 ? MarkerType.RouteFinish : MarkerType.RouteCheckpoint),
                a.ToString())).ToList();
            orderRoutes = new List<RouteWrap>();
            if (located.Count > 1)
            {
                MapRoute route = new MapRoute
                {
                    RouteType = RouteType.AllOptimalRoute,
                    TransitPoints = located.Select(a => new RoutePoint { Location = new GeoPoint(a.Latitude, a.Longitude) }).ToList()
                };
                orderRoutes = new RouteCreator().CreateRoutes(new List<MapRoute> { route }, _sCityId)
                    .Where(r => r.Points.Count > 0).ToList();
            }
            Run(() =>
            {
                if (SelectCity(_sCityId))
                    Update(_sCityId, true);
            });
            if (_bActivate)
                ActivateFormMap();
        }

        private static bool SelectCity(string _sCityId)
        {
            return formMap.TrySelectMap(_sCityId);
        }

        private static void Update(string _sMapId, bool _bFitRoute)
        {
            if (string.IsNullOrEmpty(_sMapId))
                return;
            List<RouteWrap> routes = orderRoutes.Concat(polylines.Values).ToList();
            formMap.Map.UpdateMapData(_sMapId, formMap.Map.MapType, null, orderLabels, routes, _bFitRoute && routes.Count > 0);
        }

        /// <summary>
        /// Runs the action on the window's thread; nothing without a window, and a map failure
        /// is logged, not passed on to the screen that asked.
        /// </summary>
        private static void Run(Action _action)
        {
            if (formMap == null || formMap.IsDisposed)
                return;
            try
            {
                if (formMap.InvokeRequired)
                    formMap.Invoke(_action);
                else
                    _action();
            }
            catch (Exception ex)
            {
                cyvadex.core.Utils.Global.Logger.MessageError("CESTMapInterface: " + ex.Message);
            }
        }
    }
}
