/*
 * Lets an implementation supply a fill color and a stroke color for each of the five route kinds.
 */
using System.Drawing;

namespace SysaZa.Cache_New
{
    public enum RouteType
    {
        RouteToStart, AllOptimalRoute, DriverOptimalRoute, DriverDeviationRoute, RouteToFinish
    }

    internal interface IRouteColorManager
    {
        Color GetRouteFillColor(RouteType routeType);

        Color GetRouteStrokeColor(RouteType routeType);
    }
}
