using System;
using System.Collections.Generic;
using SelneRio.MathLibrary;
using SelneRio.ObjectImplementation;
using System.Drawing;
using SelneRio.CoordinateScale;

namespace SelneRio
{
    /// <summary>
    /// класс описывает ячейку дерева СКЗ карты
    /// </summary>
    public class CNodeCellMap
    {
        /// <summary>
        /// уровень дерева
        /// </summary>
        private Int32 iLevel = -1;
        /// <summary>
        /// Уровень ячейки в дереве
        /// </summary>
        public Int32 Level
        {
            get { return iLevel; }
        }

        /// <summary>
        /// объекты, которые полностью вмещаются в ячейку
        /// </summary>
        private List<CObjectMap> pObjectsFullContains;
        /// <summary>
        /// объекты, которые полностью вмещаются в ячейку
        /// </summary>
        public List<CObjectMap> ObjectsFullContains
        {
            get { return pObjectsFullContains; }
        }

        /// <summary>
        /// кол-во хранимых объектов
        /// </summary>
        public Int32 CountObjects
        {
            get
            {
                if (pObjectsFullContains == null)
                {
                    return -1;
                }
                else
                {
                    return pObjectsFullContains.Count;
                }
            }
        }

        /// <summary>
        /// дочерние узлы
        /// </summary>
        private CNodeCellMap[,] pChildNodes;
        /// <summary>
        /// дочерние узлы
        /// </summary>
        public CNodeCellMap[,] ChildNodes
        {
            get { return pChildNodes; }
        }

        /// <summary>
        /// Признак того, что ячейка является листом
        /// </summary>
        public Boolean IsLeaf
        {
            get
            {
                if (pChildNodes == null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// ограничивающий контур ячейки
        /// </summary>
        private CMapRect pBounds;
        /// <summary>
        /// ограничивающий контур ячейки
        /// </summary>
        public CMapRect Bounds
        {
            get { return pBounds; }
        }
        /// <summary>
        /// Индексатор
        /// </summary>
        /// <param name="i">Индекс по строкам</param>
        /// <param name="j">Индекс по столбцам</param>
        /// <returns></returns>
        public CNodeCellMap this[int i, int j]
        {
            get { return pChildNodes[i, j]; }
        }

        /// <summary>
        /// Индексатор
        /// </summary>
        /// <param name="i">Индекс объекта в ячейке</param>
        /// <returns></returns>
        public CObjectMap this[int i]
        {
            get { return pObjectsFullContains[i]; }
        }
        /// <summary>
        /// конструктор
        /// </summary>
        /// <param name="_iLevel">уровень в дереве</param>
        /// <param name="_pRect">контур ячейки</param>
        public CNodeCellMap(Int32 _iLevel, Int32 _iMaxLevelTree, CMapRect _pRect)
        {
            iLevel = _iLevel;
            pChildNodes = null;
            pBounds = _pRect;

            // Nodes at or beyond the maximum level stay leaves, with ChildNodes null and IsLeaf
            // true.
            if (_iLevel >= _iMaxLevelTree)
            {
                return;
            }
            pChildNodes = new CNodeCellMap[2, 2];

            // The integer midpoint rounds down; for example, MinX 0 and MaxX 5 split into [0,2]
            // and [2,5], so the children share the centre line.
            int iXCenter = (pBounds.MinX + pBounds.MaxX) >> 1;
            int iYCenter = (pBounds.MinY + pBounds.MaxY) >> 1;

            // Each child gets a half-open quarter of this cell, and its level is one deeper.
            pChildNodes[0, 0] = new CNodeCellMap(iLevel + 1, _iMaxLevelTree, new CMapRect(pBounds.MinX, pBounds.MinY, iXCenter, iYCenter));
            pChildNodes[0, 1] = new CNodeCellMap(iLevel + 1, _iMaxLevelTree, new CMapRect(iXCenter, pBounds.MinY, pBounds.MaxX, iYCenter));
            pChildNodes[1, 0] = new CNodeCellMap(iLevel + 1, _iMaxLevelTree, new CMapRect(pBounds.MinX, iYCenter, iXCenter, pBounds.MaxY));
            pChildNodes[1, 1] = new CNodeCellMap(iLevel + 1, _iMaxLevelTree, new CMapRect(iXCenter, iYCenter, pBounds.MaxX, pBounds.MaxY));
        }

        /// <summary>
        /// отрисовка объектов, хранимых в ячейке
        /// </summary>
        /// <param name="_pG">графическая подложка для отрисовки</param>
        /// <param name="_pOAC">визуальный центр и масштаб отображения</param>
        /// <param name="_pVisibleRect">видимая область карты</param>
        /// <param name="_bIsDrawText">отрисовывать подписи или нет</param>
        public void DrawObjects(Graphics _pG, COperationAboveCoords _pOAC, CMapRect _pVisibleRect, Boolean _bIsDrawText)
        {
            if (pObjectsFullContains == null)
            {
                return;
            }
            // проходимся по всем объектам
            for (Int32 i = 0; i < pObjectsFullContains.Count; i++)
			{
                pObjectsFullContains[i].Draw(_pG, _pOAC, _pVisibleRect, _bIsDrawText);
			}
        }

        /// <summary>
        /// добавление объекта в ячейку
        /// </summary>
        /// <param name="_pObject">объект, который нужно добавить</param>
        public void AddMapObject(CObjectMap _pObject)
        {
            if (pObjectsFullContains == null)
            {
                pObjectsFullContains = new List<CObjectMap>();
            }
            pObjectsFullContains.Add(_pObject);
        }
    }
}
