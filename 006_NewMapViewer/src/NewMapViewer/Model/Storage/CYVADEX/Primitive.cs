/*
 * Stores a polygon ring as an array of map points together with an id, a numeric type, an optional
 * text and the axis-aligned rectangle that encloses the points.
 */
using System;
using NewMapViewer.Model.QTree;
using System.Drawing;

namespace NewMapViewer.Model.Storage.CYVADEX
{
    class Primitive : IMapObject, IQuadTreeItem
    {
        public Primitive(int id, int type, Point[] points)
        {
            this.Points = points;
            int xMin = Int32.MaxValue;
            int xMax = Int32.MinValue;
            int yMin = Int32.MaxValue;
            int yMax = Int32.MinValue;
            foreach (Point item in Points)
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
            this.ObjectType = type;
            this.Id = id;
            // Width and height are max minus min, so a single point gives a zero-size rectangle;
            // for (2,5) and (7,1) the Rect is X 2, Y 1, width 5, height 4.
            this.Rect = new Rectangle(xMin, yMin, xMax - xMin, yMax - yMin);
        }

        public string Text { get; set; }

        public int Id { get; set; }

        public int ObjectType { get; private set; }

        public Point[] Points { get; private set; }

        public Rectangle Rect { get; private set; }

        /// <summary>
        /// The array elements can be replaced from outside even though the Points setter is
        /// private, and Rect does not follow such changes; the storages call this after shifting
        /// every point.
        /// </summary>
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
    }
}
