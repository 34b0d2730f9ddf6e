// Stand-in for the SmartMap overlay, marker and route classes that the map-control library draws.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using NewMapViewer.MapWraps;

namespace SmartMap.WindowsForms
{
    public class CacheMapOverlay
    {
        readonly List<CacheMapMarker> markers = new List<CacheMapMarker>();
        readonly List<CacheMapRoute> routes = new List<CacheMapRoute>();

        public CacheMapOverlay() : this(null) { }

        public CacheMapOverlay(string id)
        {
            Id = id;
        }

        public string Id { get; private set; }

        public ControlController Control { get; internal set; }

        public IEnumerable<CacheMapMarker> Markers
        {
            get { lock (markers) return markers.ToArray(); }
        }

        public IEnumerable<CacheMapRoute> Routes
        {
            get { lock (routes) return routes.ToArray(); }
        }

        public void AddMarker(CacheMapMarker marker)
        {
            marker.Overlay = this;
            lock (markers) markers.Add(marker);
            Control?.Invalidate();
        }

        public void ClearMarkers()
        {
            lock (markers) markers.Clear();
            Control?.Invalidate();
        }

        public void AddRoute(CacheMapRoute route)
        {
            lock (routes) routes.Add(route);
            Control?.Invalidate();
        }

        public void ClearRoutes()
        {
            lock (routes) routes.Clear();
            Control?.Invalidate();
        }
    }

    [Serializable]
    public abstract class CacheMapMarker : ISerializable, IDisposable
    {
        protected CacheMapMarker(string id, PointLatLng p)
        {
            Id = id;
            Position = p;
        }

        protected CacheMapMarker(SerializationInfo info, StreamingContext context)
        {
            Id = info.GetString("Id");
            Position = new PointLatLng(info.GetDouble("Lat"), info.GetDouble("Lng"));
            ToolTipText = info.GetString("ToolTipText");
            ToolTipMode = (MarkerTooltipMode)info.GetInt32("ToolTipMode");
        }

        public string Id { get; private set; }

        public PointLatLng Position { get; set; }

        public string ToolTipText { get; set; }

        public MarkerTooltipMode ToolTipMode { get; set; }

        public bool IsHitTestVisible { get; set; } = true;

        public Size Size { get; set; }

        /// <summary>Offset of the drawn rectangle from the marker's point, in pixels.</summary>
        public Point Offset { get; set; }

        /// <summary>Top-left pixel of the marker in the control, set before each OnRender.</summary>
        public Point LocalPosition { get; internal set; }

        [field: NonSerialized]
        public CacheMapOverlay Overlay { get; internal set; }

        public virtual void OnRender(Graphics g) { }

        public virtual void Dispose() { }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Id", Id);
            info.AddValue("Lat", Position.Lat);
            info.AddValue("Lng", Position.Lng);
            info.AddValue("ToolTipText", ToolTipText);
            info.AddValue("ToolTipMode", (int)ToolTipMode);
        }
    }

    /// <summary>A polyline drawn twice: the wide stroke pen, then the fill pen on top.</summary>
    public class CacheMapRoute
    {
        public CacheMapRoute(List<PointLatLng> points, string name)
        {
            Points = points;
            Name = name;
        }

        public List<PointLatLng> Points { get; private set; }

        public string Name { get; private set; }

        public Pen strokePen = new Pen(Color.Navy, 7);

        public Pen fillPen = new Pen(Color.RoyalBlue, 4);
    }
}
