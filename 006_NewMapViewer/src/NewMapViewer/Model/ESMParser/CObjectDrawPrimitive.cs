/*
 * Abstract base for the drawable shapes of a map object, holding an ID, a primitive type fixed at
 * construction and the owning CObjectMap. LoadFromBuffer reads a one-byte type and an int32 ID,
 * then passes the rest of the record to the matching subclass reader. It adds that reader's
 * reported length to give the total bytes consumed, so a caller can walk through consecutive
 * primitives in one buffer. ParsePoint is the shared 8-byte point reader that the line, polygon
 * and polyline readers call. GetNamePrimitive and GetTypePrimitive translate between a type and
 * its display name.
 */
using System;
using System.Drawing;


namespace NewMapViewer.Model.ESMParser
{
    /// <summary>
    /// Абстрактный класс: примитив рисования
    /// </summary>
    public abstract class CObjectDrawPrimitive
    {
        #region Внутренние имена для xml-вершин

        protected const string S_CAPTION_NODE_PRIMITIVE = "Primitive";

        protected const string S_TYPE_PRIMITIVE = "Primitive";

        protected const string S_ID_PRIMITIVE = "ID";


        protected const string S_NODE_POINT = "POINT";

        protected const string S_NODE_COORDS = "COORDS";
        protected const string S_LAT_COORD = "Lat";
        protected const string S_LON_COORD = "Lon";

        protected const string S_TYPE_OBJECT = "Type";

        #endregion Внутренние имена для xml-вершин


        #region Свойства

        #region Для рисования
        /// <summary>
        /// Получить точки примитива
        /// </summary>
        public virtual Point[] Points
        {
            // The line, polygon and polyline subclasses override the getter to build a new array
            // from their own points on each call.
            get;
            set;
        }

        #endregion Для рисования

        /// <summary>
        /// Бинарный тип рисования объекта
        /// </summary>
        public byte bDrawingType;

        /// <summary>
        /// Бинарный тип рисования объекта
        /// </summary>
        public byte DrawingType
        {
            // Read-only view of the public bDrawingType field. Neither the constructor nor
            // LoadFromBuffer sets that field, so it stays 0 unless assigned directly.
            get { return bDrawingType; }
        }

        /// <summary>
        /// Получить или установить ИД
        /// </summary>
        public int ID
        {
            get { return iID; }
            set
            {
                iID = value;
            }
        }

        /// <summary>
        /// Получить тип
        /// </summary>
        public _e_TypeDrawPrimitive Type
        {
            // There is no setter, so the type chosen in the constructor never changes for the
            // object's lifetime.
            get { return eType; }
        }

        /// <summary>
        /// Получить родителя
        /// </summary>
        public CObjectMap Parent
        {
            get { return pParent; }
        }

        #endregion Свойства

        #region Переменные для реализации свойств

        /// <summary>
        /// ИД
        /// </summary>
        protected int iID = -1;

        /// <summary>
        /// флаг: выбран объект или нет
        /// </summary>
        protected bool bSelected;

        /// <summary>
        /// тип объекта
        /// </summary>
        private _e_TypeDrawPrimitive eType = _e_TypeDrawPrimitive.Unknown;

        /// <summary>
        /// родительский слой
        /// </summary>
        private CObjectMap pParent;

        #endregion Переменные для реализации свойств

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="_iID">ИД</param>
        /// <param name="_eType">тип примитива рисования</param>
        public CObjectDrawPrimitive(int _iID, _e_TypeDrawPrimitive _eType, CObjectMap _pParent)
        {
            eType = _eType;
            iID = _iID;
            pParent = _pParent;
        }

        /// <summary>
        /// Получить точки
        /// </summary>
        /// <param name="_bBuffer">буфер</param>
        /// <param name="_iOffset">смещение</param>
        /// <returns>точку</returns>
        public static Point ParsePoint(byte[] _bBuffer, int _iOffset)
        {
            // Reads X and then Y as two consecutive int32 values in machine byte order, 8 bytes in
            // all. No length is returned, so callers advance their own offset by 8.
            int iX = System.BitConverter.ToInt32(_bBuffer, _iOffset);
            int iY = System.BitConverter.ToInt32(_bBuffer, _iOffset + 4);
            return new Point(iX, iY);
        }

        /// <summary>
        /// Получить примитив из файла
        /// </summary>
        /// <param name="_bBuffer">буфер</param>
        /// <param name="_iOffset">отступ</param>
        /// <param name="_iLengthBuffer">длина буфера</param>
        /// <param name="_pParent">родитель</param>
        /// <returns>указатель на примитив</returns>
        public static CObjectDrawPrimitive LoadFromBuffer(byte[] _bBuffer, int _iOffset, out int _iLengthBuffer, CObjectMap _pParent)
        {
            int iOffset = _iOffset;
            // The record header is one type byte followed by an int32 ID, 5 bytes in all. The
            // type-specific body starts right after it.
            byte bType = _bBuffer[iOffset];
            _e_TypeDrawPrimitive eType = _e_TypeDrawPrimitive.Unknown;
            try
            {
                eType = (_e_TypeDrawPrimitive)bType;
            }
            catch
            {
                _iLengthBuffer = 0;
                return null;
            }
            CObjectDrawPrimitive pObject = null;
            iOffset += 1;
            int iID = System.BitConverter.ToInt32(_bBuffer, iOffset);
            iOffset += 4;
            int iLengthBufferObject = 0;

            // Rectangle and RectangleAngle share one reader. A type with no case here leaves
            // pObject null and the body length at 0, so the method returns null with a reported
            // length of 5, covering only the header.
            switch (eType)
            {
                case _e_TypeDrawPrimitive.Line:
                    pObject = CObjectDrawPrimitiveLine.LoadFromBinaryBuffer(iID, _bBuffer, iOffset, out iLengthBufferObject, _pParent);
                    break;
                case _e_TypeDrawPrimitive.Polygon:
                    pObject = CObjectDrawPrimitivePolygon.LoadFromBinaryBuffer(iID, _bBuffer, iOffset, out iLengthBufferObject, _pParent);
                    break;
                case _e_TypeDrawPrimitive.Polyline:
                    pObject = CObjectDrawPrimitivePolyline.LoadFromBinaryBuffer(iID, _bBuffer, iOffset, out iLengthBufferObject, _pParent);
                    break;
                case _e_TypeDrawPrimitive.Rectangle:
                case _e_TypeDrawPrimitive.RectangleAngle:
                    pObject = CObjectDrawPrimitiveRectangle.LoadFromBinaryBuffer(iID, _bBuffer, iOffset, out iLengthBufferObject, _pParent);
                    break;
                case _e_TypeDrawPrimitive.TextLabel:
                    pObject = CObjectDrawPrimitiveTextLabel.LoadFromBinaryBuffer(iID, _bBuffer, iOffset, out iLengthBufferObject, _pParent);
                    break;

            }

            // Worked example: a Line has a 5-byte header and a 16-byte body, giving 21. A polygon
            // with 3 points gives 5 + 4 + 3×8 = 33.
            iOffset += iLengthBufferObject;
            _iLengthBuffer = iOffset - _iOffset;
            return pObject;
        }

        /// <summary>
        /// Получить наименование примитива
        /// </summary>
        /// <returns>Возвращает строку</returns>
        public string GetNamePrimitive()
        {
            // Rectangle and RectangleAngle share the name "Прямоугольник". A value with no case
            // gives "<Not Implemantation>".
            switch (eType)
            {
                case _e_TypeDrawPrimitive.Unknown:
                    return "<Unknown>";
                case _e_TypeDrawPrimitive.Line:
                    return "Прямая линия";
                case _e_TypeDrawPrimitive.Polyline:
                    return "Ломаная линия";
                case _e_TypeDrawPrimitive.Polygon:
                    return "Полигон";
                case _e_TypeDrawPrimitive.Rectangle:
                case _e_TypeDrawPrimitive.RectangleAngle:
                    return "Прямоугольник";
                case _e_TypeDrawPrimitive.TextLabel:
                    return "Текстовая метка";
                default:
                    return "<Not Implemantation>";

            }
        }

        /// <summary>
        /// Получить тип примитива по его наименованию
        /// </summary>
        /// <param name="_sNamePrimitive">Наименование примитива</param>
        /// <returns>Указатель на тип</returns>
        private static _e_TypeDrawPrimitive GetTypePrimitive(string _sNamePrimitive)
        {
            // The inverse of GetNamePrimitive, matching exact, case-sensitive names.
            // "Прямоугольник" always comes back as Rectangle, never RectangleAngle, and null or
            // unmatched text gives Unknown.
            if (_sNamePrimitive != null)
            {
                switch (_sNamePrimitive)
                {
                    case "Прямая линия":
                        return _e_TypeDrawPrimitive.Line;
                    case "Ломаная линия":
                        return _e_TypeDrawPrimitive.Polyline;
                    case "Полигон":
                        return _e_TypeDrawPrimitive.Polygon;
                    case "Прямоугольник":
                        return _e_TypeDrawPrimitive.Rectangle;
                    case "Текстовая метка":
                        return _e_TypeDrawPrimitive.TextLabel;
                }
            }
            return _e_TypeDrawPrimitive.Unknown;

        }

    }
}
