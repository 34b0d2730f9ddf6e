/*
 * Extends the map contract with a settable link to the view that displays the map.
 */
namespace NewMapViewer.Abstract
{
    public interface IMapCore : MapWraps.IMap
    {
        IMapView View { get; set; }

    }
}
