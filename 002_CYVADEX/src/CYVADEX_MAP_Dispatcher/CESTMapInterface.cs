using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using NewMapViewer.Abstract;
using NewMapViewer.Facade;
using NewMapViewer.MapWraps.Entities;
using SelneRio.ObjectImplementation;
using SysaZa;
using SysaZa.Orders;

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
            // a city chosen in the window shows its drivers
            formMap.OnChangedMapId += _sMapId => Update(_sMapId, false);
            // pushed orders and shifts reach the window's lists as pushed positions do
            _List_Orders.OnChange += RefreshDrivers;
            ListDriverShift.Get().OnReceiveModify += (s, e) => RefreshDrivers();
            ListDriverShift.Get().OnReceiveAdd += (s, e) => RefreshDrivers(); // a pushed shift is removed and added again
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
        /// Shows the driver's city map, centred on the driver's mark with its caption.
        /// </summary>
        public static void ShowDriver(string _sDriverId, string _sCityId)
        {
            Run(() =>
            {
                if (!SelectCity(_sCityId))
                    return;
                Update(_sCityId, false);
                formMap.Map.ShowDriver(_sDriverId);
            });
        }

        /// <summary>
        /// Redraws the drivers' marks and the window's lists; called as a driver's position, a
        /// shift or an order arrives, on the link's thread.
        /// </summary>
        public static void RefreshDrivers()
        {
            fSelneRio f = formMap;
            if (f != null && !f.IsDisposed && f.IsHandleCreated)
                f.BeginInvoke((Action)(() => Run(() => Update(f.Map.MapId, false))));
        }

        /// <summary>
        /// The drivers' positions (kept by driver shift) as the map's drivers, each marked by its
        /// driver's id (as ShowDriver is given) and captioned with callsign, name and car; the
        /// window's list gets each one's card, kept by driver shift in _cards.
        /// </summary>
        private static List<IDriver> Drivers(Dictionary<string, CGPSDriver> _cards)
        {
            List<IDriver> drivers = new List<IDriver>();
            foreach (DriverLocation location in ListDriverLocation.FindAll())
            {
                DriverShift shift = ListDriverShift.Get().Find(location.Id);
                if (shift == null)
                    continue;
                GeoPoint point = new GeoPoint(location.Latitude, location.Longitude);
                long.TryParse(shift.DriverId, out long id);
                CGPSDriver card = new CGPSDriver(shift.Driver?.Office?.ShortName, shift.Driver?.CallsignName, shift.Driver?.prpFullName, shift.prpCarFull, id, false);
                card.SetStatusDriver(shift.DriverStatusId, shift.Area.Name, shift.AreaBeginDate ?? DateTime.MinValue, shift.NoAreaTime ?? DateTime.MinValue, null, null);
                card.SetStatusOrder((_e_OrderStatus)shift.OrderStatus, 0, 0, "", "", true, null, null, shift.LastAddress, null, null);
                card.SetPosition(point, location.LocDate, DateTime.Now);
                _cards[shift.Id] = card;
                // a shift with no running order (none yet, its last one closed or cancelled) is free;
                // a driver on a break (driver status 2, as the card reads it) is at lunch
                DriverStatus status = card.StatusDriver == _e_StatusDriver.Dinner ? DriverStatus.Lunch
                    : shift.OrderStatus == EnumOrderStatus.None || shift.OrderStatus == EnumOrderStatus.Close || shift.OrderStatus == EnumOrderStatus.Cancel ? DriverStatus.Free
                    : shift.OrderStatus == EnumOrderStatus.DriverArrive ? DriverStatus.Arrive
                    : shift.OrderStatus == EnumOrderStatus.Execute ? DriverStatus.Run : DriverStatus.Busy;
                drivers.Add(new DriverStub(shift.DriverId, point, status, shift.Driver + ", " + shift.prpCarFull));
            }
            return drivers;
        }

        public static void ShowPoint(OrderAddress _address, string _sCityId)
        {
            if (_address == null || !_address.IsCorrectCoords)
                return;
            GeoPoint point = new GeoPoint(_address.Latitude, _address.Longitude);
            orderLabels = new List<MapLabel> { new MapLabel(point, MarkerType.RouteStart, _address.ToString()) };
            orderRoutes = new List<RouteWrap>();
            polylines.Clear(); // a track shown before is another order's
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
            Dictionary<string, CGPSDriver> cards = new Dictionary<string, CGPSDriver>();
            formMap.Map.UpdateMapData(_sMapId, formMap.Map.MapType, Drivers(cards), orderLabels, routes, _bFitRoute && routes.Count > 0);
            // the window's lists: the drivers drawn and the city's open orders, each with its driver's card
            formMap.RefreshDrivers(cards.Values.ToList());
            formMap.RefresOrders(orderManager.GetActualOrders(_sMapId).Select(o => new COrder(o.Id, cards.TryGetValue(o.DriverShiftId, out CGPSDriver card) ? card : null,
                (_e_ServiceType)o.ServiceType, Enum.TryParse(o.ServiceImageType.ToString(), out _e_ServiceImageType image) ? image : _e_ServiceImageType.None,
                (_e_OrderStatus)o.Status, string.Join(" -> ", orderManager.GetAddressList(o).Select(a => a.ToString()).Where(a => a.Length > 0)))).ToList());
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
