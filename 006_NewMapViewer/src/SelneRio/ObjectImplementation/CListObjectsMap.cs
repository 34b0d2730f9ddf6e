using System;
using System.Collections.Generic;
using System.Drawing;

using SelneRio.Collections.TextFonts;
using SelneRio.ConvertLibrary;
using SelneRio.CoordinateScale;
using SelneRio.GraphicImplementation;
using SelneRio.MathLibrary;


namespace SelneRio.ObjectImplementation
{
	/// <summary>
	/// Класс - список объектов карты.
	/// </summary>
	public class CListObjectsMap
	{
		#region Константы

		/// <summary>
		/// XML - имя узла содержащего список объектов карты.
		/// </summary>
		private const string S_CAPTION_NODE_LIST_MAP_OBJECT = "ListObjects";

		#endregion

		#region Поля классов

		/// <summary>
		/// Список.
		/// </summary>
		private List<CObjectMap> pListObjects = null;

		#endregion

		#region Свойства

		/// <summary>
		/// Список.
		/// </summary>
		public List<CObjectMap> ListObjects
		{
			get
			{
				return this.pListObjects;
			}
		}

		/// <summary>
		/// Количество объектов в списке
		/// </summary>
		public int Count
		{
			get
			{
				if (pListObjects == null)
				{
					return 0;
				}
				return pListObjects.Count;
			}
		}

		#endregion

		#region Конструктор  

		/// <summary>
		/// Конструктор.
		/// </summary>
		public CListObjectsMap()
		{
		}

		#endregion

		#region Методы

		/// <summary>
		/// Добавить объект.
		/// </summary>
		/// <param name="_pObject">Объект.</param>
		/// <returns>Результат операции.</returns>
		public _e_OperationObjectsError AddObject(CObjectMap _pObject)
		{
			//*** Если ячейка null - создать список и занести первый объект
			if(pListObjects == null)
			{
				// The first object needs no duplicate check because the list has just been
				// created.
				pListObjects = new List<CObjectMap>();
				pListObjects.Add(_pObject);
				return _e_OperationObjectsError.Success;
			}

			// The list is kept sorted by ID so BinarySearch can be used. A non-negative result
			// means an object with that ID already exists.
			int iIndex = pListObjects.BinarySearch(_pObject);

			if (iIndex >= 0)
				return _e_OperationObjectsError.ObjectWithThisIDAlreadyExist;

			// A miss returns the bitwise complement of the insert position, and -i-1 equals ~i.
			// For example, -3 gives index 2.
			iIndex = -iIndex - 1;

			pListObjects.Insert(iIndex, _pObject);

			return _e_OperationObjectsError.Success;
		}

		/// <summary>
		/// Удалить объект.
		/// </summary>
		/// <param name="_pObject">Объект.</param>
		/// <returns>Результат операции.</returns>
		public _e_OperationObjectsError DelObject(CObjectMap _pObject)
		{
			//*** Если ячейка null - список пуст
			if(pListObjects == null)
				return _e_OperationObjectsError.ListObjectsIsEmpty;

			try
			{
				pListObjects.Remove(_pObject);

			}
			catch
			{
				return _e_OperationObjectsError.ObjectNotFound;
			}

			return _e_OperationObjectsError.Success;
		}
		
		/// <summary>
		/// Удалить объект.
		/// </summary>
		/// <param name="_iIndex">Индекс.</param>
		/// <returns>Результат операции.</returns>
		public _e_OperationObjectsError DelObject(int _iIndex)
		{
			//*** Если ячейка null - список пуст
			if(pListObjects == null)
				return _e_OperationObjectsError.ListObjectsIsEmpty;

			//*** Проверка на вхождение в рамки списка
			if(_iIndex < 0 ||  _iIndex >= pListObjects.Count)
				return _e_OperationObjectsError.IndexObjectsOutOfRange;

			try
			{
				pListObjects.RemoveAt(_iIndex);
			}
			catch
			{
				return _e_OperationObjectsError.Unknown;
			}

			return _e_OperationObjectsError.Success;
		}

		/// <summary>
		/// Получить объект по индексу.
		/// </summary>
		/// <param name="_iIndex">Индекс.</param>
		/// <returns>Объект и/или null - в противном случае.</returns>
		public CObjectMap GetObjectByIndex(int _iIndex)
		{
			//*** Если ячейка null - список пуст
			if (pListObjects == null)
				return null;

			if (_iIndex < 0 || _iIndex >= pListObjects.Count)
				return null;

			return pListObjects[_iIndex];
		}
		/// <summary>
		/// Получить объект по идентификатору.
		/// </summary>
		/// <param name="_iID">Идентификатор.</param>
		/// <returns>Объект и/или null - в противном случае.</returns>
		public CObjectMap GetObjectByID(long _iID)
		{
			//*** Если ячейка null - список пуст
			if (pListObjects == null)
				return null;
			// This probe carries only the ID. Its type does not matter because CompareTo looks at
			// the ID alone.
			CObjectMap pObject = new CObjectMap(_iID, _e_TypesObjectsMap.Building);
			int idx = this.pListObjects.BinarySearch(pObject);
			if (idx > -1)
				return pListObjects[idx];
			return null;
		}

		/// <summary>
		/// Добавить объект в список на определенную позицию.
		/// </summary>
		/// <param name="_pObject">Объект.</param>
		private void AddObjectInList(CObjectMap _pObject)
		{
			// Unlike AddObject, this does not reject equal IDs. A buffer with repeated IDs loads
			// both objects, placed next to each other.
			int searchIndex = pListObjects.BinarySearch(_pObject);
			if (searchIndex < 0)
			{
				searchIndex = -searchIndex - 1;
			}

			//*** Вставка объекта
			this.pListObjects.Insert(searchIndex, _pObject);
		}

		/// <summary>
		/// Поиск объекта и получение вышестоящего примитива графического отображения объекта.
		/// </summary>
		/// <param name="_pPoint">Точка проверки.</param>
		/// <param name="_pOperationAboveCoords">Класс перевода координат.</param>
		/// <returns>Примитив или null - в противном случае.</returns>
		public  CObjectDrawPrimitive   GetUpperPrimitive(CLocalCoordinate _pPoint, 
		                                                 COperationAboveCoords _pOperationAboveCoords)
		{
            if (pListObjects == null)
                return null;

            if (pListObjects.Count <= 0)
                return null;

			CObjectMap pObject = null;
			CObjectDrawPrimitive pPrimitive = null;

			// Walks from the end, so the last matching object in ID order wins, which is the one
			// with the highest ID.
			for (int iObject = this.pListObjects.Count - 1; iObject > -1; iObject--)
			{
				// Получить примитив
				pObject = this.pListObjects[iObject];
				pPrimitive = pObject.GetUpperPrimitive(_pPoint, _pOperationAboveCoords);

				// Проверить на null
				if (pPrimitive != null)
					return pPrimitive;
			}

			// Примитив не найден
			return null;
		}

		/// <summary>
		/// Получить объект по координатам точки.
		/// </summary>
		/// <param name="_pPoint"></param>
		/// <param name="_pOperationAboveCoords"></param>
		/// <returns></returns>
		public  CObjectMap   GetUpperObject(CLocalCoordinate _pPoint, 
		                                    COperationAboveCoords _pOperationAboveCoords)
		{
            if (pListObjects == null)
                return null;

            if (pListObjects.Count <= 0)
                return null;

			CObjectDrawPrimitive pPrimitive = null;

			// Null entries are skipped. Otherwise this uses the same last-wins order as
			// GetUpperPrimitive.
			for (int iObject = this.pListObjects.Count - 1; iObject > -1; iObject--)
			{
				// Получить примитив
				if (this.pListObjects[iObject] != null)
				{
					pPrimitive = this.pListObjects[iObject].GetUpperPrimitive(_pPoint, _pOperationAboveCoords);
					if (pPrimitive != null)
					{
						return pListObjects[iObject];
					}
				}
			}

			// Примитив не найден
			return null;
		}

		/// <summary>
		/// Получить точку объекта вышестоящую.
		/// </summary>
		/// <param name="_pPoint">Точка проверки.</param>
		/// <param name="_pOperationAboveCoords">Класс перевода координат.</param>
		/// <returns>Примитив или null - в противном случае.</returns>
		public  CLocalCoordinate   GetUpperPoint(CLocalCoordinate _pPoint, 
		                                         COperationAboveCoords _pOperationAboveCoords)
		{
            if (pListObjects == null)
                return null;

            if (pListObjects.Count <= 0)
                return null;

			CObjectMap pObject = null;
			CLocalCoordinate pPoint = null;

			for (int iObject = this.pListObjects.Count - 1; iObject > -1; iObject-- )
			{
				// Получить примитив
				pObject = this.pListObjects[iObject];
				pPoint = pObject.GetUpperPoint(_pPoint, _pOperationAboveCoords);

				// Проверить на null
				if( pPoint != null )
					return pPoint;
			}

			// Примитив не найден
			return null;
		}

		/// <summary>
		/// Установить в значения выделенности для всех объектов.
		/// </summary>
		/// <param name="_bValue">Значение.</param>
		public  void   SetSelectedValueForAllObjects(bool _bValue)
		{
            if (pListObjects == null)
                return;

			for( int iIdx = 0; iIdx < this.pListObjects.Count; iIdx++ )
			{
				if (this.pListObjects[iIdx] != null)
				{
					this.pListObjects[iIdx].Selected = _bValue;
				}
			}
		}

		/// <summary>
		/// Удалить выделенные и/или не выделенные объекты.
		/// </summary>
		/// <param name="_bValue"></param>
		public  void   DeleteAllSelectedValueObjects(bool _bValue)
		{
            if (pListObjects == null)
                return;

			for(int i = 0; i < this.pListObjects.Count; i++)
			{
				if (this.pListObjects[i] != null)
				{
					if (this.pListObjects[i].Selected == _bValue)
					{
						// After RemoveAt the next item moves into slot i.
						this.pListObjects.RemoveAt(i);
						// Decrementing i makes the loop re-check that slot, so adjacent matches
						// are not skipped.
						i--;
					}
				}
			}
		}

		/// <summary>
		/// Отобразить все фигуры объектов списка.
		/// </summary>
		/// <param name="_pGraphics">Графический поток.</param>
		/// <param name="_pOperationAboveCoords">Класс - операции с координатами.</param>
		public void Draw(Graphics _pGraphics, 
		                 COperationAboveCoords _pOperationAboveCoords)
		{
            if (pListObjects == null)
                return;

			for(int i = 0; i < this.pListObjects.Count; i++)
			{
				this.pListObjects[i].Draw(_pGraphics, _pOperationAboveCoords);
			}
		}

		public  void   Draw(Graphics _pGraphics,
		                    COperationAboveCoords _pOperationAboveCoords,
		                    CMapRect _pRectVisible,
		                    bool _bIsTextDraw)
		{
            if (pListObjects == null)
                return;

			for (int i = 0; i < this.pListObjects.Count; i++)
			{
				this.pListObjects[i].Draw(_pGraphics, _pOperationAboveCoords, _pRectVisible, _bIsTextDraw);
			}
		}

		/// <summary>
		/// Очистить список.
		/// </summary>
        public  void   Clear()
        {
            if (pListObjects == null)
                return;

            pListObjects.Clear();
        }

		/// <summary>
		/// Конвертировать в массив байт.
		/// </summary>
		/// <returns></returns>
		public byte[] GetBytes()
		{
			// A null or empty list is written as four zero bytes, a count of 0 that LoadFromBuffer
			// reads back as no objects.
			byte[] bRetByte = new byte[4];

            if (pListObjects == null)
                return bRetByte;

            if (pListObjects.Count < 1)
                return bRetByte;

			bRetByte = System.BitConverter.GetBytes(this.pListObjects.Count);

			byte[][] pbBufferObjects = new byte[this.pListObjects.Count][];

			int iFullLength = 0;

			for(int i = 0; i < this.pListObjects.Count; i++)
			{
				pbBufferObjects[i] = this.pListObjects[i].GetBytes();
				iFullLength += pbBufferObjects[i].Length;
			}

			// Layout is a 4-byte count followed by each object's bytes, back to back in list
			// order.
			byte[] bFullBuffer = new byte[iFullLength + bRetByte.Length];

			bRetByte.CopyTo(bFullBuffer, 0);

			int iOffset = 4;

			for(int i = 0; i < this.pListObjects.Count; i++)
			{
				pbBufferObjects[i].CopyTo(bFullBuffer, iOffset);
				iOffset +=  pbBufferObjects[i].Length;
			}

			return bFullBuffer;
		}

		/// <summary>
		/// Загрузить список объектов из буфера.
		/// </summary>
		/// <param name="_bBuffer">Буфер-источник.</param>
		/// <param name="_iOffset">Стартовый индекс.</param>
		/// <param name="_pFonts">Коллекция описаний шрифтов.</param>
		/// <param name="_pGraphics">Графический контекст.</param>
		/// <param name="_pOAC">Класс операций с координатами.</param>
		/// <param name="_pVersionFileData">Версия данных.</param>
		/// <returns>Длина прочитанных данных.</returns>
		public int LoadFromBuffer(byte[] _bBuffer, int _iOffset, CCollectionFonts _pFonts,
		                          Graphics _pGraphics, COperationAboveCoords _pOAC,
		                          System.Version _pVersionFileData)
		{
			// Loaded objects are merged into the existing contents, not substituted for them.
			if(this.pListObjects == null)
				this.pListObjects = new List<CObjectMap>();

			// смещение по массиву
			int iOffset = _iOffset;
			// получить число объектов в массиве
			int iCountObjects = System.BitConverter.ToInt32(_bBuffer, iOffset);

			iOffset += 4; // смещение на размер integer

			for (int i = 0; i < iCountObjects; i++)
			{
				// вытащить тип объекта
				_e_TypesObjectsMap eType = _e_TypesObjectsMap.Unknown;

				try
				{
					// Casting a byte to the enum does not throw. Only reading past the end of the
					// buffer does, and that returns -1.
					eType = (_e_TypesObjectsMap)_bBuffer[iOffset];
				}
				catch
				{
					return -1;
				}
                iOffset++;

				CObjectMap pObject = null;

				// Type codes other than the ones listed create no object. The offset then stands
				// just after the type byte, and no primitive block is read for that entry.
				switch (eType)
				{
					case _e_TypesObjectsMap.Building:
					case _e_TypesObjectsMap.Building2GIS:
						{
							int iLengthData = 0;
                            CBuildingObject pBuildingObject = CBuildingObject.LoadFromBuffer(_bBuffer, iOffset, _pVersionFileData, out iLengthData);

							if (pBuildingObject != null)
							{
								this.AddObjectInList(pBuildingObject);
								pObject = pBuildingObject; // объект прочитан
							}

							// The offset advances by the reported length even when the parser
							// returned null.
							iOffset += iLengthData;

							break;
						}
                    case _e_TypesObjectsMap.Area:
                    {
                        int iLengthData = 0;
                        CAreaObject pAreaObject = CAreaObject.LoadFromBuffer(_bBuffer, iOffset, _pVersionFileData, out iLengthData);

                        if (pAreaObject != null)
                        {
                            this.AddObjectInList(pAreaObject);
							          	pObject = pAreaObject; // объект прочитан
                        }

                        iOffset += iLengthData;

                        break;
                    }
                    case _e_TypesObjectsMap.TextLabel:
                        {
                            int iLengthData = 0;
                            CTextLabelObject pTextLabelObject = CTextLabelObject.LoadFromBuffer(_bBuffer, iOffset, _pVersionFileData, out iLengthData);

                            if (pTextLabelObject != null)
                            {
                                this.AddObjectInList(pTextLabelObject);
								pObject = pTextLabelObject;
                            }

                            iOffset += iLengthData;

                            break;
                        }
				}

				// если тип прочитан удачно
				if( pObject != null )
				{
                    // получить число графических объектов отображения
                    Int16 iCountDrawObjects = System.BitConverter.ToInt16(_bBuffer, iOffset);

                    iOffset += 2;

                    // *** Цикл по графическим объектам
                    for (int iIdxDrawObject = 0; iIdxDrawObject < iCountDrawObjects; iIdxDrawObject++)
                    {
                        int iLengthData = 0;

						CObjectDrawPrimitive pPrimitive = CObjectDrawPrimitive.LoadFromBuffer
                        (
                            _bBuffer      ,
                            iOffset       ,
                            out iLengthData,
                            _pFonts        ,
                            _pGraphics     ,
                            _pOAC
                        );

                        iOffset += iLengthData;

						if( pPrimitive != null )
						{
							pObject.AddDrawPrimitive( pPrimitive );
						}
					}
				}
			}

			// Returns the number of bytes consumed from _iOffset.
			return iOffset - _iOffset;
		}
		#endregion

	}
}
