/*
 * Carries a route ID, a RouteType and two drawing flags. All properties have private setters, so
 * the values are fixed once Create has built the object.
 */
using SysaZa.Cache_New;

namespace SysaZa.Map.RouteFinder
{
    // класс, содержащий настройки для рисования пути
    public class RouteDrawerConfig
    {
        public string RouteID { get; private set; }
        public bool ShowRouteCenter { get; private set; }
        public bool ClearAllRoutes { get; private set; }
        public RouteType RouteType { get; private set; }

        public static RouteDrawerConfig Create(string id, RouteType routeType,
                                               bool showRouteCenter, bool clearAllRoutes)
        {
            return new RouteDrawerConfig(id, routeType, showRouteCenter, clearAllRoutes);
        }

        /// <summary>
        /// Protected, so outside code gets instances through Create while subclasses can still call
        /// it; id is stored as given, including null.
        /// </summary>
        protected RouteDrawerConfig(string id, RouteType routeType, bool showRouteCenter, bool clearAllRoutes)
        {
            RouteID = id;
            RouteType = routeType;
            ShowRouteCenter = showRouteCenter;
            ClearAllRoutes = clearAllRoutes;
        }
    }
}
