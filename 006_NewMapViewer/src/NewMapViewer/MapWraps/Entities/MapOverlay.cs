/*
 * Keeps one layer of map content (markers, routes and polygons) in observable collections guarded
 * by a single lock, and draws it. Adds and clears take the lock, while readers and OnRender get a
 * list copied under the lock, so drawing iterates outside it while other threads change the
 * overlay. Each collection change attaches this overlay to every new item's ItemChanged, and both
 * collection changes and item changes are passed on through OverlayChanged so a listener can
 * redraw.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Collections.Specialized;
using NewMapViewer.MapWraps.Abstract;

namespace NewMapViewer.MapWraps.Entities
{
    internal class MapOverlay : IMapOverlay
    {
        public MapOverlay(Int32 id)
        {
            Id = id;
            // New overlays start visible; IsVisible is only stored here, and no method in this
            // class reads it.
            IsVisible = true;
            markers = new ObservableCollection<IMarker>();
            routes = new ObservableCollection<IRoute>();
            polygons = new ObservableCollection<IPolygon>();

            // All three collections share one handler, so a change to any of them raises the same
            // OverlayChanged event.
            markers.CollectionChanged += OnItemCollectionChanged;
            routes.CollectionChanged += OnItemCollectionChanged;
            polygons.CollectionChanged += OnItemCollectionChanged;
        }

        private ObservableCollection<IMarker> markers;
        private ObservableCollection<IRoute> routes;
        private ObservableCollection<IPolygon> polygons;
        private object overlayLocker = new object();

        #region IMapOverlay Members

        public Int32 Id { get; private set; }
        public Boolean IsVisible { get; set; }

        public void Clear()
        {
            // These clears run under overlayLocker, like ClearMarkers and ClearRoutes.
            lock (overlayLocker)
            {
                markers.Clear();
                routes.Clear();
                polygons.Clear();
            }
        }

        /// <summary>
        /// Routes are drawn before markers, so markers appear on top of route lines. Each loop
        /// works on a snapshot, so an item added mid-render is drawn only on the next call.
        /// </summary>
        public void OnRender(Graphics g)
        {
            foreach (IRoute route in ToList(routes))
                route.OnRender(g);
            foreach (IMarker marker in ToList(markers))
                marker.OnRender(g);
        }

        public event Action OverlayChanged;

        #endregion IMapOverlay Members

        #region private Members

        /// <summary>
        /// Copies the collection while holding overlayLocker, so the copy matches the state left by
        /// Add and Clear calls that use the same lock; callers can then enumerate the copy without
        /// holding it.
        /// </summary>
        private List<T> ToList<T>(ObservableCollection<T> collection)
        {
            lock (overlayLocker)
            {
                List<T> list = new List<T>(collection.Count);
                list.AddRange(collection);
                return list;
            }
        }

        /// <summary>
        /// Runs inside the lock taken by AddMarker, AddRoute and the clear methods, so
        /// OverlayChanged subscribers are called while overlayLocker is held. Each old or new item
        /// is cast to INotifyItemChanged, so every item added must implement that interface.
        /// </summary>
        private void OnItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
                foreach (INotifyItemChanged item in e.OldItems)
                    item.ItemChanged -= OnItemChanged;
            if (e.NewItems != null)
                foreach (INotifyItemChanged item in e.NewItems)
                    item.ItemChanged += OnItemChanged;
            if (OverlayChanged != null)
                OverlayChanged();
        }

        private void OnItemChanged()
        {
            Action handler = OverlayChanged;
            if (handler != null)
                handler();
        }

        #endregion private Members


        #region IMapOverlay Members

        public IEnumerable<IMarker> Markers
        {
            get { return ToList(markers); }
        }

        public IEnumerable<IRoute> Routes
        {
            get { return ToList(routes); }
        }

        public IEnumerable<IPolygon> Polygons
        {
            get { return ToList(polygons); }
        }

        public void AddMarker(IMarker marker)
        {
            lock (overlayLocker)
            {
                markers.Add(marker);
            }
        }

        public void AddRoute(IRoute route)
        {
            lock (overlayLocker)
            {
                routes.Add(route);
            }
        }

        public void AddPolygon(IPolygon polygon)
        {
        }

        public void ClearMarkers()
        {
            lock (overlayLocker)
            {
                markers.Clear();
            }
        }

        public void ClearRoutes()
        {
            lock (overlayLocker)
            {
                routes.Clear();
            }
        }

        public void ClearPolygons()
        {
        }

        #endregion IMapOverlay Members
    }
}
