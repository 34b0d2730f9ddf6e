using System.Collections.Generic;
using System.Drawing;

namespace SysaZa.Map.QuadTree
{
    /// <summary>
    /// A node of the quad tree. It keeps the items that fit in none of its four quarters; once it
    /// holds more than MaxItems it splits, and later items go down to the quarter that contains them.
    /// </summary>
    public class QuadTreeNode<ObjectType>
        where ObjectType : IHasRect
    {
        private const int MaxItems = 16;

        private readonly List<ObjectType> contents = new List<ObjectType>();

        private QuadTreeNode<ObjectType>[] nodes = new QuadTreeNode<ObjectType>[0];

        public QuadTreeNode(Rectangle bounds)
        {
            Bounds = bounds;
        }

        public Rectangle Bounds { get; private set; }

        public List<ObjectType> Contents
        {
            get { return contents; }
        }

        public int Count
        {
            get
            {
                int count = contents.Count;
                foreach (var node in nodes)
                    count += node.Count;
                return count;
            }
        }

        public void Insert(ObjectType item)
        {
            if (nodes.Length == 0 && contents.Count >= MaxItems && Bounds.Width > 1 && Bounds.Height > 1)
                Split();
            foreach (var node in nodes)
            {
                if (node.Bounds.Contains(item.Rectangle))
                {
                    node.Insert(item);
                    return;
                }
            }
            contents.Add(item);
        }

        /// <summary>
        /// Items whose rectangle intersects the area.
        /// </summary>
        public List<ObjectType> Query(Rectangle area)
        {
            var result = new List<ObjectType>();
            Query(area, result);
            return result;
        }

        public void ForEach(QuadTree<ObjectType>.QTAction action)
        {
            action(this);
            foreach (var node in nodes)
                node.ForEach(action);
        }

        private void Query(Rectangle area, List<ObjectType> result)
        {
            foreach (var item in contents)
                if (area.IntersectsWith(item.Rectangle) || area.Contains(item.Rectangle))
                    result.Add(item);
            foreach (var node in nodes)
                if (area.IntersectsWith(node.Bounds))
                    node.Query(area, result);
        }

        private void Split()
        {
            int halfWidth = Bounds.Width / 2;
            int halfHeight = Bounds.Height / 2;
            nodes = new[]
            {
                new QuadTreeNode<ObjectType>(new Rectangle(Bounds.X, Bounds.Y, halfWidth, halfHeight)),
                new QuadTreeNode<ObjectType>(new Rectangle(Bounds.X + halfWidth, Bounds.Y, Bounds.Width - halfWidth, halfHeight)),
                new QuadTreeNode<ObjectType>(new Rectangle(Bounds.X, Bounds.Y + halfHeight, halfWidth, Bounds.Height - halfHeight)),
                new QuadTreeNode<ObjectType>(new Rectangle(Bounds.X + halfWidth, Bounds.Y + halfHeight, Bounds.Width - halfWidth, Bounds.Height - halfHeight))
            };
            var items = contents.ToArray();
            contents.Clear();
            foreach (var item in items)
                Insert(item);
        }
    }
}
