/*
 * Builds route objects styled by route type. Two colour tables filled in the constructor give each
 * type a fill colour and a stroke colour. CreateRoute turns these into fresh pens and passes them,
 * with the shared map projection, to a new Route. Dashed routes also get a dashed fill pen.
 */
using System;
using System.Collections.Generic;
using NewMapViewer.MapWraps.Entities;
using NewMapViewer.Model.VectorMap.CYVADEX.Projection;
using System.Drawing;
using NewMapViewer.Abstract;

namespace NewMapViewer.MapWraps.Entities
{
    public class RouteFactory : IRouteFactory
    {
        private IMapProjection mapProjection;
        /// <summary>
        /// The initial capacity of 5 only sizes the tables at the start; they grow to hold the ten
        /// entries added.
        /// </summary>
        private Dictionary<RouteType, Color> routeFillColors = new Dictionary<RouteType, Color>(5);
        private Dictionary<RouteType, Color> routeStrokeColors = new Dictionary<RouteType, Color>(5);

        public RouteFactory(IMapProjection mapProjection)
        {
            RegisterColors();
            this.mapProjection = mapProjection;
        }

        public IRoute CreateRoute(Int32 id, List<GeoPoint> routePoints, RouteType routeType)
        {
            // New pens are made on every call because Route changes its pens' caps and joins in
            // place. A type missing from either table makes the indexer throw
            // KeyNotFoundException. Both pens have the default width of 1.
            Pen stroke = new Pen(routeStrokeColors[routeType]);
            Pen fill = new Pen(routeFillColors[routeType]);
            if (routeType == RouteType.Dashed)
                fill.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            return new Route(id, mapProjection, routePoints, stroke, fill);
        }

        private void RegisterColors()
        {
            // RouteToStart and WaitingForOrderExecution share fill (255, 195, 3) and stroke (155,
            // 101, 61), so the two look the same on the map; DriverDeviationRoute and TempColor
            // share the stroke (117, 12, 25).
            routeFillColors.Add(RouteType.AllOptimalRoute, Color.FromArgb(116, 188, 87));
            routeFillColors.Add(RouteType.DriverDeviationRoute, Color.FromArgb(255, 56, 3));
            routeFillColors.Add(RouteType.DriverOptimalRoute, Color.FromArgb(197, 255, 146));
            routeFillColors.Add(RouteType.RouteToFinish, Color.FromArgb(247, 131, 67));
            routeFillColors.Add(RouteType.RouteToStart, Color.FromArgb(255, 195, 3));
            routeFillColors.Add(RouteType.TempColor, Color.FromArgb(187, 45, 2));
            // The order track drawn by the dispatcher: the driven part, the waiting part, a
            // cancelled part (dashed) and other points.
            routeFillColors.Add(RouteType.Real, Color.FromArgb(65, 105, 225));
            routeFillColors.Add(RouteType.WaitingForOrderExecution, Color.FromArgb(255, 195, 3));
            routeFillColors.Add(RouteType.Dashed, Color.FromArgb(150, 150, 150));
            routeFillColors.Add(RouteType.Other, Color.FromArgb(147, 112, 219));

            routeStrokeColors.Add(RouteType.AllOptimalRoute, Color.FromArgb(50, 94, 32));
            routeStrokeColors.Add(RouteType.DriverDeviationRoute, Color.FromArgb(117, 12, 25));
            routeStrokeColors.Add(RouteType.DriverOptimalRoute, Color.FromArgb(50, 102, 0));
            routeStrokeColors.Add(RouteType.RouteToFinish, Color.FromArgb(178, 66, 32));
            routeStrokeColors.Add(RouteType.RouteToStart, Color.FromArgb(155, 101, 61));
            routeStrokeColors.Add(RouteType.TempColor, Color.FromArgb(117, 12, 25));
            routeStrokeColors.Add(RouteType.Real, Color.FromArgb(25, 45, 112));
            routeStrokeColors.Add(RouteType.WaitingForOrderExecution, Color.FromArgb(155, 101, 61));
            routeStrokeColors.Add(RouteType.Dashed, Color.FromArgb(90, 90, 90));
            routeStrokeColors.Add(RouteType.Other, Color.FromArgb(72, 61, 139));
        }
    }
}
