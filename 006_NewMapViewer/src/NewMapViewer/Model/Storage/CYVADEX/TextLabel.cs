/*
 * Holds a text string placed on the map at one or more points, with an id, a numeric type and the
 * rectangle that encloses those points.
 */
using System;
using NewMapViewer.Model.QTree;
using System.Drawing;

namespace NewMapViewer.Model.Storage.CYVADEX
{
    class TextLabel : IMapObject, IQuadTreeItem
    {
        public string Text { get; set; }

        public int Id { get; set; }

        public int ObjectType { get; private set; }

        public Point[] Points { get; private set; }

        public Rectangle Rect { get; private set; }

        public TextLabel(int id, string text, int type, Point[] points)
        {
            this.Points = points;
            this.Text = text;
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
            // Width and height are max minus min, so a label at one point has a zero-size
            // rectangle at that point.
            this.Rect = new Rectangle(xMin, yMin, xMax - xMin, yMax - yMin);
        }

        /// <summary>
        /// Needed after the Points elements are changed in place, as the storages do when they
        /// shift and scale every point, because Rect is computed only here and in the constructor.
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
