/*
 * Defines the bounding rectangle and integer Id that quad-tree items expose.
 */
using System.Drawing;

namespace NewMapViewer.Model.QTree
{
    public interface IQuadTreeItem
    {
        Rectangle Rect { get; }
        int Id { get; }
    }
}
