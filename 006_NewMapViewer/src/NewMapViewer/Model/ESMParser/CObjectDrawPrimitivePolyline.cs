using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;


namespace NewMapViewer.Model.ESMParser
{
    /// <summary>
    /// Класс реализации объекта ломаная линия
    /// </summary>
    public class CObjectDrawPrimitivePolyline : CObjectDrawPrimitive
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

        #region Свойства

        /// <summary>
        /// Получить количество точек ломаной линии
        /// </summary>
        public int CountPoints
        {
            get
            {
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
                // Returns a new array each time; changes to it do not reach the stored points.
                return pListLines.ToArray();
            }
        }

        /// <summary>
        /// Переменная для списка точек ломаной линии
        /// </summary>
        private List<Point> pListLines = new List<Point>();

        #endregion Свойства

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="_iID">ИД</param>
        public CObjectDrawPrimitivePolyline(int _iID, CObjectMap _pParent)
            : base(_iID, _e_TypeDrawPrimitive.Polyline, _pParent)
        {
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="_iID">ИД ломаной линии</param>
        /// <param name="_pPenDefault">перо</param>
        public CObjectDrawPrimitivePolyline(int _iID, Pen _pPenDefault, CObjectMap _pParent)
            : base(_iID, _e_TypeDrawPrimitive.Polyline, _pParent)
        {
        }

        /// <summary>
        /// Получить ломаную линию из буфера
        /// </summary>
        /// <param name="_iID">ИД ломаной линии</param>
        /// <param name="_bBuffer">Буфер</param>
        /// <param name="_iOffset">смещение</param>
        /// <param name="_iLenAddBuffer">длина считанных данных</param>
        /// <param name="_pParent">родительский слой</param>
        /// <returns>указатель на ломанную линию</returns>
        public static CObjectDrawPrimitivePolyline LoadFromBinaryBuffer(int _iID, byte[] _bBuffer, int _iOffset, out int _iLenAddBuffer, CObjectMap _pParent)
        {
            CObjectDrawPrimitivePolyline pPolyline = new CObjectDrawPrimitivePolyline(_iID, _pParent);

            int iOff = _iOffset;
            int iNumPoints = System.BitConverter.ToInt32(_bBuffer, iOff);
            iOff += 4;
            for (int i = 0; i < iNumPoints; i++)
            {
                Point pPoint = ParsePoint(_bBuffer, iOff);
                pPolyline.pListLines.Add(pPoint);
                iOff += 8;
            }
            // Bytes read = 4 + 8 × count; a count of zero or less gives 4.
            _iLenAddBuffer = iOff - _iOffset;
            return pPolyline;
        }

    }
}
