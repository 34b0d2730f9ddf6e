using System;
using System.Drawing;
using System.Xml;

using SelneRio.CoordinateScale;
using SelneRio.GraphicImplementation;
using SelneRio.MathLibrary;

namespace SelneRio.ObjectImplementation
{
	/// <summary>
	/// Base map object. Sorting and equality in lists use the ID alone, so two objects with the
	/// same ID compare equal whatever their type.
	/// </summary>
	public class CObjectMap : IComparable
	{
		#region Константы

		protected const string S_CAPTION_NODE_MAP_OBJECT = @"MapObject";
		protected const string S_ID_MAP_OBJECT           = @"ID";
		protected const string S_CAPTION_MAP_OBJECT      = @"Caption";
		protected const string S_TYPE_MAP_OBJECT         = @"Type";

		#endregion

		#region Поля классов

		protected bool bSelected = false;

		protected int iZOrderPosition = 0;

		protected CDrawImplementation pDrawImplementation = null;
		protected bool                bVisible            = true;

		protected _e_TypesObjectsMap eTypeObject = _e_TypesObjectsMap.Unknown;

		protected string sCaption = null;

		/// <summary>
		/// Stays -1 unless a constructor sets it. Subclasses can reassign it through ReInitData,
		/// which can leave the object out of order in an ID-sorted list.
		/// </summary>
		protected long iID = -1;

		protected CListAttributes pAttributes = null;

		/// <summary>
		/// -1 means no scale limit. Text labels skip drawing only when this is positive and the
		/// current scale exceeds it.
		/// </summary>
		protected int iScaleVisible  = -1;
		protected int iScaleDrawPen  = -1;

		#endregion

		#region Свойства

		public bool Selected
		{
			get { return this.bSelected; }

			set { this.bSelected = value; }
		}

		public bool Visible
		{
			get { return bVisible; }
			set { bVisible = value; }
		}

		public long ID
		{
			get { return this.iID; }
		}

		public string Caption
		{
			get { return this.sCaption; }

			set { this.sCaption = value; }
		}

		public _e_TypesObjectsMap TypeObject
		{
			get { return this.eTypeObject; }
		}

		public CDrawImplementation DrawImplementation
		{
			get { return this.pDrawImplementation; }
		}

		public CListAttributes Attributes
		{
			get { return this.pAttributes; }
		}

		public int ScaleVisible
		{
			get { return this.iScaleVisible; }

			set { this.iScaleVisible = value; }
		}

		#endregion

		#region Конструкторы

		/// <summary>
		/// Конструктор.
		/// </summary>
		/// <param name="_iID">Идентификатор объекта.</param>
		/// <param name="_eInTypeObject">Тип объекта.</param>
		public CObjectMap(long _iID, _e_TypesObjectsMap _eInTypeObject)
		{
			this.iID = _iID;
			this.eTypeObject = _eInTypeObject;

			// Created here so Attributes is non-null right after construction. AddAttribute still
			// re-creates it if it is null.
			this.pAttributes = new CListAttributes();
		}

		#endregion

		#region Методы

		/// <summary>
		/// Отображение объекта карты.
		/// </summary>
		/// <param name="_pGraphics">Графический контекст.</param>
		/// <param name="_pOperationAboveCoords">Класс перевода координат.</param>
		public virtual void Draw(Graphics _pGraphics, COperationAboveCoords _pOperationAboveCoords) 
		{
			// An object with no primitives draws nothing instead of failing.
			if(pDrawImplementation == null)
				return;
			this.pDrawImplementation.Draw(_pGraphics, _pOperationAboveCoords);
		}

		/// <summary>
		/// _bIsTextDraw is not passed on. The visible rectangle goes to the draw implementation.
		/// </summary>
		public virtual void Draw(Graphics _pGraphics, COperationAboveCoords _pOperationAboveCoords, CMapRect _pRectVisible, bool _bIsTextDraw)
		{
			if (pDrawImplementation == null)
				return;
			this.pDrawImplementation.Draw(_pGraphics, _pOperationAboveCoords, _pRectVisible);
		}

		/// <summary>
		/// Определяет, принадлежит ли точка на карте одной из фигур объекта.
		/// </summary>
		/// <param name="_pPoint">Точка на карте.</param>
		/// <returns>Результат</returns>
		public bool IsPointContains(CGeoCoordinate _pPoint)
		{
			if(this.pDrawImplementation == null)
				return false;

			return this.pDrawImplementation.IsPointContains(_pPoint);
		}

		/// <summary>
		/// Добавить графический примитив отображения.
		/// </summary>
		/// <param name="_pPrimitive">Графический примитив отображения.</param>
		/// <returns>true - если графический примитив был добавлен успешно или false - иначе.</returns>
		public bool AddDrawPrimitive(CObjectDrawPrimitive _pPrimitive)
		{
			// Created on the first primitive only. An object loaded without primitives keeps a
			// null DrawImplementation, which is why the null checks elsewhere are needed.
			if( this.pDrawImplementation == null )
				this.pDrawImplementation = new CDrawImplementation();

			return this.pDrawImplementation.AddObjectDrawImpl( _pPrimitive );
		}

		/// <summary>
		/// Добавить атрибут.
		/// </summary>
		/// <param name="_sCode">Код атрибута.</param>
		/// <param name="_sValue">Значение атрибута.</param>
		/// <returns>true - если атрибут был добавлен успешно или false - иначе.</returns>
		public bool AddAttribute(string _sCode, string _sValue)
		{
			if( this.pAttributes == null )
				this.pAttributes = new CListAttributes();

			return this.pAttributes.AddAttribute(_sCode, _sValue);
		}

		/// <summary>
		/// Получить вышестоящий примитив отображения у объекта в точке.
		/// </summary>
		/// <param name="_pPoint">Точка проверки.</param>
		/// <param name="_pOperationAboveCoords">Класс операций с координатами.</param>
		/// <returns>Вышестоящий примитив или null - в противном случае.</returns>
		public CObjectDrawPrimitive GetUpperPrimitive(CLocalCoordinate _pPoint, COperationAboveCoords _pOperationAboveCoords)
		{
			if(this.pDrawImplementation == null)
				return null;

			return this.pDrawImplementation.GetUpperPrimitive(_pPoint, _pOperationAboveCoords);
		}

		/// <summary>
		/// Найти точку объекта рядом с точкой.
		/// </summary>
		/// <param name="_pPoint">Точка проверки.</param>
		/// <param name="_pOperationAboveCoords">Класс перевода координат.</param>
		/// <returns>Найденная точка или null - в противном случае.</returns>
		public CLocalCoordinate GetUpperPoint(CLocalCoordinate _pPoint, COperationAboveCoords _pOperationAboveCoords)
		{
			if(this.pDrawImplementation == null)
				return null;

			return this.pDrawImplementation.GetUpperPoint(_pPoint, _pOperationAboveCoords);
		}

		public virtual string GetBalloonText()
		{
			return "Text";
		}

		/// <summary>
		/// Переместить объект(выделенный) на интервал.
		/// </summary>
		/// <param name="_pInterval">Интервал смещения.</param>
		public virtual void MoveObject(CGeoCoordinate _pInterval)
		{

		}

		/// <summary>
		/// Конвертировать объект в XmlNode.
		/// </summary>
		/// <param name="_xmlDoc">Базовый XmlDocument.</param>
		/// <returns>Xml узел несущий данные объекта.</returns>
		public virtual XmlNode ConvertDataToXml(XmlDocument _xmlDoc)
		{
			return null;
		}

		/// <summary>
		/// Получить центр объекта.
		/// </summary>
		/// <returns>Точка - центр объекта.</returns>
		public virtual CLocalCoordinate GetCenter()
		{
			if(this.pDrawImplementation == null)
				return null;
			return this.pDrawImplementation.GetCenter();
		}

		/// <summary>
		/// Конвертировать объект в массив байт.
		/// </summary>
		/// <returns>Массив байт, содержащий информацию об объекта.</returns>
		public virtual byte[] GetBytes()
		{
			// базовый класс всех объектов карты
			byte[] bRetByte = new byte[9];

			// Byte 0 holds the type code. CListObjectsMap.LoadFromBuffer reads this byte to choose
			// which class parses the rest.
			bRetByte[0] = (byte)(int)(this.eTypeObject);

			byte[] bID = System.BitConverter.GetBytes(this.iID);

			byte[] bScaleVisible = System.BitConverter.GetBytes(this.iScaleVisible);

			bID.CopyTo(bRetByte, 1);
			bScaleVisible.CopyTo(bRetByte, 5);

			return bRetByte;
		}

		/// <summary>
		/// Удалить графический примитив.
		/// </summary>
		/// <param name="_iIdxPromitive">Индекс примитива.</param>
		public void DeleteGraphicPrimitive(int _iIdxPromitive)
		{
			if(this.pDrawImplementation == null)
				return;

			this.pDrawImplementation.DeletePrimitive(_iIdxPromitive);
		}

		/// <summary>
		/// Получить габаритный прямоугольник объекта.
		/// </summary>
		/// <returns>Габаритный прямоугольник объекта или null - в противном случае.</returns>
		public CMapRect GetBoundsRect()
		{
			if(this.pDrawImplementation == null)
				return null;

			return this.pDrawImplementation.GetBoundsRect();
		}
		#endregion

		#region Реализация IComparable

		/// <summary>
		/// Реализует интерфейс IComparable.
		/// </summary>
		/// <param name="obj">Второй объект.</param>
		/// <returns>-1. 0, 1.</returns>
		public int CompareTo(object obj)
		{
			// A null argument sorts after this object (returns 1) instead of throwing.
			if(obj == null)
				return 1;
			
			CObjectMap pObject = null;
			
			try
			{
				pObject = (CObjectMap)obj;
			}
			catch
			{
				// A non-CObjectMap argument also returns 1 rather than raising an exception.
				return 1;
			}
			
			// Only iID is compared. IDs 5 and 9 give -1, and equal IDs give 0 even if everything
			// else differs.
			if(this.iID > pObject.iID)
				return 1;
			
			if(this.iID < pObject.iID)
				return -1;

			return 0;
		}

		#endregion
	}
}
