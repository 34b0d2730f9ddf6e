/*
 * A line item made of geographic points, drawn with separate Stroke and Fill pens. It has a
 * settable int Id, visibility, a hit test and OnRender, and raises ItemChanged.
 */
using System.Drawing;
using System.Collections.Generic;
using NewMapViewer.Abstract;
using System.Drawing.Drawing2D;

namespace NewMapViewer.MapWraps
{
    public interface IRoute : Abstract.INotifyItemChanged
    {
        int Id { get; set; }

        bool IsVisible { get; set; }
		
        Pen Stroke { get; set; }
        Pen Fill { get; set; }

        IEnumerable<GeoPoint> Points { get; }
		
        bool Contains(GeoPoint geoPoint);
        void OnRender(Graphics g);
    }
}
