using System.Collections.Generic;

namespace NewMapViewer.Model.ESMParser
{
    /// <summary>
    /// Класс рисования объекта согласно данной реализации
    /// </summary>
    public class CDrawImplementation
    {
        #region Свойства

        /// <summary>
        /// Получить список графических примитивов
        /// </summary>
        public List<CObjectDrawPrimitive> ListObjectsDrawImpl
        {
            get { return pListGraphPrimitives;  }
        }

        /// <summary>
        /// Получить количество графических примитивов
        /// </summary>
        public int CountPrimitives
        {
            get
            {
                // The list is created at construction and never set to null here, so this check
                // only matters if that changes.
                if (pListGraphPrimitives == null)
                {
                    return 0;
                }
                return pListGraphPrimitives.Count;
            }
        }

        #endregion Свойства

        /// <summary>
        /// Имя вершины в XML для объекта класса
        /// </summary>
        public const string S_CAPTION_NODE = "DrawImplementation";

        /// <summary>
        /// Список графических примитивов
        /// </summary>
        private List<CObjectDrawPrimitive> pListGraphPrimitives = new List<CObjectDrawPrimitive>();

        /// <summary>
        /// Инициализация объекта
        /// </summary>
        public CDrawImplementation()
        {
        }


        /// <summary>
        /// Добавить графический объект
        /// </summary>
        /// <param name="_pObject">графический объект</param>
        /// <returns>true</returns>
        public bool AddObjectDrawImpl(CObjectDrawPrimitive _pObject)
        {
            // Always returns true; it accepts nulls and duplicates.
            pListGraphPrimitives.Add(_pObject);
            return true;
        }
    }
}
