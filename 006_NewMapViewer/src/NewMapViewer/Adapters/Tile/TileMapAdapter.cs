/*
 * Connects the domain's drivers, labels and routes to a tile map control through a
 * ControlController, and exposes it as IMap and IMapCore. Assigning View creates the controller on
 * first use and configures it once, when the first non-null view arrives. That setup registers the
 * overlays and fills the two marker-image dictionaries, so View must be set before Position,
 * Provider, zoom or refresh calls. RefreshDrivers, RefreshLabels and RefreshRoutes each clear one
 * overlay and rebuild it from the given list. Most failures are written to the console instead of
 * being thrown to the caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using NewMapViewer.Abstract;
using NewMapViewer.Facade;
using NewMapViewer.MapWraps;
using NewMapViewer.MapWraps.Entities;
using NewMapViewer.Model.VectorMap.CYVADEX.Projection;
using SmartMap;
using SmartMap.MapProviders;
using SmartMap.WindowsForms;
using SmartMap.WindowsForms.Markers;
using System.Collections.ObjectModel;
using NewMapViewer.Model;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace NewMapViewer.Adapters.Tile
{
    public class TileMapAdapter : IMapCore, IMap
    {

        #region Variables
        /// <summary>
        /// Stays null until View is first assigned. Members that dereference it, such as Provider,
        /// Position, VisibleRect, MapType and the zoom methods, need a view to have been set first.
        /// </summary>
        private ControlController controlController;
        /// <summary>
        /// Set at the start of InitControlController, so a later non-null view only swaps the
        /// control and does not reapply defaults or add the overlays a second time.
        /// </summary>
        private bool controllerInitialized;

        private IMapView _mapView;
        /// <summary>
        /// Serialises RefreshLabels and RefreshRoutes against each other. RefreshDrivers and
        /// ShowMarker do not take this lock.
        /// </summary>
        private object refreshLocker = new object();

        /// <summary>
        /// InitControlController adds these to the controller in the order routes, polygons,
        /// objects, balloons, cars, top. Drivers go into cars, labels into objects and routes into
        /// routes.
        /// </summary>
        internal CacheMapOverlay top = new CacheMapOverlay();
        internal CacheMapOverlay objects = new CacheMapOverlay("objects");
        internal CacheMapOverlay routes = new CacheMapOverlay("routes");
        internal CacheMapOverlay polygons = new CacheMapOverlay("polygons");
        internal CacheMapOverlay balloons = new CacheMapOverlay("balloons");
        internal CacheMapOverlay cars = new CacheMapOverlay("cars");

        /// <summary>
        /// statusType picks a driver marker's image by DriverStatus, and markerTypes picks a
        /// label's image by MarkerType. Both are empty until InitMarkerTypes runs, and a missing
        /// key throws KeyNotFoundException, which the callers catch and log.
        /// </summary>
        Dictionary<DriverStatus, CacheMapMarkerGoogleType> statusType = new Dictionary<DriverStatus, CacheMapMarkerGoogleType>();
        Dictionary<MarkerType, CacheMapMarkerGoogleType> markerTypes = new Dictionary<MarkerType, CacheMapMarkerGoogleType>();

        #endregion

        #region Constructors

        #endregion

        #region Openstreetmap Properties

        public CacheMapProvider Provider
        {
            get
            {
                return controlController.MapProvider;
            }

            set
            {
                controlController.MapProvider = value;
                // Writes the current centre back through the Position setter, so the controller
                // receives it again after the provider has changed.
                Position = new GeoPoint(Position.Lat, Position.Lng);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Rebuilds the cars overlay from the list. A driver whose tooltip was pinned before the
        /// refresh (for example by ShowMarker) stays pinned if its Id appears again. Example: if
        /// "7" was pinned, new drivers "7" and "9" get Always and OnMouseOver.
        /// </summary>
        public void RefreshDrivers(List<IDriver> driverList)
        {
            try
            {
                // The pinned ids are collected before ClearMarkers, because clearing discards the
                // markers that hold that tooltip state.
                HashSet<String> selected = new HashSet<string>();
                foreach (CacheMapMarker marker in cars.Markers){
                    if (marker.ToolTipMode == MarkerTooltipMode.Always){
                        selected.Add(marker.Id);
                    }
                }

                cars.ClearMarkers();

                // A null list leaves the overlay empty rather than failing.
                if (driverList == null)
                    return;

                foreach (IDriver driver in driverList)
                {
                    MarkerTooltipMode tooltipMode = selected.Contains(driver.Id) ? MarkerTooltipMode.Always : MarkerTooltipMode.OnMouseOver;
                    // AddDriver catches its own failures, so one bad driver is skipped and the
                    // remaining drivers are still added.
                    AddDriver(driver, tooltipMode);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Marker ids are the label's index in the list as a string: three labels get "0", "1",
        /// "2". A label whose Type is not in markerTypes throws, which ends the loop: labels before
        /// it stay on the map and the rest are dropped.
        /// </summary>
        internal void RefreshLabels(List<MapLabel> labels)
        {
            lock (refreshLocker)
            {
                try
                {
                    objects.ClearMarkers();
                    if (labels == null)
                        return;

                    int i = 0;
                    foreach (MapLabel label in labels)
                    {
                        PointLatLng point = new PointLatLng(label.Position.Lat, label.Position.Lng);
                        CacheMapMarker marker = new CacheMapMarkerGoogle((i++).ToString(), point, markerTypes[label.Type]);

                        marker.ToolTipText = label.Info;

                        objects.AddMarker(marker);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
        }

        /// <summary>
        /// Each route gets a fresh Guid id, so route ids change on every refresh. Only the pen
        /// colours are copied here; widths are left at the route object's defaults. An exception
        /// stops the remaining routes from being added.
        /// </summary>
        public void RefreshRoutes(List<IRoute> routeList)
        {
            
            lock (refreshLocker)
            {
                try
                {
                    routes.ClearRoutes();
                    if (routeList == null)
                        return;
                    foreach (IRoute r in routeList)
                    {
                        var points = new List<PointLatLng>();
                        foreach (var p in r.Points){
                            points.Add(new PointLatLng(p.Lat, p.Lng));
                        }
                        var route = new CacheMapRoute(points, Guid.NewGuid().ToString());
                        route.strokePen.Color = r.Stroke.Color;
                        route.fillPen.Color = r.Fill.Color;
                        routes.AddRoute(route);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
        }
        
        /// <summary>
        /// Each step has its own guard, and any failure logs the error and returns, so no marker is
        /// added for this driver. A null Position, or a Status missing from statusType, causes
        /// exactly this skip.
        /// </summary>
        void AddDriver(IDriver driver, MarkerTooltipMode tooltipMode)
        {
            try{
                PointLatLng p;
                try{
                    p = new PointLatLng(driver.Position.Lat, driver.Position.Lng);
                }
                catch (Exception ex){
                    Console.WriteLine(ex.Message);
                    return;
                }

                CacheMapMarkerGoogle marker;
                try{
                    marker = new CacheMapMarkerGoogle(driver.Id, p, statusType[driver.Status]);
                }
                catch (Exception ex){
                    Console.WriteLine(ex.Message);
                    return;
                }

                try{
                    marker.ToolTipText = driver.Text;
                }
                catch (Exception ex){
                    Console.WriteLine(ex.Message);
                    return;
                }

                try{
                    marker.ToolTipMode = tooltipMode;
                }
                catch (Exception ex){
                    Console.WriteLine(ex.Message);
                    return;
                }

                try{
                    cars.AddMarker(marker);
                }
                catch (Exception ex){
                    Console.WriteLine(ex.Message);
                    return;
                }
            }
            catch (Exception ex){
                Console.WriteLine(ex.Message);
            }
		}

        /// <Реализация IMap>
        public void ShowPosition(GeoPoint geoPoint)
        {
            // Recentres the map without changing the zoom.
            Position = geoPoint;
            
        }

        public void ShowRect(GeoRectangle geoRect)
        {
            // Delegates to ToFitRect, so a failure is logged and not thrown.
            ToFitRect(geoRect);
        }

        /// <summary>
        /// Both axes must differ by strictly less than 0.00001 degrees. Example: lat 55.000005
        /// against 55.0 differs by 0.000005 and matches, but a difference of 0.00002 on either axis
        /// does not.
        /// </summary>
        public bool Equals(PointLatLng point1, GeoPoint point2)
        {
            double mistake = 0.00001;
            return ( (Math.Abs(point1.Lat - point2.Lat) < mistake) && (Math.Abs(point1.Lng - point2.Lng) < mistake));
        }

        /// <summary>
        /// Clearing first lets the method run again without Add throwing on duplicate keys. Driver
        /// statuses and the Driver* label types share the images red1 to red8, so a DriverBusy
        /// label looks the same as a Busy driver marker.
        /// </summary>
        private void InitMarkerTypes()
        {
            //putting drivers statuses in statusType dictionary
            statusType.Clear();
            markerTypes.Clear();
            statusType.Add(DriverStatus.Arrive, CacheMapMarkerGoogleType.red1);                     //Arrive
            statusType.Add(DriverStatus.Busy, CacheMapMarkerGoogleType.red2);                       //Busy
            statusType.Add(DriverStatus.Free, CacheMapMarkerGoogleType.red3);                       //Free
            statusType.Add(DriverStatus.Lost, CacheMapMarkerGoogleType.red4);                       //Lost
            statusType.Add(DriverStatus.Lunch, CacheMapMarkerGoogleType.red5);                      //Lunch
            statusType.Add(DriverStatus.Onwheels, CacheMapMarkerGoogleType.red6);                   //Onwheels
            statusType.Add(DriverStatus.Repair, CacheMapMarkerGoogleType.red7);                     //Repair
            statusType.Add(DriverStatus.Run, CacheMapMarkerGoogleType.red8);                        //Run

            markerTypes.Add(MarkerType.RouteStart, CacheMapMarkerGoogleType.red9);                  //RouteStart
            markerTypes.Add(MarkerType.RouteFinish, CacheMapMarkerGoogleType.red10);                //RouteFinish
            markerTypes.Add(MarkerType.RouteCheckpoint, CacheMapMarkerGoogleType.red11);            //RouteCheckpoint

            markerTypes.Add(MarkerType.DriverArrive, CacheMapMarkerGoogleType.red1);                //Arrive
            markerTypes.Add(MarkerType.DriverBusy, CacheMapMarkerGoogleType.red2);                  //Busy
            markerTypes.Add(MarkerType.DriverFree, CacheMapMarkerGoogleType.red3);                  //Free
            markerTypes.Add(MarkerType.DriverLost, CacheMapMarkerGoogleType.red4);                  //Lost
            markerTypes.Add(MarkerType.DriverLunch, CacheMapMarkerGoogleType.red5);                 //Lunch
            markerTypes.Add(MarkerType.DriverOnwheels, CacheMapMarkerGoogleType.red6);              //Onwheels
            markerTypes.Add(MarkerType.DriverRepair, CacheMapMarkerGoogleType.red7);                //Repair
            markerTypes.Add(MarkerType.DriverRun, CacheMapMarkerGoogleType.red8);                   //Run
        }

        public MapType Map
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        public IMapView View
        {
            get
            {
                return _mapView;
            }
            set
            {
                // SetView runs before the field is stored, so during setup the View getter still
                // returns the previous view.
                SetView(value);
                _mapView = value;
            }
        }

        public GeoRectangle VisibleRect
        {
            get
            {
                // The controller's view area is converted field by field into GeoRectangle's lat,
                // lng, width and height order.
                SmartMap.RectLatLng area = controlController.ViewArea;
                return new GeoRectangle(area.Lat, area.Lng, area.WidthLng, area.HeightLat);
            }
        }

        /// <summary>
        /// The first call creates the controller, which is initialised once, when the first view is
        /// given. Later calls either swap the control or unset it.
        /// </summary>
        private void SetView(IMapView view)
        {
            // On the first call the controller is created; with a non-null view it is bound and
            // configured immediately. If the first view is null, control falls through and
            // UnsetView runs on the new controller.
            if (controlController == null){
                controlController = new ControlController ();
                if (view != null){
                    controlController.ControlView = (Control)view.MapControl;
                    InitControlController();
                    return;
                }
            }
            if (view == null)
                controlController.UnsetView();
            if (view != null){
                controlController.ControlView = (Control)view.MapControl;
                // This covers a controller created by an earlier null view, which is configured
                // when the first real view arrives.
                if (!controllerInitialized)
                    InitControlController();
            }
        }

        /// <summary>
        /// Zoom, MinZoom and MaxZoom are set twice. The later values win: range 0 to 24, starting
        /// zoom 9, centred at latitude 55.0, longitude 73.3.
        /// </summary>
        private void InitControlController()
        {
            controllerInitialized = true;
            controlController.Bearing = 0;
            controlController.CanDragMap = true;
            controlController.EmptyTileColor = System.Drawing.Color.Navy;
            controlController.GrayScaleMode = false;
            controlController.LevelsKeepInMemmory = 5;
            controlController.MarkersEnabled = true;
            controlController.MaxZoom = 18;
            controlController.MinZoom = 2;
            controlController.MouseWheelZoomType = SmartMap.MouseWheelZoomType.MousePositionWithoutCenter;
            controlController.NegativeMode = false;
            controlController.PolygonsEnabled = true;
            controlController.RetryLoadTile = 0;
            controlController.RoutesEnabled = true;
            controlController.SelectedAreaFillColor = System.Drawing.Color.FromArgb(33, 65, 105, 225);
            controlController.ShowTileGridLines = false;
            controlController.Zoom = 0;

            // Only whether the DNS lookup throws matters. On failure, the tile manager is switched
            // to CacheOnly, so tiles are served only from the local cache.
            try{
                System.Net.IPHostEntry e = System.Net.Dns.GetHostEntry("www.google.com");
            }
            catch{
                controlController.Manager.Mode = AccessMode.CacheOnly;
            }
            controlController.MapProvider = CacheMapProviders.GoogleMap;
            controlController.Position = new PointLatLng(55.0, 73.3);
            controlController.MinZoom = 0;
            controlController.MaxZoom = 24;
            controlController.Zoom = 9;
            
            // Overlays are added in this order after the provider and position are set.
            controlController.Overlays.Add(routes);
            controlController.Overlays.Add(polygons);
            controlController.Overlays.Add(objects);
            controlController.Overlays.Add(balloons);
            controlController.Overlays.Add(cars);
            controlController.Overlays.Add(top);

            // Marker dictionaries are filled only here. Refresh calls made before the first view
            // is configured fail on lookup and are logged.
            InitMarkerTypes();
            controlController.OnSizeChanged(null, null);
        }


        /// <summary>
        /// Copies an object by a BinaryFormatter round trip through memory. T's runtime type must
        /// be marked serializable, or Serialize throws SerializationException.
        /// </summary>
        public T DeepClone<T>(T obj)
        {
            using (var ms = new MemoryStream())
            {
                var formatter = new BinaryFormatter();
                formatter.Serialize(ms, obj);
                // Rewinds the stream, because Deserialize reads from the current position, which
                // sits at the end after Serialize.
                ms.Position = 0;

                return (T)formatter.Deserialize(ms);
            }
        }
        #endregion

        #region IMapCore
        public string Id
        {
            get {
                return "not implemented";
            }
        }

        public MapType MapType
        {
            get
            {
                // The provider is compared with two known instances. Any other provider, including
                // null, is reported as TileYandex.
                if (controlController.MapProvider == CacheMapProviders.GoogleMap)
                    return MapType.TileGoogle;
                if (controlController.MapProvider == CacheMapProviders.OpenStreetMap)
                    return MapType.TileOpenstreet;
                        return MapType.TileYandex;
            }
        }

        public IMapView MapView
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public System.Collections.ObjectModel.ObservableCollection<IMapOverlay> Overlays
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        public GeoPoint Position
        {
            get
            {
                // Each read builds a new GeoPoint from the controller's centre, so changing the
                // returned object does not move the map.
                return new GeoPoint(controlController.Position.Lat, controlController.Position.Lng);
            }
            set
            {
                controlController.Position = new PointLatLng(value.Lat, value.Lng);
            }
        }

        public double Scale
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        private object rectLocker = new object();

        public void IncZoom()
        {
            // Steps the zoom by one level; the limits are those set in InitControlController.
            controlController.Zoom += 1;
        }
        public void DecZoom()
        {
            controlController.Zoom -= 1;
        }
        public void ToFitRect(GeoRectangle rect)
        {
            // Concurrent fit requests run one at a time, and a failing rectangle is logged rather
            // than thrown.
            lock (rectLocker)
            {
                try
                {
                    controlController.SetZoomToFitRect(new SmartMap.RectLatLng(rect.Lat, rect.Lng, rect.WidthLng, rect.HeightLat));
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
        }

        #region Overlay Events
        public event MarkerClick MarkerClick;

        public event PolygonClick PolygonClick;

        public event RouteClick RouteClick;

        #endregion
        #region Clear



        public void Clear()
        {
            throw new NotImplementedException();
        }

        #endregion
        #region Projection
        public IMapProjection Projection
        {
            get { throw new NotImplementedException(); }
        }
        #endregion
        #region ShowMarker

        /// <summary>
        /// Only the cars overlay is searched. The matching marker becomes the map centre and gets a
        /// pinned tooltip, and every other marker reverts to OnMouseOver. If no id matches, all
        /// tooltips are reset and the centre stays put.
        /// </summary>
        public void ShowMarker(string id)
        {

            foreach (CacheMapMarker m in this.cars.Markers){
                if (m.Id == id)
                {
                    controlController.Position = new PointLatLng(m.Position.Lat, m.Position.Lng);
                    m.ToolTipMode = MarkerTooltipMode.Always;
                }
                else
                    m.ToolTipMode = MarkerTooltipMode.OnMouseOver;
            }
        }
        #endregion
        #endregion
    }
}
