/*
 * Draws a text bubble beside a marker: a rounded rectangle with a leader line back to the marker's
 * position. All tooltips share one static style and one offset. The rectangle is measured on the
 * first render after the text changes and then reused until SetText clears the cached size. The
 * setters raise ItemChanged only when the visible result changes.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace NewMapViewer.MapWraps.Entities
{
    internal class MarkerTooltip : ITooltip
    {
        static MarkerTooltipConfig tooltipConfig = new MarkerTooltipConfig();
        static Point tooltipOffset = new Point(11, -42);
        Boolean isVisible;
        String text = String.Empty;
        Rectangle tooltipRect = Rectangle.Empty;
        Size textSize = Size.Empty;

        public MarkerTooltip()
        { }

        #region ITooltip Members

        public Boolean IsVisible
        {
            get { return isVisible;}
            set
            {
                if (isVisible != value)
                {
                    isVisible = value;
                    if (ItemChanged != null)
                        ItemChanged();
                }
            }
        }

        public String TooltipText
        {
            get { return text; }
            set
            {
                // Raises ItemChanged only while visible; text changed while hidden is shown later,
                // because the IsVisible setter raises the event and the cleared size makes
                // OnRender measure again.
                if (text != value)
                {
                    SetText(value);
                    if (isVisible)
                        if (ItemChanged != null)
                            ItemChanged();
                }
            }
        }

        public event Action ItemChanged;

        public void OnRender(Graphics g, Point position)
        {
            if (!IsVisible)
                return;
            // Size.Empty marks the cached layout as stale. Example: text measuring 60 x 16 with
            // padding 10 gives a rectangle at (11, -58), 80 x 26; the Offset below places it
            // relative to position. Horizontal padding is added on both sides, vertical padding
            // only once.
            if (textSize == Size.Empty)
            {
                textSize = g.MeasureString(TooltipText, tooltipConfig.Font).ToSize();
                tooltipRect = new Rectangle(tooltipOffset.X, 
                    tooltipOffset.Y - textSize.Height,
                    textSize.Width + tooltipConfig.TextPadding.Width * 2,
                    textSize.Height + tooltipConfig.TextPadding.Height);
            }            
            Rectangle rect = tooltipRect;
            rect.Offset(position);
            // The leader runs from just beside the marker point to a spot half a radius inside the
            // bubble's lower-left corner; it is drawn before the bubble, so the bubble is painted
            // over its end.
            g.DrawLine(tooltipConfig.Stroke, position.X + 1, position.Y - 1, rect.X + tooltipConfig.Radius/2, rect.Y + rect.Height - tooltipConfig.Radius/2);
            DrawRoundRect(g, rect);
            g.DrawString(TooltipText, tooltipConfig.Font, tooltipConfig.Foreground, rect, tooltipConfig.Format);
       }

        /// <summary>
        /// Builds a closed path of four straight edges joined by quarter-circle arcs of diameter 2
        /// x Radius (20 px with the default 10), going clockwise from the top edge; it is filled
        /// first and then outlined, so the border stays on top.
        /// </summary>
        private void DrawRoundRect(Graphics g, Rectangle r)
        {
            float d = tooltipConfig.Radius;
            using(GraphicsPath gp = new GraphicsPath())
            {
                gp.AddLine(r.X + d, r.Y, r.X+ r.Width - d * 2, r.Y);
                gp.AddArc(r.X + r.Width - (d * 2), r.Y, d * 2, d * 2, 270, 90);
                gp.AddLine(r.X + r.Width, r.Y + d, r.X + r.Width, r.Y + r.Height - d * 2);
                gp.AddArc(r.X + r.Width - (d * 2), r.Y + r.Height - (d * 2), d * 2, d * 2, 0, 90);
                gp.AddLine(r.X + r.Width - d * 2, r.Y + r.Height, r.X + d, r.Y + r.Height);
                gp.AddArc(r.X, r.Y + r.Height - (d * 2), d * 2, d * 2, 90, 90);
                gp.AddLine(r.X, r.Y + r.Height - (d * 2), r.X, r.Y + d);
                gp.AddArc(r.X, r.Y, d * 2, d * 2, 180, 90);
                gp.CloseFigure();
                g.FillPath(tooltipConfig.Fill, gp);
                g.DrawPath(tooltipConfig.Stroke, gp);
            }
        }

        /// <summary>
        /// Clearing textSize makes the next OnRender measure the new text, since measuring needs a
        /// Graphics.
        /// </summary>
        private void SetText(String text)
        {
            this.text = text;
            textSize = Size.Empty;
        }

        #endregion ITooltip Members
    }

    /// <summary>
    /// A single static instance held by MarkerTooltip supplies the pen, brushes, font and layout
    /// numbers; the padding equals the corner radius, 10 px each way.
    /// </summary>
    internal class MarkerTooltipConfig
    {
        public StringFormat Format { get; private set;}
        public Pen Stroke { get; private set;}
        public Brush Fill {get; private set;}
        public Brush Foreground { get; private set; }
        public Size TextPadding { get; private set; }
        public Font Font { get; private set; }
        public Single Radius { get; private set; }

        public MarkerTooltipConfig()
        {
            Stroke = new Pen(Color.FromArgb(80, Color.MidnightBlue), 2.0F);
            Stroke.LineJoin = LineJoin.Round;
            Stroke.StartCap = LineCap.RoundAnchor;
            Fill = new SolidBrush(Color.FromArgb(222, Color.AliceBlue));
            Foreground = new SolidBrush(Color.Navy);
            Radius = 10;
            TextPadding = new Size((Int32)Radius, (Int32)Radius);
            Font = new Font(FontFamily.GenericSansSerif, 14, FontStyle.Bold, GraphicsUnit.Pixel);
            Format = new StringFormat();
            Format.LineAlignment = StringAlignment.Center;
            Format.Alignment = StringAlignment.Center;
        }
    }
}
