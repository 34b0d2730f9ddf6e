/*
 * Holds a route's points and type, as passed to MapAdapter.UpdateMapData.
 */
using NewMapViewer.Abstract;
using NewMapViewer.MapWraps.Entities;
using System.Collections.Generic;

namespace NewMapViewer.Facade
{
    public class RouteWrap
    {
        public List<GeoPoint> Points { get; set; }
        public RouteType Type { get; set; }
    }
}
