using System.Drawing;

namespace NewMapViewer.Model.QTree
{
    /// <summary>
    /// Представляет объект, который может храниться в дереве QuadTree
    /// </summary>
    public interface IQuadTreeItem
    {
        /// <summary>
        /// Прямоугольник, охватывающий объект
        /// </summary>
        Rectangle Rect { get; }
    }
}
