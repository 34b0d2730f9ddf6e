/*
 * Holds the MapControl handed to its constructor and returns that same instance from the read-only
 * MapControl property.
 */
using NewMapViewer.Abstract;

namespace NewMapViewer.View
{
    //這個MapView是專門給Manager ViewMap用的
    //Manager裡沒有MapControl，必須透過這個MapView來取得外面MapControl
    class MapView : IMapView
    {
        /// <summary>
        /// Set only in the constructor and never replaced, so every read of MapControl gets that
        /// one instance.
        /// </summary>
        MapControl mapControl;
        public MapView(MapControl mapControl)
        {
            this.mapControl = mapControl;
        }
        public MapControl MapControl
        {
            get
            {
                return this.mapControl;
            }
        }
    }
}
