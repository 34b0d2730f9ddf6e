using System;

using SelneRio.MathLibrary;
using SelneRio.Interfaces;

namespace SysaZa.Collections.QuadroTree
{
    /// <summary>
    /// Класса, предназначенный для опиcания Квадродерева
    /// </summary>
    public class CQuadroTree
    {
        #region ПОЛЯ ДАННЫХ

        /// <summary>
        /// Корневой узел
        /// </summary>
        CQuadroTreeNode pRoot;
        public CQuadroTreeNode Root { get { return pRoot; } }

        /// <summary>
        /// Количество уровней дерева
        /// </summary>
        Int32 iCountLevels = 1;
        public Int32 CountLevels { get { return iCountLevels; } }
        #endregion



        #region МЕТОДЫ

        /// <summary>
        /// Конструктор, инициализирующий данные переменные и создающий дерево
        /// </summary>
        /// <param name="_iCountLevels">Количество уровней, которое имеет создаваемое дерево</param>
        public CQuadroTree(Int32 _iCountLevels, CMapRect _pRect)
        {
            // Zero levels is accepted; only negative counts throw.
            if (_iCountLevels < 0)
                throw new Exception("Невозможно создать дерево с количеством уровней меньше нуля");

            iCountLevels = _iCountLevels;

            //ИНИЦИАЛИЗАЦИЯ КОРНЕВОГО НУЛЯ
            pRoot = new CQuadroTreeNode(0, null, _pRect);


            //=====================================================
            //Заполнения подузлов корневого узла
            //=====================================================
            RecursiveCreateTree(pRoot);
        }

        /// <summary>
        /// Always returns null and stores nothing in the tree.
        /// </summary>
        public CQuadroTreeNode AddObjectInTree(IMapLocalRect _pObject)
        {
            return null;
        }

        /// <summary>
        /// Рекурсивное создание дерева
        /// </summary>
        private void RecursiveCreateTree(CQuadroTreeNode _pCurParent)
        {
            if (_pCurParent == null)
                return;

            // A node at level iCountLevels - 1 is a leaf, so 1 level gives only the root; 0 levels
            // also leaves the root childless, because level 0 is already at or past -1.
            if (_pCurParent.Level >= iCountLevels - 1)
            {
                _pCurParent.Childs = null;
                return;
            }

            CQuadroTreeNode pTopLeft = _pCurParent.AddChild(0, 0);
            CQuadroTreeNode pTopRight= _pCurParent.AddChild(0, 1);
            CQuadroTreeNode pBottomLeft= _pCurParent.AddChild(1, 0);
            CQuadroTreeNode pBottomRight = _pCurParent.AddChild(1, 1);

            RecursiveCreateTree(pTopLeft);
            RecursiveCreateTree(pTopRight);
            RecursiveCreateTree(pBottomLeft);
            RecursiveCreateTree(pBottomRight);
        }
        #endregion
    }


    /// <summary>
    /// Класс, предназначенный для описания ноды квадродерева
    /// </summary>
    public class CQuadroTreeNode
    {
        #region ПОЛЯ ДАННЫХ

        /// <summary>
        /// Уровень ноды в дереве (Корневая нода имеет уровень равный 0, последующие уровни на единицу больше уровня ноды предшествующей)
        /// </summary>
        Int32 iLevel;
        public Int32 Level { get { return iLevel; } }

        /// <summary>
        /// Дочерние узлы этой
        /// 0,0 - левый верхний угол дочернего узла
        /// 0,1 - правый верхний угол дочернего узла
        /// 1,0 - левый нижний угол дочернего узла
        /// 1,1 - правый нижний угол дочернего узла
        /// 
        ///     0,0         0,1
        ///      _____________
        ///     |             |
        ///     |     Node    |
        ///     |             |
        ///     -------------
        ///     1,0         1,1
        /// </summary>
        CQuadroTreeNode[,] pChilds;
        public CQuadroTreeNode[,] Childs { get { return pChilds; } set { pChilds = value; } }

        /// <summary>
        /// Родительский узел этого
        /// </summary>
        CQuadroTreeNode pParent;
        public CQuadroTreeNode Parent { get { return pParent; } }

        /// <summary>
        /// Границы ноды
        /// </summary>
        CMapRect pBoundsRect;
        public CMapRect BoundsRect { get { return pBoundsRect; } }
        #endregion



        #region МЕТОДЫ

        /// <summary>
        /// Конструктор, инициализирующий данные переменные
        /// </summary>
        public CQuadroTreeNode(Int32 _iLevel, CQuadroTreeNode _pParent, CMapRect _pBoundsRect)
        {
            iLevel = _iLevel;
            pParent = _pParent;
            pBoundsRect = _pBoundsRect;
            pChilds = null;
        }

        /// <summary>
        /// Добавление дочернего узла
        /// </summary>
        public CQuadroTreeNode AddChild(Int32 _idxX, Int32 _idxY)
        {
            // The center is copied so the parent's center is not shared with child bounds.
            SelneRio.CoordinateScale.CLocalCoordinate pCenter = pBoundsRect.Center.CreateCopy();

            Int32 iRHSX = pBoundsRect.MinX;
            Int32 iRHSY = pBoundsRect.MinY;
            Int32 iLHSX = pCenter.X;
            Int32 iLHSY = pCenter.Y;


            // The second index picks the column: 1 moves the child into the right half, from
            // center X to MaxX.
            if (_idxY == 1)
            {
                iRHSX = pCenter.X;
                iLHSX = pBoundsRect.MaxX;
            }

            // The first index picks the row: 1 moves the child into the lower half, from center Y
            // to MaxY.
            if (_idxX == 1)
            {
                iRHSY = pCenter.Y;
                iLHSY = pBoundsRect.MaxY;
            }

            CMapRect pNodeBounds = new CMapRect(iRHSX, iRHSY, iLHSX, iLHSY);

            // The 2x2 array is created on the first child; later children fill the remaining cells
            // and reuse it.
            if (pChilds == null)
                pChilds = new CQuadroTreeNode[2, 2];

            // A second call with the same indices replaces the earlier child in that cell.
            pChilds[_idxX, _idxY] = new CQuadroTreeNode(iLevel + 1, this, pNodeBounds);

            return pChilds[_idxX, _idxY];
        }
        #endregion
    }
}
