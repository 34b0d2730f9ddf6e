using NewMapViewer.Facade;
using NewMapViewer.MapWraps.Entities;
using System.Collections.Generic;

namespace CYVADEX.CYVADEX_MAP_Dispatcher
{
    /// <summary>
    /// Содержит данные о графике движения
    /// </summary>
    public class OrderRoute
    {
        /// <summary>
        /// Графики движения
        /// </summary>
        public List<RouteWrap> Routes { get; set; }

        /// <summary>
        /// Подписи на карте
        /// </summary>
        public List<MapLabel> Labels { get; set; }
    }
}
