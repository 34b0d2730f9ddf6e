/*
 * Draws a semi-transparent circle around a map position that scales with the map. Radius is turned
 * into pixels using the projection's ground resolution at the current zoom and the marker's
 * latitude, so the circle grows and shrinks with zoom. The pen and brush are left out of
 * serialization. Their field initializers rebuild them, and these also run in the deserialization
 * constructor. Dispose releases both.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using SmartMap;
using SmartMap.WindowsForms;

namespace Demo.WindowsForms.CustomMarkers
{
    [Serializable]
    public class CacheMapMarkerCircle : CacheMapMarker, ISerializable
    {
        public int Radius;

        [NonSerialized]
        public Pen Stroke = new Pen(Color.FromArgb(155, Color.MidnightBlue));

        [NonSerialized]
        public Brush Fill = new SolidBrush(Color.FromArgb(155, Color.AliceBlue));
        public bool IsFilled = true;

        public CacheMapMarkerCircle(string id, PointLatLng p)
            : base(id, p)
        {
            Radius = 100;

            // transparent for the mouse, so just a sample to illustrate area
            IsHitTestVisible = false;
        }

        public override void OnRender(Graphics g)
        {
            //Diameter
            int Diameter = (int)(Radius / this.Overlay.Control.MapProvider.Projection.GetGroundResolution((int)this.Overlay.Control.Zoom, Position.Lat)) * 2;

            if (IsFilled) g.FillEllipse(Fill, new Rectangle(LocalPosition.X - Diameter / 2, LocalPosition.Y - Diameter / 2, Diameter, Diameter));
            g.DrawEllipse(Stroke, new Rectangle(LocalPosition.X - Diameter / 2, LocalPosition.Y - Diameter / 2, Diameter, Diameter));
        }
        public override void Dispose()
        {
            // Nulling each object after disposal stops a second Dispose call from disposing it
            // again.
            if (Stroke != null)
            {
                Stroke.Dispose();
                Stroke = null;
            }

            if (Fill != null)
            {
                Fill.Dispose();
                Fill = null;
            }

            base.Dispose();
        }

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        protected CacheMapMarkerCircle(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
