/*
 * Lists the kinds of route that IRouteFactory.CreateRoute accepts; the values count up from 0 in
 * declaration order.
 */
using System.Drawing.Drawing2D;

namespace NewMapViewer.MapWraps.Entities
{
    public enum RouteType
    {
        RouteToStart,
        AllOptimalRoute,
        DriverOptimalRoute,
        DriverDeviationRoute,
        TempColor,
        RouteToFinish,
        Real,
        WaitingForOrderExecution,
        Dashed,
        Other
    }
}
