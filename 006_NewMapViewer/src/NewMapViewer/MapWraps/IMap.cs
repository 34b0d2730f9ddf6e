/*
 * Defines a displayed map. It holds an id, a MapType, a projection and an observable list of
 * overlays, plus the view state: the centre Position, the Scale and the VisibleRect. ToFitRect,
 * IncZoom and DecZoom change that view state. The three click delegates report which marker, route
 * or polygon was hit, together with the original Windows Forms mouse arguments.
 */
using System.Collections.ObjectModel;
using NewMapViewer.Abstract;
using NewMapViewer.MapWraps.Abstract;
using NewMapViewer.MapWraps.Entities;
using NewMapViewer.Model.VectorMap.CYVADEX.Projection;
using NewMapViewer.Model.QTree;
using System.Windows.Forms;

namespace NewMapViewer.MapWraps
{
    public delegate void MarkerClick(IMarker marker, MouseEventArgs e);
    public delegate void RouteClick(IRoute route, MouseEventArgs e);
    public delegate void PolygonClick(IPolygon polygon, MouseEventArgs e);

    public interface IMap
    {
        string Id { get; }

        MapType MapType { get; }

        /// <summary>
        /// Проекция карты
        /// </summary>
        IMapProjection Projection { get; }

        /// <summary>
        /// Слои карты
        /// </summary>
        ObservableCollection<IMapOverlay> Overlays { get; }
        /// <summary>
        /// Положение в центре экрана
        /// </summary>
        GeoPoint Position { get; set; }

        double Scale { get; set; }

        GeoRectangle VisibleRect { get; }

        void ToFitRect(GeoRectangle rect);

        void IncZoom();

        void DecZoom();

        event MarkerClick MarkerClick;

        event PolygonClick PolygonClick;

        event RouteClick RouteClick;

        void Clear ();

        /// <summary>
        /// Takes a marker's string id, the same kind of value as IMarker.Id.
        /// </summary>
        void ShowMarker (string id);

    }
}
