/*
 * Represents a map line segment by its two endpoints in local coordinates, and supports drawing,
 * hit testing, XML and binary round trips, and bounding-box queries. Every screen-side operation
 * first converts the endpoints through the passed COperationAboveCoords, so hit tests and the 3x3
 * endpoint markers are measured in pixels. The visible-area test in the Draw overloads is
 * IsPrimitiveInRect, which asks the rectangle whether the segment crosses it. ConvertDataToXml and
 * GetDataFromXmlNode must agree on child order and attribute names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using SelneRio.CoordinateScale;
using System.Drawing;
using SelneRio.MathLibrary;

namespace SelneRio.GraphicImplementation
{
    /// <summary>
    /// Класс для примитива описанного линией
    /// </summary>
    public class CObjectDrawPrimitiveLine : CObjectDrawPrimitive
    {
        #region Constants

        /// <summary>
        /// Точность попадания в объект в пикселях на экране
        /// </summary>
        private const double ACCURACY_POINT_IN_OBJECT = 1.001d;
        /// <summary>
        ///  Имя элемента узла начальной точки
        /// </summary>
        private const string S_START_POINT = @"StartPoint";
        /// <summary>
        ///  Имя элемента узла конечной точки
        /// </summary>
        private const string S_FINISH_POINT = @"FinishPoint";
        #endregion
        #region Вспомогательные переменные

        /// <summary>
        /// координаты начальной точки
        /// </summary>
        private CLocalCoordinate pStartLine;
        /// <summary>
        ///  координаты конечной точки
        /// </summary>
        private CLocalCoordinate pFinishLine;

        #endregion

        /// <summary>
        /// Builds new coordinate objects from the X and Y of the arguments, so the line never
        /// shares the caller's instances and later changes to them do not move the line.
        /// </summary>
        public CObjectDrawPrimitiveLine(int _iID, CLocalCoordinate _pStartLine, CLocalCoordinate _pFinishLine)
            : base(_iID, _e_TypeDrawPrimitive.Line)
        {
            pStartLine = new CLocalCoordinate(_pStartLine.X, _pStartLine.Y);
            pFinishLine = new CLocalCoordinate(_pFinishLine.X, _pFinishLine.Y);
        }

        /// <summary>
        /// Загрузка контейнера из буфера
        /// </summary>
        /// <param name="_iID">Новый идентификатор</param>
        /// <param name="_bBuffer">Буфер с данными</param>
        /// <param name="_iOffset">Смещение в буфере</param>
        /// <param name="_iLengthBuffer">Количество прочитанных байт</param>
        /// <returns>Загруженный примитив</returns>
        public static CObjectDrawPrimitiveLine LoadFromBinaryBuffer(int _iID, byte[] _bBuffer, int _iOffset, out int _iLengthBuffer)
        {
            // The start point is read at the offset and the finish point 8 bytes further on, so
            // each coordinate is treated as 8 bytes; with offset 20 the start comes from bytes
            // 20..27 and the finish from 28..35.
            CLocalCoordinate pStartLine = CLocalCoordinate.LoadFromBinary(_bBuffer, _iOffset);
            CLocalCoordinate pFinishLine = CLocalCoordinate.LoadFromBinary(_bBuffer, _iOffset + 8);
            // Reports the 16 bytes consumed so the caller can advance its offset past both
            // endpoints.
            _iLengthBuffer = 16;
            return new CObjectDrawPrimitiveLine(_iID, pStartLine, pFinishLine);
        }

        /// <summary>
        /// Проверка попадания точки в объект
        /// </summary>
        /// <param name="_pPoint">Точка указанная мышью</param>
        /// <returns>true - если попадает</returns>
        public override bool IsPointInObject(CLocalCoordinate _pPoint, COperationAboveCoords _pOperationAboveCoords)
        {
            // The mouse point and both endpoints are compared in screen pixels, so the hit
            // tolerance stays the same at every zoom level.
            Point lMousePoint = _pOperationAboveCoords.LocalToScreen(_pPoint);
            Point lStartPoint = _pOperationAboveCoords.LocalToScreen(pStartLine);
            Point lEndPoint = _pOperationAboveCoords.LocalToScreen(pFinishLine);
            // The distance is taken by absolute value, so a signed result from either side counts
            // the same; a distance of 1.0 px is a hit, while 1.5 px is a miss.
            if (Math.Abs(CGeometry2D.GetDistanceFromPointToLine(lStartPoint, lEndPoint, lMousePoint)) < ACCURACY_POINT_IN_OBJECT)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Прорисовка примитива
        /// </summary>
        /// <param name="_pGraphics">Поверхность рисования</param>
        /// <returns>true - если примитив нарисован</returns>
        public override bool Draw(Graphics _pGraphics, COperationAboveCoords _pOperationAboveCoords)
        {
            // With no default pen the line is not drawn and false is returned, which the caller
            // can read as nothing painted.
            if (pPenDefault == null)
                return false;
            // Culling uses the converter's own visible rectangle; a segment whose rectangle test
            // fails is skipped before any coordinate conversion.
            if (!IsPrimitiveInRect(_pOperationAboveCoords.VisibleRect))
                return false;
            Point lPointStart = _pOperationAboveCoords.LocalToScreen(pStartLine);
            Point lPointEnd = _pOperationAboveCoords.LocalToScreen(pFinishLine);
            if (!bSelected)
                _pGraphics.DrawLine(pPenDefault, lPointStart, lPointEnd);
            else
            {
                // A selected line is drawn with the selection pen and gets a marker at each end.
                _pGraphics.DrawLine(pPenSelected, lPointStart, lPointEnd);
                // The marker is a 3x3 square centred on the endpoint; for an endpoint at (10,20)
                // it starts at (9,19), which matches the ±1 px area GetUpperPoint accepts.
                _pGraphics.DrawRectangle(pPenSelected, lPointStart.X - 1, lPointStart.Y - 1, 3, 3);
                _pGraphics.DrawRectangle(pPenSelected, lPointEnd.X - 1, lPointEnd.Y - 1, 3, 3);
            }
            return true;
        }

        /// <summary>
        /// Прорисовка примитива
        /// </summary>
        /// <param name="_pGraphics">Поверхность рисования</param>
        /// <returns>true - если примитив нарисован</returns>
        public override bool Draw(Graphics _pGraphics, COperationAboveCoords _pOperationAboveCoords, CMapRect _pRectVisible)
        {
            if (pPenDefault == null)
                return false;
            // Same as the overload above, except that culling uses the rectangle passed by the
            // caller instead of the converter's visible rectangle.
            if (!IsPrimitiveInRect(_pRectVisible))
                return false;
            Point lPointStart = _pOperationAboveCoords.LocalToScreen(pStartLine);
            Point lPointEnd = _pOperationAboveCoords.LocalToScreen(pFinishLine);
            if (!bSelected)
                _pGraphics.DrawLine(pPenDefault, lPointStart, lPointEnd);
            else
            {
                _pGraphics.DrawLine(pPenSelected, lPointStart, lPointEnd);
                _pGraphics.DrawRectangle(pPenSelected, lPointStart.X - 1, lPointStart.Y - 1, 3, 3);
                _pGraphics.DrawRectangle(pPenSelected, lPointEnd.X - 1, lPointEnd.Y - 1, 3, 3);
            }
            return true;
        }

        /// <summary>
        /// Прорисовка примитива
        /// </summary>
        /// <param name="_pGraphics">Поверхность рисования</param>
        /// <returns>true - если примитив нарисован</returns>
        public override bool Draw(Graphics _pGraphics, COperationAboveCoords _pOperationAboveCoords, Brush _pBrush, Pen _pPen)
        {
            // The caller's pen replaces both the default and selection pens, so selected and
            // unselected lines differ only by the endpoint markers.
            if (!IsPrimitiveInRect(_pOperationAboveCoords.VisibleRect))
                return false;
            if (_pPen == null)
                return false;
            Point lPointStart = _pOperationAboveCoords.LocalToScreen(pStartLine);
            Point lPointEnd = _pOperationAboveCoords.LocalToScreen(pFinishLine);
            if (!bSelected)
                _pGraphics.DrawLine(_pPen, lPointStart, lPointEnd);
            else
            {
                _pGraphics.DrawLine(_pPen, lPointStart, lPointEnd);
                _pGraphics.DrawRectangle(_pPen, lPointStart.X - 1, lPointStart.Y - 1, 3, 3);
                _pGraphics.DrawRectangle(_pPen, lPointEnd.X - 1, lPointEnd.Y - 1, 3, 3);
            }
            return true;
        }

        /// <summary>
        /// Прорисовка примитива
        /// </summary>
        /// <param name="_pGraphics">Поверхность рисования</param>
        /// <returns>true - если примитив нарисован</returns>
        public override bool Draw(Graphics _pGraphics, COperationAboveCoords _pOperationAboveCoords, Brush _pBrush, Pen _pPen, CMapRect _pRectVisible)
        {
            // Culls against the caller's rectangle, then draws with the caller's pen exactly like
            // the previous overload.
            if (!IsPrimitiveInRect(_pRectVisible))
                return false;
            if (_pPen == null)
                return false;
            Point lPointStart = _pOperationAboveCoords.LocalToScreen(pStartLine);
            Point lPointEnd = _pOperationAboveCoords.LocalToScreen(pFinishLine);
            if (!bSelected)
                _pGraphics.DrawLine(_pPen, lPointStart, lPointEnd);
            else
            {
                _pGraphics.DrawLine(_pPen, lPointStart, lPointEnd);
                _pGraphics.DrawRectangle(_pPen, lPointStart.X - 1, lPointStart.Y - 1, 3, 3);
                _pGraphics.DrawRectangle(_pPen, lPointEnd.X - 1, lPointEnd.Y - 1, 3, 3);
            }
            return true;
        }

        /// <summary>
        /// Конвертирует свои данные в Xml узел
        /// </summary>
        /// <returns>Xml узел, содержащий отконвертированный объект CObjectDrawPrimitiveLine</returns>
        public override XmlNode ConvertDataToXml(XmlDocument _xmlDoc)
        {
            // The common node holds what the base class writes; the two point elements below are
            // appended to it as children.
            XmlNode lResult = CreateCommonNode(_xmlDoc);

            //  генерация узла начальной точки
            XmlNode lStartPointNode = _xmlDoc.CreateNode(XmlNodeType.Element, S_START_POINT, null);
            XmlAttribute lXPos = _xmlDoc.CreateAttribute(S_LON_COORD);
            // X goes to the longitude attribute and Y to the latitude attribute, the same names
            // GetDataFromXmlNode looks up.
            lXPos.Value = pStartLine.X + "";
            XmlAttribute lYPos = _xmlDoc.CreateAttribute(S_LAT_COORD);
            lYPos.Value = pStartLine.Y + "";
            lStartPointNode.Attributes.Append(lXPos);
            lStartPointNode.Attributes.Append(lYPos);

            //  генерация узла конечной точки
            XmlNode lFinishPointNode = _xmlDoc.CreateNode(XmlNodeType.Element, S_FINISH_POINT, null);
            XmlAttribute lXEnd = _xmlDoc.CreateAttribute(S_LON_COORD);
            lXEnd.Value = pFinishLine.X + "";
            XmlAttribute lYEnd = _xmlDoc.CreateAttribute(S_LAT_COORD);
            lYEnd.Value = pFinishLine.Y + "";
            lFinishPointNode.Attributes.Append(lXEnd);
            lFinishPointNode.Attributes.Append(lYEnd);

            // добавление узлов в основной узел
            lResult.AppendChild(lStartPointNode);
            // The start node must be appended before the finish node, because loading checks child
            // 0 for the start name and child 1 for the finish name.
            lResult.AppendChild(lFinishPointNode);

            return lResult;
        }
        /// <summary>
        /// Загрузка объекта из Xml Узла
        /// </summary>
        /// <param name="_xmlNode">Xml узел с данными примитива</param>
        /// <returns>Загруженный примитив или null</returns>
        public static CObjectDrawPrimitiveLine GetDataFromXmlNode(XmlNode _xmlNode)
        {
            // Every failure on this path returns null instead of throwing, so callers only need a
            // null check.
            if (_xmlNode == null)
                return null;
            int lID = 0;
            // A non-zero result from the base overload means the common part could not be read.
            if (GetDataFromXmlNode(_xmlNode, out lID) != 0)
                return null;
            XmlNodeList lXmlNodeList = _xmlNode.ChildNodes;
            if (lXmlNodeList == null)
                return null;
            // Exactly two children are accepted; an extra child, even a comment or whitespace
            // node, rejects the whole line.
            if (lXmlNodeList.Count != 2)
                return null;
            if (lXmlNodeList[0].Name != S_START_POINT)
                return null;
            if (lXmlNodeList[0].Attributes == null)
                return null;
            if (lXmlNodeList[0].Attributes.Count != 2)
                return null;
            Int32 lXPos = -1;
            try
            {
                // A missing attribute (GetNamedItem returning null) or a non-integer value both
                // throw here and are turned into a null result.
                lXPos = Convert.ToInt32(lXmlNodeList[0].Attributes.GetNamedItem(S_LON_COORD).Value);
            }
            catch { return null; }
            Int32 lYPos = -1;
            try
            {
                lYPos = Convert.ToInt32(lXmlNodeList[0].Attributes.GetNamedItem(S_LAT_COORD).Value);
            }
            catch { return null; }
            CLocalCoordinate lStartLine = new CLocalCoordinate(lXPos, lYPos);
            // The finish point goes through the same name, attribute-count and integer checks as
            // the start point.
            if (lXmlNodeList[1].Name != S_FINISH_POINT)
                return null;
            if (lXmlNodeList[1].Attributes.Count != 2)
                return null;
            Int32 lXEnd = -1;
            try
            {
                lXEnd = Convert.ToInt32(lXmlNodeList[1].Attributes.GetNamedItem(S_LON_COORD).Value);
            }
            catch { return null; }
            Int32 lYEnd = -1;
            try
            {
                lYEnd = Convert.ToInt32(lXmlNodeList[1].Attributes.GetNamedItem(S_LAT_COORD).Value);
            }
            catch { return null; }
            CLocalCoordinate lFinishLine = new CLocalCoordinate(lXEnd, lYEnd);
            // The parsed ID is passed on, so a round trip through ConvertDataToXml keeps the
            // primitive's identity.
            return new CObjectDrawPrimitiveLine(lID, lStartLine, lFinishLine);
        }

        /// <summary>
        /// Получение концевой точки линии, на которую указывает точка
        /// </summary>
        /// <param name="_pPoint">Точка указанная мышью</param>
        /// <param name="_pOperationAboveCoords">Преобразователь координат</param>
        /// <returns>Концевая точка или null</returns>
        public override CLocalCoordinate GetUpperPoint(CLocalCoordinate _pPoint, COperationAboveCoords _pOperationAboveCoords)
        {
            // All three points are converted to pixels so that the endpoint tolerance is one
            // screen pixel.
            Point lMousePoint = _pOperationAboveCoords.LocalToScreen(_pPoint);

            Point lStartPoint = _pOperationAboveCoords.LocalToScreen(pStartLine);
            Point lEndPoint = _pOperationAboveCoords.LocalToScreen(pFinishLine);

            // A hit needs the mouse to be within ±1 px on both axes, a 3x3 square around the
            // endpoint; the start point is checked first, so when both ends project to the same
            // pixel the start wins.
            if ((lMousePoint.X >= lStartPoint.X - 1 && lMousePoint.X <= lStartPoint.X + 1) &&
                (lMousePoint.Y >= lStartPoint.Y - 1 && lMousePoint.Y <= lStartPoint.Y + 1))
                return pStartLine;
            if ((lMousePoint.X >= lEndPoint.X - 1 && lMousePoint.X <= lEndPoint.X + 1) &&
                (lMousePoint.Y >= lEndPoint.Y - 1 && lMousePoint.Y <= lEndPoint.Y + 1))
                return pFinishLine;
            // Null means the mouse is near neither endpoint, even if it lies on the line itself.
            return null;
        }

        /// <summary>
        /// Получение центра объекта
        /// </summary>
        /// <returns>Центр линии</returns>
        public override CLocalCoordinate GetCenter()
        {
            // The midpoint is computed in double and rounded by Convert.ToInt32, which rounds
            // halves to even: X values 1 and 4 give 2.5 and then 2, while 1 and 6 give 3.5 and
            // then 4.
            return new CLocalCoordinate(Convert.ToInt32((pStartLine.X + pFinishLine.X) / 2d), Convert.ToInt32((pStartLine.Y + pFinishLine.Y) / 2d));
        }

        /// <summary>
        /// Получение Rect описывающего объект
        /// </summary>
        /// <returns>Описывающий прямоугольник</returns>
        public override CMapRect GetRect()
        {
            // Each axis is ordered on its own, so the rectangle is correct for a line drawn in any
            // direction.
            int iX1 = 0, iY1 = 0, iX2 = 0, iY2 = 0;
            if (pStartLine.X > pFinishLine.X)
            {
                iX1 = pFinishLine.X;
                iX2 = pStartLine.X;
            }
            else
            {
                iX1 = pStartLine.X;
                iX2 = pFinishLine.X;
            }

            if (pStartLine.Y > pFinishLine.Y)
            {
                iY1 = pFinishLine.Y;
                iY2 = pStartLine.Y;
            }
            else
            {
                iY1 = pStartLine.Y;
                iY2 = pFinishLine.Y;
            }
            // For a start of (10,5) and a finish of (3,8) this builds CMapRect(3, 5, 10, 8),
            // minimums first and then maximums.
            return new CMapRect(iX1, iY1, iX2, iY2);
        }

        /// <summary>
        /// Получение локальных координат, описывающих примитив
        /// </summary>
        /// <returns>Начальная и конечная точки</returns>
        public override CLocalCoordinate[] GetPoints()
        {
            // A new array is built on each call, but it holds the stored instances, so changing an
            // element changes the line.
            return new CLocalCoordinate[2] { pStartLine, pFinishLine };
        }

        /// <summary>
        /// Преобразование содержимого контейнера в массив байт
        /// </summary>
        /// <returns>Массив байт</returns>
        public override byte[] GetBytes()
        {
            // The layout is the parent's bytes, then the start point, then the finish point, which
            // is the same order of the two points LoadFromBinaryBuffer reads.
            byte[] lByteParent = GetParentBytes();
            byte[] lStartLine = pStartLine.GetBytes();
            byte[] lFinishLine = pFinishLine.GetBytes();
            // The total size comes from the actual lengths of the pieces, so it follows whatever
            // size each part produces.
            byte[] lBytes = new byte[lByteParent.Length + lStartLine.Length + lFinishLine.Length];
            lByteParent.CopyTo(lBytes, 0);
            lStartLine.CopyTo(lBytes, lByteParent.Length);
            lFinishLine.CopyTo(lBytes, lByteParent.Length + lStartLine.Length);
            return lBytes;
        }

        /// <summary>
        /// Used by the Draw overloads for culling; it checks whether the segment between the
        /// endpoints crosses the rectangle.
        /// </summary>
        public override bool IsPrimitiveInRect(CMapRect _pRect)
        {
            return _pRect.IsLineCrossingRect(pStartLine, pFinishLine);
        }
    }
}
