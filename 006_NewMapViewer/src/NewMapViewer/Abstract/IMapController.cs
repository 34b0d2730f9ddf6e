/*
 * Pairs a map core with the view it draws into; either one can be replaced through its setter.
 */
namespace NewMapViewer.Abstract
{
    public interface IMapController
    {
        IMapCore MapCore { get; set; }

        IMapView MapView { get; set; }
    }
}
