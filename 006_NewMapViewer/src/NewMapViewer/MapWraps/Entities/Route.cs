/*
 * Represents one route line on the map. The constructor projects every geographic point once and
 * stores the result as a GraphicsPath, and OnRender redraws that path with two pens. Changing
 * visibility raises ItemChanged, which a containing overlay subscribes to so it can redraw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NewMapViewer.Abstract;
using System.Drawing.Drawing2D;
using System.Drawing;
using NewMapViewer.MapWraps.Abstract;
using NewMapViewer.Model.VectorMap.CYVADEX.Projection;

namespace NewMapViewer.MapWraps.Entities
{
    internal class Route : IRoute, INotifyItemChanged
    {
        private List<GeoPoint> geoPoints;
        private Pen stroke;
        private Pen fill;
        private IMapProjection projection;
        private Boolean isVisible = true;
        private GraphicsPath graphicsPath = new GraphicsPath();

        public Route(Int32 id, IMapProjection projection, List<GeoPoint> points, Pen stroke, Pen fill)
        {
            if (points == null)
                throw new ArgumentException();

            this.projection = projection;
            this.Id = id;
            this.geoPoints = points;
            this.stroke = stroke;
            this.fill = fill;
            // The supplied pens are changed in place to round caps and joins; pens assigned later
            // through Stroke or Fill are used as they are.
            this.stroke.StartCap = this.stroke.EndCap = LineCap.Round;
            this.stroke.LineJoin = LineJoin.Round;
            this.fill.StartCap = this.fill.EndCap = LineCap.Round;
            this.fill.LineJoin = LineJoin.Round;

            List<Point> realPoints = new List<Point>(geoPoints.Count);
            foreach (GeoPoint geoPoint in geoPoints)
            {
                Point point = projection.Project(geoPoint);
                // The projected Y is negated before drawing; for example, a projected (100, 250)
                // becomes (100, -250). The path is built only here, so later changes to the points
                // list do not move the drawn line.
                realPoints.Add(new Point(point.X, -point.Y));
            }
            graphicsPath.AddLines(realPoints.ToArray());

        }

        #region IRoute Members

        public Boolean Contains(GeoPoint geoPoint)
        {
            return false;
        }

        public void OnRender(Graphics g)
        {
            if (IsVisible)
            {
                // The fill pen is drawn after the stroke pen over the same path, so it lies on
                // top.
                g.DrawPath(stroke, graphicsPath);
                g.DrawPath(fill, graphicsPath);
            }
        }

        public Boolean IsVisible
        {
            get { return isVisible; }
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

        public IEnumerable<GeoPoint> Points
        {
            get { return geoPoints; }
        }

        public Int32 Id { get; set; }

        public Pen Stroke
        {
            get { return stroke; }
            set { stroke = value; }
        }

        public Pen Fill
        {
            get { return fill; }
            set { fill = value; }
        }

        #endregion

        #region INotifyItemChanged Members

        public event Action ItemChanged;

        #endregion
    }
}
