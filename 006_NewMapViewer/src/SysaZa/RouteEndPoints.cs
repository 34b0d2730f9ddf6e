using System.Collections.Generic;
using SelneRio.CoordinateScale;

namespace SysaZa
{
    /// <summary>
    /// End points keep insertion order and may repeat; each carries a free-text note.
    /// </summary>
    public class RouteEndPoints
    {
        /// <summary>
        /// Конечные точки
        /// </summary>
        List<KeyValuePair<CGeoCoordinate, string>> points = new List<KeyValuePair<CGeoCoordinate, string>>();

        /// <summary>
        /// Добавление конечной точки
        /// </summary>
        public void Add(CGeoCoordinate point, string info)
        {
            points.Add(new KeyValuePair<CGeoCoordinate, string>(point, info));
        }

        /// <summary>
        /// Индексатор конечной точки
        /// </summary>
        public KeyValuePair<CGeoCoordinate, string> this[int index]
        {
            // Indexes follow List rules: outside 0..Count-1 throws ArgumentOutOfRangeException.
            get { return points[index]; }
            set { points[index] = value; }
        }
        /// <summary>
        /// Поменять информацию о конечной точке
        /// </summary>
        public void Change(int index, string newInfo)
        {
            // KeyValuePair is immutable, so the entry is rebuilt with the same coordinate and the
            // new note.
            points[index] = new KeyValuePair<CGeoCoordinate, string>(points[index].Key, newInfo);
        }
        /// <summary>
        /// Количество конечных точек
        /// </summary>
        public int Count
        {
            get { return points.Count; }
        }
        /// <summary>
        /// Отчистка конечных точек
        /// </summary>
        public void Clear()
        {
            points.Clear();
        }
    } 
}
