/*
 * Represents one road polyline with an id, a numeric type and its bounding rectangle, and draws
 * itself with pens from a HighwayManager that all segments share. The type, less 100, selects a
 * HighwayTypes value that sets the colour, the largest scale at which the road shows and whether
 * it is drawn wide or thin. Drawing is split by penType into an outline pass and a coloured pass,
 * so outlines under fills take two calls per segment, outlines first.
 */
using System;
using System.Drawing.Drawing2D;
using NewMapViewer.Model.QTree;
using System.Drawing;
using NewMapViewer.Model.ESM;

namespace NewMapViewer.Model.Storage.CYVADEX
{
    class RoadSegment : IMapObject, IQuadTreeItem
    {
        public RoadSegment(int id, int type, Point[] points)
        {
            this.Points = points;
            this.ObjectType = type;
            this.Id = id;
            int xMin = Int32.MaxValue;
            int xMax = Int32.MinValue;
            int yMin = Int32.MaxValue;
            int yMax = Int32.MinValue;
            foreach (var item in points)
            {
                if (item.X < xMin)
                    xMin = item.X;
                if (item.Y < yMin)
                    yMin = item.Y;
                if (item.X > xMax)
                    xMax = item.X;
                if (item.Y > yMax)
                    yMax = item.Y;
            }
            this.Rect = new Rectangle(xMin, yMin, xMax - xMin, yMax - yMin);

            // Index falls as the type rises: type 100 gives 255 and type 101 gives 254. The byte
            // cast keeps only the low eight bits, so types outside 100 to 355 wrap.
            this.Index = (byte)(255 - (type - 100));
        }
        public byte Index { get; private set; }

        public int Id { get; private set; }

        public int ObjectType { get; private set; }

        public Point[] Points { get; private set; }

        public Rectangle Rect { get; private set; }

        public void RecalcRect()
        {
            int xMin = Int32.MaxValue;
            int xMax = Int32.MinValue;
            int yMin = Int32.MaxValue;
            int yMax = Int32.MinValue;
            foreach (var item in Points)
            {
                if (item.X < xMin)
                    xMin = item.X;
                if (item.Y < yMin)
                    yMin = item.Y;
                if (item.X > xMax)
                    xMax = item.X;
                if (item.Y > yMax)
                    yMax = item.Y;
            }
            this.Rect = new Rectangle(xMin, yMin, xMax - xMin, yMax - yMin);
        }

        public void Draw(Graphics g, RectangleF visibleRect, double scale)
        {
        }

        public void Draw(Graphics g, RectangleF visibleRect, double scale, int penType)
        {
            // Above scale 7000, segments with fewer than 20 points are skipped at once.
            if (scale > 7000 && this.Points.Length < 20)
            {
                return;
            }
            // ObjectType 103 gives HighwayTypes value 3; the byte cast wraps values outside 100 to
            // 355.
            HighwayTypes type = (HighwayTypes)((byte)(this.ObjectType - 100));
            Single maxScale = RoadSegment.highwayManager.GetMaxVisibleScale(type) + 30000;
 
            if (scale <= maxScale)
            {
                Point[] drawPoints = this.Points;
                // This pen is shared with every other segment of the same type, so each branch
                // below sets its Width before drawing instead of relying on the value left by an
                // earlier call.
                Pen typePen = RoadSegment.highwayManager.GetPen(type);
                // The outline pen is new on each call and starts 20000 wide.
                Pen outlinePen = new Pen(Color.Gray, 20000);

                typePen.LineJoin = outlinePen.LineJoin = LineJoin.Round;
                typePen.EndCap = typePen.StartCap = outlinePen.StartCap = outlinePen.EndCap = LineCap.Round;
                typePen.Width = 14000;
                // Types whose enum value is at most SaturnSun's are drawn 14000 wide at every
                // visible scale, with the gray outline only below scale 6000.
                if (type <= HighwayTypes.SaturnSun)
                {
                    if (penType == 0 && scale < 6000)
                    {
                        g.DrawLines(outlinePen, drawPoints);
                    }
                    if (penType == 1)
                    {
                        g.DrawLines(typePen, drawPoints);
                    }
                }
                else if (scale < 1000)
                {
                    // Below scale 1000 the other types get a 6000-wide outline under a 4200-wide
                    // fill.
                    outlinePen.Width = 6000;
                    typePen.Width = 4200;
                    if (penType == 0)
                    {
                        g.DrawLines(outlinePen, drawPoints);
                    }
                    if (penType == 1)
                    {
                        g.DrawLines(typePen, drawPoints);
                    }
                }
                else
                {
                    if (penType == 1)
                    {
                        // At larger scales these types draw only the fill pass, one unit wide,
                        // with no outline.
                        typePen.Width = 1;
                        g.DrawLines(typePen, drawPoints);
                    }
                }
            }
        }
        /// <summary>
        /// One manager, created when the type is first used, serves every RoadSegment.
        /// </summary>
        private static HighwayManager highwayManager = new HighwayManager();
        /// <summary>
        /// Strict comparisons: a rectangle that only touches Rect's edge does not overlap it.
        /// </summary>
        public bool Overlap(Rectangle rect)
        {
            return rect.Y < Rect.Bottom
                   && rect.Bottom > Rect.Y
                   && rect.X < Rect.Right
                   && rect.Right > Rect.X;
        }
        /// <summary>
        /// Tests the box around segment a to b against rect: each side passes if either endpoint
        /// lies beyond it, so a = (0,0), b = (10,10) and a rect spanning 5 to 8 on both axes gives
        /// true.
        /// </summary>
        private bool Overlap(RectangleF rect, Point a, Point b)
        {
            return (rect.Y < a.Y || rect.Y < b.Y)
                    && (rect.Bottom > a.Y || rect.Bottom > b.Y)
                    && (rect.X < a.X || rect.X < b.X)
                    && (rect.Right > a.X || rect.Right > b.X);
        }

        private bool Overlap(RectangleF rect1, Rectangle rect2)
        {
            return rect1.Y < rect2.Bottom
                   && rect1.Bottom > rect2.Y
                   && rect1.X < rect2.Right
                   && rect1.Right > rect2.X;
        }

        /// <summary>
        /// Math.Round rounds halves to the nearest even number here: 2.5 becomes 2 and 3.5 becomes
        /// 4.
        /// </summary>
        private Point[] Round(PointF[] floatPoints)
        {
            Point[] points = new Point[floatPoints.Length];
            for (int i = 0; i < points.Length; i++)
            {
                points[i] = new Point((int)Math.Round(floatPoints[i].X), (int)Math.Round(floatPoints[i].Y));
            }
            return points;
        }
    }
}
