using SelneRio;
using SelneRio.CoordinateScale;
using SelneRio.MathLibrary;
using SelneRio.ObjectImplementation;

namespace SelneRio
{
	/// <summary>
	/// Дерево для хранения и быстрого доступа к объектам карты.
	/// </summary>
	public class CMapTree
	{
        /// <summary>
        /// Корень дерева.
        /// </summary>
        private CNodeCellMap pRoot = null;
        /// <summary>
        /// Сохраняет слой, для которого строится дерево, если он есть.
        /// </summary>
        private CLayerMap pLayerParent = null;

        /// <summary>
        /// Сколько уровней в дереве.
        /// </summary>
        public int CountLevels
        {
            get
            {
                return iCountLevels;
            }
        }

        /// <summary>
        /// Сколько уровней в дереве. По умолчанию - 1.
        /// </summary>
        private int iCountLevels = 1;

        /// <summary>
        /// Конструктор дерева.
        /// </summary>
        /// <param name="_pBounds"></param>
        /// <param name="_iCountLevels"></param>
        /// <param name="_pLayer"></param>
        public CMapTree(CMapRect _pBounds, int _iCountLevels, CLayerMap _pLayer)
        {
            iCountLevels = _iCountLevels;

            if (_pBounds == null)
            {
                // A null bounds rect gives a single empty root node that never receives objects,
                // since GetRootSubTree rejects every rect against empty bounds; the layer is still
                // remembered.
                pRoot = new CNodeCellMap(0, 0, CMapRect.Empty);
                pLayerParent = _pLayer;
                return;
            }

            // Fewer than one level is raised to one so the root always has a valid depth.
            if (iCountLevels < 1)
            {
                iCountLevels = 1;
            }

            pRoot = new CNodeCellMap(0, iCountLevels, _pBounds);

            pLayerParent = _pLayer;

            //Если слой не null, то добавляем его объекты в дерево вручную.
            if (_pLayer != null && _pLayer.Objects != null)
            {
                // Objects are inserted one by one through the same path as later insertions, so
                // each lands in the smallest node that fully contains it.
                int iCountChilds = _pLayer.Objects.Count;

                for (int i = 0; i < iCountChilds; i++)
                {
                    InsertObjectInTree(_pLayer.Objects.ListObjects[i]);
                }
            }
        }

        /// <summary>
        /// Возвращает самый маленький узел, полностью включающий в себя указанный прямоугольник.
        /// </summary>
        /// <param name="_pRect"></param>
        /// <returns></returns>
        public CNodeCellMap GetRootSubTree(CMapRect _pRect)
        {
            if (_pRect == null || pRoot == null)
            {
                return null;
            }

            bool bCanNotFind = false;

            CNodeCellMap pCurRoot = null;

            // An object that lies entirely outside the root bounds is not stored anywhere and will
            // never be drawn.
            if (!pRoot.Bounds.IsCrossingWithRects(_pRect))
            {
                return null;
            }

            pCurRoot = pRoot;

            // Descends while exactly one quadrant fully contains the rect; an object straddling a
            // quadrant border stays in the parent node, which is why non-leaf nodes also hold
            // objects.
            while (!bCanNotFind)
            {
                if (pCurRoot.IsLeaf)
                {
                    return pCurRoot;
                }

                // Quadrants are tested in a fixed order, so a rect lying on a shared edge goes to
                // the first quadrant that contains it.
                if (pCurRoot[0, 0].Bounds.IsContains(_pRect))
                {
                    pCurRoot = pCurRoot[0, 0];
                }
                else if (pCurRoot[0, 1].Bounds.IsContains(_pRect))
                {
                    pCurRoot = pCurRoot[0, 1];
                }
                else if (pCurRoot[1, 0].Bounds.IsContains(_pRect))
                {
                    pCurRoot = pCurRoot[1, 0];
                }
                else if (pCurRoot[1, 1].Bounds.IsContains(_pRect))
                {
                    pCurRoot = pCurRoot[1, 1];
                }
                else
                {
                    bCanNotFind = true;
                }
            }

            return pCurRoot;
        }

        /// <summary>
        /// Обход в глубину. Отрисовывает объекты, содержащиеся в вершине.
        /// </summary>
        /// <param name="_pG"></param>
        /// <param name="_pOAC"></param>
        public void Draw(System.Drawing.Graphics _pG, COperationAboveCoords _pOAC)
        {
            // Uses the current visible area of the coordinate transform and always draws text.
            Draw(_pG, _pOAC, _pOAC.VisibleRect, true);
        }

        /// <summary>
        /// Обход в глубину. Отрисовывает объекты, содержащиеся в вершине.
        /// </summary>
        /// <param name="_pG"></param>
        /// <param name="_pOAC"></param>
        /// <param name="_pVisibleRect"></param>
        /// <param name="_bIsDrawText"></param>
        public void Draw(System.Drawing.Graphics _pG, COperationAboveCoords _pOAC, CMapRect _pVisibleRect, bool _bIsDrawText)
        {
            RecursiveDrawTree(pRoot, _pG, _pOAC, _pVisibleRect, _bIsDrawText);
        }

        /// <summary>
        /// Вставка объекта в дерево.
        /// </summary>
        /// <param name="_pObject"></param>
        public void InsertObjectInTree(CObjectMap _pObject)
        {
            if (_pObject == null)
            {
                return;
            }

            CMapRect pBounds = _pObject.GetBoundsRect();

            if (pBounds == null)
            {
                return;
            }

            // A null result means the object's bounds miss the tree, and the object is then
            // silently dropped.
            CNodeCellMap pRootSub = GetRootSubTree(pBounds);

            if (pRootSub == null)
            {
                return;
            }

            pRootSub.AddMapObject(_pObject);
        }

        /// <summary>
        /// Отрисовка объектов и всех потомков.
        /// </summary>
        /// <param name="_pCurRoot"></param>
        /// <param name="_pG"></param>
        /// <param name="_pOAC"></param>
        /// <param name="_pVisibleRect"></param>
        /// <param name="_bIsDrawText"></param>
        private void RecursiveDrawTree(CNodeCellMap _pCurRoot,
            System.Drawing.Graphics _pG,
            COperationAboveCoords _pOAC,
            CMapRect _pVisibleRect,
            bool _bIsDrawText)
        {
            if (_pCurRoot == null)
            {
                return;
            }

            // A node's own objects are drawn before its children; because a node holds objects
            // that cross its children's borders, it must be drawn whenever it is reached, not only
            // at leaves.
            _pCurRoot.DrawObjects(_pG, _pOAC, _pVisibleRect, _bIsDrawText);

            if (_pCurRoot.IsLeaf)
            {
                return;
            }

            // Subtrees whose bounds do not cross the visible rect are skipped entirely, which is
            // what limits drawing to the visible part.
            if (_pCurRoot.ChildNodes[0, 0] != null &&
                _pCurRoot.ChildNodes[0, 0].Bounds.IsCrossingWithRects(_pVisibleRect))
            {
                RecursiveDrawTree(_pCurRoot.ChildNodes[0, 0],
                    _pG, _pOAC, _pVisibleRect, _bIsDrawText);
            }

            if (_pCurRoot.ChildNodes[0, 1] != null &&
                _pCurRoot.ChildNodes[0, 1].Bounds.IsCrossingWithRects(_pVisibleRect))
            {
                RecursiveDrawTree(_pCurRoot.ChildNodes[0, 1],
                    _pG, _pOAC, _pVisibleRect, _bIsDrawText);
            }

            if (_pCurRoot.ChildNodes[1, 0] != null &&
                _pCurRoot.ChildNodes[1, 0].Bounds.IsCrossingWithRects(_pVisibleRect))
            {
                RecursiveDrawTree(_pCurRoot.ChildNodes[1, 0],
                    _pG, _pOAC, _pVisibleRect, _bIsDrawText);
            }

            if (_pCurRoot.ChildNodes[1, 1] != null &&
                _pCurRoot.ChildNodes[1, 1].Bounds.IsCrossingWithRects(_pVisibleRect))
            {
                RecursiveDrawTree(_pCurRoot.ChildNodes[1, 1],
                    _pG, _pOAC, _pVisibleRect, _bIsDrawText);
            }
        }
	}
}
