// Stand-in for the SmartMap coloured pin marker (CacheMapMarkerGoogle) and its colour names.
using System;
using System.Drawing;
using SmartMap.WindowsForms;

namespace SmartMap.WindowsForms.Markers
{
    public enum CacheMapMarkerGoogleType
    {
        red1, red2, red3, red4, red5, red6, red7, red8, red9, red10, red11,
        blue, orange, gray, brown, pink, green, lightblue, purple
    }

    /// <summary>A pin of the type's colour whose tip stands on the marker's point; red pins carry their number.</summary>
    public class CacheMapMarkerGoogle : CacheMapMarker
    {
        public CacheMapMarkerGoogle(string id, PointLatLng p, CacheMapMarkerGoogleType type) : base(id, p)
        {
            Type = type;
            Size = new Size(20, 30);
            Offset = new Point(-Size.Width / 2, -Size.Height);
        }

        public CacheMapMarkerGoogleType Type { get; private set; }

        public override void OnRender(Graphics g)
        {
            string name = Type.ToString();
            string number = name.TrimStart("abcdefghijklmnopqrstuvwxyz".ToCharArray());
            Color color = Color.FromName(name.Substring(0, name.Length - number.Length));
            var head = new Rectangle(LocalPosition.X, LocalPosition.Y, Size.Width, Size.Width);
            var tip = new Point(LocalPosition.X + Size.Width / 2, LocalPosition.Y + Size.Height);
            Point[] tail = { new Point(head.Left + 3, head.Top + head.Height * 3 / 4), new Point(head.Right - 3, head.Top + head.Height * 3 / 4), tip };
            using (var brush = new SolidBrush(color))
            {
                g.FillPolygon(brush, tail);
                g.FillEllipse(brush, head);
                g.DrawEllipse(Pens.Black, head);
            }
            if (number.Length > 0)
                using (var font = new Font(FontFamily.GenericSansSerif, 7))
                    g.DrawString(number, font, Brushes.White, head, new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center });
        }
    }
}
