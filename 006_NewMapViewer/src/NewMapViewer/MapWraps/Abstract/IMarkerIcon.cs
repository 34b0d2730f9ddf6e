/*
 * Pairs a marker image with a HotPoint given as an integer Point.
 */
using System.Drawing;

namespace NewMapViewer.MapWraps.Abstract
{
    public interface IMarkerIcon
    {
        Image Image { get; }

        Point HotPoint { get; }
    }
}
