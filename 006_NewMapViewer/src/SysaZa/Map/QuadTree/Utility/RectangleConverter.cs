/*
 * Converts a CMapRect into a System.Drawing.Rectangle, using LeftUp as the top-left corner and
 * keeping the width and height; Create hands it out as IRectangleConverter.
 */
using System.Drawing;
using SelneRio.MathLibrary;

namespace SysaZa.Map.QuadTree.Utility
{
    // ReSharper disable once InconsistentNaming
    class RectangleConverter : IRectangleConverter
    {
        public static IRectangleConverter Create()
        { return new RectangleConverter(); }

        public Rectangle CMapRectToRectangle(CMapRect rect)
        {
            return new Rectangle(rect.LeftUp.X,
                                 rect.LeftUp.Y,
                                 rect.Width, rect.Height);
        }
    }
}
