/*
 * Converts a CMapRect into a System.Drawing Rectangle.
 */
using SelneRio.MathLibrary;
using System.Drawing;

namespace SysaZa.Map.QuadTree.Utility
{
    public interface IRectangleConverter
    {
        Rectangle CMapRectToRectangle(CMapRect rect);
    }
}
