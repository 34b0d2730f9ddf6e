/*
 * Exposes the MapControl that a view draws the map on, as a read-only property.
 */
namespace NewMapViewer.Abstract
{
    public interface IMapView
    {
        MapControl MapControl { get; }
    }
}
