/*
 * Keeps the ordered list of layers that belong to one parent map and passes editing, drawing,
 * hit-testing and serialization on to each layer. The list stays null until the first add or load
 * creates it. Layers are found either by ID, using a linear scan that returns the first match, or
 * by list position. Editing methods return an error code instead of throwing. Drawing walks the
 * layers from index 0 upward, while hit-tests walk from the last layer backwards so the most
 * recently added match wins. GetBytes writes a 4-byte layer count followed by each layer's own
 * bytes, and LoadFromBuffer reads that layout back and appends the layers it reads.
 */
using System.Collections.Generic;
using System.Text;
using System;
using SelneRio.CoordinateScale;
using SelneRio.GraphicImplementation;
using SelneRio.ObjectImplementation;
using SelneRio.MathLibrary;


namespace SelneRio
{
    /// <summary>
    /// Класс слоёв карт.
    /// </summary>
    public class CListLayersMap
    {
        #region Константы

        /// <summary>
        /// Название узла со списком слоёв карты.
        /// </summary>
        private const string S_CAPTION_NODE_LIST_LAYERS = "ListLayers";

        #endregion Константы


        #region Поля

        /// <summary>
        /// Список слоёв.
        /// </summary>
        private List<CLayerMap> pListLayers;

        /// <summary>
        /// Указатель на родительский класс карт.
        /// </summary>
        private CMap pParentMap;

        #endregion Поля


        #region Свойства

        /// <summary>
        /// Список слоёв.
        /// </summary>
        public List<CLayerMap> ListLayers
        {
            get
            {
                // Returns the field itself, not a copy, so callers see later changes; it is null
                // until a layer is added or loaded.
                return pListLayers;
            }
        }

        /// <summary>
        /// Количество слоёв в списке.
        /// </summary>
        public int CountLayers
        {
            get
            {
                // A null list means nothing has been added or loaded yet, so it counts as zero
                // layers instead of throwing.
                if (pListLayers == null)
                {
                    return 0;
                }

                return pListLayers.Count;
            }
        }

        #endregion Свойства


        #region Конструкторы

        /// <summary>
        /// Конструктор.
        /// </summary>
        public CListLayersMap(CMap _pParentMap)
        {
            // The list is left null here; the parent map is kept so every layer created or loaded
            // later can be handed it.
            pParentMap = _pParentMap;
        }

        #endregion Конструкторы


        #region Методы

        /// <summary>
        /// Добавить новый слой.
        /// </summary>
        /// <param name="_iID">Идентификатор нового слоя.</param>
        /// <param name="_sCaption">Имя слоя.</param>
        /// <param name="_iScaleVisible">Масштаб отображения слоя.</param>
        public _e_OperationLayerError AddNewLayer(int _iID, string _sCaption, int _iScaleVisible)
        {
            // Only duplicate IDs are refused here; the sign of the ID is not checked.
            if (GetLayerByID(_iID) != null)
            {
                return _e_OperationLayerError.LayerWithThisIDAlreadyExist;
            }

            CLayerMap pLayerMap = new CLayerMap(_iID, _sCaption, pParentMap, _iScaleVisible);

            if (pListLayers == null)
            {
                // The list is created lazily on the first successful add.
                pListLayers = new List<CLayerMap>();
            }

            // New layers go to the end, so they are drawn last and hit-tested first.
            pListLayers.Add(pLayerMap);

            return _e_OperationLayerError.Success;
        }

        /// <summary>
        /// Получить слой по идентификатору.
        /// </summary>
        /// <param name="_iID">Идентификатор слоя.</param>
        public CLayerMap GetLayerByID(int _iID)
        {
            if (pListLayers == null)
            {
                return null;
            }

            // Linear scan in list order; the first layer with a matching ID is returned.
            for (int i = 0; i < pListLayers.Count; i++)
            {
                CLayerMap pLayerMap = pListLayers[i];

                if (pLayerMap.ID == _iID)
                {
                    return pLayerMap;
                }
            }

            return null;
        }

        /// <summary>
        /// Получить слой по номеру в списке.
        /// </summary>
        /// <param name="_iIndex">Номер слоя в списке,</param>
        public CLayerMap GetLayerByIndex(int _iIndex)
        {
            if (pListLayers == null)
            {
                return null;
            }

            // An out-of-range index gives null, the same result as an empty list, so callers
            // cannot tell the two cases apart.
            if (_iIndex < 0 || _iIndex >= pListLayers.Count)
            {
                return null;
            }

            return pListLayers[_iIndex];
        }

        /// <summary>
        /// Удаляет слой.
        /// </summary>
        /// <param name="_iIndex">Номер слоя в списке на удаление.</param>
        public _e_OperationLayerError DeleteLayerByIndex(int _iIndex)
        {
            // A null list and a list with no items both report ListLayersIsEmpty.
            if (pListLayers == null)
            {
                return _e_OperationLayerError.ListLayersIsEmpty;
            }

            if (pListLayers.Count <= 0)
            {
                return _e_OperationLayerError.ListLayersIsEmpty;
            }

            if (_iIndex < 0 || _iIndex >= pListLayers.Count)
            {
                return _e_OperationLayerError.IndexLayersOutOfRange;
            }

            // Later layers shift down by one, so stored indexes go stale: deleting index 1 of 3
            // moves the old index 2 to 1.
            pListLayers.RemoveAt(_iIndex);

            return _e_OperationLayerError.Success;
        }

        /// <summary>
        /// Устанавливает новый идентификатор для слоя.
        /// </summary>
        /// <param name="_iNewID">Новый идентификатор слоя.</param>
        /// <param name="_iOldID">Старый идентификатор слоя.</param>
        public _e_OperationLayerError SetIDLayer(int _iNewID, int _iOldID)
        {
            // Checks run in this order: negative ID, then duplicate, then missing old layer; the
            // first check that fails decides the code.
            if (_iNewID < 0)
            {
                return _e_OperationLayerError.IncorrectIDLayer;
            }

            // Renaming a layer to its own ID finds that same layer here, so SetIDLayer(5, 5) with
            // layer 5 present returns LayerWithThisIDAlreadyExist rather than Success.
            if (GetLayerByID(_iNewID) != null)
            {
                return _e_OperationLayerError.LayerWithThisIDAlreadyExist;
            }

            CLayerMap pLayerMap = GetLayerByID(_iOldID);

            if (pLayerMap == null)
            {
                return _e_OperationLayerError.LayerNotFound;
            }

            pLayerMap.ID = _iNewID;

            return _e_OperationLayerError.Success;
        }

        /// <summary>
        /// Устанавливает новый идентификатор для слоя.
        /// </summary>
        /// <param name="_iIndex">Номер слоя в списке.</param>
        /// <param name="_iNewID">Новый идентификатор слоя.</param>
        public _e_OperationLayerError SetIDLayerByIndex(int _iIndex, int _iNewID)
        {
            // Same checks as SetIDLayer, but the arguments come in a different order: the index
            // first, then the new ID.
            if (_iNewID < 0)
            {
                return _e_OperationLayerError.IncorrectIDLayer;
            }

            if (GetLayerByID(_iNewID) != null)
            {
                return _e_OperationLayerError.LayerWithThisIDAlreadyExist;
            }

            // An out-of-range index or an empty list is reported as LayerNotFound.
            CLayerMap pLayerMap = GetLayerByIndex(_iIndex);

            if (pLayerMap == null)
            {
                return _e_OperationLayerError.LayerNotFound;
            }

            pLayerMap.ID = _iNewID;

            return _e_OperationLayerError.Success;
        }

        /// <summary>
        /// Устанавливает новое имя слою.
        /// </summary>
        /// <param name="_iIndex">Номер слоя в списке.</param>
        /// <param name="_sCaption">Имя слоя.</param>
        public _e_OperationLayerError SetCaptionLayerByIndex(int _iIndex, string _sCaption)
        {
            // The caption is passed to the layer without any check, so null or empty strings are
            // accepted.
            CLayerMap pLayerMap = GetLayerByIndex(_iIndex);

            if (pLayerMap == null)
            {
                return _e_OperationLayerError.LayerNotFound;
            }

            pLayerMap.Caption = _sCaption;

            return _e_OperationLayerError.Success;
        }

        /// <summary>
        /// Устанавливает новое имя слою.
        /// </summary>
        /// <param name="_iID">Идентификатор слоя.</param>
        /// <param name="_sCaption">Имя слоя.</param>
        public _e_OperationLayerError SetCaptionLayer(int _iID, string _sCaption)
        {
            // Looks the layer up by ID, so if IDs repeat, only the first matching layer is
            // renamed.
            CLayerMap pLayerMap = GetLayerByID(_iID);

            if (pLayerMap == null)
            {
                return _e_OperationLayerError.LayerNotFound;
            }

            pLayerMap.Caption = _sCaption;

            return _e_OperationLayerError.Success;
        }

        /// <summary>
        /// Возвращает список выделенных слоёв.
        /// </summary>
        public List<CLayerMap> GetSelectedLayers()
        {
            // Always returns a new non-null list, empty when there are no layers, in the same
            // order as the layers.
            List<CLayerMap> pListLayersRet = new List<CLayerMap>();

            if (pListLayers == null)
            {
                return pListLayersRet;
            }

            for (int i = 0; i < pListLayers.Count; i++)
            {
                if (pListLayers[i].Selected == true)
                {
                    pListLayersRet.Add(pListLayers[i]);
                }
            }

            return pListLayersRet;
        }

        /// <summary>
        /// Выполняет отрисовку объектов в простарнстве карт.
        /// </summary>
        /// <param name="_pGraphics">Поверхность рисования.</param>
        /// <param name="_pOperationAboveCoords">Операции над координатами.</param>
        public void Draw(System.Drawing.Graphics _pGraphics, COperationAboveCoords _pOperationAboveCoords)
        {
            if (pListLayers == null)
            {
                return;
            }

            // Painting goes from index 0 upward, so later layers are drawn over earlier ones.
            for (int i = 0; i < pListLayers.Count; i++)
            {
                pListLayers[i].Draw(_pGraphics, _pOperationAboveCoords, false);
            }
        }

        /// <summary>
        /// Выполняет отрисовку объектов в простарнстве карт.
        /// </summary>
        /// <param name="_pGraphics">Поверхность рисования.</param>
        /// <param name="_pOperationAboveCoords">Операции над координатами.</param>
        /// <param name="_pRectVisible">Прямоугольник видимости.</param>
        /// /// <param name="_bIsTextDraw">Рисовались ли текстовые метки.</param>
        public void Draw(System.Drawing.Graphics _pGraphics, COperationAboveCoords _pOperationAboveCoords, CMapRect _pRectVisible, bool _bIsTextDraw)
        {
            if (pListLayers == null)
            {
                return;
            }

            for (int i = 0; i < pListLayers.Count; i++)
            {
                // The visibility rectangle and text flag are passed unchanged to every layer.
                pListLayers[i].Draw(_pGraphics, _pOperationAboveCoords, _pRectVisible, _bIsTextDraw, false);
            }
        }

        /// <summary>
        /// Возвращает верхний графический примитив.
        /// </summary>
        /// <param name="_pPoint">Точка.</param>
        /// <param name="_pOperationAboveCoords">Операции над координатами.</param>
        public CObjectDrawPrimitive GetUpperPrimitive(CLocalCoordinate _pPoint, COperationAboveCoords _pOperationAboveCoords)
        {
            if (pListLayers == null)
            {
                return null;
            }

            if (pListLayers.Count <= 0)
            {
                return null;
            }

            // Walks from the last layer backwards and stops at the first hit; if layers 0 and 2
            // both have a primitive under the point, layer 2's is returned.
            for (int i = pListLayers.Count - 1; i > -1; i--)
            {
                CObjectDrawPrimitive pRetPrimitive = pListLayers[i].GetUpperPrimitive(_pPoint, _pOperationAboveCoords);

                if (pRetPrimitive != null)
                {
                    return pRetPrimitive;
                }
            }

            return null;
        }

        /// <summary>
        /// Возвращает верхний обект.
        /// </summary>
        /// <param name="_pPoint">Точка.</param>
        /// <param name="_pOperationAboveCoords">Операции над координатами.</param>
        public CObjectMap GetUpperObject(CLocalCoordinate _pPoint, COperationAboveCoords _pOperationAboveCoords)
        {
            if (pListLayers == null)
            {
                return null;
            }

            if (pListLayers.Count <= 0)
            {
                return null;
            }

            // Same top-down rule as GetUpperPrimitive: the highest-index layer with an object
            // under the point wins.
            for (int i = pListLayers.Count - 1; i > -1; i--)
            {
                CObjectMap pRetObject = pListLayers[i].GetUpperObject(_pPoint, _pOperationAboveCoords);

                if (pRetObject != null)
                {
                    return pRetObject;
                }
            }

            return null;
        }

        /// <summary>
        /// Возвращает верхнюю точку.
        /// </summary>
        /// <param name="_pPoint">Точка.</param>
        /// <param name="_pOperationAboveCoords">Операции над координатами.</param>
        public CLocalCoordinate GetUpperPoint(CLocalCoordinate _pPoint, COperationAboveCoords _pOperationAboveCoords)
        {
            if (pListLayers == null)
            {
                return null;
            }

            if (pListLayers.Count <= 0)
            {
                return null;
            }

            // Same top-down rule: the first non-null point from the last layer backwards is
            // returned.
            for (int i = pListLayers.Count - 1; i > -1; i--)
            {
                CLocalCoordinate pRetPoint = pListLayers[i].GetUpperPoint(_pPoint, _pOperationAboveCoords);

                if (pRetPoint != null)
                {
                    return pRetPoint;
                }
            }

            return null;
        }

        /// <summary>
        /// Возвращает объект по его внутреннему идентификатору.
        /// </summary>
        /// <param name="_iID">Внутренний идентификатор объекта.</param>
        public CObjectMap GetObjectByID(int _iID)
        {
            if (pListLayers == null)
            {
                return null;
            }

            // Searches in forward order, unlike the hit-tests, so if several layers hold the given
            // object ID, the lowest-index layer's object is returned.
            for (int i = 0; i < pListLayers.Count; i++)
            {
                CObjectMap pRetObjectMap = pListLayers[i].GetObjectByID(_iID);

                if (pRetObjectMap != null)
                {
                    return pRetObjectMap;
                }
            }

            return null;
        }

        /// <summary>
        /// Возвращает буффер данных класса.
        /// </summary>
        public byte[] GetBytes()
        {
            // Four zero bytes: an empty or null list is written as a count of 0, which
            // LoadFromBuffer reads back as no layers.
            byte[] bBytesComon = new byte[4];

            if (CountLayers < 1)
            {
                return bBytesComon;
            }

            // The count is written as an Int32 in the platform byte order of BitConverter and
            // replaces the zero buffer.
            bBytesComon = BitConverter.GetBytes(CountLayers);

            // Every layer's bytes are gathered first so the total size is known and the result is
            // allocated once.
            byte[][] pListTemp = new byte[CountLayers][];

            int iSumBytes = 0;

            for (int i = 0; i < CountLayers; i++)
            {
                pListTemp[i] = ListLayers[i].GetBytes();
                iSumBytes += pListTemp[i].Length;
            }

            // Example: two layers of 10 and 6 bytes give 4 + 16 = 20 bytes, with layer 0 at offset
            // 4 and layer 1 at offset 14.
            byte[] bBytesRet = new byte[bBytesComon.Length + iSumBytes];

            bBytesComon.CopyTo(bBytesRet, 0);

            int iOffset = bBytesComon.Length;

            for (int i = 0; i < CountLayers; i++)
            {
                pListTemp[i].CopyTo(bBytesRet, iOffset);
                iOffset += pListTemp[i].Length;
            }

            return bBytesRet;
        }

        /// <summary>
        /// Загружает данные в класс по буфферу.
        /// </summary>
        /// <param name="_bBuffer">Буффер даных.</param>
        /// <param name="_iOffset">Смещение в буффере.</param>
        /// <param name="_pVersionFileData">Версия файла данных.</param>
        /// <returns>Количество считанных байт.</returns>
        public int LoadFromBuffer(byte[] _bBuffer, int _iOffset, Version _pVersionFileData)
        {
            int iCurrentOffset = _iOffset;

            // BitConverter throws if fewer than four bytes remain after the offset; that exception
            // is not caught here.
            int iCountLayersLoad = BitConverter.ToInt32(_bBuffer, iCurrentOffset);

            // A count below 0 or above 100 is treated as bad data, returns -1 and leaves the list
            // untouched.
            if (iCountLayersLoad < 0 || iCountLayersLoad > 100)
            {
                return -1;
            }

            iCurrentOffset += 4;

            for (int i = 0; i < iCountLayersLoad; i++)
            {
                int iOffset = 0;

                // The layer reports through iOffset how many bytes it used, and it gets the parent
                // map like layers built by AddNewLayer.
                CLayerMap pLayerLoad = CLayerMap.LoadFromBuffer(_bBuffer, iCurrentOffset, _pVersionFileData, out iOffset, pParentMap);

                if (pLayerLoad == null)
                {
                    // A failure part way through returns -1, but layers already appended during
                    // this call stay in the list.
                    return -1;
                }

                // Moves past this layer's bytes so the next layer starts where this one ended.
                iCurrentOffset += iOffset;

                if (pLayerLoad != null)
                {
                    if (pListLayers == null)
                    {
                        pListLayers = new List<CLayerMap>();
                    }

                    // Appends to any layers already present without clearing them, and does not
                    // check for duplicate IDs as AddNewLayer does.
                    pListLayers.Add(pLayerLoad);
                }
            }

            // Returns the bytes used, including the count: for the 20-byte example above this is
            // 20, whatever the starting offset.
            return iCurrentOffset - _iOffset;
        }

        #endregion Методы
    }
}
