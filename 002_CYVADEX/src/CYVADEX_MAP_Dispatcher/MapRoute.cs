using NewMapViewer.MapWraps.Entities;
using System.Collections.Generic;

namespace CYVADEX.CYVADEX_MAP_Dispatcher
{
    /// <summary>
    /// Конфигурация маршрута: транзитные точки и тип маршрута
    /// </summary>
    internal class MapRoute
    {
        /// <summary>
        /// Транзитные точки
        /// </summary>
        public List<RoutePoint> TransitPoints { get; set; }

        /// <summary>
        /// Тип маршрута
        /// </summary>
        public RouteType RouteType { get; set; }
    }
}
