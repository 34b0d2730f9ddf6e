/*
 * Keeps one map core and one map view linked. Whichever property is set, the controller writes its
 * current view into the core's View, so the core's View matches the controller's view as long as
 * only these setters change it. Setting the core before the view, or the view before the core,
 * ends in the same link.
 */
using NewMapViewer.Abstract;


namespace NewMapViewer.Controllers
{
    class MapController: IMapController
    {
        #region Data

        private IMapView mapView;
        private IMapCore mapCore;

        #endregion


        #region Interface

        public IMapView MapView
        {
            set { SetView(value); }
            get { return mapView; }
        }

        public IMapCore MapCore
        {
            set { SetCore(value); }
            get { return mapCore; }
        }

        #endregion


        #region Private methods

        private void SetCore(IMapCore mapCore)
        {
            // A null core is ignored, so the current core cannot be cleared through this setter.
            if (mapCore == null)
            {
                return;
            }

            if (this.mapCore != null)
            {
                // Unhooks the outgoing core from the view before the swap.
                this.mapCore.View = null;
            }

            this.mapCore = mapCore;
            this.mapCore.View = this.mapView;
        }

        private void SetView(IMapView mapView)
        {
            // Setting the same view again does nothing. A null view is accepted and is also pushed
            // into the core.
            if (this.mapView == mapView)
            {
                return;
            }

            if (mapCore != null)
            {
                mapCore.View = mapView;
            }
            
            this.mapView = mapView;
        }

        #endregion
        
    }
}
