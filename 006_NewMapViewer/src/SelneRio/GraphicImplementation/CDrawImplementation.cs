using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Xml;

using SelneRio.CoordinateScale;

using SelneRio.MathLibrary;

namespace SelneRio.GraphicImplementation {

	#region Class CDrawImplementation

	/// <summary>
	/// Класс реализации библиотеки отрисовки объектов
	/// </summary>
	public class CDrawImplementation : IDisposable {

		#region Private members

		/// <summary>
		/// Stays null until the first add or load. Members check for null before using the list.
		/// </summary>
		private List<CObjectDrawPrimitive> pListGraphPrimitives;

		private CMapRect pBoundsRect = null;
		private CMapRect pMaxRectPolygon = null;

		#endregion

		/// <summary>
		/// Element name written by ConvertDataToXml and required by LoadDataFromXml.
		/// </summary>
		public const String S_CAPTION_NODE = "DrawImplementation";
		
		/// <summary>
		/// Список графических объектов
		/// </summary>
		public List<CObjectDrawPrimitive> ListObjectsDrawImpl { 
			get { return pListGraphPrimitives; } 
		}

		/// <summary>
		/// Количество графических примитивов
		/// </summary>
		public Int32 CountPrimitives {
			get {
				if(pListGraphPrimitives == null) {
					return 0;
				}

				return pListGraphPrimitives.Count;
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public CDrawImplementation() {

		}

    #region Добавление, получение объектов

		/// <summary>
		/// Добавление графического примитива
		/// </summary>
		/// <param name="_pObject">Графический примитив</param>
		/// <returns>true - добавление успешно завершено, false - ошибка добавления</returns>
		public Boolean AddObjectDrawImpl(CObjectDrawPrimitive _pObject) {
			// The list is created on the first add.
			if(pListGraphPrimitives == null) {
				pListGraphPrimitives = new List<CObjectDrawPrimitive>();
			}

			pListGraphPrimitives.Add(_pObject);
			pBoundsRect = null;
			pMaxRectPolygon = null;

			return true;
		}

		/// <summary>
		/// Получить последний графический примитив
		/// </summary>
		/// <returns>Примитив</returns>
		public CObjectDrawPrimitive GetLastObjectPrimitive() {
			if(pListGraphPrimitives == null) {
				return null;
			}

			if(pListGraphPrimitives.Count <= 0) {
				return null;
			}

			return pListGraphPrimitives[pListGraphPrimitives.Count - 1];
		}


		/// <summary>
		/// Получить графический примитив поверх указанной точки
		/// </summary>
		/// <param name="_pPoint">Точка</param>
		/// <param name="_pOperationAboveCoords">Класс операций над координатами</param>
		/// <returns>Графический примитив. Если не найден, то возвращается null</returns>
		public CObjectDrawPrimitive GetUpperPrimitive(CLocalCoordinate _pPoint, COperationAboveCoords _pOperationAboveCoords) {
			if(pListGraphPrimitives == null) {
				return null;
			}

			if(pListGraphPrimitives.Count <= 0) {
				return null;
			}

			// Walks from the end because Draw paints in list order, so the last primitive in the
			// list is the one on top under the cursor.
			for(Int32 i = pListGraphPrimitives.Count - 1; i > -1; i--) {
				if(pListGraphPrimitives[i].IsPointInObject(_pPoint, _pOperationAboveCoords)) {
					return pListGraphPrimitives[i];
				}
			}

			return null;
		}

		/// <summary>
		/// Получить указанную точку графического примитива, поверх выбранной
		/// </summary>
		/// <param name="_pPoint">Точка</param>
		/// <param name="_pOperationAboveCoords">Класс операций над координатами</param>
		/// <returns>Точка графического примитива или null. Если не найдено</returns>
		public CLocalCoordinate GetUpperPoint(CLocalCoordinate _pPoint, COperationAboveCoords _pOperationAboveCoords) {
			if(pListGraphPrimitives == null) {
				return null;
			}

			if(pListGraphPrimitives.Count <= 0) {
				return null;
			}

			CLocalCoordinate pRes = null;
			// Same top-down order: the point comes from the topmost primitive that reports one.
			for(Int32 i = pListGraphPrimitives.Count - 1; i > -1; i--) {
				pRes = pListGraphPrimitives[i].GetUpperPoint(_pPoint, _pOperationAboveCoords);
				if(pRes != null) {
					return pRes;
				}
			}

			return null;
		}

    /// <summary>
    /// Удаление графического примитива
    /// </summary>
    /// <param name="_iIdxPrimitive">Индекс графического примитива</param>
    public void DeletePrimitive(Int32 _iIdxPrimitive) {
      if(pListGraphPrimitives == null) {
        return;
      }

      // Out-of-range indices are ignored without an error.
      if(_iIdxPrimitive < 0 || _iIdxPrimitive >= pListGraphPrimitives.Count) {
        return ;
      }

      pListGraphPrimitives.RemoveAt(_iIdxPrimitive);
      pBoundsRect = null;
      pMaxRectPolygon = null;
    }
    
    #endregion

		/// <summary>
		/// Отрисовка графической реализации
		/// </summary>
		/// <param name="_pGraphics">Графический поток</param>
		/// <param name="_pOperationAboveCoords">Класс операций над координатами</param>
		public void Draw(Graphics _pGraphics, COperationAboveCoords _pOperationAboveCoords) {
			if(pListGraphPrimitives == null) {
				return ;
			}

			for(Int32 i = 0; i < pListGraphPrimitives.Count; i++) {
				pListGraphPrimitives[i].Draw(_pGraphics, _pOperationAboveCoords);
			}
		}

		/// <summary>
		/// Отрисовка графической реализации
		/// </summary>
		/// <param name="_pGraphics">Графический поток</param>
		/// <param name="_pOperationAboveCoords">Класс операций над координатами</param>
		/// <param name="_pRectVisible">Видимый прямоугольник</param>
		public void Draw(Graphics _pGraphics, COperationAboveCoords _pOperationAboveCoords, CMapRect _pRectVisible) {
			if(pListGraphPrimitives == null) {
				return;
			}

			for(Int32 i = 0; i < pListGraphPrimitives.Count; i++) {
				pListGraphPrimitives[i].Draw(_pGraphics, _pOperationAboveCoords, _pRectVisible);
			}
		}		

		/// <summary>
		/// Отрисовка графической реализации
		/// </summary>
		/// <param name="_pGraphics">Графический поток</param>
		/// <param name="_pOperationAboveCoords">Класс операций над координатами</param>
		/// <param name="_pBrush">Кисть</param>
		/// <param name="_pPen">Перо</param>
		/// <returns>true - добавлены графические примитивы, false - нет добавленных графических примитивов</returns>
		public Boolean Draw(Graphics _pGraphics, COperationAboveCoords _pOperationAboveCoords, Brush _pBrush, Pen _pPen) {
			if(pListGraphPrimitives == null) {
				return false;
			}

			// True if at least one primitive reports drawing; every primitive is drawn regardless.
			Boolean bRes = false;
			for (Int32 i = 0; i < pListGraphPrimitives.Count; i++) {
				if (pListGraphPrimitives[i].Draw(_pGraphics, _pOperationAboveCoords, _pBrush, _pPen)) {
					bRes = true;
				}
			}

			return bRes;
		}

		/// <summary>
		/// Отрисовка графической реализации
		/// </summary>
		/// <param name="_pGraphics">Графический поток</param>
		/// <param name="_pOperationAboveCoords">Класс операций над координатами</param>
		/// <param name="_pBrush">Кисть</param>
		/// <param name="_pPen">Перо</param>
		/// <param name="_pRectVisible">Видимый прямоугольник</param>
		public void Draw(Graphics _pGraphics, COperationAboveCoords _pOperationAboveCoords, Brush _pBrush, Pen _pPen, CMapRect _pRectVisible) {
			if(pListGraphPrimitives == null) {
				return;
			}

			for(Int32 i = 0; i < pListGraphPrimitives.Count; i++) {
				pListGraphPrimitives[i].Draw(_pGraphics, _pOperationAboveCoords, _pBrush, _pPen, _pRectVisible);
			}
		}

		/// <summary>
		/// Проверить точку на принадлежность графической реализации
		/// </summary>
		/// <param name="_pPoint">Точка</param>
		/// <returns>Всегда false</returns>
		public Boolean IsPointContains(CGeoCoordinate _pPoint) {
			// Returns false whatever the point.
			return false;
		}

		/// <summary>
		/// Получить прямоугольник, ограничивающий все графические объекты
		/// </summary>
		/// <returns>Прямоугольник или null</returns>
		public CMapRect GetBoundsRect() {
			// Once built, the bounding rectangle is returned as is until the primitives change, without
			// scanning the list again.
			if(pBoundsRect != null) {
				return pBoundsRect;
			}

			if(pListGraphPrimitives == null) {
				return null;
			}

			if(pListGraphPrimitives.Count == 0) {
				return null;
			}

			// Null primitives and primitives without a rectangle are skipped. If none has a
			// rectangle, the result is null and nothing is cached.
			Int32 iArrayFirstNotNull = -1;
			for(Int32 i = 0; i < pListGraphPrimitives.Count; i++) {
				if(pListGraphPrimitives[i] != null && pListGraphPrimitives[i].GetRect() != null) {
					iArrayFirstNotNull = i;
					break;
				}
			}

			if(iArrayFirstNotNull == pListGraphPrimitives.Count || iArrayFirstNotNull < 0) {
				return null;
			}

			CMapRect pRect = pListGraphPrimitives[iArrayFirstNotNull].GetRect();
			Int32 iLeftUpX = pRect.LeftUp.X;
			Int32 iLeftUpY = pRect.LeftUp.Y;
			Int32 iRightDownX = pRect.RightDown.X;
			Int32 iRightDownY = pRect.RightDown.Y;
			for(Int32 i = iArrayFirstNotNull + 1; i < pListGraphPrimitives.Count; i++) {
				if(pListGraphPrimitives[i] != null) {
					pRect = pListGraphPrimitives[i].GetRect();
					if(pRect != null) {
						if(iLeftUpX > pRect.LeftUp.X) {
							iLeftUpX = pRect.LeftUp.X;
						}
						if(iLeftUpY > pRect.LeftUp.Y) {
							iLeftUpY = pRect.LeftUp.Y;
						}
						if(iRightDownX < pRect.RightDown.X) {
							iRightDownX = pRect.RightDown.X;
						}
						if(iRightDownY < pRect.RightDown.Y) {
							iRightDownY = pRect.RightDown.Y;
						}
					}
				}
			}

			// Rectangles (0,0)-(10,5) and (-3,2)-(4,20) give (-3,0)-(10,20).
			pBoundsRect = new CMapRect(iLeftUpX, iLeftUpY, iRightDownX, iRightDownY);

			return pBoundsRect;
		}

		/// <summary>
		/// Получить прямоугольник, ограничивающий максимальный полигон
		/// </summary>
		/// <returns>Прямоугольник или null</returns>
		public CMapRect GetMaxRectPolygon() {
			// Once found, the same rectangle is returned until the primitives change.
			if(pMaxRectPolygon != null) {
				return pMaxRectPolygon;
			}

			if(pListGraphPrimitives == null) {
				return null;
			}

			if(pListGraphPrimitives.Count == 0) {
				return null;
			}

			Int32 iArrayFirstNotNull = -1;
			for(Int32 i = 0; i < pListGraphPrimitives.Count; i++) {
				if(pListGraphPrimitives[i] != null && pListGraphPrimitives[i].GetRect() != null) {
					iArrayFirstNotNull = i;
					break;
				}
			}

			if(iArrayFirstNotNull == pListGraphPrimitives.Count || iArrayFirstNotNull < 0) {
				return null;
			}

			CMapRect pRectMax = pListGraphPrimitives[iArrayFirstNotNull].GetRect();
			CMapRect pRectRes = pRectMax;
			// Area is Height times Width. A later 15x15 rectangle (225) replaces an earlier 10x20
			// one (200); on equal areas the earlier primitive is kept.
			Int32 iMaxArea = pRectMax.Height * pRectMax.Width;
			Int32 iTempArea = iMaxArea;
			CMapRect pRectTemp = null;
			for(Int32 i = iArrayFirstNotNull + 1; i < pListGraphPrimitives.Count; i++) {
				if(pListGraphPrimitives[i] != null) {
					pRectTemp = pListGraphPrimitives[i].GetRect();
					if(pRectTemp != null) {
						iTempArea = pRectTemp.Height * pRectTemp.Width;
						if(iTempArea > iMaxArea) {
							iMaxArea = iTempArea;
							pRectRes = pRectTemp;
						}
					}
				}
			}

			// Stores the rectangle object returned by GetRect; no new rectangle is built.
			pMaxRectPolygon = pRectRes;

			return pRectRes;
		}

		/// <summary>
		/// Координата центра графической реализации
		/// </summary>
		/// <returns>Координата или null, если не определена</returns>
		public CLocalCoordinate GetCenter() {
			if(pListGraphPrimitives == null) {
				return null;
			}

			if(pListGraphPrimitives.Count == 0) {
				return null;
			}

			// Primitives without a rectangle are skipped; if none has one, the centre is not defined.
			Int32 iArrayFirstNotNull = pListGraphPrimitives.FindIndex(pPrimitive => pPrimitive.GetRect() != null);
			if(iArrayFirstNotNull < 0) {
				return null;
			}

			CMapRect pRectTemp = pListGraphPrimitives[iArrayFirstNotNull].GetRect();
			Int32 iMinX = pRectTemp.LeftUp.X;
			Int32 iMinY = pRectTemp.LeftUp.Y;
			Int32 iMaxX = pRectTemp.RightDown.X;
			Int32 iMaxY = pRectTemp.RightDown.Y;
			CMapRect pRectMax;
			for(Int32 i = iArrayFirstNotNull + 1; i < pListGraphPrimitives.Count; i++) {
				pRectMax = pListGraphPrimitives[i].GetRect();
				if(pRectMax == null) {
					continue;
				}
				if(iMinX > pRectMax.LeftUp.X) {
					iMinX = pRectMax.LeftUp.X;
				}
				if(iMinY > pRectMax.LeftUp.Y) {
					iMinY = pRectMax.LeftUp.Y;
				}
				if(iMaxX < pRectMax.RightDown.X) {
					iMaxX = pRectMax.RightDown.X;
				}
				if(iMaxY < pRectMax.RightDown.Y) {
					iMaxY = pRectMax.RightDown.Y;
				}
			}

			// Centre of the bounding box of all primitives, rounded by Convert.ToInt32, which
			// rounds halves to even. For x from 10 to 15, 12.5 gives 12; for y from 20 to 31, 25.5
			// gives 26.
			return new CLocalCoordinate(Convert.ToInt32((iMinX + iMaxX)/2f), Convert.ToInt32((iMinY + iMaxY)/2f));
		}

		#region Xml conversion

		/// <summary>
		/// Convert data to Xml
		/// </summary>
		/// <param name="_xmlDoc">XmlDocument, want to convert</param>
		/// <returns>Root element in Xml</returns>
		public XmlNode ConvertDataToXml(XmlDocument _xmlDoc) {
			XmlNode pRootNode = _xmlDoc.CreateNode(XmlNodeType.Element, S_CAPTION_NODE, null);

			if(pListGraphPrimitives == null) {
				return pRootNode;
			}

			if(pListGraphPrimitives.Count <= 0) {
				return pRootNode;
			}
			
			// Child nodes follow list order, and LoadDataFromXml appends them in the same order,
			// so drawing order survives a round trip.
			for(Int32 i = 0; i < pListGraphPrimitives.Count; i++) {
				XmlNode pNodePrimitive = pListGraphPrimitives[i].ConvertDataToXml(_xmlDoc);
				pRootNode.AppendChild(pNodePrimitive);
			}

			return pRootNode;
		}

		/// <summary>
		/// Load data from Xml elment
		/// </summary>
		/// <param name="_xmlNode">Xml element, data want to load from</param>
		/// <returns>true - success operation, false - error operation</returns>
		public Boolean LoadDataFromXml(XmlNode _xmlNode) {
			// The list is emptied before the node is checked. Any return, including false,
			// therefore leaves only the primitives loaded by this call.
			if(pListGraphPrimitives != null) {
				pListGraphPrimitives.Clear();
			}
			else {
				pListGraphPrimitives = new List<CObjectDrawPrimitive>();
			}

			pBoundsRect = null;
			pMaxRectPolygon = null;

			// A null node counts as an empty set and succeeds.
			if(_xmlNode == null) {
				return true;
			}

			if(_xmlNode.Name != S_CAPTION_NODE) {
				return false;
			}

			if(_xmlNode.ChildNodes == null) {
				return true;
			}

			if(_xmlNode.ChildNodes.Count <= 0) {
				return true;
			}

			// Loading stops at the first child that fails, and the primitives read before it stay
			// in the list. Any type other than Line, Polygon, Polyline or Rectangle ends the load
			// with false. This includes Unknown from a bad header.
			for(Int32 i = 0; i < _xmlNode.ChildNodes.Count; i++) {
				Int32 iID = 0;
				_e_TypeDrawPrimitive eTypePrimitive = CObjectDrawPrimitive.GetDataFromXmlNode(_xmlNode.ChildNodes[i], out iID);
				switch(eTypePrimitive) {
					case _e_TypeDrawPrimitive.Line: {
						CObjectDrawPrimitiveLine pLine = CObjectDrawPrimitiveLine.GetDataFromXmlNode(_xmlNode.ChildNodes[i]);
						if(pLine == null) {
							return false;
						}
						pListGraphPrimitives.Add(pLine);
						break;
					}

					case _e_TypeDrawPrimitive.Polygon: {
						CObjectDrawPrimitivePolygon pPolygon = CObjectDrawPrimitivePolygon.GetDataFromXmlNode(_xmlNode.ChildNodes[i]);
						if(pPolygon == null) {
							return false;
						}
						pListGraphPrimitives.Add(pPolygon);
						break;
					}

					case _e_TypeDrawPrimitive.Polyline: {
						CObjectDrawPrimitivePolyline pPolyline = CObjectDrawPrimitivePolyline.GetDataFromXmlNode(_xmlNode.ChildNodes[i]);
						if(pPolyline == null) {
							return false;
						}
						pListGraphPrimitives.Add(pPolyline);
						break;
					}

					case _e_TypeDrawPrimitive.Rectangle: {
						CObjectDrawPrimitiveRectangle pRectangle = CObjectDrawPrimitiveRectangle.GetDataFromXmlNode(_xmlNode.ChildNodes[i]);
						if(pRectangle == null) {
							return false;
						}
						pListGraphPrimitives.Add(pRectangle);
						break;
					}
					default:
						return false;
				}
			}

			return true;
		}

		#endregion

		#region Binary storage

		/// <summary>
		/// Получить байты с информацией об объекте
		/// </summary>
		/// <returns>Массив байт</returns>
		public Byte[] GetBytes() {
			if(pListGraphPrimitives == null) {
				// An empty or absent list still yields the two-byte header, which reads as count
				// 0.
				return new Byte[2];
			}

			if(pListGraphPrimitives.Count < 1) {
				return new Byte[2];
			}

			// Each primitive is serialized once and the buffer is reused in the copy loop, so the
			// total length is known before allocating.
			Byte[][] bPrimitiveBuffers = new Byte[pListGraphPrimitives.Count][];
			Int32 iBufferLenght = 2;
			for (Int32 i = 0; i < pListGraphPrimitives.Count; i++) {
				bPrimitiveBuffers[i] = pListGraphPrimitives[i].GetBytes();
				iBufferLenght += bPrimitiveBuffers[i].Length;
			}

			Byte[] bRes = new Byte[iBufferLenght];
			// Layout: a two-byte primitive count (Int16, BitConverter byte order) followed by each
			// primitive's own bytes back to back. For three primitives of 10, 12 and 20 bytes the
			// buffer is 44 bytes long, and the primitives start at offsets 2, 12 and 24.
			BitConverter.GetBytes((Int16)pListGraphPrimitives.Count).CopyTo(bRes, 0);
			Int32 iStartFill = 2;
			for(Int32 i = 0; i < pListGraphPrimitives.Count; i++) {
				bPrimitiveBuffers[i].CopyTo(bRes, iStartFill);
				iStartFill += bPrimitiveBuffers[i].Length;
			}

			return bRes;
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
			if(!this.bDisposed) {
				if(_bDisposing) {
					// Each primitive is disposed; the list itself keeps its entries.
					if(pListGraphPrimitives != null) {
						foreach(CObjectDrawPrimitive pPrimitive in pListGraphPrimitives) {
							pPrimitive.Dispose();
						}
					}
				}

				bDisposed = true;
			}
		}

		#endregion
	}

	#endregion
}
