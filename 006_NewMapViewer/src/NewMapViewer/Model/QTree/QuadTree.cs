using System;
using System.Collections.Generic;
using System.Drawing;

namespace NewMapViewer.Model.QTree
{
    /// <summary>
    /// Дерево, оптимизирующее поиск в прямоугольной области
    /// </summary>
    /// <typeparam name="T">Объекты, между которыми идет поиск. Реализует IQuadTreeItem</typeparam>
    public class QuadTree<T> : IQuadTree<T> where T : IQuadTreeItem
    {
        /// <summary>
        /// Корень квадратного дерева
        /// </summary>
        private QuadTreeNode<T> root;

        /// <summary>
        /// Конструктор для дерева, занимающего всю карту
        /// </summary>
        public QuadTree(Rectangle rectangle)
        {
            // Throws ArgumentException when rectangle is Rectangle.Empty. Items whose Rect is not
            // fully inside it are never stored.
            root = new QuadTreeNode<T>(rectangle);
        }

        /// <summary>
        /// Возвращает все хранимые в дереве объекты
        /// </summary>
        public IEnumerable<T> Contents
        {
            get
            {
                return root.SubTreeContents;
            }
        }

        /// <summary>
        /// Возвращает количество уровней в квадратном дереве
        /// </summary>
        public int LevelsNumder
        {
            get
            {
                return root.LevelsNumber;
            }
        }

        /// <summary>
        /// Возвращает количество объектов в квадратном дереве
        /// </summary>
        public int ItemsNumder
        {
            get
            {
                return root.ItemsNumber;
            }
        }

        /// <summary>
        /// Добавляет объект в квадратное дерево
        /// </summary>
        /// <param name="item"></param>
        public void Insert(T item)
        {
            root.Insert(item);
        }

        /// <summary>
        /// Удлаяет все объекты из квадратного дерева
        /// </summary>
        public void Clear()
        {
            // Removes the items but keeps the split nodes, so LevelsNumder does not drop.
            root.RemoveSubTree();
        }

        /// <summary>
        /// Возвращает объекты из выбранной области
        /// </summary>
        /// <param name="area">Выбранная область</param>
        /// <returns></returns>
        public IEnumerable<T> Query(Rectangle area)
        {
            // The sequence is lazy. It reflects the tree as it is when enumerated, not when Query
            // was called.
            return root.Query(area);
        }

        /// <summary>
        /// Удаляет все объекты из дерева, которые попали в выбранную область
        /// </summary>
        /// <param name="area">Выбранная область</param>
        public void Remove(Rectangle area)
        {
            root.Remove(area);
        }

        /// <summary>
        /// Проверяет, есть ли в дереве хоть один объект, который попадает в выбранную область
        /// </summary>
        /// <param name="area">Выбранная область</param>
        /// <returns>bool</returns>
        public bool HasContent(Rectangle area)
        {
            return root.HasContent(area);
        }

        /// <summary>
        /// Удаляет все объекты из выбранной области, соответствующие условию
        /// </summary>
        /// <param name="rect">Выбранная область</param>
        /// <param name="condition">Функция-условие</param>
        public void Remove(Rectangle rect, Func<T, bool> condition)
        {
            root.Remove(rect, condition);
        }

        /// <summary>
        /// Делегат для передачи действия, которое будет проводиться над объектами
        /// </summary>
        /// <param name="node">Узел квадропной структуры</param>
        public delegate void QuadTreeAction(QuadTreeNode<T> node);

        /// <summary>
        /// Проходит по всему дереву и выполняет над объектами выбранное действие
        /// </summary>
        /// <param name="action">Делегат, представляющий действие</param>
        public void ForEach(QuadTreeAction action)
        {
            // Visits in pre-order: a node first, then its four children in array order.
            root.ForEach(action);
        }
    }
}
