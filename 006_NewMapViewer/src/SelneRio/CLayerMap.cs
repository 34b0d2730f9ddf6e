using System;
using System.Collections.Generic;
using System.Text;
using SelneRio.ObjectImplementation;
using SelneRio.ConvertLibrary;
using System.Drawing;
using SelneRio.MathLibrary;
using SelneRio.GraphicImplementation;
using SelneRio.CoordinateScale;

namespace SelneRio
{
    /// <summary>
    /// класс описывает слой карты (прокладка)
    /// </summary>
    public class CLayerMap
    {
        #region константы

        /// <summary>
        /// заголовок XML - ветви хранящей данные о слое
        /// </summary>
        private const string S_CAPTION_NODE_LAYER = @"Layer";
        /// <summary>
        /// название атрибута слоя отвечающего за имя
        /// </summary>
        private const string S_NAME_LAYER = @"Name";
        /// <summary>
        /// название атрибута слоя отвечающего за ID
        /// </summary>
        private const string S_ID_LAYER = @"ID";
        /// <summary>
        /// название атрибута слоя отвечающего за масштаб видимости
        /// </summary>
        private const string S_VISIBLE_SCALE = @"VisibleScale";

        #endregion константы

        #region цвета

        /// <summary>
        /// флаг того, что слой является выбранным (можно щелкать по любым объектам)
        /// </summary>
        private Boolean bSelected = false;

        #endregion цвета

        /// <summary>
        /// Границы слоя 
        /// </summary>
        public CMapRect Bounds
        {
            get { return pBounds; }
            set { pBounds = value; }
        }

        /// <summary>
        /// массив объектов слоя
        /// </summary>
        private CListObjectsMap pObjects = new CListObjectsMap();

        /// <summary>
        /// идентификатор слоя (уникальный)
        /// </summary>
        private Int32 iID = -1;
        /// <summary>
        /// уникальный идентификатор слоя
        /// </summary>
        public Int32 ID
        {
            get { return iID; }
            set { iID = value; }
        }

        /// <summary>
        /// надпись на слое
        /// </summary>
        private String sCaption = @"";
        /// <summary>
        /// надпись на слое
        /// </summary>
        public String Caption
        {
            get { return sCaption; }
            // Blank or whitespace-only captions are ignored and the old caption is kept; a null
            // value throws.
            set
            {
                if (value.Trim().Length > 0)
                {
                    sCaption = value;
                }
            }
        }

        /// <summary>
        /// видимость слоя
        /// </summary>
        private Boolean bVisible = true;
        /// <summary>
        /// видимость слоя
        /// </summary>
        public Boolean Visible
        {
            get { return bVisible; }
        }

        /// <summary>
        /// флаг того, что слой является выбранным (можно щелкать по любым объектам)
        /// </summary>
        public Boolean Selected
        {
            get { return bSelected; }
            set { bSelected = value; }
        }

        /// <summary>
        /// возвращает массив объектов закрепленных за слоем
        /// </summary>
        public CListObjectsMap Objects
        {
            get { return pObjects; }
        }

        /// <summary>
        /// масштаб, выше которого слой перестает быть видимым
        /// </summary>
        private Int32 iScaleVisible = 1000;

        /// <summary>
        /// масштаб, выше которого слой перестает быть видимым
        /// </summary>
        public Int32 ScaleVisible
        {
            get { return iScaleVisible; }
            set { iScaleVisible = value; }
        }

        /// <summary>
        /// кол-во ячеек по горизонтали
        /// </summary>
        private Int32 iCountColsGridLayer = 50;
        /// <summary>
        /// кол-во ячеек по вертикали
        /// </summary>
        private Int32 iCountRowsGridLayer = 50;
        /// <summary>
        /// ширина ячейки сетки
        /// </summary>
        private Int32 iWidthColGridLayer;
        /// <summary>
        /// высота ячейки сетки
        /// </summary>
        private Int32 iHeightRowGridLayer;
        /// <summary>
        /// границы слоя
        /// </summary>
        private CMapRect pBounds = CMapRect.Empty;

        /// <summary>
        /// карта-владелец слоя
        /// </summary>
        private CMap pParentMap;

        /// <summary>
        /// дерево для ограничения области поиска
        /// </summary>
        private CMapTree pTree;

        /// <summary>
        /// конструктор для слоя
        /// </summary>
        public CLayerMap(Int32 _iID, String _sCaption, CMap _pParentMap, Int32 _iScaleVisible)
        {
            pParentMap = _pParentMap;
            sCaption = _sCaption;
            iID = _iID;
            iScaleVisible = _iScaleVisible;     
        }

        /// <summary>
        /// вычисление границ текущего слоя
        /// </summary>
        /// <returns>границы слоя</returns>
        public CMapRect GetBounds()
        {
            if (pBounds != null && !pBounds.IsEmpty())
            {
                return pBounds;
            }
            if (pObjects == null)
            {
                return null;
            }
            if (pObjects.Count < 1)
            {
                return null;
            }
            // ищем первый существующий объект
            Int32 iIndexFirstValidObject = -1;
            for (Int32 i = 0; i < pObjects.Count; i++)
            {
                if (pObjects.ListObjects[i] != null && 
                    pObjects.ListObjects[i].GetBoundsRect() != null)
                {
                    iIndexFirstValidObject = i;
                    break;
                }
            }
            // проверка правильности индекса 
            if (iIndexFirstValidObject == -1)
            {
                // нет объектов для вычисления границ
                return null;
            }
            CMapRect pBoundsObject = pObjects.ListObjects[iIndexFirstValidObject].GetBoundsRect();
            Int32 iMinX = pBoundsObject.MinX;
            Int32 iMinY = pBoundsObject.MinY;
            Int32 iMaxX = pBoundsObject.MaxX;
            Int32 iMaxY = pBoundsObject.MaxY;
            for (Int32 i = iIndexFirstValidObject + 1; i < pObjects.Count; i++)
            {
                if (pObjects.ListObjects[i] != null)
                {
                    pBoundsObject = pObjects.ListObjects[i].GetBoundsRect();
                    if (pBoundsObject != null)
                    {
                        if (iMinX > pBoundsObject.MinX)
                        {
                            iMinX = pBoundsObject.MinX;
                        }
                        if (iMinY > pBoundsObject.MinY)
                        {
                            iMinY = pBoundsObject.MinY;
                        }
                        if (iMaxX < pBoundsObject.MaxX)
                        {
                            iMaxX = pBoundsObject.MaxX;
                        }
                        if (iMaxY < pBoundsObject.MaxY)
                        {
                            iMaxY = pBoundsObject.MaxY;
                        }
                    }
                }
            }
            pBounds = new CMapRect(iMinX, iMinY, iMaxX, iMaxY);
            return pBounds;
        }

        /// <summary>
        /// отрисовать объекты слоя (линейный метод отрисовки)
        /// </summary>
        /// <param name="_pGraphics">графическая подложка для отрисовки</param>
        /// <param name="_pOperationAboveCoords">текущий визульный центр карты</param>
        public void Draw(Graphics _pGraphics, COperationAboveCoords _pOperationAboveCoords, Boolean _bIsLinearDrawing)
        {
            if (!Visible)
            {
                return;
            }
            // A negative ScaleVisible turns the scale limit off, so the layer is drawn at any
            // scale.
            if ((_pOperationAboveCoords.ScaleLocal_Screen > iScaleVisible) && (iScaleVisible > -1))
            {
                return;
            }
            // The tree path draws nothing until RefreshTree or LoadFromBuffer has built pTree.
            if (_bIsLinearDrawing)
            {
                if (pObjects == null)
                {
                    return;
                }
                pObjects.Draw(_pGraphics, _pOperationAboveCoords);         
            }
            else
            {
                if (pTree != null)
                {
                    pTree.Draw(_pGraphics, _pOperationAboveCoords);
                }
            }
        }

        /// <summary>
        /// отрисовать объекты слоя (линейный метод отрисовки)
        /// </summary>
        /// <param name="_pGraphics">графическая подложка для отрисовки</param>
        /// <param name="_pOperationAboveCoords">текущий визульный центр карты</param>
        /// <param name="_pRectVisible">видимая область карты в локальных координатах</param>
        /// <param name="_bIsTextDraw">отрисовывать подписи или нет (для более быстрой отрисовки)</param>
        public void Draw(Graphics _pGraphics, COperationAboveCoords _pOperationAboveCoords, CMapRect _pRectVisible, Boolean _bIsTextDraw, Boolean _bIsLinearDrawing)
        {
            if (!Visible)
            {
                return;
            }
            if ((_pOperationAboveCoords.ScaleLocal_Screen > iScaleVisible) && (iScaleVisible > -1))
            {
                return;
            }
            if (_bIsLinearDrawing)
            {
                if (pObjects == null)
                {
                    return;
                }
                pObjects.Draw(_pGraphics, _pOperationAboveCoords, _pRectVisible, _bIsTextDraw);
            }
            else
            {
                if (pTree != null)
                {
                    pTree.Draw(_pGraphics, _pOperationAboveCoords, _pRectVisible, _bIsTextDraw);
                }
            }
        }

        /// <summary>
        /// добавление объекта к слою
        /// </summary>
        /// <param name="_pObject">добавляемый объект</param>
        /// <param name="_bIsRefreshTree">признак того,
        /// что необходимо обновить дерево деления плоскости (после добавления объекта)</param>
        /// <param name="_iCountLevels">кол-во уровней вложенности</param>
        public _e_OperationObjectsError AddObject(CObjectMap _pObject, Boolean _bIsRefreshTree, Int32 _iCountLevels)
        {
            if (pObjects == null)
            {
                pObjects = new CListObjectsMap();
            }
            _e_OperationObjectsError eAddResult = pObjects.AddObject(_pObject);
            if (_bIsRefreshTree)
            {
                pBounds = CMapRect.Empty;
                GetBounds();
                RefreshTree(_iCountLevels);
            }
            return eAddResult;
        }

        /// <summary>
        /// удалить объекта из слоя
        /// </summary>
        /// <param name="_pObject">объект который нужно удалить</param>
        /// <param name="_bIsRefreshTree">признак того,
        ///  что необходимо обновить дерево деления плоскости (после добавления объекта)</param>
        /// <param name="_iCountLevels">кол-во уровней вложенности</param>
        public _e_OperationObjectsError DelObject(CObjectMap _pObject, Boolean _bIsRefreshTree, Int32 _iCountLevels)
        {
            if (pObjects == null)
            {
                return _e_OperationObjectsError.ListObjectsIsEmpty;
            }
            _e_OperationObjectsError eOperationObjectsError = pObjects.DelObject(_pObject);
            if (_bIsRefreshTree)
            {
                RefreshTree(_iCountLevels);
            }
            return eOperationObjectsError;
        }

        /// <summary>
        /// удалить объект по его индексу
        /// </summary>
        /// <param name="_iIndex">индекс удаляемого объекта</param>
        /// <param name="_bIsRefreshTree">признак того,
        /// что необходимо обновить дерево деления плоскости (после добавления объекта)</param>
        public _e_OperationObjectsError DelObject(Int32 _iIndex, Boolean _bIsRefreshTree, Int32 _iCountLevels)
        {
            if (pObjects == null)
            {
                return _e_OperationObjectsError.ListObjectsIsEmpty;
            }
            _e_OperationObjectsError eOperationObjectsError = pObjects.DelObject(_iIndex);
            if (_bIsRefreshTree)
            {
                RefreshTree(_iCountLevels);
            }
            return eOperationObjectsError;
        }

        /// <summary>
        /// очистить слой (удалить все объекты)
        /// </summary>
        /// <param name="_bIsRefreshTree">признак того,
        ///  что необходимо обновить дерево деления плоскости (после добавления объекта)</param>
        /// <param name="_iCountLevels">кол-во уровней вложенности</param>
        public void Clear(Boolean _bIsRefreshTree, Int32 _iCountLevels)
        {
            if (pObjects != null)
            {
                pObjects.Clear();
            }
            // The tree is rebuilt only when asked; otherwise tree-based drawing still shows the
            // objects that were cleared.
            if (_bIsRefreshTree)
            {
                RefreshTree(_iCountLevels);
            }
        }

        /// <summary>
        /// получение объекта из слоя по порядковому номеру в слое
        /// </summary>
        /// <param name="_iIndex">порядковый номер объекта в списке</param>
        /// <returns>объект карты</returns>
        public CObjectMap GetObjectByIndex(Int32 _iIndex)
        {
            // Unlike the other lookups, this does not check pObjects for null.
            return pObjects.GetObjectByIndex(_iIndex);
        }

        /// <summary>
        /// получение порядкового номера объекта из коллекции
        /// </summary>
        /// <param name="_pIndex">объект из слоя</param>
        /// <returns>порядковый номер объекта</returns>
        public Int32 IndexOfMapObject(CObjectMap _pObjectMap)
        {
            if (pObjects == null)
            {
                return -1;
            }
            if (pObjects.ListObjects == null)
            {
                return -1;
            }
            return pObjects.ListObjects.IndexOf(_pObjectMap);
        }

        /// <summary>
        /// возвращает объект в данной точке(данный объект должен быть замыкаемым
        /// для корректного поиска, т.е. задавать площадь interfaces IDrawByPoints)
        /// </summary>
        /// <param name="_pPoint">точка</param>
        /// <param name="_pOperationAboveCoords">
        ///  описывает визульный центр и масштаб отображения</param>
        /// <returns></returns>
        public CObjectMap GetUpperObject(CLocalCoordinate _pPoint, COperationAboveCoords _pOperationAboveCoords)
        {
            // объекта нет
            if (pObjects == null)
            {
                return null;
            }
            // слой отключен
            if (_pOperationAboveCoords.ScaleLocal_Screen > iScaleVisible && iScaleVisible > 0)
            {
                return null;
            }
            // линейный поиск
            return pObjects.GetUpperObject(_pPoint, _pOperationAboveCoords);
        }

        /// <summary>
        /// возвращает примитив под координатами
        /// </summary>
        /// <param name="_pPoint"></param>
        /// <param name="_pOperationAboveCoords"></param>
        /// <returns></returns>
        public CObjectDrawPrimitive GetUpperPrimitive(CLocalCoordinate _pPoint, COperationAboveCoords _pOperationAboveCoords)
        {
            // объекта нет
            if (pObjects == null)
            {
                return null;
            }
            return pObjects.GetUpperPrimitive(_pPoint, _pOperationAboveCoords);
        }

        /// <summary>
        /// возвращает геометрическую точку под курсором
        /// </summary>
        /// <param name="_pPoint">координаты курсора</param>
        /// <param name="_pOperationAboveCoords">
        ///  описывает визульный центр и масштаб отображения</param>
        /// <returns>НАйденная точка</returns>
        public CLocalCoordinate GetUpperPoint(CLocalCoordinate _pPoint, COperationAboveCoords _pOperationAboveCoords)
        {
            // объекта нет
            if (pObjects == null)
            {
                return null;
            }
            return pObjects.GetUpperPoint(_pPoint, _pOperationAboveCoords);
        }

        /// <summary>
        /// возвращает выбранный объект по его id
        /// </summary>
        /// <param name="_iID">id объекта</param>
        /// <returns></returns>
        public CObjectMap GetObjectByID(Int64 _iID)
        {
            if (pObjects == null)
            {
                return null;
            }
            return pObjects.GetObjectByID(_iID);
        }

        /// <summary>
        /// устанавливаем выделенность всем объектам слоя
        /// </summary>
        /// <param name="_bValue">значение для восстановления</param>
        public void SetSelectedValueForAllObjects(Boolean _bValue)
        {
            if (pObjects == null)
            {
                return;
            }
            pObjects.SetSelectedValueForAllObjects(_bValue);
        }

        /// <summary>
        /// восстановить значения выделенности (Selected) всем объектам в слое
        /// </summary>
        /// <param name="_bValue">устанавливаемое значение</param>
        /// <param name="_bIsRefreshTree">признак того,
        /// что необходимо обновить дерево деления плоскости (после добавления объекта)</param>
        public void DeleteAllSelectedValueObjects(Boolean _bValue, Boolean _bIsRefreshTree, Int32 _iCountLevels)
        {
            if (pObjects == null)
            {
                return;
            }
            pObjects.DeleteAllSelectedValueObjects(_bValue);
            if (_bIsRefreshTree)
            {
                RefreshTree(_iCountLevels);
            }
        }

        /// <summary>
        /// обновить дерево объектов и отрисовать слои
        /// </summary>
        public void RefreshTree(Int32 _iCountLevels)
        {
            // Built from the cached pBounds, not from GetBounds, so the bounds must already be set
            // or the tree is built over an empty rectangle.
            pTree = new CMapTree(pBounds, _iCountLevels, this);
        }
        
        #region методы сохранения и загрузки слоя в/из массива байтов

        /// <summary>
        /// сохранить информацию о слое в виде массива байтов
        /// </summary>
        /// <returns>блок байтов</returns>
        public Byte[] GetBytes()
        {
            Byte[] _bBufferID = BitConverter.GetBytes(iID);
            Byte[] _bBufferCaption = CBufferConvert.GetBytesStringWithLength(sCaption);
            Byte[] _bBufferScaleVisible = BitConverter.GetBytes(iScaleVisible);
            Byte[] _bBufferObjects = Objects.GetBytes();
            Byte[] _bReturn = new Byte[_bBufferID.Length + _bBufferCaption.Length + _bBufferScaleVisible.Length + _bBufferObjects.Length];
            _bBufferID.CopyTo(_bReturn, 0);
            _bBufferCaption.CopyTo(_bReturn, _bBufferID.Length);
            _bBufferScaleVisible.CopyTo(_bReturn, _bBufferID.Length + _bBufferCaption.Length);
            _bBufferObjects.CopyTo(_bReturn, _bBufferID.Length + _bBufferCaption.Length + _bBufferScaleVisible.Length);
            return _bReturn;
        }

        /// <summary>
        /// загрузить слой из массива байтов
        /// </summary>
        /// <param name="_bBuffer">массив данных</param>
        /// <param name="_iOffset">сдвиг в массиве данных</param>
        /// <param name="_iLengthLoadedData">длина загруженных данных</param>
        /// <returns>экземпляр класса - слой</returns>
        public static CLayerMap LoadFromBuffer(Byte[] _bBuffer, Int32 _iOffset, 
            Version _pVersionFileData, out Int32 _iLengthLoadedData, CMap _pParentMap)
        {
            try
            {
                Int32 iTmpOffset = _iOffset;
                Int32 iID = BitConverter.ToInt32(_bBuffer, iTmpOffset);
                iTmpOffset += 4;
                String sCaption;
                Byte byLengthCaption;
                sCaption = CBufferConvert.GetStringFromBuffer(_bBuffer, iTmpOffset, out byLengthCaption);
                // The caption takes a one-byte length prefix plus its text, so captions are
                // limited to 255 bytes.
                iTmpOffset += byLengthCaption + 1;
                Int32 iScaleVisible = BitConverter.ToInt32(_bBuffer, iTmpOffset);
                iTmpOffset += 4;
                CLayerMap pReturn = new CLayerMap(iID, sCaption, _pParentMap, iScaleVisible);
                Int32 iLengthLoadedDataObjects = 0;
                // A temporary Graphics from the map control is needed so objects can measure text
                // while loading; it is disposed right after.
                Graphics _pGraphics = _pParentMap.ControlDrawMap.CreateGraphics();
                iLengthLoadedDataObjects = pReturn.pObjects.LoadFromBuffer(_bBuffer, iTmpOffset,
                    _pParentMap.CollectionFonts, _pGraphics, 
                    _pParentMap.OperationAboveCoords, _pVersionFileData);
                _pGraphics.Dispose();
                // A negative length from the object loader means the load failed, so null is
                // returned with a length of 0.
                if (iLengthLoadedDataObjects < 0)
                {
                    _iLengthLoadedData = 0;
                    return null;
                }
                // 9 is the two 4-byte integers plus the caption's one-byte length prefix; for
                // example, a 5-byte caption and 100 object bytes give 114.
                _iLengthLoadedData = iLengthLoadedDataObjects + byLengthCaption + 9;
                // The tree is built with 5 levels over the bounds worked out from the objects, so
                // tree-based drawing works straight after loading.
                pReturn.pTree = new CMapTree(pReturn.GetBounds(), 5, pReturn);
                return pReturn;
            }
            catch
            {
                _iLengthLoadedData = 0;
                return null;
            }
        }

        #endregion методы сохранения и загрузки слоя в/из массива байтов
    }
}
