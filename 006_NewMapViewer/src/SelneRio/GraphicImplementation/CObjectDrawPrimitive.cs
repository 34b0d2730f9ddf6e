using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Xml;

using SelneRio.CoordinateScale;
using SelneRio.MathLibrary;
using SelneRio.Collections.TextFonts;

namespace SelneRio.GraphicImplementation {
	/// <summary>
	/// Base of all drawable shapes. It holds the id, type, selection and scaling flags, and the
	/// default and selected pens and brushes. It also holds the XML and binary header code shared
	/// by subclasses.
	/// </summary>
	public abstract class CObjectDrawPrimitive : IComparable, IDisposable {
		#region Common node description

		/// <summary>
		/// Element name of every primitive node. It is the same text as the default type below.
		/// </summary>
		protected const String S_CAPTION_NODE_PRIMITIVE = @"Primitive";

		protected const String S_TYPE_PRIMITIVE = @"Primitive"; // по умолчанию
		protected const String S_ID_PRIMITIVE = @"ID";

		protected const String S_NODE_POINT = @"POINT";
		protected const String S_NODE_COORDS = @"COORDS";
		protected const String S_LAT_COORD = @"Lat";
		protected const String S_LON_COORD = @"Lon";

		/// <summary>
		/// Attribute name written by CreateCommonNode and read by GetDataFromXmlNode.
		/// </summary>
		protected const String S_TYPE_OBJECT = "Type";

		#endregion

		/// <summary>
		/// id графического примитива
		/// </summary>
		protected Int32 iID = -1;

		/// <summary>
		/// Тип примитива
		/// </summary>
		private _e_TypeDrawPrimitive eType = _e_TypeDrawPrimitive.Unknown;

		/// <summary>
		/// id графического примитива
		/// </summary>
		public Int32 ID {
			get { return iID; }
		}

		/// <summary>
		/// Тип примитива
		/// </summary>
		public _e_TypeDrawPrimitive Type {
			get { return eType; }
		}


		/// <summary>
		/// Выделен ли объект
		/// </summary>
		protected Boolean bSelected = false;

		/// <summary>
		/// Выделен ли объект
		/// </summary>
		public Boolean Selected {
			get { return bSelected; }
			set { bSelected = value; }
		}


		/// <summary>
		/// Flag of scalable graphic object
		/// </summary>
		protected Boolean bScalable = true;

		/// <summary>
		/// Flag of scalable graphic object
		/// </summary>
		public Boolean Scalable {
			get { return bScalable; }
			set { bScalable = value; }
		}


		/// <summary>
		/// Перо обычное
		/// </summary>
		protected Pen pPenDefault;

		/// <summary>
		/// Кисть обычная
		/// </summary>
		protected Brush pBrushDefault;

		/// <summary>
		/// Перо обычное
		/// </summary>
		public Pen PenDefault {
			get { return pPenDefault; }
			// The assigned pen is disposed together with this primitive.
			set { pPenDefault = value; }
		}

		/// <summary>
		/// Кисть обычная
		/// </summary>
		public Brush BrushDefault {
			get { return pBrushDefault; }
		}


		/// <summary>
		/// Перо выбранное
		/// </summary>
		protected Pen pPenSelected;

		/// <summary>
		/// Кисть выбранная
		/// </summary>
		protected Brush pBrushSelected;

		/// <summary>
		/// Перо выбранное
		/// </summary>
		public Pen PenSelected {
			get { return pPenSelected; }
		}

		/// <summary>
		/// Кисть выбранная
		/// </summary>
		public Brush BrushSelected {
			get { return pBrushSelected; }
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="_iID">id примитива</param>
		/// <param name="_eType">Тип примитива</param>
		public CObjectDrawPrimitive(Int32 _iID, _e_TypeDrawPrimitive _eType) {
			this.bScalable = true;
			this.eType = _eType;
			this.iID = _iID;
			// Only pens are created here; brushes stay null until a subclass sets them, which
			// Dispose allows for.
			this.pPenDefault = new Pen(Color.Black);
			this.pPenSelected = new Pen(Color.Red);
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="_iID">Id of object</param>
		/// <param name="_eType">Type of object</param>
		/// <param name="_bScalable">true - graphic object scalable, false - not scalable</param>
		public CObjectDrawPrimitive(Int32 _iID, _e_TypeDrawPrimitive _eType, Boolean _bScalable) {
			this.bScalable = _bScalable;
			this.eType = _eType;
			this.iID = _iID;
			this.pPenDefault = new Pen(Color.Black);
			this.pPenSelected = new Pen(Color.Red);
		}

		/// <summary>
		/// Загрузить бинарный буфер в виде графического примитива
		/// </summary>
		/// <param name="_bBuffer">Хранимый буфер</param>
		/// <param name="_iOffset">Смещение в буфере</param>
		/// <param name="_iLengthBuffer">Длина буфера</param>
		/// <param name="_pFonts">Набор шрифтов</param>
		/// <param name="_pGraphics">Графический поток</param>
		/// <param name="_pOAC">Класс операций над координатами</param>
		/// <returns>Графический примитив или null, если ошибка</returns>
		public static CObjectDrawPrimitive LoadFromBuffer(Byte[] _bBuffer, Int32 _iOffset, out Int32 _iLengthBuffer, CCollectionFonts _pFonts, Graphics _pGraphics, COperationAboveCoords _pOAC) {
			// Binary record: one type byte, then a four-byte ID in BitConverter byte order, then a
			// body read by the concrete type. The concrete loader reports the body length.
			// GetParentBytes writes the header in the same order.
			Int32 iOffsetLocal = _iOffset;
			Byte bType = _bBuffer[iOffsetLocal];
			_e_TypeDrawPrimitive eType = _e_TypeDrawPrimitive.Unknown;
			try {
				eType = (_e_TypeDrawPrimitive)bType;
			}
			catch {
				_iLengthBuffer = 0;
				return null;
			}

			CObjectDrawPrimitive pPrimitive = null;
			iOffsetLocal += sizeof(Byte);
			Int32 iID = BitConverter.ToInt32(_bBuffer, iOffsetLocal);
			iOffsetLocal += sizeof(Int32);
			Int32 iLengthBufferPrimitive = 0;
			switch(eType) {
				case _e_TypeDrawPrimitive.Line: {
					pPrimitive = CObjectDrawPrimitiveLine.LoadFromBinaryBuffer(iID, _bBuffer, iOffsetLocal, out iLengthBufferPrimitive);
					break;
				}

				case _e_TypeDrawPrimitive.Polygon: {
					pPrimitive = CObjectDrawPrimitivePolygon.LoadFromBinaryBuffer(iID, _bBuffer, iOffsetLocal, out iLengthBufferPrimitive);
					break;
				}

				case _e_TypeDrawPrimitive.Polyline: {
					pPrimitive = CObjectDrawPrimitivePolyline.LoadFromBinaryBuffer(iID, _bBuffer, iOffsetLocal, out iLengthBufferPrimitive);
					break;
				}

				case _e_TypeDrawPrimitive.Rectangle:
				// RectangleAngle records are read by the rectangle loader as well.
				case _e_TypeDrawPrimitive.RectangleAngle: {
					pPrimitive = CObjectDrawPrimitiveRectangle.LoadFromBinaryBuffer(iID, _bBuffer, iOffsetLocal, out iLengthBufferPrimitive);
					break;
				}

				case _e_TypeDrawPrimitive.TextLabel: {
					pPrimitive = CObjectDrawPrimitiveTextLabel.LoadFromBinaryBuffer(iID, _bBuffer, iOffsetLocal, out iLengthBufferPrimitive, _pFonts, _pGraphics, _pOAC);
					break;
				}
			}
			iOffsetLocal += iLengthBufferPrimitive;

			// Total bytes consumed, header included. For offset 100 and a 16-byte body, the next
			// record starts at 121 and 21 is reported here. For a type with no case above, the
			// result is null and only the 5 header bytes are reported.
			_iLengthBuffer = iOffsetLocal - _iOffset;

			return pPrimitive;
		}

		/// <summary>
		/// Проверить, находится ли точка на объекте
		/// </summary>
		/// <param name="_pPoint">Проверяемая точка</param>
		/// <param name="_pOperationAboveCoords">Класс опреаций над координатами</param>
		/// <returns>true - находится, false - не находится</returns>
		public abstract Boolean IsPointInObject(CLocalCoordinate _pPoint, COperationAboveCoords _pOperationAboveCoords);

		#region Отрисовка объектов

		/// <summary>
		/// Отрисовка графического примитива
		/// </summary>
		/// <param name="_pGraphics">Графический поток</param>
		/// <param name="_pOperationAboveCoords">Класс операций над координатами</param>
		/// <returns>true - отрисовка успешно завершенка, false - ошибка при отрисовке</returns>
		public abstract Boolean Draw(Graphics _pGraphics, COperationAboveCoords _pOperationAboveCoords);

		/// <summary>
		/// Отрисовка графического примитива
		/// </summary>
		/// <param name="_pGraphics">Графический поток</param>
		/// <param name="_pOperationAboveCoords">Класс операций над координатами</param>
		/// <param name="_pRectVisible">Видимый прямоугольник</param>
		/// <returns>true - отрисовка успешно завершенка, false - ошибка при отрисовке</returns>
		public abstract Boolean Draw(Graphics _pGraphics, COperationAboveCoords _pOperationAboveCoords, CMapRect _pRectVisible);

		/// <summary>
		/// Отрисовка графического примитива
		/// </summary>
		/// <param name="_pGraphics">Графический поток</param>
		/// <param name="_pOperationAboveCoords">Класс операций над координатами</param>
		/// <param name="_pBrush">Кисть</param>
		/// <param name="_pPen">Перо</param>
		/// <returns>true - отрисовка успешно завершенка, false - ошибка при отрисовке</returns>
		public abstract Boolean Draw(Graphics _pGraphics, COperationAboveCoords _pOperationAboveCoords, Brush _pBrush, Pen _pPen);

		/// <summary>
		/// Отрисовка графического примитива
		/// </summary>
		/// <param name="_pGraphics">Графический поток</param>
		/// <param name="_pOperationAboveCoords">Класс операций над координатами</param>
		/// <param name="_pBrush">Кисть</param>
		/// <param name="_pPen">Перо</param>
		/// <param name="_pRectVisible">Видимый прямоугольник</param>
		/// <returns>true - отрисовка успешно завершенка, false - ошибка при отрисовке</returns>
		public abstract Boolean Draw(Graphics _pGraphics, COperationAboveCoords _pOperationAboveCoords, Brush _pBrush, Pen _pPen, CMapRect _pRectVisible);

		#endregion

		/// <summary>
		/// Конвертация графического примитива в Xml
		/// </summary>
		/// <param name="_xmlDoc">Xml-документ</param>
		/// <returns>Корневой элемент конвертированного Xml-документа</returns>
		public abstract XmlNode ConvertDataToXml(XmlDocument _xmlDoc);

		/// <summary>
		/// Получить координату поверх указанной в текущем графическом примитиве
		/// </summary>
		/// <param name="_pPoint">Указанная точка</param>
		/// <param name="_pOperationAboveCoords">Класс операций над координатами</param>
		/// <returns>Координата или null, если не найдена</returns>
		public abstract CLocalCoordinate GetUpperPoint(CLocalCoordinate _pPoint, COperationAboveCoords _pOperationAboveCoords);

		/// <summary>
		/// Координата центра графического примитива
		/// </summary>
		/// <returns>Координата или null, если не определена</returns>
		public abstract CLocalCoordinate GetCenter();

		/// <summary>
		/// Получить прямоугольник, ограничивающий примитив
		/// </summary>
		/// <returns>Прямоугольник или null, если не определен</returns>
		public abstract CMapRect GetRect();

		/// <summary>
		/// Получить массив координат графического примитива
		/// </summary>
		/// <returns>Массив координат или null</returns>
		public abstract CLocalCoordinate[] GetPoints();

		/// <summary>
		/// Получить параметры отображения графического примитива в целочисленном массиве байт
		/// </summary>
		/// <returns>Массив байтов или null</returns>
		public abstract Byte[] GetBytes();

		/// <summary>
		/// Целиком ли примитив лежит в прямоугольнике
		/// </summary>
		/// <param name="_pRect">Проверочный прямоугольник</param>
		/// <returns>true - да, false - нет</returns>
		public abstract Boolean IsPrimitiveInRect(CMapRect _pRect);

		/// <summary>
		/// Создать общий XML-узел, общий для всех графических примитивов
		/// </summary>
		/// <param name="_xmlDoc">XML-документ</param>
		/// <returns>XmlNode</returns>
		protected XmlNode CreateCommonNode(XmlDocument _xmlDoc) {
			XmlNode pNodePrimitive = _xmlDoc.CreateNode(XmlNodeType.Element, S_CAPTION_NODE_PRIMITIVE, null);
			XmlAttribute xmlAtrributeType = _xmlDoc.CreateAttribute(S_TYPE_OBJECT);
			// The type is stored as its numeric enum value, which GetDataFromXmlNode parses back.
			xmlAtrributeType.Value = Convert.ToInt32(eType).ToString();											// Вид объекта
			pNodePrimitive.Attributes.Append(xmlAtrributeType);
			XmlAttribute xmlAttributeID = _xmlDoc.CreateAttribute(S_ID_PRIMITIVE);
			xmlAttributeID.Value = iID.ToString();																	// Id объекта
			pNodePrimitive.Attributes.Append(xmlAttributeID);

			return pNodePrimitive;
		}

		#region Преобразовать общую часть узла в графический примитив

		/// <summary>
		/// Получить тип и ID графического примитива из Xml-узла
		/// </summary>
		/// <param name="_xmlNode">Xml-узел</param>
		/// <param name="_iID">ID примитива</param>
		/// <returns>Тип графического примитива или Unknown, если ошибка</returns>
		public static _e_TypeDrawPrimitive GetDataFromXmlNode(XmlNode _xmlNode, out Int32 _iID) {
			// _iID stays 0 whenever Unknown is returned.
			_iID = 0;
			if(_xmlNode == null) {
				return _e_TypeDrawPrimitive.Unknown;
			}

			if(_xmlNode.Attributes == null) {
				return _e_TypeDrawPrimitive.Unknown;
			}

			_e_TypeDrawPrimitive eType = _e_TypeDrawPrimitive.Unknown;
			XmlNode pAttributeNode = _xmlNode.Attributes.GetNamedItem(S_TYPE_OBJECT);	// Вытягиваем тип объекта
			if(pAttributeNode == null) {
				return _e_TypeDrawPrimitive.Unknown;
			}

			try {
				// Convert.ToInt32 throws on non-numeric or overflowing text, and that case is
				// mapped to Unknown. A number outside the enum still casts and is passed on.
				eType = (_e_TypeDrawPrimitive)Convert.ToInt32(pAttributeNode.Value);
			}
			catch {
				return _e_TypeDrawPrimitive.Unknown;
			}

			if(eType == _e_TypeDrawPrimitive.Unknown) {
				return _e_TypeDrawPrimitive.Unknown;
			}

			XmlNode xmlNodeAttributeID = _xmlNode.Attributes.GetNamedItem(S_ID_PRIMITIVE);
			if(xmlNodeAttributeID == null) {
				return _e_TypeDrawPrimitive.Unknown;
			}

			try {
				_iID = Convert.ToInt32(xmlNodeAttributeID.Value);
			}
			catch {
				return _e_TypeDrawPrimitive.Unknown;
			}

			return eType;
		}

		#endregion

		/// <summary>
		/// Конвертировать данные графического примитива в бинарный буфер для последующей записи в файл
		/// </summary>
		/// <returns>Буфер конвертированных данных</returns>
		protected Byte[] GetParentBytes() {
			// This header layout must match what LoadFromBuffer reads: the type narrowed to one
			// byte at index 0, then the ID in the next four bytes.
			Byte bTypePrimitive = (Byte)eType;
			Byte[] bID = BitConverter.GetBytes(iID);
			Byte[] bParentBytes = new Byte[sizeof(Byte)  + bID.Length];
			bParentBytes[0] = bTypePrimitive;
			bID.CopyTo(bParentBytes, sizeof(Byte));

			return bParentBytes;
		}

		#region Наименования типов

		/// <summary>
		/// Получить наименование типа графического примитива
		/// </summary>
		/// <returns>Наименование типа</returns>
		public String GetNamePrimitive() {
			// TextLabel and RectangleAngle fall to the default name.
			switch(eType) {
				case _e_TypeDrawPrimitive.Unknown:
					return "<Unknown>";
				case _e_TypeDrawPrimitive.Line:
					return "Прямая линия";
				case _e_TypeDrawPrimitive.Polyline:
					return "Ломаная линия";
				case _e_TypeDrawPrimitive.Polygon:
					return "Полигон";
				case _e_TypeDrawPrimitive.Rectangle:
					return "Прямоугольник";
				default:
					return "<Not Implemantation>";
			}
		}

		/// <summary>
		/// Получить тип графического примитива
		/// </summary>
		/// <param name="_sNamePrimitive">Наименование типа графического примитива</param>
		/// <returns>Тип графического примитива или Unknown, если ошибка</returns>
		private static _e_TypeDrawPrimitive GetTypePrimitive(String _sNamePrimitive) {
			// These names must match GetNamePrimitive exactly. Any other text, including null,
			// gives Unknown.
			if(_sNamePrimitive != null) {
				switch(_sNamePrimitive) {
					case "Прямая линия":
						return _e_TypeDrawPrimitive.Line;

					case "Ломаная линия":
						return _e_TypeDrawPrimitive.Polyline;

					case "Полигон":
						return _e_TypeDrawPrimitive.Polygon;

					case "Прямоугольник":
						return _e_TypeDrawPrimitive.Rectangle;

					default:
						break;
				}
			}

			return _e_TypeDrawPrimitive.Unknown;
		}

		#endregion

		#region IComparable

		/// <summary>
		/// Сравнить по id
		/// </summary>
		/// <param name="_pCompare">Сравниваемый объект</param>
		/// <returns>Результат сравнения id</returns>
		public Int32 CompareTo(CObjectDrawPrimitive _pCompare) {
			// Orders by ID only; null counts as smaller than any primitive.
			if(_pCompare == null) {
				return 1;
			}

			return this.iID.CompareTo(_pCompare.iID);
		}

		/// <summary>
		/// Orders by ID only. Null counts as smaller than any primitive, and an argument of another
		/// type throws InvalidCastException at the cast.
		/// </summary>
		public Int32 CompareTo(Object _pCompare) {
			if(_pCompare == null) {
				return 1;
			}

			CObjectDrawPrimitive pCompare = (CObjectDrawPrimitive)_pCompare;

			return this.iID.CompareTo(pCompare.iID);
		}

		#endregion

		#region Implementation IDisposable

		private Boolean bDisposed = false;

		/// <summary>
		/// Dispose
		/// </summary>
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Dispose implementation
		/// </summary>
		/// <param name="_bDisposing">Dispose, if true</param>
		private void Dispose(Boolean _bDisposing) {
			// The flag makes repeated Dispose calls do nothing.
			if(!this.bDisposed) {
				if(_bDisposing) {
					if(pPenDefault != null) pPenDefault.Dispose();
					if(pBrushDefault != null) pBrushDefault.Dispose();
					if(pPenSelected != null) pPenSelected.Dispose();
					if(pBrushSelected != null) pBrushSelected.Dispose();
				}

				bDisposed = true;
			}
		}

		#endregion
	}
}
