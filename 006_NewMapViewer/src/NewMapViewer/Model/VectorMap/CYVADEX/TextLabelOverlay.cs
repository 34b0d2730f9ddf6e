#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using NewMapViewer.Model.QTree;
using NewMapViewer.Model.Storage.CYVADEX;

#endregion

namespace NewMapViewer.Model.VectorMap.CYVADEX
{
    /// <summary>
    ///     Слой текстовых объектов
    ///     Используется для оптимизации алгоритма поиска объектов для отрисовки.
    ///     При инициализации объекта передается список всех надписей, содержащихся на карте.
    ///     Все надписи вставляются в квадродерево с целью
    ///     последубщего быстрого поиска объектов, попадающих в экран
    /// </summary>
    internal class TextLabelOverlay : IVectorOverlay
    {
        public TextLabelOverlay(IEnumerable<TextLabel> buildings)
        {
            InitQuadTree(buildings);
            Enable = true;
            Visible = false;

            MaxRenderingScale = 1200;
            MinRenderingScale = 0;
        }

        public bool Enable { get; set; }

        public bool Visible { get; set; }

        public double MinRenderingScale { get; set; }

        public double MaxRenderingScale { get; set; }

        /// <summary>
        ///     Отображение на переданном объекте буферной копии
        /// </summary>
        /// <param name="g">Графический объект буферной копии на который будет идти процесс отрисовки</param>
        /// <param name="visibleRect">Текущая видимая область на буфере</param>
        /// <param name="scale">Текущий масштаб, в котором работает пользователь</param>
        public void Render(Graphics g, Rectangle visibleRect, double scale)
        {
            // Labels are skipped entirely when SingleBitPerPixel text rendering is in use.
            if (g.TextRenderingHint == TextRenderingHint.SingleBitPerPixel)
                return;


            // The transform is saved so that each rotated label can put it back and the rotations
            // do not add up.
            var transormMatrix = g.Transform;

            //Получение объектов, которые попадают в видимую область
            var objects = quadTree.Query(visibleRect);

            if (objects != null)
            {
                // This changes the caller's TextRenderingHint and is not restored afterwards.
                g.TextRenderingHint = TextRenderingHint.AntiAlias;

                var font = new Font(
                    new FontFamily("Arial"), (int) (scale*14), FontStyle.Bold, GraphicsUnit.Pixel);

                // Half the height of "H" is taken off Y so that the text is centred vertically on
                // its anchor point.
                var verticalOffset = g.MeasureString("H", font).Height;

                foreach (TextLabel building in objects)
                {
                    if (!string.IsNullOrEmpty(building.Text))
                    {
                        // Only two-point labels are rotated, along the segment between the points.
                        // Labels with any other number of points are drawn level at Points[0],
                        // which must exist.
                        var transform = building.Points.Length == 2;
                        var angle = 0f;

                        if (transform)
                        {
                            angle = GetAngle(building.Points[0], building.Points[1]);

                            var matrix2 = new Matrix();
                            matrix2.RotateAt(angle, building.Points[0]);

                            g.MultiplyTransform(matrix2);
                        }

                        g.DrawString(
                            building.Text, font, Brushes.DimGray, building.Points[0].X,
                            building.Points[0].Y - verticalOffset/2);

                        if (transform)
                            g.Transform = transormMatrix;
                    }
                }
                font.Dispose();
            }
        }

        /// <summary>
        ///     Вызывается при инициализации объекта
        ///     Заполняет quadTree объектами
        /// </summary>
        /// <param name="labels">Перечисление всех объектов</param>
        private void InitQuadTree(IEnumerable<TextLabel> labels)
        {
            //Определение размера основного квадрата
            var minX = int.MaxValue;
            var maxX = int.MinValue;
            var minY = int.MaxValue;
            var maxY = int.MinValue;

            foreach (var building in labels)
            {
                foreach (var point in building.Points)
                {
                    if (point.X < minX)
                        minX = point.X;
                    if (point.Y < minY)
                        minY = point.Y;
                    if (point.X > maxX)
                        maxX = point.X;
                    if (point.Y > maxY)
                        maxY = point.Y;
                }
            }

            quadTree = new QuadTree<TextLabel>(new Rectangle(minX, minY, maxX - minX, maxY - minY));

            foreach (var building in labels)
            {
                quadTree.Insert(building);
            }
        }

        /// <summary>
        /// Angle in degrees, in the range (-180, 180]. Atan2 keeps the direction, so the text drawn
        /// from the first point runs along the segment also when the second point lies left of it. For
        /// example, (0,0)→(10,10) gives 45 and (0,0)→(-10,0) gives 180. A vertical segment gives ±90,
        /// and identical points give -90.
        /// </summary>
        private float GetAngle(Point point1, Point point2)
        {
            var heigth = point2.Y - point1.Y;
            var width = point2.X - point1.X;

            double a = 0;

            if (width == 0)
            {
                if (heigth > 0)
                {
                    a = 90;
                }
                else
                {
                    a = -90;
                }
            }
            else
            {
                a = Math.Atan2(heigth, width);
                a = a*180/Math.PI;
            }

            return (float) a;
        }

        #region Fields

        private IQuadTree<TextLabel> quadTree;

        #endregion
    }
}
