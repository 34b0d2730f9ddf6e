using NewMapViewer.Abstract;

namespace CYVADEX.CYVADEX_MAP_Dispatcher
{
    /// <summary>
    /// Используется для передачи точки в составе графика движения
    /// </summary>
    public class RoutePoint
    {
        /// <summary>
        /// Координаты
        /// </summary>
        public GeoPoint Location { get; set; }

        /// <summary>
        /// Угол в градусах
        /// </summary>
        public double? Azimuth { get; set; }
    }
}
