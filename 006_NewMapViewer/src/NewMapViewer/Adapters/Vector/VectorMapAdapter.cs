using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NewMapViewer.Abstract;
using NewMapViewer.MapWraps;
using NewMapViewer.MapWraps.Entities;
using NewMapViewer.Model;
using NewMapViewer.Model.Storage.CYVADEX;
using NewMapViewer.Model.VectorMap.CYVADEX;
using NewMapViewer.Model.VectorMap.CYVADEX.Projection;
using NewMapViewer.Model.WinFormAdapters.VectorAdapters;

namespace NewMapViewer.Adapters.Vector
{
    /// <summary>
    /// Vector map over a map file: an ".esm" file is read by ESMStorage, any other file is the
    /// SQLite map opened with the file's key. It draws the storage's layers, then the overlays'
    /// routes and markers, into the view's MapControl. Local map points have Y pointing down;
    /// Scale is local units per screen pixel.
    /// </summary>
    public class VectorMapAdapter : IMapCore, IMapViewEventHandlers, IDisposable
    {
        private const double MinScale = 20;
        private const double MaxScale = 200000;
        private IMapStorage storage;
        private IMapView view;
        private OverlayRenderer overlayRenderer = new OverlayRenderer();
        private PointF center;
        private double scale = 1000;
        private Point dragStart;
        private PointF dragCenter;
        private bool dragging;
        private bool fitMap = true;
        private IMapOverlay hoveredOverlay;
        private string hoveredId;

        public VectorMapAdapter(MapFileInfo mapFileInfo)
        {
            if (string.Equals(Path.GetExtension(mapFileInfo.Name), ".esm", StringComparison.OrdinalIgnoreCase))
                storage = new ESMStorage(mapFileInfo.Name);
            else
                storage = new SQLiteStorage(mapFileInfo.Name, mapFileInfo.Key);
            Overlays = new ObservableCollection<IMapOverlay>();
            Overlays.CollectionChanged += OnOverlaysChanged;
            Rectangle rect = storage.BoundingRect;
            center = new PointF(rect.X + rect.Width / 2f, rect.Y + rect.Height / 2f);
        }

        public string Id { get { return storage.Id; } }

        public string MapName { get { return storage.MapName; } }

        public string MapVersion { get { return storage.MapVersion; } }

        public MapType MapType { get { return MapType.VectorESM; } }

        public IMapProjection Projection { get { return storage.Projection; } }

        public ObservableCollection<IMapOverlay> Overlays { get; private set; }

        public IMapView View
        {
            get { return view; }
            set
            {
                if (view != null)
                    Hook(view.MapControl, false);
                view = value;
                if (view != null)
                {
                    Hook(view.MapControl, true);
                    Invalidate();
                }
            }
        }

        public GeoPoint Position
        {
            get { return Projection.Deproject(Point.Round(center)); }
            set
            {
                Point p = Projection.Project(value);
                center = new PointF(p.X, -p.Y);
                fitMap = false;
                Invalidate();
            }
        }

        public double Scale
        {
            get { return scale; }
            set
            {
                scale = Math.Max(MinScale, Math.Min(MaxScale, value));
                fitMap = false;
                Invalidate();
            }
        }

        public GeoRectangle VisibleRect
        {
            get
            {
                Size size = ViewSize;
                GeoPoint topLeft = Projection.Deproject(Point.Round(ToLocal(Point.Empty)));
                GeoPoint bottomRight = Projection.Deproject(Point.Round(ToLocal(new Point(size.Width, size.Height))));
                return new GeoRectangle(topLeft.Lat, topLeft.Lng, bottomRight.Lng - topLeft.Lng, topLeft.Lat - bottomRight.Lat);
            }
        }

        /// <summary>
        /// Takes the smallest scale at which all of the rectangle is visible with a pin's caption
        /// to spare, so a mark on its edge is seen whole with its caption: its box reaches 60 px
        /// above the point (64 px are kept on each side) and about 130 px right of it (so 144 px
        /// are kept on the right, the rectangle set off left of the centre by the difference). The
        /// map's grid may be turned against the meridians, so all four corners are projected.
        /// </summary>
        public void ToFitRect(GeoRectangle rect)
        {
            const int margin = 2 * 64, captionRight = 144 - 64;
            Point[] corners = { Projection.Project(new GeoPoint(rect.Lat, rect.Lng)), Projection.Project(new GeoPoint(rect.Lat, rect.Lng + rect.WidthLng)),
                Projection.Project(new GeoPoint(rect.Lat - rect.HeightLat, rect.Lng)), Projection.Project(new GeoPoint(rect.Lat - rect.HeightLat, rect.Lng + rect.WidthLng)) };
            int left = corners.Min(p => p.X), right = corners.Max(p => p.X), bottom = corners.Min(p => p.Y), top = corners.Max(p => p.Y);
            Size size = ViewSize;
            if (size.Width > margin + captionRight && size.Height > margin)
                scale = Math.Max((double)(right - left) / (size.Width - margin - captionRight), (double)(top - bottom) / (size.Height - margin));
            Scale = scale;
            center = new PointF((float)((left + right) / 2.0 + captionRight / 2.0 * scale), -(bottom + top) / 2f);
        }

        public void IncZoom()
        {
            Scale = scale / 2;
        }

        public void DecZoom()
        {
            Scale = scale * 2;
        }

        public event MarkerClick MarkerClick;

        public event PolygonClick PolygonClick;

        public event RouteClick RouteClick;

        public void Clear()
        {
            foreach (IMapOverlay overlay in Overlays)
                overlay.Clear();
        }

        /// <summary>
        /// Centres the marker with this id and shows its tooltip; the other markers' tooltips are hidden.
        /// </summary>
        public void ShowMarker(string id)
        {
            foreach (IMapOverlay overlay in Overlays)
                foreach (IMarker marker in overlay.Markers)
                {
                    if (marker.Tooltip != null)
                        marker.Tooltip.IsVisible = marker.Id == id;
                    if (marker.Id == id)
                        Position = marker.Position;
                }
        }

        #region Drawing

        private Size ViewSize
        {
            get { return view == null ? Size.Empty : view.MapControl.ClientSize; }
        }

        /// <summary>
        /// Local map point under a pixel of the view.
        /// </summary>
        private PointF ToLocal(Point screen)
        {
            Size size = ViewSize;
            return new PointF((float)(center.X + (screen.X - size.Width / 2f) * scale), (float)(center.Y + (screen.Y - size.Height / 2f) * scale));
        }

        private void Invalidate()
        {
            if (view != null)
                view.MapControl.Invalidate();
        }

        private void OnOverlaysChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
                foreach (IMapOverlay overlay in e.NewItems)
                    overlay.OverlayChanged += Invalidate;
            if (e.OldItems != null)
                foreach (IMapOverlay overlay in e.OldItems)
                    overlay.OverlayChanged -= Invalidate;
            Invalidate();
        }

        /// <summary>
        /// Draws in local map units: the transform maps the centre to the middle of the view.
        /// </summary>
        public void OnPaint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Size size = ViewSize;
            if (fitMap && size.Width > 0 && size.Height > 0)
            {
                // The first time it is shown, the whole map fits the view.
                fitMap = false;
                Rectangle rect = storage.BoundingRect;
                scale = Math.Max(MinScale, Math.Min(MaxScale, Math.Max((double)rect.Width / size.Width, (double)rect.Height / size.Height)));
            }
            g.Clear(Color.FromArgb(242, 239, 233));
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.TranslateTransform(size.Width / 2f, size.Height / 2f);
            g.ScaleTransform((float)(1 / scale), (float)(1 / scale));
            g.TranslateTransform(-center.X, -center.Y);
            PointF topLeft = ToLocal(Point.Empty);
            var visibleRect = new Rectangle((int)topLeft.X, (int)topLeft.Y, (int)(size.Width * scale), (int)(size.Height * scale));
            foreach (IVectorOverlay layer in storage.Overlays)
            {
                if (layer.Enable && scale >= layer.MinRenderingScale && scale <= layer.MaxRenderingScale)
                {
                    GraphicsState state = g.Save();
                    layer.Render(g, visibleRect, scale);
                    g.Restore(state);
                }
            }
            overlayRenderer.Render(g, Overlays, (float)scale);
        }

        public void OnResize(object sender, EventArgs e)
        {
            Invalidate();
        }

        /// <summary>
        /// A click raises MarkerClick for the first marker under the mouse.
        /// </summary>
        public void OnMouseClick(object sender, MouseEventArgs e)
        {
            GeoPoint geoPoint = Projection.Deproject(Point.Round(ToLocal(e.Location)));
            foreach (IMapOverlay overlay in Overlays)
                foreach (IMarker marker in overlay.Markers)
                    if (marker.IsVisible && marker.Contains(geoPoint))
                    {
                        MarkerClick?.Invoke(marker, e);
                        return;
                    }
        }

        public void OnMouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                center = ToLocal(e.Location);
                IncZoom();
            }
        }

        public void OnMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            dragging = true;
            dragStart = e.Location;
            dragCenter = center;
        }

        public void OnMouseEnter(object sender, EventArgs e)
        {
        }

        public void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (!dragging)
            {
                ShowCaptionUnder(e.Location);
                return;
            }
            center = new PointF((float)(dragCenter.X - (e.X - dragStart.X) * scale), (float)(dragCenter.Y - (e.Y - dragStart.Y) * scale));
            Invalidate();
        }

        /// <summary>
        /// A marker whose caption is hidden (a driver's) shows it while the mouse is over it, as the
        /// tile maps' markers do; kept by overlay and id, as the overlays' markers are rebuilt.
        /// </summary>
        private void ShowCaptionUnder(Point location)
        {
            GeoPoint geoPoint = Projection.Deproject(Point.Round(ToLocal(location)));
            IMarker shown = hoveredOverlay?.Markers.FirstOrDefault(m => m.Id == hoveredId);
            if (shown != null && shown.Contains(geoPoint))
                return;
            if (shown != null)
                shown.Tooltip.IsVisible = false;
            hoveredOverlay = null;
            foreach (IMapOverlay overlay in Overlays)
                foreach (IMarker marker in overlay.Markers)
                    if (hoveredOverlay == null && marker.IsVisible && marker.Tooltip != null && !marker.Tooltip.IsVisible && marker.Contains(geoPoint))
                    {
                        hoveredOverlay = overlay;
                        hoveredId = marker.Id;
                        marker.Tooltip.IsVisible = true;
                    }
        }

        public void OnMouseUp(object sender, MouseEventArgs e)
        {
            dragging = false;
        }

        /// <summary>
        /// Zooms by one step and keeps the point under the mouse in place.
        /// </summary>
        public void OnMouseWheel(object sender, MouseEventArgs e)
        {
            PointF under = ToLocal(e.Location);
            Scale = e.Delta > 0 ? scale / 2 : scale * 2;
            Size size = ViewSize;
            center = new PointF((float)(under.X - (e.X - size.Width / 2f) * scale), (float)(under.Y - (e.Y - size.Height / 2f) * scale));
            Invalidate();
        }

        private void Hook(Control control, bool attach)
        {
            if (attach)
            {
                control.Paint += OnPaint;
                control.Resize += OnResize;
                control.MouseClick += OnMouseClick;
                control.MouseDoubleClick += OnMouseDoubleClick;
                control.MouseDown += OnMouseDown;
                control.MouseEnter += OnMouseEnter;
                control.MouseMove += OnMouseMove;
                control.MouseUp += OnMouseUp;
                control.MouseWheel += OnMouseWheel;
            }
            else
            {
                control.Paint -= OnPaint;
                control.Resize -= OnResize;
                control.MouseClick -= OnMouseClick;
                control.MouseDoubleClick -= OnMouseDoubleClick;
                control.MouseDown -= OnMouseDown;
                control.MouseEnter -= OnMouseEnter;
                control.MouseMove -= OnMouseMove;
                control.MouseUp -= OnMouseUp;
                control.MouseWheel -= OnMouseWheel;
                control.Invalidate();
            }
        }

        #endregion

        public void Dispose()
        {
            View = null;
            Overlays.Clear();
        }
    }
}
