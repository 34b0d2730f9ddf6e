/*
 * Draws a text label along a polyline of local coordinates, stores it in a binary buffer and
 * answers hit, bounds and centre queries. RefreshBufferLines splits the text into one chunk per
 * segment, each as long as fits the segment's local length when measured with the label font, and
 * keeps the unfitted remainder as the last entry. The Draw overloads read those chunks by index,
 * so the split must be refreshed after nodes, text or font change and before drawing.
 * DrawTextInOneLine draws each chunk by rotating the Graphics transform to the segment's screen
 * angle and then undoing it. GetBytes writes the same field order that LoadFromBinaryBuffer reads
 * after the parent data: node count, nodes, text, ARGB color and font ID.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Drawing;
using System.Xml;

using SelneRio.Collections.TextFonts;
using SelneRio.CoordinateScale;
using SelneRio.MathLibrary;
using SelneRio.ConvertLibrary;

namespace SelneRio.GraphicImplementation
{
    /// <summary>
    /// Объект вывода текста
    /// </summary>
    public class CObjectDrawPrimitiveTextLabel : CObjectDrawPrimitive
    {
        #region Access

        /// <summary>
        /// Polyline nodes in local coordinates. With one node the label runs horizontally from it,
        /// and with more it follows each segment. ListPointsLine hands out this same list, not a
        /// copy.
        /// </summary>
        protected List<CLocalCoordinate> pListLines = new List<CLocalCoordinate>();
        /// <summary>
        /// Точки ломаной линии
        /// </summary>
        public List<CLocalCoordinate> ListPointsLine
        {
            get
            {
                return pListLines;
            }
        }

        /// <summary>
        /// Текст
        /// </summary>
        protected string sText;
        public string Text
        {
            get
            {
                return sText;
            }
            set
            {
                // Assigning Text alone leaves pLinesText split from the old text. SetValues stores
                // the text and re-splits it in one call.
                sText = value;
            }
        }

        /// <summary>
        /// Указатель на класс шрифта
        /// </summary>
        protected CFontMap pFontText;
        public CFontMap FontText
        {
            get
            {
                return pFontText;
            }
            set
            {
                // A new font changes the measured widths, so the chunk split stays stale until
                // RefreshBufferLines runs. A null font makes every Draw return false.
                pFontText = value;
            }
        }

        /// <summary>
        /// Цвет текста
        /// </summary>
        protected Color clColorText = Color.Empty;
        /// <summary>
        /// Color.Empty converts to ARGB 0, so a label saved without a color is read back as
        /// transparent black.
        /// </summary>
        public Color ColorText
        {
            get
            {
                return clColorText;
            }
            set
            {
                clColorText = value;
            }
        }

        /// <summary>
        /// Text chunks built by RefreshBufferLines: one per segment plus the remainder, so Count
        /// equals the node count and is at least 1. The field is null until the first refresh.
        /// </summary>
        private List<string> pLinesText;

        #endregion

        /// <summary>
        /// Starts the label at a copy of _pStartPoint, so later edits to the caller's point do not
        /// move it. _sText must not be null, because string.Copy throws on null. With a single node
        /// the refresh measures nothing and stores the whole text as the only chunk.
        /// </summary>
        public CObjectDrawPrimitiveTextLabel(int _iID, CLocalCoordinate _pStartPoint, string _sText, CFontMap _pFontText, Color _clColorText, Graphics _pGraphics, 
            COperationAboveCoords _pOAC)
            :
            base(_iID, _e_TypeDrawPrimitive.TextLabel)
        {
            if (pListLines == null)
            {
                pListLines = new List<CLocalCoordinate>();
            }
            pListLines.Add(_pStartPoint.CreateCopy());

            this.sText = string.Copy(_sText);
            this.pFontText = _pFontText;
            this.clColorText = _clColorText;

            RefreshBufferLines(_pGraphics, _pOAC);
        }

        /// <summary>
        /// Bare label for LoadFromBinaryBuffer. Text, font and pLinesText stay unset until the
        /// loader fills them in and refreshes.
        /// </summary>
        public CObjectDrawPrimitiveTextLabel(int _iID) :
            base(_iID, _e_TypeDrawPrimitive.TextLabel)
        {
            if (pListLines == null)
            {
                pListLines = new List<CLocalCoordinate>();
            }
        }

        #region Load

        /// <summary>
        /// Загружает данные из памяти
        /// </summary>
        /// <param name="_iID">ID примитива</param>
        /// <param name="_bBuffer">Буфер памяти</param>
        /// <param name="_iOffset">Текущий сдвиг</param>
        /// <param name="_iLenAddBuffer">Объем добавочный</param>
        /// <returns>Объект</returns>
        public static CObjectDrawPrimitiveTextLabel LoadFromBinaryBuffer(int _iID, byte[] _bBuffer, int _iOffset, out int _iLenAddBuffer,
            CCollectionFonts _pFonts, Graphics _pGraphics, COperationAboveCoords _pOAC)
        {
            CObjectDrawPrimitiveTextLabel Obj = new CObjectDrawPrimitiveTextLabel(_iID);
            // Layout read from _iOffset: an int32 node count, 8 bytes per node, the text, an int32
            // ARGB color and an int32 font ID.
            int iCurrentOffset = _iOffset;

            int iCountPoints = BitConverter.ToInt32(_bBuffer, iCurrentOffset);
            iCurrentOffset += 4;
            // A count below 1 is the form GetBytes writes for an empty label (four zero bytes).
            // Nothing else follows, so only the count is consumed.
            if (iCountPoints < 1)
            {
                _iLenAddBuffer = iCurrentOffset - _iOffset;
                return Obj;
            }

            for (int i = 0; i < iCountPoints; i++)
            {
                CLocalCoordinate Point = CLocalCoordinate.LoadFromBinary(_bBuffer, iCurrentOffset);
                // This overload skips the per-node re-split; the split is done once at the end.
                Obj.AddPointInPolyline(Point);
                // Every stored node takes exactly 8 bytes here, so CLocalCoordinate.GetBytes must
                // produce 8 bytes for the layout to read back.
                iCurrentOffset += 8;
            }

            Byte iLenTextString;
            string sText = CBufferConvert.GetStringFromBuffer(_bBuffer, iCurrentOffset, out iLenTextString);
            // Skips the returned text length plus one more byte, which must match what
            // GetBytesStringWithLength writes.
            iCurrentOffset += iLenTextString + 1;

            // Цвет текста
            int iRGBColorText = BitConverter.ToInt32(_bBuffer, iCurrentOffset);
            iCurrentOffset += 4;
            // FromArgb with a single int restores alpha too, mirroring ToArgb in GetBytes.
            Color clColorText = Color.FromArgb(iRGBColorText);

            int iID_Font = BitConverter.ToInt32(_bBuffer, iCurrentOffset);
            iCurrentOffset += 4;
            // Without a font collection the label gets no font, and every Draw then returns false.
            CFontMap pFontText = null;
            if (_pFonts != null)
            {
                pFontText = _pFonts.GetFontByID(iID_Font);
            }

            Obj.sText = sText;
            Obj.clColorText = clColorText;
            Obj.pFontText = pFontText;

            // Bytes consumed from _iOffset. For example, 2 nodes and a 5-byte text give 4 + 16 +
            // (5 + 1) + 4 + 4 = 34.
            _iLenAddBuffer = iCurrentOffset - _iOffset;
            // Splitting across two or more nodes measures text with the font, so it runs only when
            // a font was found. With fewer nodes the loop in RefreshBufferLines does not run and
            // needs no font. When the refresh is skipped pLinesText stays null, but Draw returns
            // early for a null font.
            if (pFontText != null || iCountPoints < 2)
            {
                Obj.RefreshBufferLines(_pGraphics, _pOAC);
            }
            return Obj;
        }


        #endregion Load

        /// <summary>
        /// Функция определяет, попал ли переданный указатель на примитив или нет
        /// </summary>
        /// <param name="_pPoint">локальные координаты точки</param>
        /// <param name="_pOperationAboveCoords">операции над координатами</param>
        /// <returns>true - попал</returns>
        public override bool IsPointInObject(CLocalCoordinate _pPoint, COperationAboveCoords _pOperationAboveCoords)
        {
            // Always false, so this point hit test never selects a label; node hits are found by
            // GetUpperPoint.
            return false;
        }

        /// <summary>
        /// Выполняет отрисовку примитива
        /// </summary>
        /// <param name="_pGraphics">Устройство рисования</param>
        /// <param name="_pOperationAboveCoords">операции над координатами</param>
        /// <returns>true - выполнено без ошибок</returns>
        public override bool Draw(Graphics _pGraphics, COperationAboveCoords _pOperationAboveCoords)
        {
            // Uses the visible rectangle held by _pOperationAboveCoords.
            return Draw(_pGraphics, _pOperationAboveCoords, _pOperationAboveCoords.VisibleRect);
        }

        /// <summary>
        /// Выполняет отрисовку примитива
        /// </summary>
        /// <param name="_pGraphics">Устройство рисования</param>
        /// <param name="_pOperationAboveCoords">операции над координатами</param>
        /// <returns>true - выполнено без ошибок</returns>
        public override bool Draw(Graphics _pGraphics, COperationAboveCoords _pOperationAboveCoords, CMapRect _pRectVisible)
        {
            bool bResult = false;
            // The brush lives only for this call. pPenSelected from the base class is passed on to
            // the full overload.
            using (Brush pBrush = new SolidBrush(clColorText))
            {
                bResult = Draw(_pGraphics, _pOperationAboveCoords, pBrush, pPenSelected, _pRectVisible);
            }
            return bResult;
        }

        /// <summary>
        /// Выполняет отрисовку примитива
        /// </summary>
        /// <param name="_pGraphics">Устройство рисования</param>
        /// <param name="_pOperationAboveCoords">операции над координатами</param>
        /// <param name="_pBrush">Кисть</param>
        /// <param name="_pPen">Перо</param>
        /// <returns>true - выполнено без ошибок</returns>
        public override bool Draw(Graphics _pGraphics, COperationAboveCoords _pOperationAboveCoords, Brush _pBrush, Pen _pPen)
        {
            // Same as the three-argument overload, but with caller-supplied brush and pen; the
            // visible rectangle again comes from _pOperationAboveCoords.
            return Draw(_pGraphics, _pOperationAboveCoords, _pBrush, _pPen, _pOperationAboveCoords.VisibleRect);
        }

        /// <summary>
        /// Выполняет отрисовку примитива
        /// </summary>
        /// <param name="_pGraphics">Устройство рисования</param>
        /// <param name="_pOperationAboveCoords">операции над координатами</param>
        /// <param name="_pBrush">Кисть</param>
        /// <param name="_pPen">Перо</param>
        /// <param name="_pRectVisible">Область видимости</param>
        /// <returns>true - выполнено без ошибок</returns>
        public override bool Draw(Graphics _pGraphics, COperationAboveCoords _pOperationAboveCoords, Brush _pBrush, Pen _pPen, CMapRect _pRectVisible)
        {
            if (pListLines == null || pFontText == null)
            {
                return false;
            }

            // Labels under 6 screen units are skipped: the font size in local units is divided by
            // ScaleLocal_Screen. For example, SizeLocal 40 at scale 10 gives 4, so nothing is
            // drawn and false is returned.
            if ((float)(pFontText.SizeLocal / _pOperationAboveCoords.ScaleLocal_Screen) < 6)
            {
                return false;
            }

            // Single node: an end point is placed the text's local length to the right, giving a
            // horizontal segment at angle 0. That segment drives culling and the selection
            // markers, while the whole sText is drawn from the start point.
            if (pListLines.Count == 1)
            {
                int iLengthString = pFontText.GetLengthTextLocal(pLinesText[0], _pGraphics, _pOperationAboveCoords);
                CLocalCoordinate EndPoint = new CLocalCoordinate(pListLines[0].X + iLengthString, pListLines[0].Y);
                DrawTextInOneLine(sText, _pGraphics, pListLines[0], EndPoint, _pOperationAboveCoords, _pBrush, _pRectVisible);
            }
            else
            {
                // With n nodes pLinesText holds n entries: chunks 0 to n-2 for the segments, then
                // the remainder. Each segment but the last draws its own chunk. The last segment
                // draws its chunk joined with the remainder, so text that did not fit is still
                // drawn, running past the final node. For example, 3 nodes with chunks "Hel",
                // "lo", "" draw "Hel" on the first segment and "lo" on the second.
                for (int i = 1; i < pListLines.Count - 1; i++)
                {
                    DrawTextInOneLine(pLinesText[i - 1], _pGraphics, pListLines[i - 1], pListLines[i], _pOperationAboveCoords, _pBrush, _pRectVisible);
                }
                DrawTextInOneLine(pLinesText[pLinesText.Count - 2] + pLinesText[pLinesText.Count - 1],
                    _pGraphics, pListLines[pListLines.Count - 2], pListLines[pListLines.Count - 1], _pOperationAboveCoords, _pBrush, _pRectVisible);
            }
            return true;
        }

        /// <summary>
        /// Функция определяет, попал ли переданный указатель на одну из точек объекта
        /// </summary>
        /// <param name="_pPoint">локальные координаты точки</param>
        /// <param name="_pOperationAboveCoords">операции над координатами</param>
        /// <returns>true - попал</returns>
        public override CLocalCoordinate GetUpperPoint(CLocalCoordinate _pPoint, COperationAboveCoords _pOperationAboveCoords)
        {
            if (pListLines == null)
            {
                return null;
            }

            // Both points are compared in screen pixels, so the pick box stays ±2 pixels (5×5) at
            // any zoom.
            Point pPointTarget = _pOperationAboveCoords.LocalToScreen(_pPoint);

            // Scans from the last node, so a later node wins when two overlap on screen. The
            // stored instance itself is returned, which SetNewValuePoint then finds by reference.
            for (int i = pListLines.Count - 1; i > -1; i--)
            {
                Point pPointScreen = _pOperationAboveCoords.LocalToScreen(pListLines[i]);
                if (pPointTarget.X >= pPointScreen.X - 2 && pPointTarget.X <= pPointScreen.X + 2 &&
                    pPointTarget.Y >= pPointScreen.Y - 2 && pPointTarget.Y <= pPointScreen.Y + 2)
                {
                    return pListLines[i];
                }
            }

            return null;
        }

        /// <summary>
        /// Метод возвращает координаты центра фигуры
        /// </summary>
        /// <returns>Координаты точки</returns>
        public override SelneRio.CoordinateScale.CLocalCoordinate GetCenter()
        {
            if (pListLines == null)
            {
                return null;
            }

            if (pListLines.Count == 0)
            {
                return null;
            }

            double dSumX = 0, dSumY = 0;

            for (int i = 0; i < pListLines.Count; i++)
            {
                // Dividing each term by the count makes the sums end as the mean. Convert.ToInt32
                // rounds to nearest with ties to even, e.g. nodes (0,0) and (3,1) give (1.5, 0.5),
                // which becomes (2, 0).
                dSumX += (double)pListLines[i].X / pListLines.Count;
                dSumY += (double)pListLines[i].Y / pListLines.Count;
            }

            return new CLocalCoordinate(Convert.ToInt32(dSumX), Convert.ToInt32(dSumY));
        }

        /// <summary>
        /// Метод возвращает локальные координаты волшебного прямоугольника для данного примитива
        /// </summary>
        /// <returns>Объект типа CMapRect</returns>
        public override CMapRect GetRect()
        {
            if (pListLines == null)
            {
                return null;
            }

            if (pListLines.Count < 1)
            {
                return null;
            }

            // The box spans only the node coordinates, not the size of the drawn text. With one
            // node it collapses to that point.
            CLocalCoordinate[] sLocalCoordinates = this.GetPoints();

            int MinX = sLocalCoordinates[0].X;
            int MinY = sLocalCoordinates[0].Y;
            int MaxX = sLocalCoordinates[0].X;
            int MaxY = sLocalCoordinates[0].Y;

            for (int i = 1; i < sLocalCoordinates.Length; i++)
            {
                if (MinX > sLocalCoordinates[i].X)
                {
                    MinX = sLocalCoordinates[i].X;
                }

                if (MinY > sLocalCoordinates[i].Y)
                {
                    MinY = sLocalCoordinates[i].Y;
                }

                if (MaxX < sLocalCoordinates[i].X)
                {
                    MaxX = sLocalCoordinates[i].X;
                }

                if (MaxY < sLocalCoordinates[i].Y)
                {
                    MaxY = sLocalCoordinates[i].Y;
                }
            }

            return new CMapRect(MinX, MinY, MaxX, MaxY);
        }

        /// <summary>
        /// Возвращает указатели на локальные координаты узлов
        /// </summary>
        /// <returns>Массив аналогов</returns>
        public override CLocalCoordinate[] GetPoints()
        {
            // A new array, but holding the same CLocalCoordinate instances, so changing its
            // elements moves the label's nodes.
            return pListLines.ToArray();
        }

        /// <summary>
        /// Метод возвращает все данные объекта для записи в БД
        /// </summary>
        /// <returns>Массив байтов представления объекта</returns>
        public override Byte[] GetBytes()
        {
            byte[] bytesParentContainer = GetParentBytes();

            // A new array is zero-filled, so the four extra bytes read as a node count of 0.
            // LoadFromBinaryBuffer treats that as an empty label and stops.
            if (pListLines == null)
            {
                // Только наследуемые данные
                byte[] bytesThisStruct = new byte[bytesParentContainer.Length + 4];
                bytesParentContainer.CopyTo(bytesThisStruct, 0);
                return bytesThisStruct;
            }

            // Same empty form as for a null list.
            if (pListLines.Count < 1)
            {
                // Только наследуемые данные
                byte[] bytesThisStruct = new byte[bytesParentContainer.Length + 4];
                bytesParentContainer.CopyTo(bytesThisStruct, 0);
                return bytesThisStruct;
            }

            // Данные координат
            byte[][] byteListLines = new byte[pListLines.Count][];
            // Starts at 4 for the int32 node count written before the nodes.
            int iLengthCoordinatesData = 4;

            for (int i = 0; i < pListLines.Count; i++)
            {
                byteListLines[i] = pListLines[i].GetBytes();
                iLengthCoordinatesData += byteListLines[i].Length;
            }

            // Подготовка данных текста
            byte[] bytesTextString = CBufferConvert.GetBytesStringWithLength(sText);

            // Данные цвета
            byte[] bytesColorText = BitConverter.GetBytes(clColorText.ToArgb());

            // Данные шрифта
            int iID = -1;
            // A font ID of -1 marks a label without a font.
            if (pFontText != null)
            {
                iID = pFontText.ID;
            }
            byte[] bytesFontText = BitConverter.GetBytes(iID);

            // Формирование окончательного буфера
            byte[] bytesThisStructRes = new byte[bytesParentContainer.Length + iLengthCoordinatesData + bytesTextString.Length + bytesColorText.Length + bytesFontText.Length];
            bytesParentContainer.CopyTo(bytesThisStructRes, 0);

            byte[] byteCountListLines = BitConverter.GetBytes(pListLines.Count);
            int iCurrentOffset = bytesParentContainer.Length;
            byteCountListLines.CopyTo(bytesThisStructRes, iCurrentOffset);
            iCurrentOffset += 4;

            for (int i = 0; i < pListLines.Count; i++)
            {
                byteListLines[i].CopyTo(bytesThisStructRes, iCurrentOffset);
                iCurrentOffset += byteListLines[i].Length;
            }

            bytesTextString.CopyTo(bytesThisStructRes, iCurrentOffset);
            iCurrentOffset += bytesTextString.Length;
            bytesColorText.CopyTo(bytesThisStructRes, iCurrentOffset);
            iCurrentOffset += bytesColorText.Length;
            bytesFontText.CopyTo(bytesThisStructRes, iCurrentOffset);
            iCurrentOffset += bytesFontText.Length;

            return bytesThisStructRes;
        }

        /// <summary>
        /// Функция определяет попадает ли прямоугольник в примитив
        /// </summary>
        /// <param name="_pRect">локальные координаты прямоугольника</param>
        /// <returns>true - попадает</returns>
        public override bool IsPrimitiveInRect(CMapRect _pRect)
        {
            if (pListLines == null)
            {
                return false;
            }

            // A lone node counts when it lies in the rectangle. With several nodes, any segment
            // crossing the rectangle is enough, and with no nodes the result is false.
            if (pListLines.Count == 1 && pListLines[0].IsPointInRect(_pRect))
            {
                return true;
            }

            for (int i = 1; i < pListLines.Count; i++)
            {
                if (_pRect.IsLineCrossingRect(pListLines[i - 1], pListLines[i]))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Выполняет установку нового значения координат для заданной точки
        /// </summary>
        /// <param name="_pPoint">указатель на устанавливаемую точку</param>
        /// <param name="_pNewValue">новое значение</param>
        public void SetNewValuePoint(CLocalCoordinate _pPoint, CLocalCoordinate _pNewValue)
        {
            for (int i = 0; i < pListLines.Count; i++)
            {
                // Compares references, not coordinate values; the object casts bypass any
                // overloaded ==. Every slot holding that instance is replaced. The text split is
                // not redone, so chunk lengths follow the old segment lengths until
                // RefreshBufferLines runs.
                if ((object)_pPoint == (object)pListLines[i])
                {
                    pListLines[i] = _pNewValue;
                }
            }
        }

        /// <summary>
        /// Метод преобразует данные текущего объекта в формат XML
        /// </summary>
        /// <param name="_xmlDoc">Указатель на XML-документ</param>
        /// <returns>XML-узел</returns>
        public override XmlNode ConvertDataToXml(XmlDocument _xmlDoc)
        {
            // Writes only the common base node; text, font and color are not added here.
            return CreateCommonNode(_xmlDoc);
        }

        /// <summary>
        /// Функция вырезает из переданной строки максимально возможную по длине строку. Проверка ведется по 
        /// фиксированному значению длины
        /// </summary>
        /// <param name="_sSource">исходная строка</param>
        /// <param name="_iLengthLocal">локальная длина участка для вывода надписи</param>
        /// <returns>Строка заданной длины</returns>
        private string GetStringByLengthLocal(string _sSource, int _iLengthLocal, Graphics _pGraphics, COperationAboveCoords _pOAC)
        {
            // Null or empty input is returned as is, before any font measurement.
            if (string.IsNullOrEmpty(_sSource))
            {
                return _sSource;
            }

            // The first character is always taken, even if it alone is wider than _iLengthLocal.
            // So each call on non-empty text yields at least one character, and RefreshBufferLines
            // always makes progress.
            string sTotalString = _sSource[0].ToString();
            for (int i = 1; i < _sSource.Length; i++)
            {
                string sTestString = sTotalString + _sSource[i].ToString();

                int iLengthTestString = pFontText.GetLengthTextLocal(sTestString, _pGraphics, _pOAC);

                // Returns the longest prefix whose measured width fits the limit. For example, if
                // "ABC" is too wide but "AB" fits, "AB" is returned; if every prefix fits, the
                // whole source is returned.
                if (iLengthTestString > _iLengthLocal)
                {
                    return sTotalString;
                }

                sTotalString += _sSource[i].ToString();
            }

            return _sSource;
        }

        /// <summary>
        /// Метод выводит строку текста между двумя точками
        /// </summary>
        /// <param name="_sText">Текст, выводимый в одну линию</param>
        /// <param name="_pGraphics">Устройство рисования</param>
        /// <param name="_pStartPoint">Начальная точка</param>
        /// <param name="_pFinishPoint">Конечная точка</param>
        /// <param name="_pOperationAboveCoords">Операции над координатами</param>
        /// <param name="_pBrush">Текстура</param>
        /// <param name="_pRectVisible">Rectange for visible process (LocalCoords)</param>
        private void DrawTextInOneLine(string _sText, Graphics _pGraphics, CLocalCoordinate _pStartPoint, CLocalCoordinate _pFinishPoint, COperationAboveCoords _pOperationAboveCoords,
            Brush _pBrush, CMapRect _pRectVisible)
        {
            // Segments whose local line misses the visible rectangle are skipped before any font
            // is created.
            if (!_pRectVisible.IsLineCrossingRect(_pStartPoint, _pFinishPoint))
            {
                return;
            }

            // Same 6-unit size threshold as Draw, applied again per segment.
            if (pFontText.SizeLocal / (float)_pOperationAboveCoords.ScaleLocal_Screen < 6)
            {
                return;
            }

            Point pStartPoint = _pOperationAboveCoords.LocalToScreen(_pStartPoint);
            Point pFinishPoint = _pOperationAboveCoords.LocalToScreen(_pFinishPoint);

            int iDY = pFinishPoint.Y - pStartPoint.Y;
            int iDX = pFinishPoint.X - pStartPoint.X;
            float fAngleForWrite = 0;
            // Screen Y grows downward, so a positive DY turns the text 90° clockwise to run
            // downward.
            if (iDX == 0)
            {
                // Угол равен 90 градусов
                if (iDY > 0)
                {
                    fAngleForWrite = 90;
                }
                else
                {
                    fAngleForWrite = -90;
                }
            }
            else
            {
                // Atan2 keeps the quadrant, so text on a segment that runs right to left is drawn
                // from the start point towards the end point too, along the segment.
                fAngleForWrite = (float)Math.Atan2(iDY, iDX);
                // Перевод в градусы
                fAngleForWrite = fAngleForWrite * 180 / (float)Math.PI;
            }

            // Определение высоты выводимой строки
            Font pFont = pFontText.CreateFont(_pOperationAboveCoords);
            // Height of one line of text, used to centre the text across the segment rather than
            // hang it below.
            float fLineHeight = _pGraphics.MeasureString("H", pFont).Height;

            // Вычисление координат точки для вывода текста
            _pGraphics.TranslateTransform(pStartPoint.X, pStartPoint.Y);
            // Order matters here. The origin moves to the start point, rotation happens there, and
            // the half-line shift is taken in the rotated frame, so the text is centred on the
            // segment.
            _pGraphics.RotateTransform(fAngleForWrite);
            _pGraphics.TranslateTransform(0, -fLineHeight / 2);
            _pGraphics.DrawString(_sText, pFont, _pBrush, 0, 0);
            // The font comes fresh from CreateFont on each call and is disposed right after
            // drawing.
            pFont.Dispose();

            // The inverse steps run in reverse order to return the Graphics transform to its
            // earlier state. No Save/Restore is used, so leaving out a step would shift every
            // later drawing.
            _pGraphics.TranslateTransform(0, fLineHeight / 2);
            // Востановление матриц поворота и смещения
            _pGraphics.RotateTransform(-fAngleForWrite);
            _pGraphics.TranslateTransform(-pStartPoint.X, -pStartPoint.Y);

            #region Drawing of markers for selected object

            // Selection markers are drawn after the transform is restored, in plain screen pixels.
            // They are a red 7×7 dot at the start, a yellow one at the end, and a magenta line
            // with a triangle cap at the end.
            if (bSelected)
            {
                // Объекты
                Brush pBrushLeftPoint = new SolidBrush(Color.Red);
                Brush pBrushRightPoint = new SolidBrush(Color.Yellow);
                Pen pPenMarker = new Pen(Color.Green, 2);
                Pen pPenLineObj = new Pen(Color.Magenta, 1);

                // Отрисовка
                _pGraphics.FillEllipse(pBrushLeftPoint, pStartPoint.X - 3, pStartPoint.Y - 3, 7, 7);
                _pGraphics.FillEllipse(pBrushRightPoint, pFinishPoint.X - 3, pFinishPoint.Y - 3, 7, 7);
                _pGraphics.DrawEllipse(pPenMarker, pStartPoint.X - 3, pStartPoint.Y - 3, 7, 7);
                _pGraphics.DrawEllipse(pPenMarker, pFinishPoint.X - 3, pFinishPoint.Y - 3, 7, 7);

                pPenLineObj.EndCap = System.Drawing.Drawing2D.LineCap.Triangle;
                _pGraphics.DrawLine(pPenLineObj, pStartPoint, pFinishPoint);

                // Очистка
                pBrushLeftPoint.Dispose();
                pBrushRightPoint.Dispose();
                pPenMarker.Dispose();
                pPenLineObj.Dispose();
            }

            #endregion Drawing of markers for selected object
        }

        /// <summary>
        /// Добавляет точку в ломаную
        /// </summary>
        /// <param name="_pPoint">локальные координаты точки</param>
        public void AddPointInPolyline(CLocalCoordinate _pPoint, Graphics _pG, COperationAboveCoords _pOAC)
        {
            // This overload re-splits the text right away; the other overload does not.
            if (pListLines == null)
            {
                pListLines = new List<CLocalCoordinate>();
            }
            pListLines.Add(_pPoint);
            RefreshBufferLines(_pG, _pOAC);
        }

        /// <summary>
        /// Добавляет точку в ломаную
        /// </summary>
        /// <param name="_pPoint">локальные координаты точки</param>
        public void AddPointInPolyline(CLocalCoordinate _pPoint)
        {
            // No re-split here, so pLinesText has fewer entries than nodes until
            // RefreshBufferLines runs, and Draw indexes it by node count. The loader uses this
            // overload and splits once after all nodes.
            if (pListLines == null)
            {
                pListLines = new List<CLocalCoordinate>();
            }
            pListLines.Add(_pPoint);
        }

        /// <summary>
        /// Needs pFontText when there are two or more nodes and the text is not empty, because
        /// GetStringByLengthLocal measures with it.
        /// </summary>
        public void RefreshBufferLines(Graphics _pGraphics, COperationAboveCoords _pOAC)
        {
            // Works on a local copy, so sText keeps the full text while chunks are cut off the
            // front.
            string sText = this.sText;
            // With empty text every entry of the split text is empty.
            if (string.IsNullOrEmpty(sText))
            {
                sText = string.Empty;
            }

            pLinesText = new List<string>();
            string sLine;

            for (int i = 1; i < pListLines.Count; i++)
            {
                // The segment length in local units sets how much text fits on it.
                int iLengthLocal = pListLines[i - 1].GetDistanceTo(pListLines[i]);

                sLine = GetStringByLengthLocal(sText, iLengthLocal, _pGraphics, _pOAC);
                pLinesText.Add(sLine);
                // Cuts the fitted chunk off the front. Each chunk of non-empty text has at least
                // one character, so the text shrinks on every segment; once it is empty, later
                // chunks are empty.
                sText = sText.Remove(0, sLine.Length);
            }
            // Whatever did not fit becomes the last entry, so Count equals the node count. For
            // example, "Hello" over 3 nodes, with "Hel" and "lo" fitting, gives "Hel", "lo", "".
            pLinesText.Add(sText);
        }

        /// <summary>
        /// Sets the new values
        /// </summary>
        /// <param name="_sText"></param>
        /// <param name="_pFontText"></param>
        public void SetValues(string _sText, CFontMap _pFontText, Graphics _pG, COperationAboveCoords _pOAC)
        {
            // Color is left unchanged. Text and font are set before the re-split, so it measures
            // the new text with the new font.
            sText = _sText;
            pFontText = _pFontText;
            RefreshBufferLines(_pG, _pOAC);
        }
    }
}
