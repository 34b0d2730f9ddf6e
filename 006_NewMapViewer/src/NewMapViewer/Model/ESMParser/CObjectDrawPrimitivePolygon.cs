using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;


namespace NewMapViewer.Model.ESMParser
{
    /// <summary>
    /// Класс реализации объекта полигон
    /// </summary>
    public class CObjectDrawPrimitivePolygon : CObjectDrawPrimitive
    {
        #region Константы

        /// <summary>
        /// Точность в тестировании попаданий точек в объект
        /// </summary>
        private const double ACCURACY_POINT_IN_OBJECT = 0.001;


        #endregion Константы

        #region Внутренние имена для xml-вершин
        
        private const string S_POINT = "Point";

        #endregion Внутренние имена для xml-вершин

        

        /// <summary>
        /// Переменная для индикации что это полигон в текущим редактированием
        /// </summary>
        public bool bIsCurEditPolygon = false;


        #region Свойства

        /// <summary>
        /// Получить количество точек линий полигона
        /// </summary>
        public int CountPoints
        {
            get
            {
                // The list is set when the object is made, so -1 only shows up if that changes.
                if (pListLines == null)
                {
                    return -1;
                }
                return pListLines.Count;
            }
        }

        /// <summary>
        /// Получить массив точек примитива
        /// </summary>
        public override Point[] Points
        {
            get
            {
                // Returns a copy, so changes to the array do not reach the polygon; edit through
                // ListLines or the indexer instead.
                return pListLines.ToArray();
            }
        }

        /// <summary>
        /// Список точек линий полигона
        /// </summary>
        public List<Point> ListLines
        {
            get { return pListLines; }
        }

        /// <summary>
        /// Переопределение оператора []
        /// </summary>
        /// <param name="i">номер элемента</param>
        /// <returns>элемент списка</returns>
        public Point this[int i]
        {
            get { return pListLines[i]; }
            set { pListLines[i] = value; }
        }

        /// <summary>
        /// Переменная для списка линий полигона
        /// </summary>
        private List<Point> pListLines = new List<Point>();

        #endregion Свойства

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="_iID">ИД</param>
        public CObjectDrawPrimitivePolygon(int _iID, CObjectMap _pParent)
            : base(_iID, _e_TypeDrawPrimitive.Polygon, _pParent)
        {
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="_iID">ИД полигона</param>
        /// <param name="_pBrushFillingDefault">Кисть закраски</param>
        /// <param name="_pBrushFillingSelected">Кисть закраски, если объект выбран</param>
        public CObjectDrawPrimitivePolygon(int _iID, Brush _pBrushFillingDefault, Brush _pBrushFillingSelected, CObjectMap _pParent)
            : base(_iID, _e_TypeDrawPrimitive.Polygon, _pParent)
        {
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="_iID">ИД полигона</param>
        /// <param name="_pPenDefault">перо</param>
        /// <param name="_pBrushDefault">кисть</param>
        public CObjectDrawPrimitivePolygon(int _iID, Pen _pPenDefault,Brush _pBrushDefault, CObjectMap _pParent)
            : base(_iID, _e_TypeDrawPrimitive.Polygon, _pParent)
        {
        }

        /// <summary>
        /// Получить полигон из буфера
        /// </summary>
        /// <param name="_iID">ИД объекта</param>
        /// <param name="_bBuffer">буфер</param>
        /// <param name="_iOffset">смещение</param>
        /// <param name="_iLenAddBuffer">длина считанных данных</param>
        /// <param name="_pParent">родительский слой</param>
        /// <returns>указатель на считанный объект</returns>
        public static CObjectDrawPrimitivePolygon LoadFromBinaryBuffer(int _iID, byte[] _bBuffer, int _iOffset, out int _iLenAddBuffer, CObjectMap _pParent)
        {
            CObjectDrawPrimitivePolygon pPolygon = new CObjectDrawPrimitivePolygon(_iID, _pParent);
            
            int iOff = _iOffset;
            int iNumPoints = System.BitConverter.ToInt32(_bBuffer, iOff);
            iOff += 4;
            // A count of zero or less reads no points and gives an empty polygon of 4 bytes.
            for (int i = 0; i < iNumPoints;i++)
            {
                Point pPoint = ParsePoint(_bBuffer, iOff);
                pPolygon.ListLines.Add(pPoint);
                iOff += 8;
            }
            // Bytes read = 4 + 8 × count, e.g. 5 points give 44.
            _iLenAddBuffer = iOff - _iOffset;
            return pPolygon;
        }

    }
}
