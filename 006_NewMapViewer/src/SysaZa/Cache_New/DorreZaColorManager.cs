/*
 * Supplies route colors from a single five-entry table keyed by route type, so the fill color and
 * the stroke color are the same for every route type.
 */
using System.Collections.Generic;
using System.Drawing;

namespace SysaZa.Cache_New
{
    class DorreZaColorManager : IRouteColorManager
    {
        private Dictionary<RouteType, Color> routeColors = new Dictionary<RouteType, Color>(5);

        private Color routeToStartFillColor = Color.Blue;
        private Color allOptimalRouteFillColor = Color.Red;
        private Color driverOptimalRouteFillColor = Color.Orange;
        private Color driverDeviationRouteFillColor = Color.Orange;
        private Color routeToFinishFillColor = Color.Blue;

        private Color routeToStartStrokeColor = Color.Blue;
        private Color allOptimalRouteStrokeColor = Color.Red;
        private Color driverOptimalRouteStrokeColor = Color.Orange;
        private Color driverDeviationRouteStrokeColor = Color.Orange;
        private Color routeToFinishStrokeColor = Color.Blue;

        public DorreZaColorManager()
        {
            // Each of the five route types gets one entry; Add throws if a type is added twice.
            routeColors.Add(RouteType.AllOptimalRoute, Color.Red);
            routeColors.Add(RouteType.DriverDeviationRoute, Color.Orange);
            routeColors.Add(RouteType.DriverOptimalRoute, Color.Orange);
            routeColors.Add(RouteType.RouteToFinish, Color.Blue);
            routeColors.Add(RouteType.RouteToStart, Color.Blue);
        }

        public Color GetRouteFillColor(RouteType routeType)
        {
            // The dictionary indexer throws KeyNotFoundException for any route type not added in
            // the constructor.
            return routeColors[routeType];
        }

        public Color GetRouteStrokeColor(RouteType routeType)
        {
            // Stroke reuses the fill lookup, so both come from the same table entry.
            return GetRouteFillColor(routeType);
        }
    }
}
