using System.Collections.Generic;
using System.Drawing;

namespace NewMapViewer.Model.QTree
{
    /// <summary>
    /// Представляет квадратное дерево, способное хранить как отметки, так и полигоны и линии внутри и на границе
    /// </summary>
    /// <typeparam name="T">Тип хранимого объекта - реализует IQuadTreeItem </typeparam>
    public interface IQuadTree<T> where T : IQuadTreeItem
    {
        /// <summary>
        /// Возвращает количество объектов в дереве
        /// </summary>
        int ItemsNumder { get; }

        /// <summary>
        /// Возвращает количество уровней в дереве
        /// </summary>
        int LevelsNumder { get; }

        /// <summary>
        /// Последовательность всех объектов, которые хранятся в дереве
        /// </summary>
        IEnumerable<T> Contents { get; }

        /// <summary>
        /// Удаляет все объекты из дерева
        /// </summary>
        void Clear();


        /// <summary>
        /// Добавляет новый объект в дерево
        /// </summary>
        /// <param name="item">Объект для добавления</param>
        void Insert(T item);

        /// <summary>
        /// Удаляет все объекты в выбранной области
        /// </summary>
        /// <param name="area">Выбранная область</param>
        void Remove(Rectangle area);

        /// <summary>
        /// Удаляет все объекты в выбранной области, удовлетворяющие условию
        /// </summary>
        /// <param name="area">Выбранная область</param>
        /// <param name="action">Условие</param>
        void Remove(Rectangle area, System.Func<T, bool> action);

        /// <summary>
        /// Возвращает последовательность объектов, попадающих в выбранную область
        /// </summary>
        /// <param name="area">Выбранная область</param>
        /// <returns></returns>
        IEnumerable<T> Query(Rectangle area);

        /// <summary>
        /// Возвращает true, если в выбранной области находится хотя бы один объект
        /// </summary>
        /// <param name="area">Выбранная область</param>
        /// <returns>True, если в выбранной области находится хотя бы один объект</returns>
        bool HasContent(Rectangle area);
    }
}
