using System.Drawing;
using System.Collections.Generic;
using System;

namespace NewMapViewer.Model.QTree
{
    /// <summary>
    /// Spatial index of items by rectangle; queries return items whose rectangle intersects the
    /// search area.
    /// </summary>
    public interface IQuadTree<T>
        where T : IQuadTreeItem
    {
        /// <summary>
        /// Enumerate all the contents of the quad tree.
        /// </summary>
        IEnumerable<T> Contents { get; }
        /// <summary>
        /// Names are spelled Numder and must be used as they stand by implementers.
        /// </summary>
        int LevelsNumder { get; }
        int ItemsNumder { get; }

        /// <summary>
        /// TryToInsert the item if it fits in the QuadTree
        /// </summary>
        void Insert(T item);

        /// <summary>
        /// Returns all items with a rectangle that intersects with rect
        /// </summary>
        /// <param name="rect">Rectangle we check for collisions with</param>
        /// <returns>List of collisions</returns>
        IEnumerable<T> Query(Rectangle rect);

        //Удаляет из дерева все объекты В прямоугольнике rect
        void Remove(Rectangle rect);

        //Очищает дерево
        void Clear();

        /// <summary>
        /// Removes items in rect only where condition returns true.
        /// </summary>
        void Remove(Rectangle rect, Func<T, bool> condition);
    }
}
