/*
 * Generic spatial index over objects that expose a rectangle. Create builds the root node for the
 * given bounds through the private constructor, so root is set before any other call. Count,
 * Insert, Query and ForEach all pass straight through to that root node, which holds the items and
 * answers the queries.
 */
using System.Collections.Generic;
using System.Drawing;

namespace SysaZa.Map.QuadTree
{
    using SelneRio.MathLibrary;
    using SysaZa.Map.QuadTree.Utility;

    // ReSharper disable once InconsistentNaming
    public class QuadTree<ObjectType>
        where ObjectType : IHasRect
    {
        /// <summary>
        /// Callback type for ForEach; it receives tree nodes, not the stored objects.
        /// </summary>
        public delegate void QTAction(QuadTreeNode<ObjectType> obj);

        private QuadTreeNode<ObjectType> root = null;
    
        /// <summary>
        /// Used only as the root's bounds; no other member of this class reads it after
        /// construction.
        /// </summary>
        private Rectangle rect;
        
        public static QuadTree<ObjectType> Create(Rectangle rectangle)
        {
            return new QuadTree<ObjectType>(rectangle);
        }

        public int Count
        {
            get
            {
                return root.Count;
            }
        }

        public void Insert(ObjectType item)
        {
            root.Insert(item);
        }

        public List<ObjectType> Query(Rectangle area)
        {
           return root.Query(area);
        }

        public void ForEach(QTAction action)
        {
            root.ForEach(action);
        }

        private QuadTree(Rectangle rectangle)
        {
            rect = rectangle;
            
            root = new QuadTreeNode<ObjectType>(rect);
        }
    }
}
