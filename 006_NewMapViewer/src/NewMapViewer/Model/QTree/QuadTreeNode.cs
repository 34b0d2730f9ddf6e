using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Collections;

namespace NewMapViewer.Model.QTree
{
    /// <summary>
    /// Квадратный узел. Может хранить объекты и ссылки на 4 потомка
    /// </summary>
    /// <typeparam name="T">Тип объекта, реализует интерфейс IQuadTreeItem</typeparam>
    public class QuadTreeNode<T> where T : IQuadTreeItem
    {
        /// <summary>
        /// Минимальная площадь, которую может занимать один узел квадригатного дерева,
        /// чтобы отображать карту корректно
        /// </summary>
        private const long minNodeArea = 1000000000000;

        /// <summary>
        /// Все объекты, лежащие в узле (на его границе или целиком)
        /// </summary>
        private readonly List<T> contents = new List<T>();

        /// <summary>
        /// Прямоугольная область, занимаемая узлом
        /// </summary>
        private Rectangle bounds = Rectangle.Empty;

        /// <summary>
        /// Ссылки на дочерние узлы
        /// </summary>
        private QuadTreeNode<T>[] childNodes = new QuadTreeNode<T>[0];

        /// <summary>
        /// Rectangle.Empty is rejected with ArgumentException.
        /// </summary>
        public QuadTreeNode(Rectangle bounds)
        {
            if (bounds == Rectangle.Empty)
            {
                throw new ArgumentException();
            }
            this.bounds = bounds;
        }

        /// <summary>
        /// Возбращает true, если в выбранной подобласти нет ни одного объекта. Возвращает false, если
        /// хотя бы в одной из подобластей есть объект
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                // Once a node has split it never counts as empty again, because removals keep the
                // child array.
                return contents.Count == 0 && childNodes.Length == 0;
            }
        }

        /// <summary>
        /// Прямоугольная область, занимаемая узлом
        /// </summary>
        public Rectangle Bounds
        {
            get
            {
                return bounds;
            }
        }

        /// <summary>
        /// Возвращает число объектов в текущем узле и во всех узлах-потомках
        /// </summary>
        public int ItemsNumber
        {
            get
            {
                // Walks the whole subtree on every read, so the cost grows with the number of
                // nodes.
                var result = 0;
                foreach (var childNode in childNodes)
                {
                    result += childNode.ItemsNumber;
                }
                result += contents.Count;
                return result;
            }
        }

        /// <summary>
        /// Возвращает число уровней поддерева, начиная с текущего узла
        /// </summary>
        public int LevelsNumber
        {
            get
            {
                int result = 1;
                foreach (var childNode in childNodes)
                {
                    if (result < childNode.LevelsNumber + 1)
                    {
                        result = childNode.LevelsNumber + 1;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Возвращает все содержимое узлов-потомков и текущего узла
        /// </summary>
        public IEnumerable<T> SubTreeContents
        {
            get
            {
                // Built as a lazy chain of Concat calls. Children come first, then this node's own
                // items.
                IEnumerable<T> result = new T[0];
                foreach (var node in childNodes)
                {
                    result = result
                        .Concat(node.SubTreeContents);
                }
                result = result.Concat(Contents);
                return result;
            }
        }

        /// <summary>
        /// Удаляет все объекты в текущем узле и во всех узлах-потомках
        /// </summary>
        public void RemoveSubTree()
        {
            // Children are emptied but kept, so the node structure survives.
            foreach (var node in childNodes)
            {
                node.RemoveSubTree();
            }
            contents.Clear();
        }

        /// <summary>
        /// Удаляет все объекты, удовлетворяющие условию
        /// </summary>
        /// <param name="condition">Условие, которое нужно проверить</param>
        public void RemoveSubTree(Func<T, bool> condition)
        {
            foreach (var node in childNodes)
            {
                node.RemoveSubTree(condition);
            }

            // Removes matching items regardless of their position inside this subtree.
            contents.RemoveAll((item) => condition(item));
        }

        /// <summary>
        /// Содержимое одного узла
        /// </summary>
        public List<T> Contents { get { return contents; } }

        /// <summary>
        /// Возвращает true,если в выбранной подобласти есть хотя бы один объект
        /// </summary>
        /// <param name="queryArea">Выбранная подобласть</param>
        /// <returns>bool</returns>
        public bool HasContent(Rectangle queryArea)
        {
            return IsEmptyEnumerable(Query(queryArea));    // попробуем взять первый элемент последовательности, если получится - есть хотя бы один элемент
        }

        /// <summary>
        /// Определяет, есть ли в последовательности хотя бы один элемент
        /// </summary>
        /// <param name="queryResult">Последовательность объектов</param>
        /// <returns>bool</returns>
        private static bool IsEmptyEnumerable(IEnumerable<T> queryResult)
        {
            using (var e = queryResult.GetEnumerator())
            {
                return e.MoveNext();
            }
        }

        /// <summary>
        /// Возвращает все объекты, попадающие внутрь выбранной области
        /// </summary>
        /// <param name="queryArea">Выбранная область</param>
        /// <returns>Последовательность объектов, попадающих в выбранную область</returns>
        public IEnumerable<T> Query(Rectangle queryArea)
        {
            // Overlap uses strict comparisons, so an item that only touches the query edge is not
            // returned.
            var areaMatches = from leafItem in contents
                              where Overlap(queryArea, leafItem.Rect)
                              select leafItem;

            foreach (var childNode in childNodes)
            {
                if (!childNode.IsEmpty)
                {
                    if (childNode.Bounds.Contains(queryArea))
                    {
                        areaMatches = areaMatches.Concat(childNode.Query(queryArea));
                        break; // спускаемся в потомки выбранного узла, выходим из рекурсии
                    }
                    else if (queryArea.Contains(childNode.Bounds))
                    {
                        areaMatches = areaMatches.Concat(childNode.SubTreeContents);
                        // добавляем все объекты текущего узла и потомков
                    }
                    else if (childNode.Bounds.IntersectsWith(queryArea))
                    {
                        // если пересечение не пусто - ищем объекты в этом прямоугольнике рекурсивно
                        areaMatches = areaMatches.Concat(childNode.Query(queryArea));
                    }
                }
            }
            return areaMatches;
        }

        /// <summary>
        /// Добавляет выбранный объект в подходящий узел
        /// </summary>
        /// <param name="item">Выбранный объект</param>
        public void Insert(T item)
        {
            // An item not entirely inside this node is silently ignored. At the root, that means
            // it is never stored.
            if (!bounds.Contains(item.Rect))
            {
                return;
            }

            // Children are created on the first insert. CreateSubNodes may leave the node a leaf
            // when it is too small.
            if (childNodes.Length == 0)
            {
                CreateSubNodes();
            }

            // An item goes into the first child that wholly contains it. An item straddling child
            // borders stays in this node.
            foreach (var childNode in childNodes)
            {
                if (childNode.Bounds.Contains(item.Rect))
                {
                    childNode.Insert(item);
                    return;
                }
            }

            contents.Add(item);
        }

        /// <summary>
        /// Удаляет все объекты из выбранной области
        /// </summary>
        /// <param name="queryArea">Выбранная область</param>
        public void Remove(Rectangle queryArea)
        {
            // Only items lying wholly inside the area are removed. This is narrower than Query,
            // which matches any overlap.
            contents.RemoveAll((item) => queryArea.Contains(item.Rect));

            foreach (var childNode in childNodes)
            {
                if (!childNode.IsEmpty)
                {
                    if (childNode.Bounds.Contains(queryArea))
                    {
                        childNode.Remove(queryArea);
                        break; // спускаемся в потомки выбранного узла, выходим из рекурсии
                    }
                    else if (queryArea.Contains(childNode.Bounds))
                    {
                        childNode.RemoveSubTree(); // удаляем содежимое узла, всех его потомков
                    }
                    else if (childNode.Bounds.IntersectsWith(queryArea))
                    {
                        // если пересечение не пусто - ищем объекты в этом прямоугольнике рекурсивно
                        childNode.Remove(queryArea);
                    }
                }
            }
        }

        /// <summary>
        /// Удаляет все объекты, удволетворяющие условию, из выбранной области
        /// </summary>
        /// <param name="rect">Выбранная область</param>
        /// <param name="condition">Условие, которое нужно проверить</param>
        public void Remove(Rectangle rect, Func<T, bool> condition)
        {
            // Both tests must hold: the condition, and the item lying wholly inside rect.
            contents.RemoveAll((item) => condition(item) && rect.Contains(item.Rect));

            foreach (var childNode in childNodes)
            {
                if (!childNode.IsEmpty)
                {
                    if (childNode.Bounds.Contains(rect))
                    {
                        childNode.Remove(rect, condition);
                        break; // спускаемся в потомки выбранного узла, выходим из рекурсии
                    }
                    else if (rect.Contains(childNode.Bounds))
                    {
                        childNode.RemoveSubTree(condition); // удаляем содежимое узла, всех его потомков
                    }
                    else if (childNode.Bounds.IntersectsWith(rect))
                    {
                        // если пересечение не пусто - ищем объекты в этом прямоугольнике рекурсивно
                        childNode.Remove(rect, condition);
                    }
                }
            }
        }

        /// <summary>
        /// Проходит по всем узлам и выполняет над ними выбранное действие
        /// </summary>
        /// <param name="action">Действие, которое выполняется над объектами</param>
        public void ForEach(QuadTree<T>.QuadTreeAction action)
        {
            action(this);
            foreach (var childNode in childNodes)
            {
                childNode.ForEach(action);
            }
        }

        /// <summary>
        /// Создает дочерние узлы, если это возможно
        /// </summary>
        private void CreateSubNodes()
        {
            // The long cast keeps the product from overflowing int. For example, 100000 * 100000 =
            // 10^10 exceeds int.MaxValue. Nodes of area 10^12 or less, such as 1000000 x 1000000,
            // stay leaves.
            if ((long)bounds.Height * bounds.Width <= minNodeArea)
                return;

            // Math.Round rounds halves to even. Width 5 gives half 2, so the children cover 4
            // columns and items in the last column stay in the parent. Width 7 gives half 4, so
            // the children span 8.
            var halfWidth = (int)Math.Round((bounds.Width / 2.0));
            var halfHeight = (int)Math.Round((bounds.Height / 2.0));

            // Child order with y growing downward: 0 top-left, 1 bottom-left, 2 top-right, 3
            // bottom-right.
            childNodes = new QuadTreeNode<T>[4];
            childNodes[0] = new QuadTreeNode<T>(new Rectangle(bounds.Location, new Size(halfWidth, halfHeight)));
            childNodes[1] = new QuadTreeNode<T>(new Rectangle(new Point(bounds.Left, bounds.Top + halfHeight),
                                             new Size(halfWidth, halfHeight)));
            childNodes[2] = new QuadTreeNode<T>(new Rectangle(new Point(bounds.Left + halfWidth, bounds.Top),
                                             new Size(halfWidth, halfHeight)));
            childNodes[3] = new QuadTreeNode<T>(new Rectangle(new Point(bounds.Left + halfWidth, bounds.Top + halfHeight),
                                             new Size(halfWidth, halfHeight)));
        }

        /// <summary>
        /// Определяет, пересекаются ли выбранные объекты
        /// </summary>
        /// <param name="rect1">Выбранный объект</param>
        /// <param name="rect2">Выбранный объект</param>
        /// <returns>bool</returns>
        private bool Overlap(Rectangle rect1, Rectangle rect2)
        {
            // Strict inequalities: rectangles sharing only an edge do not overlap, and a
            // zero-width or zero-height rectangle never overlaps anything.
            return (rect1.Y < rect2.Bottom && rect1.Bottom > rect2.Y
                    && rect1.X < rect2.Right && rect1.Right > rect2.X);
        }
    }
}
