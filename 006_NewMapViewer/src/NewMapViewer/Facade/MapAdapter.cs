/*
 * Shows drivers, labels and routes on the current map of a map manager. The vector map type keeps
 * its data in three numbered overlays, and tile map types hand the data to the TileMapAdapter
 * refresh methods. UpdateMapData is the main entry: it checks that the map is registered, switches
 * map through SetMap, redraws drivers, labels and routes, and can fit the view to their bounding
 * rectangle. The latest drivers, labels and routes are cached so SetMap can redraw them after a
 * type change, and a change of map id empties those caches. Map ids whose registration failed are
 * kept in a static list shared by all instances and are skipped afterwards.
 */
using cyvadex.core.Enums;
using cyvadex.core.Utils;
using NewMapViewer.Abstract;
using NewMapViewer.Adapters.Tile;
using NewMapViewer.MapWraps;
using NewMapViewer.MapWraps.Abstract;
using NewMapViewer.MapWraps.Entities;
using SmartMap.MapProviders;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting.Contexts;

namespace NewMapViewer.Facade
{
    /// <summary>
    /// Together with ContextBoundObject, this attribute makes the runtime serialize calls into an
    /// instance, so one caller's update and another's map switch cannot interleave.
    /// </summary>
    [Synchronization]
    public class MapAdapter : ContextBoundObject, IDisposable
    {
        private string mapId;
        private List<IDriver> driverCache = new List<IDriver>();
        private List<MapLabel> labelCache = new List<MapLabel>();
        private List<IRoute> routeCache = new List<IRoute>();
        /// <summary>
        /// Overlay ids locate the three overlays on a vector map; ContainsOverlay and GetOverlay
        /// match by id alone, so these values must stay distinct.
        /// </summary>
        private int labelOverlayId = 1;
        private int routeOverlayId = 2;
        private int driverOverlayId = 3;
        private MarkerIconFactory markerIconFactory = MarkerIconFactory.Instance;
        private IMapManager mapManager;
        private IMapView mapView;
        private DriverMarkerManager driverMarkerManager = new DriverMarkerManager();
        private IRouteFactory routeFactory;
        /// <summary>
        /// Static, so a map that failed to register is skipped by every instance; nothing in this
        /// class removes entries.
        /// </summary>
        private static List<string> _badMapsList = new List<string>();
        private bool bDisposed;

        private class DriverInfo
        {
            public GeoPoint Position { get; set; }

            public DriverStatus Status { get; set; }

            public string Text { get; set; }
        }

        public bool IsRegistered(string mapId)
        {
            // Any manager that is not a MapManager, including null, is replaced by a new
            // MapManager, so the cast below cannot fail.
            if (!(mapManager is MapManager)) mapManager = new MapManager();
            return (mapManager as MapManager).IsRegistered(mapId);
        }

        public void RegisterMap(MapFileInfo map)
        {
            // The manager is created lazily here too, and the local is re-read from the field
            // after creation.
            var mapManager = this.mapManager as MapManager;
            if (mapManager == null) this.mapManager = new MapManager();
            mapManager = (MapManager)this.mapManager;
            // An id that failed before returns quietly here instead of throwing again.
            if (_badMapsList.Contains(map.Id))
                return;
            if (!mapManager.IsRegistered(map.Id))
            {
                try
                {
                    mapManager.Register(map.Id, map);
                }
                catch (Exception ex)
                {
                    // The id is recorded before rethrowing, so a caller retrying the same map will
                    // hit the skip above.
                    Console.WriteLine("ERROR: <MapAdapter::RegisterMaps> " + ex.GetType() + " " + ex.Message + ex.StackTrace);
                    _badMapsList.Add(map.Id);
                    throw ex;
                }
            }
        }

        public void RegisterMaps(Dictionary<string, MapFileInfo> maps)
        {
            // The exception from RegisterMap escapes this loop, so one failing map stops
            // registration of the maps after it in enumeration order.
            foreach (var map in maps)
            {
                RegisterMap(map.Value);
            }
        }

        public event Action MapChanged;

        public string MapId
        {
            get { return mapId; }
            // MapChanged fires on every assignment, even with an unchanged id, so SetMap raises it
            // on a type-only switch too.
            private set
            {
                mapId = value;
                var handler = MapChanged;

                if (handler != null)
                    handler();
            }
        }

        /// <summary>
        /// Needs the map manager to exist already; unlike IsRegistered, this does not create it.
        /// </summary>
        public int LoadedMapsCount => mapManager.Maps.ToList<IMap>().Count;

        public MapInfo MapInfo => mapManager.GetMapInfo(mapId);

        public MapType MapType { get; private set; }
        
        /// <summary>
        /// SetMap runs before the updates so markers and routes land on the map now current, and
        /// routeFactory matches its projection. A null collection leaves that kind of data as it
        /// was.
        /// </summary>
        public void UpdateMapData(string mapId, MapType mapType, IEnumerable<IDriver> drivers, IEnumerable<MapLabel> labels, IEnumerable<RouteWrap> routes, bool showRoutesRect)
        {
            if (!IsRegistered(mapId)) return;
            SetMap(mapId, mapType);
            UpdateDrivers(drivers);
            UpdateLabels(labels);
            UpdateRoutes(routes);

            try
            {
                if (showRoutesRect && routes != null)
                {
                    // Each ?? falls through when a set yields no points; for example, routes whose
                    // Points lists are all empty give null, so the labels' rectangle is used.
                    GeoRectangle rect = CreateRect(GetAllPoints(routes)) ?? CreateRect(GetAllPoints(labels)) ?? CreateRect(GetAllPoints(drivers));
                    if (rect != null)
                        ShowRect(rect);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        private void UpdateLabels(IEnumerable<MapLabel> labels)
        {
            try
            {
                if (labels != null)
                {
                    // The cache is replaced whole, so SetMap can redraw exactly the last label set
                    // after a type change.
                    labelCache = labels.ToList();
                    if (mapManager.CurrentMap.MapType == MapType.VectorESM)
                    {
                        if (!ContainsOverlay(labelOverlayId))
                        {
                            mapManager.CurrentMap.Overlays.Add(new MapOverlay(labelOverlayId));
                        }
                        var overlay = GetOverlay(labelOverlayId);
                        overlay.ClearMarkers();
                        // Label markers get ids "0", "1", … from list position, and their tooltips
                        // always start visible.
                        int i = 0;
                        foreach (MapLabel label in labelCache)
                        {
                            ImageMarker labelMarker = new ImageMarker(i++.ToString(), mapManager.CurrentMap.Projection, label.Position, markerIconFactory.CreateMarkerIcon(label.Type));
                            labelMarker.Tooltip = new MarkerTooltip { TooltipText = label.Info, IsVisible = true };
                            overlay.AddMarker(labelMarker);
                        }
                    }
                    else
                    {
                        ((TileMapAdapter)mapManager.CurrentMap).RefreshLabels(labelCache);
                    }
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        
        private void UpdateRoutes(IEnumerable<RouteWrap> routeWraps)
        {
            try
            {
                if (routeWraps != null)
                {
                    // Materialized once because the cache is cleared and rebuilt from it.
                    List<RouteWrap> updater = routeWraps.ToList();
                    routeCache.Clear();
                    foreach (var routeWrap in updater)
                    {
                        // Routes with fewer than two points are dropped, and the cache holds built
                        // IRoute objects rather than the wraps.
                        if (routeWrap.Points.Count > 1)
                        {
                            routeCache.Add(routeFactory.CreateRoute(0, routeWrap.Points, routeWrap.Type));
                        }
                    }

                    RefreshRoutes(routeCache);
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// SetMap also calls this to redraw cached routes on a newly switched map without
        /// rebuilding them.
        /// </summary>
        private void RefreshRoutes(List<IRoute> routes)
        {
            if (mapManager.CurrentMap.MapType == MapType.VectorESM)
            {
                if (!ContainsOverlay(routeOverlayId))
                {
                    mapManager.CurrentMap.Overlays.Add(new MapOverlay(routeOverlayId));
                }
                var overlay = GetOverlay(routeOverlayId);
                overlay.ClearRoutes();
                foreach (var route in routes)
                    overlay.AddRoute(route);
            }
            else
            {
                ((TileMapAdapter)mapManager.CurrentMap).RefreshRoutes(routes);
            }
        }
        
        private void UpdateDrivers(IEnumerable<IDriver> drivers)
        {
            if (mapManager == null)
                mapManager = new MapManager();

            try
            {
                if (drivers != null)
                {
                    driverCache = drivers.ToList();
                    if (mapManager.CurrentMap.MapType == MapType.VectorESM)
                    {
                        if (!ContainsOverlay(driverOverlayId))
                        {
                            mapManager.CurrentMap.Overlays.Add(new MapOverlay(driverOverlayId));
                        }
                        var overlay = GetOverlay(driverOverlayId);
                        // Marker ids equal driver ids, so tooltips open before the rebuild are
                        // reopened after it; a driver with a new id starts with its tooltip
                        // hidden.
                        HashSet<string> visibleTooltips = new HashSet<string>();

                        foreach (var marker in overlay.Markers)
                        {
                            if (marker.Tooltip.IsVisible)
                            {
                                visibleTooltips.Add(marker.Id);
                            }
                        }
                        overlay.ClearMarkers();
                        foreach (var driver in driverCache)
                        {
                            ImageMarker driverMarker = null;
                            driverMarker = new ImageMarker(
                                driver.Id,
                                mapManager.CurrentMap.Projection,
                                driver.Position,
                                markerIconFactory.CreateMarkerIcon(GetDriverMarkerType(driver.Status)));
                            driverMarker.Tooltip = new MarkerTooltip { TooltipText = driver.Text };
                            if (visibleTooltips.Contains(driver.Id))
                            {
                                driverMarker.Tooltip.IsVisible = true;
                            }
                            overlay.AddMarker(driverMarker);
                        }
                    }
                    else
                    {
                        ((TileMapAdapter)mapManager.CurrentMap).RefreshDrivers(driverCache);
                    }
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Lazy iterators; a null collection yields nothing, which makes CreateRect return null.
        /// </summary>
        private IEnumerable<GeoPoint> GetAllPoints(IEnumerable<RouteWrap> routes)
        {
            if (routes != null)
                foreach (var route in routes)
                {
                    foreach (var point in route.Points)
                        yield return point;
                }
        }

        private IEnumerable<GeoPoint> GetAllPoints(IEnumerable<IDriver> drivers)
        {
            if (drivers != null)
                foreach (var driver in drivers)
                {
                    yield return driver.Position;
                }
        }

        private IEnumerable<GeoPoint> GetAllPoints(IEnumerable<MapLabel> labels)
        {
            if (labels != null)
                foreach (var label in labels)
                {
                    yield return label.Position;
                }
        }

        /// <summary>
        /// Builds the bounding box of the points as a top-left corner (maxLat, minLng) plus width
        /// and height in degrees, or null when there are no points.
        /// </summary>
        private GeoRectangle CreateRect(IEnumerable<GeoPoint> points)
        {
            bool hasPoints = false;
            double minLng = double.MaxValue;
            double maxLng = double.MinValue;
            double minLat = double.MaxValue;
            double maxLat = double.MinValue;
            foreach (var point in points)
            {
                if (point.Lng < minLng) minLng = point.Lng;
                if (point.Lat < minLat) minLat = point.Lat;
                if (point.Lng > maxLng) maxLng = point.Lng;
                if (point.Lat > maxLat) maxLat = point.Lat;
                hasPoints = true;
            }

            if (!hasPoints) return null;

            double minWidth = 0.001;
            double minHeight = 0.001;
            double width = maxLng - minLng;
            double height = maxLat - minLat;
            // Example for one point at lng 30, lat 50: width 0 gives minLng 29.999 and width
            // 0.002, and height 0 gives maxLat 50.001 and height 0.002, so the box is about
            // centred on the point.
            if (width < minWidth)
            {
                minLng -= minWidth;
                width = minWidth * 2;
            }
            if (height < minHeight)
            {
                maxLat += minHeight;
                height = minHeight * 2;
            }
            return new GeoRectangle(maxLat, minLng, width, height);
        }
        
        /// <summary>
        /// Only called when the map id changes, so data from the old map is not redrawn on the new
        /// one.
        /// </summary>
        private void ClearCache()
        {
            try
            {
                labelCache.Clear();
                routeCache.Clear();
                driverCache.Clear();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        public bool ContainsMap(string id)
        {
            return mapManager.IsRegistered(id);
        }

        /// <summary>
        /// These view commands assume a current map exists; only ShowDriver checks for null, and it
        /// finds the marker by driver id.
        /// </summary>
        public void ShowPosition(GeoPoint geoPoint)
        {
            mapManager.CurrentMap.Position = geoPoint;
        }

        public void DecScale()
        {
            mapManager.CurrentMap.DecZoom();
        }

        public void IncScale()
        {
            mapManager.CurrentMap.IncZoom();
        }

        public void ShowDriver(string id)
        {
            if (mapManager.CurrentMap != null)
            {
                mapManager.CurrentMap.ShowMarker(id);
            }
        }

        private void ShowRect(GeoRectangle geoRect)
        {
            mapManager.CurrentMap.ToFitRect(geoRect);
        }

        /// <summary>
        /// SetMap handles three cases: no map yet, a different id, or the same id with a different
        /// type. The same id and type does nothing, and a null type keeps the current MapType
        /// property.
        /// </summary>
        public void SetMap(string mapId, MapType? mapType = null)
        {
            if (mapId == null) return;
            if (mapType == null) mapType = this.MapType;

            try
            {
                if (mapManager.CurrentMap == null)
                {
                    mapManager.SetCurrentMap(mapId, mapType.Value);
                    MapId = mapId;
                    MapType = mapType.Value;
                    // routeFactory is rebuilt whenever the map changes because routes are created
                    // with the current map's projection.
                    routeFactory = new RouteFactory(mapManager.CurrentMap.Projection);
                }
                else if ((MapId != mapId || mapManager.CurrentMap.MapType != mapType))
                {
                    if (MapId != mapId)
                    {
                        ClearCache();
                        if (mapManager.CurrentMap.MapType == MapType.VectorESM)
                        {
                            ClearOverlays();
                            mapManager.SetCurrentMap(mapId, mapType.Value);
                            routeFactory = new RouteFactory(mapManager.CurrentMap.Projection);
                        }
                        else
                        {
                            ((TileMapAdapter)mapManager.CurrentMap).RefreshDrivers(null);
                            ((TileMapAdapter)mapManager.CurrentMap).RefreshLabels(null);
                            ((TileMapAdapter)mapManager.CurrentMap).RefreshRoutes(null);
                            // From a tile map, this first opens the new id as a vector map to
                            // build routeFactory and read its visible rect, then switches to the
                            // requested type and fits that rect.
                            mapManager.SetCurrentMap(mapId, MapType.VectorESM);
                            routeFactory = new RouteFactory(mapManager.CurrentMap.Projection);
                            GeoRectangle viewRect = mapManager.CurrentMap.VisibleRect;
                            mapManager.SetCurrentMap(mapId, mapType.Value);
                            mapManager.CurrentMap.ToFitRect(viewRect);
                        }
                        MapId = mapId;
                        MapType = mapType.Value;
                    }
                    else if (mapManager.CurrentMap.MapType != mapType)
                    {
                        // On a type-only switch, the visible rect is saved and refitted afterwards
                        // so the view stays on the same area.
                        GeoRectangle viewRect = mapManager.CurrentMap.VisibleRect;
                        // When the vector type is on either side, the old layers are cleared and
                        // the cached data is redrawn on the new map. Between two tile types, the
                        // current tile map stays and only its Provider is swapped.
                        if (mapManager.CurrentMap.MapType == MapType.VectorESM || mapType == MapType.VectorESM)
                        {
                            if (mapManager.CurrentMap.MapType == MapType.VectorESM) ClearOverlays();
                            else
                            {
                                ((TileMapAdapter)mapManager.CurrentMap).RefreshDrivers(null);
                                ((TileMapAdapter)mapManager.CurrentMap).RefreshLabels(null);
                                ((TileMapAdapter)mapManager.CurrentMap).RefreshRoutes(null);
                            }

                            mapManager.SetCurrentMap(mapId, mapType.Value);
                            MapId = mapId;
                            MapType = mapType.Value;
                            UpdateDrivers(driverCache);
                            UpdateLabels(labelCache);
                            RefreshRoutes(routeCache);
                        }
                        if (mapManager.CurrentMap.MapType != MapType.VectorESM)
                        {
                            MapType = mapType.Value;
                            // TileGoogle maps to GoogleMap and TileYandex to YandexMap; any other
                            // tile type falls back to OpenStreetMap.
                            if (mapType == MapType.TileGoogle)
                            {
                                ((TileMapAdapter)mapManager.CurrentMap).Provider = CacheMapProviders.GoogleMap;
                            }
                            else if (mapType == MapType.TileYandex)
                            {
                                ((TileMapAdapter)mapManager.CurrentMap).Provider = CacheMapProviders.YandexMap;
                            }
                            else
                            {
                                ((TileMapAdapter)mapManager.CurrentMap).Provider = CacheMapProviders.OpenStreetMap;
                            }
                        }
                        mapManager.CurrentMap.ToFitRect(viewRect);
                    }
                }
            }
            catch(Exception ex)
            {
                // Errors are logged and swallowed, so the map switch may be left partly done.
                Global.Logger.MessageException(EnumLogType.Error, ex);
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// Only the contents are cleared; the overlays stay in the map's list, so later updates
        /// find them by id.
        /// </summary>
        private void ClearOverlays()
        {
            ClearRouteOverlay();
            ClearDriverOverlay();
            ClearLabelOverlay();
        }
        private void ClearLabelOverlay()
        {
            if (!ContainsOverlay(labelOverlayId))
                return;

            var overlay = GetOverlay(labelOverlayId);
            overlay.ClearMarkers();
        }

        private void ClearRouteOverlay()
        {
            if (!ContainsOverlay(routeOverlayId))
                return;

            var overlay = GetOverlay(routeOverlayId);
            overlay.ClearRoutes();
        }
        private void ClearDriverOverlay()
        {
            if (!ContainsOverlay(driverOverlayId))
                return;

            var overlay = GetOverlay(driverOverlayId);
            overlay.ClearMarkers();
        }

        public IMapView MapView
        {
            get { return mapView; }
            // Setting the view creates the manager if needed and hands the view to it.
            set { mapView = value; OnViewChanged(); }
        }

        private MarkerType GetDriverMarkerType(DriverStatus driverStatus)
        {
            return driverMarkerManager.GetMarkerType(driverStatus);
        }

        private void OnViewChanged()
        {
            if (mapManager == null)
                mapManager = new MapManager();

            mapManager.MapView = mapView;
        }

        private bool ContainsOverlay(int id)
        {
            foreach (var overlay in mapManager.CurrentMap.Overlays)
            {
                if (overlay.Id == id)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Linear search by id that returns null when the overlay is absent; callers check
        /// ContainsOverlay first.
        /// </summary>
        private IMapOverlay GetOverlay(int id)
        {
            foreach (var overlay in mapManager.CurrentMap.Overlays)
            {
                if (overlay.Id == id)
                {
                    return overlay;
                }
            }
            return null;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Standard dispose pattern: a second call does nothing, and only a MapManager manager is
        /// disposed.
        /// </summary>
        private void Dispose(Boolean _bDisposing)
        {
            if (!this.bDisposed)
            {
                if (_bDisposing)
                {
                    var container = this.mapManager as MapManager;
                    if (container != null)
                        container.Dispose();
                }
                this.bDisposed = true;
            }
        }
    }
}
