#region

using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using NewMapViewer.Model.QTree;
using NewMapViewer.Model.Storage.CYVADEX;

#endregion

namespace NewMapViewer.Model.VectorMap.CYVADEX
{
    /// <summary>
    ///     Слой отображения зданий
    ///     Используется для оптимизации алгоритма поиска объектов для отрисовки.
    ///     При инициализации объекта передается список всех зданий, содержащихся на карте.
    ///     Все здания вставляются в квадродерево с целью
    ///     последубщего быстрого поиска объектов, попадающих в экран
    /// </summary>
    internal class BuildingsOverlay : IVectorOverlay
    {
        /// <summary>
        /// Buildings are enumerated twice, once for the bounds and once for inserting, so the
        /// sequence must be re-enumerable. With no buildings, the bounds stay at MaxValue and
        /// MinValue, and the width and height overflow.
        /// </summary>
        public BuildingsOverlay(IEnumerable<Primitive> buildings)
        {
            InitQuadTree(buildings);
            Enable = true;
            Visible = false;

            MaxRenderingScale = 2800;
            MinRenderingScale = 0;
        }

        public bool Enable { get; set; }

        public bool Visible { get; set; }

        public double MinRenderingScale { get; set; }

        public double MaxRenderingScale { get; set; }

        private static Brush brushB = new SolidBrush(Color.FromArgb(212, 212, 212));

        private static Pen penB = new Pen(Color.FromArgb(185, 185, 185));
        /// <summary>
        ///     Отображение на переданном объекте буферной копии
        /// </summary>
        /// <param name="g">Графический объект буферной копии на который будет идти процесс отрисовки</param>
        /// <param name="visibleRect">Текущая видимая область на буфере</param>
        /// <param name="scale">Текущий масштаб, в котором работает пользователь</param>
        public void Render(Graphics g, Rectangle visibleRect, double scale)
        {
            //Получение объектов, которые попадают в видимую область
            var objects = quadTree.Query(visibleRect);

            //Если объекты получены
            if (objects != null)
            {
                // Above scale 1650, anti-aliasing is turned off for speed. The mode is not
                // restored, so it carries over to overlays drawn later on the same Graphics.
                if (scale > 1650)
                {
                    g.SmoothingMode = SmoothingMode.HighSpeed;
                }

                //Отрисовка всех полученных зданий
                DrawAllPaths(objects, g, visibleRect, scale);

                //Если масштаб достаточен для отображения номеров зданий
                if (scale < 1000)
                {
                    // House numbers are drawn only below scale 1000. The font size grows with
                    // scale, so at larger scales labels would no longer fit the building
                    // rectangles.
                    DrawHouseNumbers(objects, g, visibleRect, scale);
                }
            }
        }

        /// <summary>
        ///     Вызывается при инициализации объекта
        ///     Заполняет quadTree объектами
        /// </summary>
        /// <param name="buildings">Перечисление всех объектов</param>
        private void InitQuadTree(IEnumerable<Primitive> buildings)
        {
            //Определение размера основного квадрата
            var minX = int.MaxValue;
            var maxX = int.MinValue;
            var minY = int.MaxValue;
            var maxY = int.MinValue;

            foreach (var building in buildings)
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

            // The root rectangle is the union of all vertex coordinates. Its width and height are
            // computed in int, so a coordinate spread wider than int.MaxValue overflows.
            quadTree = new QuadTree<Primitive>(new Rectangle(minX, minY, maxX - minX, maxY - minY));

            foreach (var building in buildings)
            {
                quadTree.Insert(building);
            }
        }

        private Rectangle Max(Rectangle r1, Rectangle r2)
        {
            if ((long) r1.Width*(long) r1.Height >= (long) r2.Width*(long) r2.Height)
                return r1;
            return r2;
        }

        /// <summary>
        ///     Отображение текстовых надписей, содержащих номера зданий
        /// </summary>
        private void DrawHouseNumbers(IEnumerable<Primitive> buildings, Graphics g, Rectangle visibleRect, double scale)
        {
            foreach (var building in buildings)
            {
                if (!string.IsNullOrEmpty(building.Text))
                {
                    // A new Font is created for each labelled building and disposed after use.
                    var font = new Font(
                        FontFamily.GenericSansSerif, (int) (scale*9), FontStyle.Regular);
                    var size = g.MeasureString(building.Text, font);
                    // A number is drawn only when the measured text fits inside the building's
                    // bounding rectangle on both axes.
                    if (size.Width < building.Rect.Width && size.Height < building.Rect.Height)
                    {
                        // With SingleBitPerPixel rendering, the text is shifted down by scale*2.
                        if (g.TextRenderingHint == System.Drawing.Text.TextRenderingHint.SingleBitPerPixel)
                        {
                            g.DrawString(
                                building.Text, font, Brushes.DimGray, 0.3f*building.Rect.Width + building.Rect.X,
                                0.3f*building.Rect.Height + building.Rect.Y + (float) scale*2);
                        }
                        else
                        {
                            g.DrawString(
                                building.Text, font, Brushes.DimGray, 0.3f*building.Rect.Width + building.Rect.X,
                                0.3f*building.Rect.Height + building.Rect.Y);
                        }
                    }
                    font.Dispose();
                }
            }
        }

        /// <summary>
        ///     Отрисовка фоновой заливки здания и рамки вокруг него
        /// </summary>
        /// <param name="buildings">Перечисление зданий</param>
        /// <param name="g">Графический объект</param>
        private void DrawAllPaths(IEnumerable<Primitive> buildings, Graphics g, Rectangle visibleRect, double scale)
        {
            // The clip set here stays on g after this method returns, so later drawing on the same
            // Graphics is also clipped to visibleRect.
            g.Clip = new Region(visibleRect);
            // All polygons go into one path, so they are filled and outlined with a single call
            // each. Winding mode keeps overlapping outlines filled rather than cancelling.
            var currentPath = new GraphicsPath(FillMode.Winding);

            foreach (Primitive building in buildings)
            {
                //Отрисовка всех зданий, попадающих в квадродерево
                if (building.Points.Length >= 3)
                {
                    //При малом масштабе - отрисовка только объектов больших размеров. Маленькие объекты отбрасываются
                    if (scale < 1600 || (long) building.Rect.Width*(long) building.Rect.Height > 300000000)
                    {
                        currentPath.StartFigure();
                        currentPath.AddPolygon(building.Points);
                    }
                }
            }

            g.FillPath(brushB, currentPath);

            // Outlines are drawn only below scale 1400. At higher scales the buildings are filled
            // only.
            if (scale < 1400)
            {
                g.DrawPath(penB, currentPath);
            }
        }

        #region Fields

        private IQuadTree<Primitive> quadTree;

        #endregion
    }
}
