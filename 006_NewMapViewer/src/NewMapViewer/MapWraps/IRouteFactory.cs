/*
 * Builds an IRoute from an int id, a list of points and a RouteType.
 */
using System.Collections.Generic;
using NewMapViewer.Abstract;
using NewMapViewer.MapWraps.Entities;
using NewMapViewer.Model.VectorMap.CYVADEX.Projection;

namespace NewMapViewer.MapWraps
{
    public interface IRouteFactory
    {
        IRoute CreateRoute(int id, List<GeoPoint> routePoints, RouteType routeType);
    }
}
