/*
 * Supplies route colors from two five-entry tables keyed by route type, giving each route type its
 * own fill color and its own stroke color.
 */
using System.Collections.Generic;
using System.Drawing;

namespace SysaZa.Cache_New
{
    class TileMapRouteColorManager : IRouteColorManager
    {
        private Dictionary<RouteType, Color> routeFillColors = new Dictionary<RouteType, Color>(5);
        private Dictionary<RouteType, Color> routeStrokeColors = new Dictionary<RouteType, Color>(5);

        public TileMapRouteColorManager()
        {
            // FromArgb with three components yields fully opaque colors (alpha 255). The same five
            // route types are added to both dictionaries so that either lookup finds every type.
            routeFillColors.Add(RouteType.AllOptimalRoute, Color.FromArgb(116, 188, 87));
            routeFillColors.Add(RouteType.DriverDeviationRoute, Color.FromArgb(255, 56, 03));
            routeFillColors.Add(RouteType.DriverOptimalRoute, Color.FromArgb(197, 255, 146));
            routeFillColors.Add(RouteType.RouteToFinish, Color.FromArgb(247, 131, 67));
            routeFillColors.Add(RouteType.RouteToStart, Color.FromArgb(255, 195, 3));

            routeStrokeColors.Add(RouteType.AllOptimalRoute, Color.FromArgb(50, 94, 32));
            routeStrokeColors.Add(RouteType.DriverDeviationRoute, Color.FromArgb(117, 12, 25));
            routeStrokeColors.Add(RouteType.DriverOptimalRoute, Color.FromArgb(50, 102, 00));
            routeStrokeColors.Add(RouteType.RouteToFinish, Color.FromArgb(178, 66, 32));
            routeStrokeColors.Add(RouteType.RouteToStart, Color.FromArgb(155, 101, 61));
        }

        public Color GetRouteFillColor(RouteType routeType)
        {
            // The indexer throws KeyNotFoundException for a route type missing from the table; the
            // stroke lookup below behaves the same way.
            return routeFillColors[routeType];
        }

        public Color GetRouteStrokeColor(RouteType routeType)
        {
            return routeStrokeColors[routeType];
        }
    }
}
