// Stand-in for the SmartMap map controller: draws cached tiles, routes, markers and tooltips on a
// WinForms control it is given, and pans (drag) and zooms (wheel) it.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NewMapViewer.MapWraps;
using SmartMap.MapProviders;

namespace SmartMap.WindowsForms
{
    public class CacheMapManager
    {
        public AccessMode Mode { get; set; } = AccessMode.ServerAndCache;
    }

    public class ControlController
    {
        class OverlayCollection : Collection<CacheMapOverlay>
        {
            public ControlController Owner;

            protected override void InsertItem(int index, CacheMapOverlay item)
            {
                item.Control = Owner;
                base.InsertItem(index, item);
                Owner.Invalidate();
            }
        }

        Control view;
        double zoom;
        PointLatLng position;
        Point dragStart, mouse;
        PointLatLng dragCenter;
        bool dragging;

        public ControlController()
        {
            Overlays = new OverlayCollection { Owner = this };
        }

        public float Bearing { get; set; }
        public bool CanDragMap { get; set; }
        public Color EmptyTileColor { get; set; } = Color.Navy;
        public bool GrayScaleMode { get; set; }
        public int LevelsKeepInMemmory { get; set; }
        public bool MarkersEnabled { get; set; } = true;
        public bool RoutesEnabled { get; set; } = true;
        public bool PolygonsEnabled { get; set; }
        public int MaxZoom { get; set; } = 18;
        public int MinZoom { get; set; }
        public MouseWheelZoomType MouseWheelZoomType { get; set; }
        public bool NegativeMode { get; set; }
        public int RetryLoadTile { get; set; }
        public Color SelectedAreaFillColor { get; set; }
        public bool ShowTileGridLines { get; set; }
        public CacheMapManager Manager { get; } = new CacheMapManager();
        public CacheMapProvider MapProvider { get; set; } = CacheMapProviders.OpenStreetMap;
        public Collection<CacheMapOverlay> Overlays { get; private set; }

        /// <summary>Folder of the local tile cache.</summary>
        public string CacheLocation { get; set; } = Path.Combine(Path.GetTempPath(), "CacheMap");

        public double Zoom
        {
            get { return zoom; }
            set { zoom = Math.Max(MinZoom, Math.Min(MaxZoom, value)); Invalidate(); }
        }

        public PointLatLng Position
        {
            get { return position; }
            set { position = value; Invalidate(); }
        }

        public Control ControlView
        {
            get { return view; }
            set
            {
                UnsetView();
                view = value;
                if (view == null)
                    return;
                view.Paint += OnPaint;
                view.Resize += OnSizeChanged;
                view.MouseDown += OnMouseDown;
                view.MouseMove += OnMouseMove;
                view.MouseUp += OnMouseUp;
                view.MouseWheel += OnMouseWheel;
                Invalidate();
            }
        }

        public void UnsetView()
        {
            if (view == null)
                return;
            view.Paint -= OnPaint;
            view.Resize -= OnSizeChanged;
            view.MouseDown -= OnMouseDown;
            view.MouseMove -= OnMouseMove;
            view.MouseUp -= OnMouseUp;
            view.MouseWheel -= OnMouseWheel;
            view.Invalidate();
            view = null;
        }

        Size ViewSize
        {
            get { return view == null ? Size.Empty : view.ClientSize; }
        }

        /// <summary>Pixel of the whole world map at the view's top-left corner.</summary>
        PointF Origin
        {
            get
            {
                PointF center = MapProvider.Projection.FromLatLngToPixel(position, (int)zoom);
                return new PointF(center.X - ViewSize.Width / 2f, center.Y - ViewSize.Height / 2f);
            }
        }

        /// <summary>Pixel in the control of a geographic point.</summary>
        public Point FromLatLngToLocal(PointLatLng p)
        {
            PointF pixel = MapProvider.Projection.FromLatLngToPixel(p, (int)zoom);
            PointF origin = Origin;
            return new Point((int)Math.Round(pixel.X - origin.X), (int)Math.Round(pixel.Y - origin.Y));
        }

        public PointLatLng FromLocalToLatLng(int x, int y)
        {
            PointF origin = Origin;
            return MapProvider.Projection.FromPixelToLatLng(origin.X + x, origin.Y + y, (int)zoom);
        }

        public RectLatLng ViewArea
        {
            get
            {
                PointLatLng topLeft = FromLocalToLatLng(0, 0);
                PointLatLng bottomRight = FromLocalToLatLng(ViewSize.Width, ViewSize.Height);
                return new RectLatLng(topLeft.Lat, topLeft.Lng, bottomRight.Lng - topLeft.Lng, topLeft.Lat - bottomRight.Lat);
            }
        }

        /// <summary>Centres the rectangle and takes the largest zoom at which it fits in the view.</summary>
        public bool SetZoomToFitRect(RectLatLng rect)
        {
            var topLeft = new PointLatLng(rect.Lat, rect.Lng);
            var bottomRight = new PointLatLng(rect.Lat - rect.HeightLat, rect.Lng + rect.WidthLng);
            int z = MaxZoom;
            for (; z > MinZoom; z--)
            {
                PointF a = MapProvider.Projection.FromLatLngToPixel(topLeft, z);
                PointF b = MapProvider.Projection.FromLatLngToPixel(bottomRight, z);
                if (b.X - a.X <= ViewSize.Width && b.Y - a.Y <= ViewSize.Height)
                    break;
            }
            position = new PointLatLng(rect.Lat - rect.HeightLat / 2, rect.Lng + rect.WidthLng / 2);
            Zoom = z;
            return true;
        }

        public void OnSizeChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

        internal void Invalidate()
        {
            view?.Invalidate();
        }

        void OnPaint(object sender, PaintEventArgs e)
        {
            Render(e.Graphics);
        }

        public void Render(Graphics g)
        {
            DrawTiles(g);
            if (RoutesEnabled)
                foreach (CacheMapOverlay overlay in Overlays)
                    foreach (CacheMapRoute route in overlay.Routes)
                        DrawRoute(g, route);
            if (!MarkersEnabled)
                return;
            foreach (CacheMapOverlay overlay in Overlays)
                foreach (CacheMapMarker marker in overlay.Markers)
                {
                    Point p = FromLatLngToLocal(marker.Position);
                    marker.LocalPosition = new Point(p.X + marker.Offset.X, p.Y + marker.Offset.Y);
                    marker.OnRender(g);
                    var area = new Rectangle(marker.LocalPosition, marker.Size);
                    if (!string.IsNullOrEmpty(marker.ToolTipText) && (marker.ToolTipMode == MarkerTooltipMode.Always
                        || marker.ToolTipMode == MarkerTooltipMode.OnMouseOver && area.Contains(mouse)))
                        DrawToolTip(g, marker.ToolTipText, new Point(area.Right, area.Top));
                }
        }

        void DrawTiles(Graphics g)
        {
            int z = (int)zoom;
            int size = CacheMapProjection.TileSize;
            int count = 1 << z;
            PointF origin = Origin;
            int x0 = (int)Math.Floor(origin.X / size), y0 = (int)Math.Floor(origin.Y / size);
            for (int x = x0; x * size - origin.X < ViewSize.Width; x++)
                for (int y = y0; y * size - origin.Y < ViewSize.Height; y++)
                {
                    var rect = new Rectangle((int)(x * size - origin.X), (int)(y * size - origin.Y), size, size);
                    Image tile = y < 0 || y >= count ? null : MapProvider.GetTile(CacheLocation, (x % count + count) % count, y, z);
                    if (tile == null)
                        using (var brush = new SolidBrush(EmptyTileColor))
                            g.FillRectangle(brush, rect);
                    else
                        using (tile)
                            g.DrawImage(tile, rect);
                    if (ShowTileGridLines)
                        g.DrawRectangle(Pens.Gray, rect);
                }
        }

        void DrawRoute(Graphics g, CacheMapRoute route)
        {
            if (route.Points.Count < 2)
                return;
            Point[] points = route.Points.ConvertAll(FromLatLngToLocal).ToArray();
            g.DrawLines(route.strokePen, points);
            g.DrawLines(route.fillPen, points);
        }

        static void DrawToolTip(Graphics g, string text, Point at)
        {
            using (var font = new Font(FontFamily.GenericSansSerif, 8))
            {
                SizeF size = g.MeasureString(text, font);
                var rect = new RectangleF(at.X, at.Y, size.Width + 6, size.Height + 4);
                g.FillRectangle(Brushes.LightYellow, rect);
                g.DrawRectangle(Pens.DimGray, rect.X, rect.Y, rect.Width, rect.Height);
                g.DrawString(text, font, Brushes.Black, rect.X + 3, rect.Y + 2);
            }
        }

        void OnMouseDown(object sender, MouseEventArgs e)
        {
            if (!CanDragMap || e.Button != MouseButtons.Left)
                return;
            dragging = true;
            dragStart = e.Location;
            dragCenter = FromLocalToLatLng(ViewSize.Width / 2, ViewSize.Height / 2);
        }

        void OnMouseMove(object sender, MouseEventArgs e)
        {
            mouse = e.Location;
            if (dragging)
            {
                PointF center = MapProvider.Projection.FromLatLngToPixel(dragCenter, (int)zoom);
                Position = MapProvider.Projection.FromPixelToLatLng(center.X - (e.X - dragStart.X), center.Y - (e.Y - dragStart.Y), (int)zoom);
            }
            else
                Invalidate();
        }

        void OnMouseUp(object sender, MouseEventArgs e)
        {
            dragging = false;
        }

        /// <summary>Zooms by one level about the view centre, the mouse point (kept under the mouse), or the mouse point moved to the centre.</summary>
        void OnMouseWheel(object sender, MouseEventArgs e)
        {
            PointLatLng under = FromLocalToLatLng(e.X, e.Y);
            Zoom = (int)zoom + Math.Sign(e.Delta);
            if (MouseWheelZoomType == MouseWheelZoomType.ViewCenter)
                return;
            if (MouseWheelZoomType == MouseWheelZoomType.MousePositionAndCenter)
            {
                Position = under;
                return;
            }
            PointF pixel = MapProvider.Projection.FromLatLngToPixel(under, (int)zoom);
            Position = MapProvider.Projection.FromPixelToLatLng(pixel.X - e.X + ViewSize.Width / 2f, pixel.Y - e.Y + ViewSize.Height / 2f, (int)zoom);
        }
    }
}
