/*
 * A point item on the map with a string Id, visibility, a position and a tooltip. Contains
 * hit-tests a geographic point, and OnRender draws the marker.
 */
using NewMapViewer.Abstract;
using System.Drawing;

namespace NewMapViewer.MapWraps
{
    public interface IMarker: MapWraps.Abstract.INotifyItemChanged
    {
        string Id { get; }

        bool IsVisible { get; set; }

        GeoPoint Position { get; set; }

        ITooltip Tooltip { get; set; }
		
		bool Contains(GeoPoint geoPoint);
        void OnRender(Graphics g);
    }
}
