/*
 * Project turns a GeoPoint into an integer local Point, and Deproject works the other way.
 */
using System.Drawing;
using NewMapViewer.Abstract;

namespace NewMapViewer.Model.VectorMap.CYVADEX.Projection
{
    public interface IMapProjection
    {
        Point Project(GeoPoint geoPoint);
        GeoPoint Deproject(Point localPoint);
    }
}
