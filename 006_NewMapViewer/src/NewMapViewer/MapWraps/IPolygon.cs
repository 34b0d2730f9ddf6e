/*
 * An area item whose only member is a hit test against a geographic point, plus change notices.
 */
using NewMapViewer.Abstract;
using NewMapViewer.Model.VectorMap.CYVADEX.Projection;

namespace NewMapViewer.MapWraps
{
    public interface IPolygon : MapWraps.Abstract.INotifyItemChanged
    {
        bool Contains(GeoPoint geoPoint);
    }
}
