/*
 * Models a map rectangle built from one side, given as two local-coordinate points, plus a width
 * that offsets the opposite side, and handles its geometry, hit testing, drawing and persistence.
 * The constructors and mutators store the two base points and the width, then call
 * CalculatePoint3_4. That method derives the other two vertices and then calls
 * CalculateBorderRect, which caches the bounding box that IsPrimitiveInRect checks before any Draw
 * overload renders. Scalable primitives are drawn and hit-tested through their four real vertices,
 * while non-scalable ones use other screen-based shapes depending on the method. XML
 * (ConvertDataToXml, GetDataFromXmlNode) and binary (GetBytes, LoadFromBinaryBuffer) storage keep
 * only the two base points and the width, and the other vertices are rebuilt on load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SelneRio.CoordinateScale;
using SelneRio.MathLibrary;
using System.Xml;
using System.Drawing;
using NewMapViewer.Abstract;

namespace SelneRio.GraphicImplementation
{
    /// <summary>
    /// Класс, описывающий прямоугольник
    /// (состоящий из 2-х точек и толщины)
    /// </summary>
    public class CObjectDrawPrimitiveRectangle : CObjectDrawPrimitive
    {
        #region CONSTS
        /// <summary>
        /// Точность ошибки, вычисления попадания точки в примитив
        /// </summary>
        private const double ACCURACY_POINT_IN_OBJECT = 0.001;
        /// <summary>
        /// Метка первой точки
        /// </summary>
        private const string S_POINT1 = "Point1";
        /// <summary>
        /// Метка второй точки
        /// </summary>
        private const string S_POINT2 = "Point2";
        /// <summary>
        /// Метка толщины прямоугольника
        /// </summary>
        private const string S_WIDTH_RECT = "WidthRectangle";
        /// <summary>
        /// Атрибут - значение
        /// </summary>
        private const string S_VALUE = "Value";

        #endregion

        #region HIDDEN FIELDS

        /// <summary>
        /// pPoint1 and pPoint2 are the caller-given base side, and pPoint3 and pPoint4 are derived
        /// by CalculatePoint3_4, so all four plus the border box must be recomputed together
        /// whenever the base points or width change. The order 1, 2, 3, 4 walks around the
        /// rectangle, for example (0,0), (0,10), (5,10), (5,0), which the polygon fills and the
        /// point-in-polygon test rely on.
        /// </summary>
        private CLocalCoordinate pPoint1;
        private CLocalCoordinate pPoint2;
        private CLocalCoordinate pPoint3;
        private CLocalCoordinate pPoint4;
        /// <summary>
        /// Ширина прямоугольника
        /// </summary>
        private float fWidthRect;
        /// <summary>
        /// Прямоугольник, в котором лежит текущий примитив
        /// </summary>
        private CMapRect pBorderRect;

        #endregion
        /// <summary>
        /// Координата центра объекта
        /// </summary>
        public GeoPoint GeoCenter;

        #region PUBLIC  PROPERTIES
        /// <summary>
        /// Ширина в пикселах
        /// </summary>
        public int WidthW { get { return (int)fWidthRect; } }
        /// <summary>
        /// Высота в пикселах
        /// </summary>
        public int WidthH { get { return pPoint1.GetDistanceTo(pPoint2); } }
        #endregion

        #region CONSTRUCTORS
        /// <summary>
        /// Конструктор.
        /// (Масштабируемый, можно редактировать)
        /// </summary>
        /// <param name="_iID">ID примитива</param>
        /// <param name="_pPoint1">1-я точка (локальные координаты в пикселах)</param>
        /// <param name="_pPoint2">2-я точка (локальные координаты в пикселах)</param>
        /// <param name="_fWidthRect">Ширина прямоугольника</param>
        public CObjectDrawPrimitiveRectangle(int _iID,
            CLocalCoordinate _pPoint1, CLocalCoordinate _pPoint2, float _fWidthRect) :
            base(_iID, _e_TypeDrawPrimitive.Rectangle)
        {
            // The base points and width must be set before CalculatePoint3_4, which reads all
            // three of them.
            this.pPoint1 = CLocalCoordinate.CreateCopy(_pPoint1);
            this.pPoint2 = CLocalCoordinate.CreateCopy(_pPoint2);
            this.fWidthRect = _fWidthRect;
            // Derives pPoint3, pPoint4 and pBorderRect; without this call the derived vertices and
            // the border box used by IsPrimitiveInRect would never be set.
            CalculatePoint3_4();
        }
        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="_iID">ID примитива</param>
        /// <param name="_pPoint1">1-я точка (локальные координаты в пикселах)</param>
        /// <param name="_pPoint2">2-я точка (локальные координаты в пикселах)</param>
        /// <param name="_fWidthRect">Ширина прямоугольника</param>
        /// <param name="_bScalable">Масштабируемость примитива</param>
        public CObjectDrawPrimitiveRectangle(int _iID,
            CLocalCoordinate _pPoint1, CLocalCoordinate _pPoint2, float _fWidthRect, bool _bScalable) :
            base(_iID, _e_TypeDrawPrimitive.Rectangle, _bScalable)
        {
            // Same geometry setup as the first constructor; only the scalable flag forwarded to
            // the base constructor differs.
            this.pPoint1 = CLocalCoordinate.CreateCopy(_pPoint1);
            this.pPoint2 = CLocalCoordinate.CreateCopy(_pPoint2);
            this.fWidthRect = _fWidthRect;
            CalculatePoint3_4();
        }
        /// <summary>
        /// Конструктор. 
        /// (Масштабируемый, можно редактировать)
        /// </summary>
        /// <param name="_iID">ID примитива</param>
        /// <param name="_pPoint1">1-я точка (локальные координаты в пикселах)</param>
        /// <param name="_pPoint2">2-я точка (локальные координаты в пикселах)</param>
        /// <param name="_fWidthRect">Ширина прямоугольника</param>
        /// <param name="_pBrushDefault">Дефолтный фон объекта</param>
        /// <param name="_pBrushSelected">Выделенный фон объекта</param>
        public CObjectDrawPrimitiveRectangle(int _iID,
            CLocalCoordinate _pPoint1, CLocalCoordinate _pPoint2, float _fWidthRect,
            Brush _pBrushDefault, Brush _pBrushSelected) :
            base(_iID, _e_TypeDrawPrimitive.Rectangle)
        {
            // Geometry is set up exactly as in the first constructor; the brushes assigned
            // afterwards play no part in the vertex calculation.
            this.pPoint1 = CLocalCoordinate.CreateCopy(_pPoint1);
            this.pPoint2 = CLocalCoordinate.CreateCopy(_pPoint2);
            this.fWidthRect = _fWidthRect;
            CalculatePoint3_4();
            // These stored brushes are used only by the Draw overloads that take no brush of their
            // own.
            this.pBrushDefault = _pBrushDefault;
            this.pBrushSelected = _pBrushSelected;
        }
        /// <summary>
        /// Конструктор. 
        /// </summary>
        /// <param name="_iID">ID примитива</param>
        /// <param name="_pPoint1">1-я точка (локальные координаты в пикселах)</param>
        /// <param name="_pPoint2">2-я точка (локальные координаты в пикселах)</param>
        /// <param name="_fWidthRect">Ширина прямоугольника</param>
        /// <param name="_pBrushDefault">Дефолтный фон объекта</param>
        /// <param name="_pBrushSelected">Выделенный фон объекта</param>
        /// <param name="_bScalable">Масштабируемость примитива</param>
        public CObjectDrawPrimitiveRectangle(int _iID,
            CLocalCoordinate _pPoint1, CLocalCoordinate _pPoint2, float _fWidthRect,
            Brush _pBrushDefault, Brush _pBrushSelected, bool _bScalable) :
            base(_iID, _e_TypeDrawPrimitive.Rectangle, _bScalable)
        {
            // Same as the brush constructor, with the scalable flag forwarded to the base
            // constructor.
            this.pPoint1 = CLocalCoordinate.CreateCopy(_pPoint1);
            this.pPoint2 = CLocalCoordinate.CreateCopy(_pPoint2);
            this.fWidthRect = _fWidthRect;
            CalculatePoint3_4();
            this.pBrushDefault = _pBrushDefault;
            this.pBrushSelected = _pBrushSelected;
        }
        #endregion

        #region
        /// <summary>
        /// Reads the same three fields, in the same order, that GetBytes writes after the parent
        /// bytes: point 1 at _iOffset, point 2 eight bytes later and the float width at +16, so the
        /// offsets assume each encoded point takes 8 bytes. The object is built with the
        /// constructor that has no brushes and no scalable argument, so those come only from what
        /// that constructor passes to the base.
        /// </summary>
        public static CObjectDrawPrimitiveRectangle LoadFromBinaryBuffer(int _iID,
            byte[] _bBuffer, int _iOffset, out int _iLengthAddBuffer)
        {
            CLocalCoordinate pPoint1 = CLocalCoordinate.LoadFromBinary(_bBuffer, _iOffset);
            CLocalCoordinate pPoint2 = CLocalCoordinate.LoadFromBinary(_bBuffer, _iOffset + 8);
            float fWidthRect = BitConverter.ToSingle(_bBuffer, _iOffset + 16);
            // 20 = two 8-byte points plus the 4-byte float width; the caller uses this count to
            // move past the consumed bytes.
            _iLengthAddBuffer = 20;
            return new CObjectDrawPrimitiveRectangle(_iID, pPoint1, pPoint2, fWidthRect);
        }
        /// <summary>
        /// Рассчет координат двух других вершин на основании ширины прямоугольника
        /// </summary>
        private void CalculatePoint3_4()
        {
            if (fWidthRect <= 0)
            {//Это линия
                pPoint3 = CLocalCoordinate.CreateCopy(pPoint2);
                pPoint4 = CLocalCoordinate.CreateCopy(pPoint1);
            }
            // Vertical base side (equal X): the opposite side is the base shifted by the rounded
            // width along +X, e.g. P1(0,0), P2(0,10) and width 5 give P3(5,10), P4(5,0).
            if (pPoint1.X == pPoint2.X)
            {//Параллельно y
                pPoint3 = new CLocalCoordinate(pPoint2.X + Convert.ToInt32(fWidthRect), pPoint2.Y);
                pPoint4 = new CLocalCoordinate(pPoint1.X + Convert.ToInt32(fWidthRect), pPoint1.Y);
            }
            else if (pPoint1.Y == pPoint2.Y)
            {////Параллельно x
                // Horizontal base side (equal Y): the shift goes along +Y instead, e.g. P1(0,0),
                // P2(10,0) and width 5 give P3(10,5), P4(0,5).
                pPoint3 = new CLocalCoordinate(pPoint2.X, pPoint2.Y + Convert.ToInt32(fWidthRect));
                pPoint4 = new CLocalCoordinate(pPoint1.X, pPoint1.Y + Convert.ToInt32(fWidthRect));
            }
            else
            {
                // General case: the base side lies on y = k·x + b, and the opposite side lies on
                // the parallel line y = k·x + b + ZL, where ZL = width / cos(atan k) is the
                // vertical offset that gives a perpendicular distance equal to the width; because
                // that cosine is positive, a positive width always moves toward larger Y.
                double k = ((double)(pPoint2.Y - pPoint1.Y)) / ((double)(pPoint2.X - pPoint1.X));
                double b = pPoint1.Y - pPoint1.X * k;
                double ZL = fWidthRect / Math.Cos(Math.Atan(k));
                // (x3, y3) is the foot of the perpendicular from pPoint2 onto the offset line, x =
                // (x0 − k·(c − y0)) / (k² + 1) with c = b + ZL, and pPoint4 is found the same way
                // from pPoint1. Example: P1(0,0), P2(10,10) and width 1.414 give k = 1, b = 0, ZL
                // ≈ 2, x3 = (10 − (2 − 10)) / 2 = 9, y3 = 11, then x4 = −1, y4 = 1.
                double x3 = (pPoint2.X - k * (b + ZL - pPoint2.Y)) / (k * k + 1);
                double y3 = k * x3 + b + ZL;
                // Convert.ToInt32 rounds to the nearest integer, sending halves to the even
                // neighbour, so each derived vertex can be off by up to half a unit and the shape
                // is only approximately rectangular.
                pPoint3 = new CLocalCoordinate(Convert.ToInt32(x3), Convert.ToInt32(y3));
                double x4 = (pPoint1.X - k * (b + ZL - pPoint1.Y)) / (k * k + 1);
                double y4 = k * x4 + b + ZL;
                pPoint4 = new CLocalCoordinate(Convert.ToInt32(x4), Convert.ToInt32(y4));
            }
            // The border box depends on all four vertices, so it is refreshed only after they are
            // final.
            CalculateBorderRect();
        }
        /// <summary>
        /// Расчет рамки, содержащей данный примитив
        /// </summary>
        private void CalculateBorderRect()
        {
            // Seeds min and max with pPoint1 and widens them by the other three vertices, so the
            // box covers every corner. Example: vertices (0,0), (10,10), (9,11) and (−1,1) give
            // the box from (−1,0) to (10,11).
            Int32 iMinLocalX = pPoint1.X;
            Int32 iMinLocalY = pPoint1.Y;
            Int32 iMaxLocalX = pPoint1.X;
            Int32 iMaxLocalY = pPoint1.Y;
            if (iMinLocalX > pPoint2.X) iMinLocalX = pPoint2.X;
            if (iMinLocalY > pPoint2.Y) iMinLocalY = pPoint2.Y;
            if (iMaxLocalX < pPoint2.X) iMaxLocalX = pPoint2.X;
            if (iMaxLocalY < pPoint2.Y) iMaxLocalY = pPoint2.Y;
            if (iMinLocalX > pPoint3.X) iMinLocalX = pPoint3.X;
            if (iMinLocalY > pPoint3.Y) iMinLocalY = pPoint3.Y;
            if (iMaxLocalX < pPoint3.X) iMaxLocalX = pPoint3.X;
            if (iMaxLocalY < pPoint3.Y) iMaxLocalY = pPoint3.Y;
            if (iMinLocalX > pPoint4.X) iMinLocalX = pPoint4.X;
            if (iMinLocalY > pPoint4.Y) iMinLocalY = pPoint4.Y;
            if (iMaxLocalX < pPoint4.X) iMaxLocalX = pPoint4.X;
            if (iMaxLocalY < pPoint4.Y) iMaxLocalY = pPoint4.Y;
            pBorderRect = new CMapRect(iMinLocalX, iMinLocalY, iMaxLocalX, iMaxLocalY);
        }
        #endregion

        #region PUBLIC METHODS
        /// <summary>
        /// Задать ширину прямоугольника
        /// </summary>
        /// <param name="_fWidthRect">Ширина</param>
        public void SetWidth(Int32 _fWidthRect)
        {
            // The width is kept as a float even though this setter takes an integer; recomputing
            // the derived vertices keeps them and the border box in step with the new width.
            fWidthRect = _fWidthRect;
            CalculatePoint3_4();
        }

        /// <summary>
        /// Получение вершин прямоугольника
        /// </summary>
        /// <returns>Массив точек (в локальной СК)</returns>
        public CLocalCoordinate[] GetRectanglePoints()
        {
            // Returns the results of CreateCopy rather than the stored vertex objects that
            // GetPoints hands out.
            return (new CLocalCoordinate[4] { pPoint1.CreateCopy(), 
                pPoint2.CreateCopy(), pPoint3.CreateCopy(), pPoint4.CreateCopy() });
        }

        /// <summary>
        /// Задать позицию объекта (центра). В локальных географических координатах
        /// </summary>
        public void SetCenter(CLocalCoordinate _pPosition)
        {
            // The center is the midpoint of the pPoint1–pPoint3 diagonal. The shift that moves it
            // onto _pPosition is added to both base points, and the other two vertices are
            // rederived rather than shifted. Example: center (2,5) and target (12,5) give a shift
            // of (10,0).
            CLocalCoordinate pOldCenter = GetCenter();
            CLocalCoordinate pShifterCoordinate = _pPosition - pOldCenter;
            pPoint1 += pShifterCoordinate;
            pPoint2 += pShifterCoordinate;
            CalculatePoint3_4();
        }
        /// <summary>
        /// Задать позицию объекта. В географических координатах
        /// </summary>
        public void SetCenter(GeoPoint _pPosition)
        {
            // This overload only records the geographic position; the local vertices, the border
            // box and all drawing stay unchanged.
            GeoCenter = _pPosition;
        }
        #endregion

        #region OVERRIDED ABSTRACT METHODS OF CObjectDrawPrymitive class
        /// <summary>
        /// Проверка наличия точки внутри объекта
        /// </summary>
        /// <param name="_pPoint">Точка в локальных координатах</param>
        /// <param name="_pOperationAboveCoords">Объект, умеющий выполнять операции над координатами</param>
        /// <returns>Результат проверки</returns>
        public override bool IsPointInObject(CLocalCoordinate _pPoint,
            COperationAboveCoords _pOperationAboveCoords)
        {
            // Builds the polygon to test against: a box around the center for non-scalable
            // primitives, or the four real vertices for scalable ones.
            List<CLocalCoordinate> lPointsRect = new List<CLocalCoordinate>();

            if (!bScalable)
            {//Если не масштабируемый, то вершины разнесены не реалистично, а на некоторое расстояние
                CLocalCoordinate pCenter = GetCenter();
                // Half-extents in local units are pixel sizes times ScaleLocal_Screen. X uses the
                // base-side length WidthH and Y uses the width WidthW, so the box stays
                // axis-aligned whatever the slope of the base side.
                Int32 iDeltaX = (Int32)(WidthH * _pOperationAboveCoords.ScaleLocal_Screen);
                Int32 iDeltaY = (Int32)(WidthW * _pOperationAboveCoords.ScaleLocal_Screen);
                // Если масштабируемость мелкомасштабная
                if (_pOperationAboveCoords.ScaleLocal_Screen > 4000)
                {
                    // Coarser scales use larger divisors: 5 above 4000, 4 above 2000, 3 above 250,
                    // 2 above 30, and none at 30 or below. These are the same bands as in the
                    // first Draw overload. Example: WidthH 20 at scale 100 gives 2000, halved to
                    // 1000.
                    iDeltaX /= 5;
                    iDeltaY /= 5;
                }
                // Если масштабируемость среднемасштабная
                else if (_pOperationAboveCoords.ScaleLocal_Screen > 2000)
                {
                    iDeltaX /= 4;
                    iDeltaY /= 4;
                }
                // Если масштабируемость крупномасштабная
                else if (_pOperationAboveCoords.ScaleLocal_Screen > 250)
                {
                    iDeltaX /= 3;
                    iDeltaY /= 3;
                }
                else if (_pOperationAboveCoords.ScaleLocal_Screen > 30)
                {
                    iDeltaX /= 2;
                    iDeltaY /= 2;
                }
                // Corners are added in order around the box so the polygon test sees a simple
                // quadrilateral.
                lPointsRect.Add(new CLocalCoordinate(pCenter.X - iDeltaX, pCenter.Y - iDeltaY));
                lPointsRect.Add(new CLocalCoordinate(pCenter.X + iDeltaX, pCenter.Y - iDeltaY));
                lPointsRect.Add(new CLocalCoordinate(pCenter.X + iDeltaX, pCenter.Y + iDeltaY));
                lPointsRect.Add(new CLocalCoordinate(pCenter.X - iDeltaX, pCenter.Y + iDeltaY));
            }
            else
            {//Если масштабируемый, то вершина в точках, обозначенных пользователем
                // The stored vertex objects go into the list as they are; the list is only read by
                // the polygon test.
                lPointsRect.Add(pPoint1);
                lPointsRect.Add(pPoint2);
                lPointsRect.Add(pPoint3);
                lPointsRect.Add(pPoint4);
            }
            return (CGeometry2D.IsPointInPolygon(_pPoint, lPointsRect));
        }
        /// <summary>
        /// Отрисовка примитива
        /// </summary>
        /// <param name="_pGraphics">Графический объект для отрисовки примитива</param>
        /// <param name="_pOperationAboveCoords">Объект, умеющий выполнять операции над координатами</param>
        /// <returns>Успешно ли отрисован примитив</returns>
        public override bool Draw(System.Drawing.Graphics _pGraphics,
            COperationAboveCoords _pOperationAboveCoords)
        {
            // Returns false without drawing when the cached border box does not intersect the
            // visible rectangle held by _pOperationAboveCoords.
            if (!IsPrimitiveInRect(_pOperationAboveCoords.VisibleRect)) return (false);
            System.Drawing.Point[] arrPointsPrimitive = new System.Drawing.Point[4];
            if (bScalable)
            {//Масштабируем в зависимости от масштаба
                // Scalable: each real vertex is projected to screen pixels, so the on-screen size
                // follows the map scale.
                arrPointsPrimitive[0] = _pOperationAboveCoords.LocalToScreen(pPoint1);
                arrPointsPrimitive[1] = _pOperationAboveCoords.LocalToScreen(pPoint2);
                arrPointsPrimitive[2] = _pOperationAboveCoords.LocalToScreen(pPoint3);
                arrPointsPrimitive[3] = _pOperationAboveCoords.LocalToScreen(pPoint4);
            }
            else
            {//Не масштабируем
                // Non-scalable: the shape is drawn as a screen-aligned box centered on the
                // projected center. Its half-extents are taken directly in pixels (WidthH across,
                // WidthW down) instead of from the real vertices, so its size depends only on the
                // scale band.
                CLocalCoordinate pCenter = GetCenter();
                System.Drawing.Point pCenterScreen = _pOperationAboveCoords.LocalToScreen(pCenter);
                Int32 _w = WidthH;
                Int32 _h = WidthW;

                // Если масштабируемость мелкомасштабная
                if (_pOperationAboveCoords.ScaleLocal_Screen > 4000)
                {
                    // Same bands and divisors as IsPointInObject. Example: WidthH 20 and WidthW 6
                    // at scale 300 become half-extents 6 and 2, a 12 × 4 pixel box.
                    _w /= 5; _h /= 5;
                }
                // Если масштабируемость среднемасштабная
                else if (_pOperationAboveCoords.ScaleLocal_Screen > 2000)
                {
                    _w /= 4; _h /= 4;
                }
                // Если масштабируемость крупномасштабная
                else if (_pOperationAboveCoords.ScaleLocal_Screen > 250)
                {
                    _w /= 3; _h /= 3;
                }
                else if (_pOperationAboveCoords.ScaleLocal_Screen > 30)
                {
                    _w /= 2; _h /= 2;
                }

                // Corners are listed clockwise on screen, starting top-left, so FillPolygon and
                // DrawPolygon get a simple quadrilateral.
                arrPointsPrimitive[0] = new System.Drawing.Point
                                            (pCenterScreen.X - _w, pCenterScreen.Y - _h);
                arrPointsPrimitive[1] = new System.Drawing.Point
                                            (pCenterScreen.X + _w, pCenterScreen.Y - _h);
                arrPointsPrimitive[2] = new System.Drawing.Point
                                            (pCenterScreen.X + _w, pCenterScreen.Y + _h);
                arrPointsPrimitive[3] = new System.Drawing.Point
                                            (pCenterScreen.X - _w, pCenterScreen.Y + _h);
            }
            // Selected: fill with the selected brush when one is set and outline with the default
            // pen. Then mark each corner with a 3 × 3 handle in the selected pen, offset one pixel
            // up and left so it sits on the vertex, which corresponds to the one-pixel tolerance
            // of GetUpperPoint.
            if (bSelected)//---Выделена---
            {
                if (pBrushSelected != null)
                {
                    _pGraphics.FillPolygon(pBrushSelected, arrPointsPrimitive);
                }
                _pGraphics.DrawPolygon(pPenDefault, arrPointsPrimitive);

                for (Int32 i = 0; i < arrPointsPrimitive.Length; i++)
                    _pGraphics.DrawRectangle(pPenSelected, arrPointsPrimitive[i].X - 1, arrPointsPrimitive[i].Y - 1, 3, 3);
            }
            else//---Невыделена---
            {
                // Unselected: fill only when a default brush exists; the outline with the default
                // pen is always drawn.
                if (pBrushDefault != null)
                {
                    _pGraphics.FillPolygon(pBrushDefault, arrPointsPrimitive);
                }
                _pGraphics.DrawPolygon(pPenDefault, arrPointsPrimitive);
            }
            return (true);
        }
        /// <summary>
        /// Отрисовка примитива
        /// </summary>
        /// <param name="_pGraphics">Графический объект для отрисовки примитива</param>
        /// <param name="_pOperationAboveCoords">Объект, умеющий выполнять операции над координатами</param>
        /// <param name="_pRectVisible">Видимая область экрана (для оптимизации)</param>
        /// <returns>Успешно ли отрисован примитив</returns>
        public override bool Draw(Graphics _pGraphics,
            COperationAboveCoords _pOperationAboveCoords, CMapRect _pRectVisible)
        {
            // Same flow as the first overload, but visibility is checked against the caller's
            // rectangle instead of the one held by _pOperationAboveCoords.
            if (!IsPrimitiveInRect(_pRectVisible)) return (false);
            System.Drawing.Point[] arrPointsPrimitive = new System.Drawing.Point[4];
            if (bScalable)
            {//Масштабируем в зависимости от масштаба
                arrPointsPrimitive[0] = _pOperationAboveCoords.LocalToScreen(pPoint1);
                arrPointsPrimitive[1] = _pOperationAboveCoords.LocalToScreen(pPoint2);
                arrPointsPrimitive[2] = _pOperationAboveCoords.LocalToScreen(pPoint3);
                arrPointsPrimitive[3] = _pOperationAboveCoords.LocalToScreen(pPoint4);
            }
            else
            {//Не масштабируем
                // For non-scalable primitives, this overload projects the real vertices with
                // LocalToScreenUnscaled instead of building the center box used by the first
                // overload, so the two overloads can place such a rectangle differently on screen.
                arrPointsPrimitive[0] = _pOperationAboveCoords.LocalToScreenUnscaled(pPoint1);
                arrPointsPrimitive[1] = _pOperationAboveCoords.LocalToScreenUnscaled(pPoint2);
                arrPointsPrimitive[2] = _pOperationAboveCoords.LocalToScreenUnscaled(pPoint3);
                arrPointsPrimitive[3] = _pOperationAboveCoords.LocalToScreenUnscaled(pPoint4);
            }
            // Selection styling matches the first overload: selected brush fill, default pen
            // outline and corner handles in the selected pen.
            if (bSelected)//---Выделена---
            {
                if (pBrushSelected != null)
                {
                    _pGraphics.FillPolygon(pBrushSelected, arrPointsPrimitive);
                }
                _pGraphics.DrawPolygon(pPenDefault, arrPointsPrimitive);

                for (Int32 i = 0; i < arrPointsPrimitive.Length; i++)
                    _pGraphics.DrawRectangle(pPenSelected, arrPointsPrimitive[i].X - 1, arrPointsPrimitive[i].Y - 1, 3, 3);
            }
            else//---Невыделена---
            {
                if (pBrushDefault != null)
                {
                    _pGraphics.FillPolygon(pBrushDefault, arrPointsPrimitive);
                }
                _pGraphics.DrawPolygon(pPenDefault, arrPointsPrimitive);
            }
            return (true);
        }
        /// <summary>
        /// Отрисовка примитива
        /// </summary>
        /// <param name="_pGraphics">Графический объект для отрисовки примитива</param>
        /// <param name="_pOperationAboveCoords">Объект, умеющий выполнять операции над координатами</param>
        /// <param name="_pBrush">Объект, рисующий поверхность объекта</param>
        /// <param name="_pPen">Объект, рисующий поверхность объекта</param>
        /// <returns>Успешно ли отрисован примитив</returns>
        public override bool Draw(Graphics _pGraphics,
            COperationAboveCoords _pOperationAboveCoords,
            Brush _pBrush, Pen _pPen)
        {
            // The caller's brush and pen take the place of the stored brushes and pens; visibility
            // is checked against VisibleRect.
            if (!IsPrimitiveInRect(_pOperationAboveCoords.VisibleRect)) return (false);
            System.Drawing.Point[] arrPointsPrimitive = new System.Drawing.Point[4];
            if (bScalable)
            {//Масштабируем в зависимости от масштаба
                arrPointsPrimitive[0] = _pOperationAboveCoords.LocalToScreen(pPoint1);
                arrPointsPrimitive[1] = _pOperationAboveCoords.LocalToScreen(pPoint2);
                arrPointsPrimitive[2] = _pOperationAboveCoords.LocalToScreen(pPoint3);
                arrPointsPrimitive[3] = _pOperationAboveCoords.LocalToScreen(pPoint4);
            }
            else
            {//Не масштабируем
                // Non-scalable vertices are projected with LocalToScreenUnscaled, as in the
                // overload that takes a visible rectangle.
                arrPointsPrimitive[0] = _pOperationAboveCoords.LocalToScreenUnscaled(pPoint1);
                arrPointsPrimitive[1] = _pOperationAboveCoords.LocalToScreenUnscaled(pPoint2);
                arrPointsPrimitive[2] = _pOperationAboveCoords.LocalToScreenUnscaled(pPoint3);
                arrPointsPrimitive[3] = _pOperationAboveCoords.LocalToScreenUnscaled(pPoint4);
            }
            if (bSelected)//---Выделена---
            {
                // Either tool may be null: a null brush skips the fill, and a null pen skips the
                // outline and, when selected, the corner handles, which here use the same pen
                // instead of a separate selection pen.
                if (_pBrush != null)
                {
                    _pGraphics.FillPolygon(_pBrush, arrPointsPrimitive);
                }
                if (_pPen != null)
                {
                    _pGraphics.DrawPolygon(_pPen, arrPointsPrimitive);

                    for (Int32 i = 0; i < arrPointsPrimitive.Length; i++)
                        _pGraphics.DrawRectangle(_pPen, arrPointsPrimitive[i].X - 1, arrPointsPrimitive[i].Y - 1, 3, 3);
                }
            }
            else//---Невыделена---
            {
                if (_pBrush != null)
                {
                    _pGraphics.FillPolygon(_pBrush, arrPointsPrimitive);
                }
                if (_pPen != null)
                {
                    _pGraphics.DrawPolygon(_pPen, arrPointsPrimitive);
                }
            }
            return (true);
        }
        /// <summary>
        /// Отрисовка примитива
        /// </summary>
        /// <param name="_pGraphics">Графический объект для отрисовки примитива</param>
        /// <param name="_pOperationAboveCoords">Объект, умеющий выполнять операции над координатами</param>
        /// <param name="_pBrush">Объект, рисующий поверхность объекта</param>
        /// <param name="_pPen">Объект, рисующий поверхность объекта</param>
        /// <param name="_pRectVisible">Видимая область экрана (для оптимизации)</param>
        /// <returns>Успешно ли отрисован примитив</returns>
        public override bool Draw(Graphics _pGraphics,
            COperationAboveCoords _pOperationAboveCoords,
            Brush _pBrush, Pen _pPen,
            CMapRect _pRectVisible)
        {
            // Combines the caller's visible rectangle with the caller's brush and pen; everything
            // else matches the previous overload.
            if (!IsPrimitiveInRect(_pRectVisible)) return (false);
            System.Drawing.Point[] arrPointsPrimitive = new System.Drawing.Point[4];
            if (bScalable)
            {//Масштабируем в зависимости от масштаба
                arrPointsPrimitive[0] = _pOperationAboveCoords.LocalToScreen(pPoint1);
                arrPointsPrimitive[1] = _pOperationAboveCoords.LocalToScreen(pPoint2);
                arrPointsPrimitive[2] = _pOperationAboveCoords.LocalToScreen(pPoint3);
                arrPointsPrimitive[3] = _pOperationAboveCoords.LocalToScreen(pPoint4);
            }
            else
            {//Не масштабируем
                arrPointsPrimitive[0] = _pOperationAboveCoords.LocalToScreenUnscaled(pPoint1);
                arrPointsPrimitive[1] = _pOperationAboveCoords.LocalToScreenUnscaled(pPoint2);
                arrPointsPrimitive[2] = _pOperationAboveCoords.LocalToScreenUnscaled(pPoint3);
                arrPointsPrimitive[3] = _pOperationAboveCoords.LocalToScreenUnscaled(pPoint4);
            }
            // Null handling and selection handles work as in the previous overload.
            if (bSelected)//---Выделена---
            {
                if (_pBrush != null)
                {
                    _pGraphics.FillPolygon(_pBrush, arrPointsPrimitive);
                }
                if (_pPen != null)
                {
                    _pGraphics.DrawPolygon(_pPen, arrPointsPrimitive);

                    for (Int32 i = 0; i < arrPointsPrimitive.Length; i++)
                        _pGraphics.DrawRectangle(_pPen, arrPointsPrimitive[i].X - 1, arrPointsPrimitive[i].Y - 1, 3, 3);
                }
            }
            else//---Невыделена---
            {
                if (_pBrush != null)
                {
                    _pGraphics.FillPolygon(_pBrush, arrPointsPrimitive);
                }
                if (_pPen != null)
                {
                    _pGraphics.DrawPolygon(_pPen, arrPointsPrimitive);
                }
            }
            return (true);
        }
        /// <summary>
        /// Данные в xml
        /// </summary>
        /// <param name="_xmlDoc">Документ</param>
        /// <returns>Xml-узел</returns>
        public override XmlNode ConvertDataToXml(XmlDocument _xmlDoc)
        {
            // The common node from the base class carries the shared data. The three children are
            // appended in the fixed order Point1, Point2, WidthRectangle, which GetDataFromXmlNode
            // checks by position.
            XmlNode xmlNodeReturn = CreateCommonNode(_xmlDoc);

            XmlNode xmlNodePos = _xmlDoc.CreateNode(XmlNodeType.Element,
                                        S_POINT1, null);
            // X is written under the longitude label and Y under the latitude label, as plain
            // integers in local coordinates.
            XmlAttribute xmlAttrLon = _xmlDoc.CreateAttribute(S_LON_COORD);
            xmlAttrLon.Value = pPoint1.X.ToString();
            XmlAttribute xmlAttrLat = _xmlDoc.CreateAttribute(S_LAT_COORD);
            xmlAttrLat.Value = pPoint1.Y.ToString();
            xmlNodePos.Attributes.Append(xmlAttrLon);
            xmlNodePos.Attributes.Append(xmlAttrLat);
            XmlNode xmlNodeRot = _xmlDoc.CreateNode(XmlNodeType.Element,
                                        S_POINT2, null);
            XmlAttribute xmlAttrLon2 = _xmlDoc.CreateAttribute(S_LON_COORD);
            xmlAttrLon2.Value = pPoint2.X.ToString();
            XmlAttribute xmlAttrLat2 = _xmlDoc.CreateAttribute(S_LAT_COORD);
            xmlAttrLat2.Value = pPoint2.Y.ToString();
            xmlNodeRot.Attributes.Append(xmlAttrLon2);
            xmlNodeRot.Attributes.Append(xmlAttrLat2);
            XmlNode xmlNodeAlt = _xmlDoc.CreateNode(XmlNodeType.Element,
                                        S_WIDTH_RECT, null);
            XmlAttribute xmlAttrAlt = _xmlDoc.CreateAttribute(S_VALUE);
            xmlAttrAlt.Value = fWidthRect.ToString();
            xmlNodeAlt.Attributes.Append(xmlAttrAlt);

            // Appending order matters, because the reader rejects any other child order.
            xmlNodeReturn.AppendChild(xmlNodePos);
            xmlNodeReturn.AppendChild(xmlNodeRot);
            xmlNodeReturn.AppendChild(xmlNodeAlt);
            return (xmlNodeReturn);
        }
        /// <summary>
        /// Создание объекта на основе xml-данных
        /// </summary>
        /// <param name="_xmlNode">Xml-узел с данными</param>
        /// <returns>Созданный объект или null</returns>
        public static CObjectDrawPrimitiveRectangle GetDataFromXmlNode(XmlNode _xmlNode)
        {
            // Every mismatch returns null rather than throwing: a null node, a type other than
            // Rectangle, a child count other than three, children out of order, or the wrong
            // number of attributes.
            if (_xmlNode == null) return (null);
            int iID = 0;
            // The base-class overload reads the primitive type and fills iID; parsing continues
            // only when the type is Rectangle.
            if (GetDataFromXmlNode(_xmlNode, out iID) != _e_TypeDrawPrimitive.Rectangle) return (null);
            XmlNodeList xmlNodeListSubtree = _xmlNode.ChildNodes;
            if (xmlNodeListSubtree == null) return (null);
            if (xmlNodeListSubtree.Count != 3) return (null);
            if (xmlNodeListSubtree[0].Name != S_POINT1) return (null);
            if (xmlNodeListSubtree[0].Attributes == null) return (null);
            if (xmlNodeListSubtree[0].Attributes.Count != 2) return (null);
            // A missing attribute makes GetNamedItem return null, so the .Value access throws and
            // the catch returns null; a non-integer value ends the same way.
            int iLon = -1;
            try
            {
                iLon = Convert.ToInt32(xmlNodeListSubtree[0].Attributes.GetNamedItem(S_LON_COORD).Value);
            }
            catch { return (null); }
            int iLat = -1;
            try
            {
                iLat = Convert.ToInt32(xmlNodeListSubtree[0].Attributes.GetNamedItem(S_LAT_COORD).Value);
            }
            catch { return (null); }
            CLocalCoordinate pPoint1 = new CLocalCoordinate(iLon, iLat);

            if (xmlNodeListSubtree[1].Name != S_POINT2) return (null);
            if (xmlNodeListSubtree[1].Attributes.Count != 2) return (null);
            int iLon2 = -1;
            try
            {
                iLon2 = Convert.ToInt32(xmlNodeListSubtree[1].Attributes.GetNamedItem(S_LON_COORD).Value);
            }
            catch { return (null); }
            int iLat2 = -1;
            try
            {
                iLat2 = Convert.ToInt32(xmlNodeListSubtree[1].Attributes.GetNamedItem(S_LAT_COORD).Value);
            }
            catch { return (null); }
            CLocalCoordinate pPoint2 = new CLocalCoordinate(iLon2, iLat2);

            if (xmlNodeListSubtree[2].Name != S_WIDTH_RECT) return (null);
            if (xmlNodeListSubtree[2].Attributes.Count != 1) return (null);
            float fWidthRect = 0;
            try
            {
                // The width is parsed as a double and narrowed to float to match the field.
                fWidthRect = (float)Convert.ToDouble(xmlNodeListSubtree[2].Attributes.GetNamedItem(S_VALUE).Value);
            }
            catch { return (null); }
            // Only the base points and width come from the XML. The rectangle is rebuilt with the
            // constructor that has no brushes or scalable flag, and the other two vertices are
            // rederived.
            return (new CObjectDrawPrimitiveRectangle(iID, pPoint1, pPoint2, fWidthRect));
        }

        public override CLocalCoordinate GetUpperPoint(CLocalCoordinate _pPoint,
            COperationAboveCoords _pOperationAboveCoords)
        {
            // Hit-tests only the four real vertices, projected with LocalToScreen even for
            // non-scalable primitives.
            List<CLocalCoordinate> lPointsRect = new List<CLocalCoordinate>();
            lPointsRect.Add(pPoint1);
            lPointsRect.Add(pPoint2);
            lPointsRect.Add(pPoint3);
            lPointsRect.Add(pPoint4);
            System.Drawing.Point pScreenPointCompare = _pOperationAboveCoords.LocalToScreen(_pPoint);
            for (Int32 i = 0; i < lPointsRect.Count; i++)
            {
                System.Drawing.Point pScreenPointFromList = _pOperationAboveCoords.LocalToScreen(lPointsRect[i]);
                // A vertex matches when the probe is within one pixel of it on both axes, a 3 × 3
                // pixel window. The first match in order 1 to 4 wins and is returned as the stored
                // object itself.
                if (pScreenPointCompare.X >= pScreenPointFromList.X - 1 &&
                    pScreenPointCompare.X <= pScreenPointFromList.X + 1 &&
                    pScreenPointCompare.Y >= pScreenPointFromList.Y - 1 &&
                    pScreenPointCompare.Y <= pScreenPointFromList.Y + 1)
                {
                    return (lPointsRect[i]);
                }
            }
            // null means no vertex was within one pixel of the probe.
            return (null);
        }
        /// <summary>
        /// Получение центра объекта
        /// </summary>
        /// <returns>Центр объекта в локальной системе координат</returns>
        public override CLocalCoordinate GetCenter()
        {
            // Midpoint of the pPoint1–pPoint3 diagonal, using integer division that truncates
            // toward zero; e.g. P1(0,0) and P3(5,11) give (2,5).
            Int32 iLocX = (pPoint1.X + pPoint3.X) / 2;
            Int32 iLocY = (pPoint1.Y + pPoint3.Y) / 2;
            return (new CLocalCoordinate(iLocX, iLocY));
        }
        /// <summary>
        /// Получение прямоугольника, содержащего объект
        /// </summary>
        /// <returns>Прямоугольник в локальной системе координат</returns>
        public override CMapRect GetRect()
        {
            // Recomputes the same min/max box as CalculateBorderRect from GetPoints on every call
            // instead of returning the cached pBorderRect.
            CLocalCoordinate[] arrPoints = GetPoints();
            Int32 iMinLocalX = arrPoints[0].X;
            Int32 iMinLocalY = arrPoints[0].Y;
            Int32 iMaxLocalX = arrPoints[0].X;
            Int32 iMaxLocalY = arrPoints[0].Y;
            for (int i = 1; i < arrPoints.Length; i++)
            {
                if (iMinLocalX > arrPoints[i].X) iMinLocalX = arrPoints[i].X;
                if (iMinLocalY > arrPoints[i].Y) iMinLocalY = arrPoints[i].Y;
                if (iMaxLocalX < arrPoints[i].X) iMaxLocalX = arrPoints[i].X;
                if (iMaxLocalY < arrPoints[i].Y) iMaxLocalY = arrPoints[i].Y;
            }
            return (new CMapRect(iMinLocalX, iMinLocalY, iMaxLocalX, iMaxLocalY));
        }
        /// <summary>
        /// Получение точек, определяющих объект
        /// </summary>
        /// <returns>Набор координат характерных точек</returns>
        public override CLocalCoordinate[] GetPoints()
        {
            // Returns the stored vertex objects themselves; GetRectanglePoints returns the results
            // of CreateCopy instead.
            return (new CLocalCoordinate[] { pPoint1, pPoint2, pPoint3, pPoint4 });
        }

        /// <summary>
        /// Получение байтов, хранящих информацию о данном объекте
        /// </summary>
        /// <returns>Байты</returns>
        public override byte[] GetBytes()
        {
            // Layout is parent bytes, point 1, point 2, then the 4-byte float width. The derived
            // vertices are not written and are rebuilt by the constructor on load.
            byte[] bParent = GetParentBytes();
            byte[] bPoint1 = pPoint1.GetBytes();
            byte[] bPoint2 = pPoint2.GetBytes();
            byte[] bWidth = BitConverter.GetBytes(fWidthRect);
            byte[] bReturn = new byte[bParent.Length + bPoint1.Length + bPoint2.Length + bWidth.Length];
            bParent.CopyTo(bReturn, 0);
            bPoint1.CopyTo(bReturn, bParent.Length);
            bPoint2.CopyTo(bReturn, bParent.Length + bPoint1.Length);
            bWidth.CopyTo(bReturn, bParent.Length + bPoint1.Length + bPoint2.Length);
            return (bReturn);
        }

        public override bool IsPrimitiveInRect(CMapRect _pRect)
        {
            // Uses the cached pBorderRect, which is only as current as the last CalculatePoint3_4
            // call.
            return (_pRect.IsCrossingWithRects(pBorderRect));
        }
        #endregion
    }
}
