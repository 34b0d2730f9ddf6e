/*
 * Gives an item a read-only integer System.Drawing Rectangle.
 */
using System.Drawing;

namespace SysaZa.Map.QuadTree
{
    public interface IHasRect
    {
        Rectangle Rectangle { get; }
    }
}
