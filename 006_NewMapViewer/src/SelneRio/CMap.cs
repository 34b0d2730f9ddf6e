/*
 * Holds one loaded map for a WinForms control: its layers, transport network, address catalogue,
 * organizations and advertising lists, plus the current scale and visible region. The static
 * OpenMap does the loading. It reads a map file, drops a plain header and banner block, and
 * decrypts the remaining body with Rijndael. It then checks a 16-bit checksum and parses header,
 * fonts, layers, addresses, organizations and the transport network in a fixed order. Every view
 * change (scale, centre, screen origin O4_3) goes through the shared COperationAboveCoords
 * instance and is followed by RefreshVisibleRect, which rebuilds the local visible rectangle that
 * drawing and clamping read. When the cache flag is set, centring and fitting also compute a
 * geographic rectangle for the openstreet tiles, and subscribers learn of changes through
 * evChangeScale, evChangeO4_3 and the static loading-step event.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Cryptography;

using SelneRio.ObjectImplementation;
using SelneRio.GraphicImplementation;
using SelneRio.CoordinateScale;
using SelneRio.ConvertLibrary;
using SelneRio.MathLibrary;
using SelneRio.TransportNet;
using SelneRio.OrganizationList;
using SelneRio.AddressList;
using SelneRio.Collections.TextFonts;
using SelneRio.Advertising;
using CacheHandling;
using SysaZa.Map.RouteFinder;

/// <summary>
/// Класс карты.
/// </summary>
namespace SelneRio
{
    /// <summary>
    /// Класс карты, описывающий карту с информационными объектами GIS.
    /// </summary>
    public class CMap
    {
        //======== Описание событий ========
        /// <summary>
        /// Делегат события изменения масштаба карты.
        /// </summary>
        /// <param name="_dScale">Новый масштаб.</param>
        public delegate void OnChangeScaleHandle(double _dScale);
        /// <summary>
        /// Событие изменения масштаба карты.
        /// </summary>
        public event OnChangeScaleHandle evChangeScale;
        /// <summary>
        /// Делегат события изменения координат местной СК карты, в центре экрана.
        /// </summary>
        /// <param name="_pLocalO4_3">Координаты местной СК карты, в центре экрана.</param>
        public delegate void OnChangeO4_3(CLocalCoordinate _pLocalO4_3);
        /// <summary>
        /// Событие изменения координат местной СК карты, в центре экрана.
        /// </summary>
        public event OnChangeO4_3 evChangeO4_3;
        /// <summary>
        /// Делегат события изменения состояния процесса загрузки карты.
        /// </summary>
        /// <param name="_eTypeStepLoadingMap">Текущий шаг процесса загрузки карты.</param>
        public delegate void OnChangeStepLoadingMapHandle(_e_TypeStepLoadingMap _eTypeStepLoadingMap);
        /// <summary>
        /// Событие изменения состояния процесса загрузки карты.
        /// </summary>
        public static event OnChangeStepLoadingMapHandle OnChangeStepLoadingMap;
        /// <summary>
        /// Делегат события стартового показа баннеров.
        /// </summary>
        /// <param name="_pBaners">Список баннеров</param>
        public delegate void OnLoadedStartAdvertisingHandle(List<CBaner> _pBaners);
        /// <summary>
        /// Событие стартового показа баннеров.
        /// </summary>
        public static event OnLoadedStartAdvertisingHandle OnLoadedStartAdvertising;
        //------------------------------------
        /// <summary>
        /// Название узла карты для загрузки/сохранения.
        /// </summary>
        private const string S_CAPTION_NODE_MAP = "Map";
        //------------ Состояние карты  --------------
        /// <summary>
        /// Местная система координат карты, ассоциированная с центром;
        /// </summary>
        private CLocalCoordinate pCenter;
        /// <summary>
        /// Местная система координат карты, ассоциированная с центром.
        /// </summary>
        public CLocalCoordinate Center
        {
            // Returns the point passed to the constructor; nothing else in this class assigns
            // pCenter, so it does not follow later panning or zooming.
            get { return pCenter; }
        }
        /// <summary>
        /// Местный прямоугольник карты, в границах которого видна карта на экране;
        /// </summary>
        private CMapRect pCurRectVisibleLocal = new CMapRect(0, 0, 0, 0);
        /// <summary>
        /// Масштаб карты (в М/мм).
        /// </summary>
        private double dScale;
        /// <summary>
        /// Масштаб карты (в М/мм).
        /// </summary>
        public double Scale
        {
            // Setting this only stores the number: unlike SetScale it does not refresh the visible
            // rectangle, update the coordinate converter or raise evChangeScale.
            get { return dScale; }
            set { dScale = value; }
        }
        /// <summary>
        /// Имя карты.
        /// </summary>
        private string sNameMap = "";
        /// <summary>
        /// Описание версии - первая цифра: версия карты.
        /// Вторая цифра: цифра подверсии: версия; третья:  внутренняя ревизия; четвертая: не используется
        /// </summary>
        private string sVersionMap = "";
        /// <summary>
        /// Идентификатор карты.
        /// </summary>
        private string sIDMap = "";
        /// <summary>
        /// Количество колонок сетки карты.
        /// </summary>
        private int iCountColsGridMap = 50;
        /// <summary>
        /// Количество строк сетки карты.
        /// </summary>
        private int iCountRowsGridMap = 50;
        /// <summary>
        /// Прямоугольник всей карты в экранной СК зоны просмотра карты.
        /// </summary>
        private Rectangle pRectAllMapScreen = Rectangle.Empty;
        /// <summary>
        /// Прямоугольник всей карты в экранной СК зоны просмотра карты.
        /// </summary>
        public Rectangle RectAllMapScreen
        {
            // Filled by GetRectMap, ShowPositionWithUnmovingPoint and the non-cache branch of
            // ShowPosition from the transform current at that moment, so it is only as fresh as
            // the last of those calls.
            get { return pRectAllMapScreen; }
        }
        /// <summary>
        /// Прямоугольник всей карты в местной СК карты.
        /// </summary>
        private CMapRect pRectAllMap;
        /// <summary>
        /// Прямоугольник всей карты в местной СК карты.
        /// </summary>
        public CMapRect RectAllMap
        {
            // Null until GetRectMap runs on a loaded map; it then spans the minimum and maximum of
            // all drawable points and transport-net vertices.
            get { return pRectAllMap; }
        }
        /// <summary>
        /// Коллекция шрифтов карты.
        /// </summary>
        private CCollectionFonts pCollectionFonts = new CCollectionFonts();

        //------------ Рендеринг --------------
        /// <summary>
        /// Контрол (область экрана) на котором отображается карта.
        /// </summary>
        private Control pControlDrawMap;
        /// <summary>
        /// Контрол (область экрана) на котором отображается карта.
        /// </summary>
        public Control ControlDrawMap
        {
            // Replacing the control does not refresh the visible rectangle; RefreshVisibleRect
            // must run afterwards for the local bounds to match the new control size.
            get { return pControlDrawMap; }
            set { pControlDrawMap = value; }
        }

        //------ Слои -------
        /// <summary>
        /// Список слоёв карты.
        /// </summary>
        private CListLayersMap pLayers;
        /// <summary>
        /// Список слоёв карты.
        /// </summary>
        public CListLayersMap Layers
        {
            get { return pLayers; }
        }
        /// <summary>
        /// Количество слоёв карты.
        /// </summary>
        public int CountLayers
        {
            get
            {
                // A map with no layer list yet (a new instance before AddNewLayer or loading)
                // reports zero here rather than throwing.
                if (pLayers == null)
                    return 0;
                return pLayers.CountLayers;
            }
        }
        //--------------------
        //------------ Координаты --------------
        /// <summary>
        /// Механизм пересчёта карты между СК (SC, LC, WC).
        /// </summary>
        private COperationAboveCoords pOperationAboveCoords;
        /// <summary>
        /// Механизм пересчёта карты между СК (SC, LC, WC).
        /// </summary>
        public COperationAboveCoords OperationAboveCoords
        {
            get
            {
                // Each read copies CacheSelected into the converter, so code that reaches the
                // converter through this property sees the current cache flag; code in this class
                // that uses the pOperationAboveCoords field directly does not trigger that copy.
                pOperationAboveCoords.CacheSelected = CacheSelected;
                return pOperationAboveCoords;
            }
        }
        //---------------------------------------
        //--------- Транспортные сети ------------
        /// <summary>
        /// Транспортная сеть карты.
        /// </summary>
        private CTransportNetLocal pTransportNet = null;
        /// <summary>
        /// Транспортная сеть карты.
        /// </summary>
        public CTransportNetLocal TransportNet
        {
            get
            {
                return pTransportNet;
            }
        }
        //---------------------------------------
        //--------- Адреса ------------
        /// <summary>
        /// Каталог адресов
        /// </summary>        
        private CAdressCatalogue pAdressCatalogue;
        /// <summary>
        /// Каталог адресов
        /// </summary>
        public CAdressCatalogue AdressCatalogue
        {
            get
            {
                return pAdressCatalogue;
            }
        }

        //--------- Реклама --------
        /// <summary>
        /// Бегущая строка внизу
        /// </summary>
        private List<String> pListBottomStringAdvertising;
        /// <summary>
        /// Бегущая строка внизу
        /// </summary>
        public List<String> ListBottomStringAdvertising
        { get { return pListBottomStringAdvertising; } }


        /// <summary>
        /// Баннер на выходе программы
        /// </summary>
        private List<CBaner> pListFinishBaners;
        /// <summary>
        /// Баннер на выходе программы
        /// </summary>
        public List<CBaner> ListFinishBaners
        { get { return pListFinishBaners; } }

        /// <summary>
        /// Баннер под списком организаций
        /// </summary>
        private List<CBaner> pListUnderOrgsBaners;
        /// <summary>
        /// Баннер под списком организаций
        /// </summary>
        public List<CBaner> ListUnderOrgsBaners
        { get { return pListUnderOrgsBaners; } }

        /// <summary>
        /// Баннер в верхней панели
        /// </summary>
        private List<CBaner> pListTopPanelBaners;
        /// <summary>
        /// Баннер в верхней панели
        /// </summary>
        public List<CBaner> ListTopPanelBaners
        { get { return pListTopPanelBaners; } }

        /// <summary>
        /// Бегущий баннер банера
        /// </summary>
        private List<CBaner> pListBottomBaners;
        /// <summary>
        /// Бегущий баннер банера
        /// </summary>
        public List<CBaner> ListBottomBaners
        { get { return pListBottomBaners; } }
        
        //--------- Организации ------------
        /// <summary>
        /// Список организаций.
        /// </summary>    
        public COrganizationsList pOrganizations = null;
        //---------------------------------------
        //------------ Прочее --------------
        /// <summary>
        /// Версия карты.
        /// </summary>
        public string VersionMap
        {
            get
            {
                // The constructor turns a blank value into null, while OpenMap later stores
                // whatever string it read from the file.
                return sVersionMap;
            }
        }
        /// <summary>
        /// Главный город, в котором расположена карта.
        /// </summary>
        private string sMainCity = null;
        /// <summary>
        /// Слой GPS объектов карты. 
        /// </summary>
        private CLayerMap pLayerGPSObjects = null;
        /// <summary>
        /// Слой GPS объектов карты.
        /// </summary>
        public CLayerMap LayerGPSObjects
        {
            // Created by the constructor; the Draw methods paint it after every map layer and
            // GetUpperObject searches it first, so its objects sit on top.
            get { return pLayerGPSObjects; }
            set { pLayerGPSObjects = value; }
        }
        /// <summary>
        /// Идентификатор карты.
        /// </summary>
        public string IDMap
        {
            get
            {
                return sIDMap;
            }
        }

        /// <summary>
        /// Проекция UTM к которой приведена карта.
        /// </summary>
        public int ZoneUTM
        {
            get
            {
                // Read straight from the converter; OpenMap fills it from the decrypted header.
                return pOperationAboveCoords.ZoneUTM;
            }
        }
        /// <summary>
        /// Коллекция шрифтов карты.
        /// </summary>
        public CCollectionFonts CollectionFonts
        {
            get { return pCollectionFonts; }
            set { pCollectionFonts = value; }
        }
        /// <summary>
        /// Флаг указывающий на выбранный кэш
        /// </summary>
        public bool CacheSelected { get; set; }

        /// <summary>
        /// Флаг указывающий на то что кэш загружен
        /// </summary>
        public bool IsCacheSuccess
        {
            get
            {
                // Returns CacheSelected unchanged; the view methods pass this value to the
                // converter as their cache flag.
                return CacheSelected;
            }
        }

        /// <summary>
        /// Флаг указывающий на выбранный кэш
        /// </summary>
        public bool IsCacheLoaded
        {
            get
            {
                // Also returns CacheSelected, so it always equals IsCacheSuccess.
                return CacheSelected;
            }
        }

        /// <summary>
        /// Кэш управляет загрузкой тайлов
        /// </summary>
        private IMapCache pCache;

        /// <summary>
        /// Кэш управляет загрузкой тайлов
        /// </summary>
        public IMapCache Cache
        {
            // OpenMap assigns this only after the whole map is parsed; it stays null when the file
            // name has no dot after its first character.
            get { return pCache; }
            set { pCache = value; }
        }

        /// <summary>
        /// Geographic rectangle of the openstreet tile area. SetMapRect and ShowPosition rebuild it
        /// when the cache flag is set, and ShowPosition also rewrites its fields in place.
        /// </summary>
        private GeoRectangle openstreetVisibleRect;

        /// <summary>
        /// Загрузчик тайлов
        /// </summary>
        private static ITileDownloader tileDownloader;

        /// <summary>
        /// Видимый GeoRect openstreet
        /// </summary>
        public GeoRectangle OpenstreetVisibleGeoRect
        {
            get
            {
                return openstreetVisibleRect;
            }
            set
            {
                openstreetVisibleRect = value;
            }
        }

        //--------------------------------------
        //===============================================================================================
        /// <summary>
        /// Конструктор карты.
        /// </summary>
        /// <param name="_pControlDrawMap">Контрол, на котором отображается карта.</param>
        /// <param name="_pCenterPoint">Центр карты.</param>
        /// <param name="_dScale">Масштаб карты.</param>
        public CMap(Control _pControlDrawMap, CLocalCoordinate _pCenterPoint, double _dScale, string _sMainCity, string _sNameMap, string _sVersionMap)
        {
            //--- Заполнение параметров карты ----
            pControlDrawMap = _pControlDrawMap;
            // The converter starts at local origin (0,0) with the given scale; the centre argument
            // is only stored in pCenter and does not position the view.
            pCenter = _pCenterPoint;
            dScale = _dScale;
            pOperationAboveCoords = new COperationAboveCoords(new CLocalCoordinate(0, 0), _dScale);

            sMainCity = _sMainCity;
            // Blank or whitespace-only city, name and version strings become null, so callers of
            // these fields see null instead of empty text.
            if ((sMainCity != null) && (sMainCity.Trim().Length < 1))
                sMainCity = null;

            this.sNameMap = _sNameMap;
            if ((sNameMap != null) && (sNameMap.Trim().Length < 1))
                sNameMap = null;

            this.sVersionMap = _sVersionMap;
            if ((sVersionMap != null) && (sVersionMap.Trim().Length < 1))
                sVersionMap = null;

            // Computed now so pCurRectVisibleLocal and the converter's VisibleRect hold real
            // bounds from the start; it does nothing when no control was given.
            RefreshVisibleRect();//Обновление видимого прямоугольника

            // The GPS layer belongs to this map and takes pRectAllMap as its bounds; for a fresh
            // instance that field has not been computed yet, because only GetRectMap fills it.
            this.pLayerGPSObjects = new CLayerMap(163, "GPS-объекты", this, -1);
            this.pLayerGPSObjects.Bounds = pRectAllMap;

            // The cache flag starts off; ChangeCacheStatus switches it.
            this.CacheSelected = false;
        }

        //===============================================================================================
        /// <summary>
        /// Устанавливает прямоугольник карты.
        /// </summary>
        /// <param name="_pRect">Новый прямоугольник.</param>
        public void SetMapRect(CMapRect _pRect)
        {
            // Refreshes first so pCurRectVisibleLocal matches the current scale, because the new
            // scale below is derived as a ratio of that rectangle to the target.
            RefreshVisibleRect();

            double dRectVisibleProportion = GetProportionRectVisible();

            //Надо найти масштаб в котором отображается карта
            double ratio = (double)(_pRect.RightDown.X - _pRect.LeftUp.X) / (_pRect.RightDown.Y - _pRect.LeftUp.Y);
            // If the control is proportionally wider than the target, height is the tight side and
            // the scale is chosen so the target's height fills the control; otherwise width
            // decides. Example: a control of 800x600 (1.33) and a target of 1000x1000 (1.0) fit by
            // height. If the visible height is 6000 at scale 2048, the ratio is 6 and the new
            // scale is 2048/6 ≈ 341.3, so the 1000 units now span the 600 pixels.
            if (dRectVisibleProportion > ratio)
            {
                double dScaleRatio = (double)pCurRectVisibleLocal.Height / _pRect.Height;
                double dNewScale = dScale / dScaleRatio;

                dScale = dNewScale;
                pOperationAboveCoords.SetCenter(_pRect.Center, dNewScale, pControlDrawMap.Size, IsCacheSuccess);
            }
            else
            {
                double dScaleRatio = (double)pCurRectVisibleLocal.Width / _pRect.Width;
                double dNewScale = dScale / dScaleRatio;

                dScale = dNewScale;
                pOperationAboveCoords.SetCenter(_pRect.Center, dNewScale, pControlDrawMap.Size, IsCacheSuccess);
            }


            // Refreshed again after the converter was re-centred, so listeners and the cache block
            // below see the fitted bounds.
            RefreshVisibleRect();

            //Если подписался - то уведомить о масштабе
            if (evChangeScale != null)
                evChangeScale(dScale);

            //для кэша, установим масштаб вручную
            if (CacheSelected)
            {
                // In cache mode the scale is also pushed into the converter explicitly, through
                // the property so the cache flag is copied too.
                OperationAboveCoords.ScaleLocal_Screen = dScale;

                //Центрируем по экрану
                CGeoCoordinate left_upGeo = OperationAboveCoords.LocalToGeo(pCurRectVisibleLocal.LeftUp);
                // right_downGeo is what the converter gives for the control's full size measured
                // from the visible top-left, so width and height below are one screen's extent in
                // degrees.
                CGeoCoordinate right_downGeo = OperationAboveCoords.GetOSGeoPoint(new System.Drawing.Point(ControlDrawMap.Width, ControlDrawMap.Height), left_upGeo);

                double width = right_downGeo.LongitudeDec - left_upGeo.LongitudeDec;
                double height = left_upGeo.LatitudeDec - right_downGeo.LatitudeDec;



                // The tile rectangle is that screen extent grown by one screen width and height on
                // every side, three screens across and down. Example: a screen 0.02 degrees wide
                // starting at longitude 30.00 gives a tile area from 29.98 to 30.04.
                OpenstreetVisibleGeoRect = new GeoRectangle((float)(left_upGeo.LongitudeDec) - (float)width, (float)(left_upGeo.LatitudeDec) + (float)height, (float)(right_downGeo.LongitudeDec) + (float)width, (float)(right_downGeo.LatitudeDec) - (float)height);

                // The cache image origin is what GetOSGeoPoint gives for the control size measured
                // from the grown rectangle's top-left corner.
                OperationAboveCoords.TopLeftCurCacheImageGeo
                    = OperationAboveCoords.GetOSGeoPoint(new Point(ControlDrawMap.Width, ControlDrawMap.Height), 
                    new CGeoCoordinate(OpenstreetVisibleGeoRect.TopLeftLatitude, OpenstreetVisibleGeoRect.TopLeftLongitude));

            }
        }

        /// <summary>
        /// Возвращает местные координаты центра карты в видимой области контрола.
        /// </summary>
        public CLocalCoordinate GetCenterVisible()
        {
            // Refreshes first so the centre comes from the current converter state rather than
            // from whatever the rectangle last held.
            RefreshVisibleRect();
            return pCurRectVisibleLocal.Center;
        }

        /// <summary>
        /// Рисовать карту.
        /// </summary>
        /// <param name="_pGraphics">Графический объект, к которому проивзводится отображение.</param>
        /// <param name="_bIsShowDirection">Флаг показа дорог с односторонним движением</param>
        public void Draw(Graphics _pGraphics, bool _bIsShowDirection)
        {
            // Delegates with the light-drawing argument set to false.
            Draw(_pGraphics, false, _bIsShowDirection);
        }

        /// <summary>
        /// Возвращает объект карты по его идентификатору.
        /// </summary>
        /// <param name="_iID">Идентификатор объекта.</param>
        public CObjectMap GetObjectByID(int _iID)
        {
            // Without a layer list there is nothing to search. Layers are searched in list order
            // and the first layer that knows the id wins; the GPS layer is not searched.
            if (pLayers == null)
                return null;

            for (int i = 0; i < pLayers.CountLayers; i++)
            {
                CObjectMap pObject = pLayers.ListLayers[i].GetObjectByID(_iID);
                if (pObject != null)
                    return pObject;
            }

            return null;
        }

        /// <summary>
        /// Рисовать карту.
        /// </summary>
        /// <param name="_pGraphics">Графический объект, к которому проивзводится отображение.</param>
        /// <param name="_bIsLightNetDrawing">Следует ли использовать облегчённую прорисовку дорог.</param>
        /// <param name="_bIsShowDirection">Флаг показа дорог с односторонним движением</param>
        public void Draw(Graphics _pGraphics, bool _bIsLightNetDrawing, bool _bIsShowDirection)
        {
            // bIsDrawed makes the transport net draw exactly once. It goes in between the layers
            // when its IndexDraw matches a layer index, and after all of them otherwise.
            bool bIsDrawed = false;
            //Отображение слоёв
            if (pLayers != null)
            {
                int iIndexDraw = -1;
                if (pTransportNet != null)
                    iIndexDraw = pTransportNet.IndexDraw;

                for (int i = 0; i < pLayers.CountLayers; i++)
                {
                    // When the loop reaches the net's index it draws the net and steps i back, so
                    // the same layer is drawn on the next pass and the net ends up beneath it.
                    // Example with four layers and IndexDraw 2: order 0, 1, net, 2, 3.
                    if ((i == iIndexDraw) && (!bIsDrawed))
                    {
                        pTransportNet.Draw(_pGraphics, pOperationAboveCoords, _bIsShowDirection);
                        bIsDrawed = true;
                        i--;
                    }
                    else
                        pLayers.ListLayers[i].Draw(_pGraphics, pOperationAboveCoords, false);
                }
            }
            // Covers an IndexDraw of -1 or past the last layer, and a map without a layer list.
            if (!bIsDrawed && pTransportNet != null)
                pTransportNet.Draw(_pGraphics, pOperationAboveCoords, _bIsShowDirection);

            //GPS объекты:
            if (pLayerGPSObjects != null)
                pLayerGPSObjects.Draw(_pGraphics, pOperationAboveCoords, true);
        }

        /// <summary>
        /// Рисовать карту.
        /// </summary>
        /// <param name="_pGraphics">Графический объект, к которому проивзводится отображение.</param>
        /// <param name="_pRectVisible">Область рисования.</param>
        public void Draw(Graphics _pGraphics, CMapRect _pRectVisible, bool _bIsDrawText)
        {
            // Same ordering as the full Draw but limited to _pRectVisible; the text flag reaches
            // map layers only, and the GPS layer is always drawn with that argument false.
            bool bIsDrawed = false;
            //Отображение слоёв
            if (pLayers != null)
            {
                int iIndexDraw = -1;
                if (pTransportNet != null)
                    iIndexDraw = pTransportNet.IndexDraw;

                for (int i = 0; i < pLayers.CountLayers; i++)
                {
                    if ((i == iIndexDraw) && (!bIsDrawed))
                    {
                        // The net is drawn clipped to the rectangle, and i-- replays the current
                        // layer right after it, as in the other overload.
                        pTransportNet.Draw(_pGraphics, pOperationAboveCoords, _pRectVisible);
                        bIsDrawed = true;
                        i--;
                    }
                    else
                        pLayers.ListLayers[i].Draw(_pGraphics, pOperationAboveCoords, _pRectVisible, _bIsDrawText, false);
                }
            }

            // Fallback when IndexDraw matched no layer index or no layer list exists.
            if (!bIsDrawed && pTransportNet != null)
                pTransportNet.Draw(_pGraphics, pOperationAboveCoords, _pRectVisible);

            //GPS объекты:
            if (pLayerGPSObjects != null)
                pLayerGPSObjects.Draw(_pGraphics, pOperationAboveCoords, _pRectVisible, false, true);
        }

        /// <summary>
        /// Рисовать карту.
        /// </summary>
        /// <param name="_pGraphics">Графический объект, к которому проивзводится отображение.</param>
        /// <param name="_pRectVisible">Область рисования.</param>
        public void DrawFromTree(Graphics _pGraphics, CMapRect _pRectVisible, bool _bIsDrawText)
        {
            // Differs from the rectangle Draw only in drawing the transport net through
            // DrawFromTree; layers and GPS objects are drawn exactly as there.
            bool bIsDrawed = false;
            //Отображение слоёв
            if (pLayers != null)
            {
                int iIndexDraw = -1;
                if (pTransportNet != null)
                    iIndexDraw = pTransportNet.IndexDraw;

                for (int i = 0; i < pLayers.CountLayers; i++)
                {
                    if ((i == iIndexDraw) && (!bIsDrawed))
                    {
                        pTransportNet.DrawFromTree(_pGraphics, pOperationAboveCoords, _pRectVisible);
                        bIsDrawed = true;
                        i--;
                    }
                    else
                        pLayers.ListLayers[i].Draw(_pGraphics, pOperationAboveCoords, _pRectVisible, _bIsDrawText, false);
                }
            }

            // Fallback when IndexDraw matched no layer index or no layer list exists.
            if (!bIsDrawed && pTransportNet != null)
                pTransportNet.DrawFromTree(_pGraphics, pOperationAboveCoords, _pRectVisible);

            //GPS объекты:
            if (pLayerGPSObjects != null)
                pLayerGPSObjects.Draw(_pGraphics, pOperationAboveCoords, _pRectVisible, false, true);
        }

        /// <summary>
        /// Изменить масштаб (Центрирование экран - центр проводится внутри).
        /// </summary>
        /// <param name="_dNewScale">Новый масштаб</param>
        public void SetScale(double _dNewScale)
        {
            // An identical request returns before any refresh or event, so repeating the current
            // scale has no side effects.
            if (_dNewScale == dScale)
                return;

            // Zero or negative requests are replaced by 1, so the stored scale is always positive
            // after this call.
            if (_dNewScale <= 0)
                _dNewScale = 1.0D;
            dScale = _dNewScale;

            RefreshVisibleRect();
            // Passes IsCacheSuccess, which is CacheSelected, along with the scale.
            pOperationAboveCoords.SetScaleLocal_Screen(dScale, IsCacheSuccess);

            //Если подписался - то уведомить о масштабе
            if (evChangeScale != null)
                evChangeScale(dScale);
        }
        /// <summary>
        /// Установить левую верхнюю точку области, в которую будет производиться отображение.
        /// </summary>
        /// <param name="_pNewO4_3">Новая левая верхняя точка области, в которую будет производиться отображение.</param>
        public void SetLocationOScreen(CLocalCoordinate _pNewO4_3)
        {
            // Assigns the converter's O4_3 and refreshes the visible rectangle. The event fires on
            // every call, even when the point is unchanged, unlike SetXLocationOScreen and
            // SetYLocationOScreen.
            pOperationAboveCoords.O4_3 = _pNewO4_3;
            RefreshVisibleRect();
            //Если подписался - то уведомить о O4_3
            if (evChangeO4_3 != null)
                evChangeO4_3(pOperationAboveCoords.O4_3);

        }
        /// <summary>
        /// Отображает заданную точку в центре карты.
        /// </summary>
        /// <param name="_pUnmovingPoint">Неподвижная точка масштабирования</param>
        /// <param name="_dScale">Мсштаб карты.</param>
        public void ShowPositionWithUnmovingPoint(CLocalCoordinate _pUnmovingPoint, double _dScale)
        {
            // Without a whole-map rectangle or a visible rectangle there is nothing to clamp
            // against, so the call does nothing; this covers a map that has not been through
            // GetRectMap.
            if (pRectAllMap == null)
                return;
            if (pRectAllMap.LeftUp == null)
                return;
            if (pCurRectVisibleLocal == null)
                return;
            if (pCurRectVisibleLocal.LeftUp == null)
                return;
            // Snapshot of O4_3 taken before the converter moves; it is compared at the end to
            // decide whether to raise evChangeO4_3.
            CLocalCoordinate temp = pOperationAboveCoords.O4_3.CreateCopy();
            pOperationAboveCoords.SetScaleWithUnmovingPoint(_pUnmovingPoint, _dScale, pControlDrawMap.Size, IsCacheSuccess);

            // The flag compares the stored scale with the requested one, so it reflects the
            // request even if the clamp below later refits the scale.
            bool bIsScaleChange = false;
            if (dScale != _dScale)
                bIsScaleChange = true;

            dScale = _dScale;
            // The rectangle must be rebuilt before clamping, since the bounds checks below read
            // it.
            RefreshVisibleRect();

            // Each side of the visible rectangle is clipped to the whole map, and any side that
            // sticks out sets bIsReBound. Example: map (0,0)-(10000,8000) and visible
            // (-500,200)-(4500,3200) give (0,200)-(4500,3200).
            bool bIsReBound = false;
            //Ограничения по OXOY (местные координаты)
            int iX = 0;
            int iY = 0;
            int iRight = 0;
            int iDown = 0;
            if (pCurRectVisibleLocal.LeftUp.X < pRectAllMap.LeftUp.X)
            {
                bIsReBound = true;
                iX = pRectAllMap.LeftUp.X;
            }
            else
                iX = pCurRectVisibleLocal.LeftUp.X;

            if (pCurRectVisibleLocal.LeftUp.Y < pRectAllMap.LeftUp.Y)
            {
                bIsReBound = true;
                iY = pRectAllMap.LeftUp.Y;
            }
            else
                iY = pCurRectVisibleLocal.LeftUp.Y;

            if (pCurRectVisibleLocal.RightDown.X > pRectAllMap.RightDown.X)
            {
                bIsReBound = true;
                iRight = pRectAllMap.RightDown.X;
            }
            else
                iRight = pCurRectVisibleLocal.RightDown.X;

            if (pCurRectVisibleLocal.RightDown.Y > pRectAllMap.RightDown.Y)
            {
                bIsReBound = true;
                iDown = pRectAllMap.RightDown.Y;
            }
            else
                iDown = pCurRectVisibleLocal.RightDown.Y;

            // SetMapRect refits scale and centre so the clipped rectangle fills the control, which
            // zooms in by the clipped amount; it raises evChangeScale itself.
            if (bIsReBound)
                SetMapRect(new CMapRect(iX, iY, iRight, iDown));

            //Cохранить экранные координаты карты
            Point pRectAllMapScreenLeftUp = LocalToScreen(pRectAllMap.LeftUp);
            Point pRectAllMapScreenRightDown = LocalToScreen(pRectAllMap.RightDown);
            pRectAllMapScreen = new Rectangle(pRectAllMapScreenLeftUp,
                new Size(pRectAllMapScreenRightDown.X - pRectAllMapScreenLeftUp.X, pRectAllMapScreenRightDown.Y - pRectAllMapScreenLeftUp.Y));

            //Послать оповещения
            if (bIsScaleChange)
                if (evChangeScale != null)
                    evChangeScale(dScale);

            // Compared against the snapshot taken before the move to decide on evChangeO4_3.
            if (temp != pOperationAboveCoords.O4_3)
                if (evChangeO4_3 != null)
                    evChangeO4_3(pOperationAboveCoords.O4_3);
        }
        /// <summary>
        /// Отображает заданную точку в центре карты.
        /// </summary>
        /// <param name="_pCenter">Координаты точки.</param>
        public void ShowPosition(CLocalCoordinate _pCenter)
        {
            // Keeps the current scale; the two-argument overload does the positioning and
            // clamping.
            ShowPosition(_pCenter, dScale);
        }
        /// <summary>
        /// Отображает заданную точку в центре карты.
        /// </summary>
        /// <param name="_pCenter">Координаты точки.</param>
        /// <param name="_dScale">Мсштаб карты.</param>
        public void ShowPosition(CLocalCoordinate _pCenter, double _dScale)
        {
            //Установить центр карты
            CLocalCoordinate temp = pOperationAboveCoords.O4_3.CreateCopy();

            // As in ShowPositionWithUnmovingPoint, the flag compares the stored scale with the
            // request before anything moves.
            bool bIsScaleChange = false;
            if (dScale != _dScale)
                bIsScaleChange = true;

            // dScale is stored up front so both branches below use the requested scale.
            dScale = _dScale;

            // Cache mode positions only the tile rectangle and the cache image origin. It does not
            // re-centre the converter or clamp to the map.
            if (CacheSelected)
            {
                OperationAboveCoords.ScaleLocal_Screen = _dScale;

                // The target's geo position, the geo position of the current screen's top-left,
                // and the point one control size further give one screen's extent in degrees.
                CGeoCoordinate locationGeo = OperationAboveCoords.LocalToGeo(_pCenter);
                CGeoCoordinate topLeftGeo = OperationAboveCoords.LocalToGeo(ScreenToLocal(new System.Drawing.Point(0, 0)));
                CGeoCoordinate bottomRightGeo = OperationAboveCoords.GetOSGeoPoint(new System.Drawing.Point(ControlDrawMap.Width, ControlDrawMap.Height), topLeftGeo);

                openstreetVisibleRect = new GeoRectangle((float)topLeftGeo.LongitudeDec, (float)topLeftGeo.LatitudeDec, (float)bottomRightGeo.LongitudeDec, (float)bottomRightGeo.LatitudeDec);

                // width and height are that one-screen extent in degrees, in float.
                float width = openstreetVisibleRect.BottomRightLongitude - openstreetVisibleRect.TopLeftLongitude;
                float height = OpenstreetVisibleGeoRect.TopLeftLatitude - openstreetVisibleRect.BottomRightLatitude;

                // b_rGeo comes from the same top-left corner and control size as bottomRightGeo,
                // so half its offset from the top-left is half a screen.
                CGeoCoordinate b_rGeo = OperationAboveCoords.GetOSGeoPoint(new System.Drawing.Point(ControlDrawMap.Width, ControlDrawMap.Height), new CGeoCoordinate(openstreetVisibleRect.TopLeftLatitude, openstreetVisibleRect.TopLeftLongitude));

                // The left and top edges are placed half a screen plus one more screen away from
                // the target, and the right and bottom edges two screens further on. Example:
                // target longitude 30.00 with width 0.02 gives left 30.00 - 0.01 - 0.02 = 29.97
                // and right 29.97 + 0.04 = 30.01.
                openstreetVisibleRect.TopLeftLongitude = (float)locationGeo.LongitudeDec - (float)(b_rGeo.LongitudeDec - openstreetVisibleRect.TopLeftLongitude) / 2 - width;
                openstreetVisibleRect.TopLeftLatitude = (float)locationGeo.LatitudeDec + (float)(openstreetVisibleRect.TopLeftLatitude - b_rGeo.LatitudeDec) / 2 + height;

                openstreetVisibleRect.BottomRightLongitude = openstreetVisibleRect.TopLeftLongitude + 2 * width;
                openstreetVisibleRect.BottomRightLatitude = openstreetVisibleRect.TopLeftLatitude - 2 * height;

                // The cache image origin sits one screen in from the rectangle's top-left, which
                // is half a screen west and north of the target: with the numbers above, longitude
                // 29.97 + 0.02 = 29.99.
                OperationAboveCoords.TopLeftCurCacheImageGeo = new CGeoCoordinate(openstreetVisibleRect.TopLeftLatitude - height, openstreetVisibleRect.TopLeftLongitude + width);

                // Returning here skips the notifications at the end, so in cache mode neither
                // evChangeScale nor evChangeO4_3 is raised.
                return;
            }

            else
            {
                // Outside cache mode the converter is centred on the target at the new scale, then
                // the visible rectangle is rebuilt for the clamp that follows.
                pOperationAboveCoords.SetCenter(_pCenter, _dScale, pControlDrawMap.Size, IsCacheSuccess);
                RefreshVisibleRect();

                // Same side-by-side clipping against pRectAllMap as in
                // ShowPositionWithUnmovingPoint. This branch has no null guard, so pRectAllMap
                // must already be computed.
                bool bIsReBound = false;
                //Ограничения по OXOY (местные координаты)
                int iX = 0;
                int iY = 0;
                int iRight = 0;
                int iDown = 0;
                if (pCurRectVisibleLocal.LeftUp.X < pRectAllMap.LeftUp.X)
                {
                    bIsReBound = true;
                    iX = pRectAllMap.LeftUp.X;
                }
                else
                    iX = pCurRectVisibleLocal.LeftUp.X;

                if (pCurRectVisibleLocal.LeftUp.Y < pRectAllMap.LeftUp.Y)
                {
                    bIsReBound = true;
                    iY = pRectAllMap.LeftUp.Y;
                }
                else
                    iY = pCurRectVisibleLocal.LeftUp.Y;

                if (pCurRectVisibleLocal.RightDown.X > pRectAllMap.RightDown.X)
                {
                    bIsReBound = true;
                    iRight = pRectAllMap.RightDown.X;
                }
                else
                    iRight = pCurRectVisibleLocal.RightDown.X;

                if (pCurRectVisibleLocal.RightDown.Y > pRectAllMap.RightDown.Y)
                {
                    bIsReBound = true;
                    iDown = pRectAllMap.RightDown.Y;
                }
                else
                    iDown = pCurRectVisibleLocal.RightDown.Y;

                // The clipped rectangle is refitted through SetMapRect, which raises evChangeScale
                // itself.
                if (bIsReBound)
                    SetMapRect(new CMapRect(iX, iY, iRight, iDown));

                //Cохранить экранные координаты карты
                Point pRectAllMapScreenLeftUp = LocalToScreen(pRectAllMap.LeftUp);
                Point pRectAllMapScreenRightDown = LocalToScreen(pRectAllMap.RightDown);
                pRectAllMapScreen = new Rectangle(pRectAllMapScreenLeftUp,
                    new Size(pRectAllMapScreenRightDown.X - pRectAllMapScreenLeftUp.X, pRectAllMapScreenRightDown.Y - pRectAllMapScreenLeftUp.Y));
            }

            


            //Послать оповещения
            if (bIsScaleChange)
                if (evChangeScale != null)
                    evChangeScale(dScale);

            // Compared against the snapshot taken at the start to decide on evChangeO4_3.
            if (temp != pOperationAboveCoords.O4_3)
                if (evChangeO4_3 != null)
                    evChangeO4_3(pOperationAboveCoords.O4_3);
        }

        /// <summary>
        /// Обновление видимого прямоугольника карты.
        /// </summary>
        public void RefreshVisibleRect()
        {
            // Without a control there is no screen size to convert, so the rectangle keeps its
            // previous value.
            if (pControlDrawMap == null)
                return;

            // The control's corners (0,0) and (Width,Height) are mapped back into local
            // coordinates, so the rectangle follows scale, origin and control size alike.
            CLocalCoordinate pLeftUpPoint = pOperationAboveCoords.ScreenToLocal(new Point(0, 0));
            CLocalCoordinate pRightDownPoint = pOperationAboveCoords.ScreenToLocal(new Point(pControlDrawMap.Width, pControlDrawMap.Height));

            // The existing rectangle object is updated in place and then handed to the converter.
            // The converter's VisibleRect and GetRectVisible's result are the same instance, so
            // both see later refreshes.
            pCurRectVisibleLocal.SetLeftUp(pLeftUpPoint);
            pCurRectVisibleLocal.SetRightDown(pRightDownPoint);
            pOperationAboveCoords.VisibleRect = pCurRectVisibleLocal;
        }

        /// <summary>
        /// Установить X, соответствующую точке О4_3 местной СК.
        /// </summary>
        /// <param name="_iX">Координата X, соответствующая точке О4_3 местной СК.</param>
        public void SetXLocationOScreen(int _iX)
        {
            // Returns early when X is unchanged, so no refresh or event happens; otherwise the
            // converter's O4_3 object is modified in place.
            if (_iX == pOperationAboveCoords.O4_3.X)
                return;
            pOperationAboveCoords.O4_3.X = _iX;
            RefreshVisibleRect();
            //Если подписался - то уведомить о O4_3
            if (evChangeO4_3 != null)
                evChangeO4_3(pOperationAboveCoords.O4_3);
        }
        /// <summary>
        /// Установить Y, соответствующую точке О4_3 местной СК.
        /// </summary>
        /// <param name="_iY">Координата Y, соответствующая точке О4_3 местной СК.</param>
        public void SetYLocationOScreen(int _iY)
        {
            // Returns early when Y is unchanged; otherwise O4_3 is modified in place and the
            // rectangle and listeners are updated.
            if (_iY == pOperationAboveCoords.O4_3.Y)
                return;
            pOperationAboveCoords.O4_3.Y = _iY;
            RefreshVisibleRect();
            //Если подписался - то уведомить о O4_3
            if (evChangeO4_3 != null)
                evChangeO4_3(pOperationAboveCoords.O4_3);
        }

        /// <summary>
        /// Возвращает верхний примитив карты, в точке _pPoint (в местной СК).
        /// </summary>
        /// <param name="_pPoint">Точка в местной СК.</param>
        public CObjectDrawPrimitive GetUpperPrimitive(CLocalCoordinate _pPoint)
        {
            // Returns null when no layer list exists; otherwise the layer list decides, given the
            // converter.
            if (pLayers == null)
                return null;
            return pLayers.GetUpperPrimitive(_pPoint, pOperationAboveCoords);
        }
        /// <summary>
        /// Возвращает верхний объект карты, в точке _pPoint (в местной СК).
        /// </summary>
        /// <param name="_pPoint">Точка в местной СК.</param>
        public CObjectMap GetUpperObject(CLocalCoordinate _pPoint)
        {
            // A missing layer list returns null before the GPS layer is consulted. Otherwise GPS
            // objects take precedence over map objects, matching their place on top in Draw.
            if (pLayers == null)
                return null;

            if (pLayerGPSObjects != null)
            {
                CObjectMap pObject = pLayerGPSObjects.GetUpperObject(_pPoint, pOperationAboveCoords);
                if (pObject != null)
                    return pObject;
            }

            return pLayers.GetUpperObject(_pPoint, pOperationAboveCoords);
        }

        /// <summary>
        /// Возвращает верхнюю точку карты, в которой расположен атрибут объекта в точке _pPoint (в местной СК).
        /// </summary>
        /// <param name="_pPoint">Точка в местной СК.</param>
        public CLocalCoordinate GetUpperPoint(CLocalCoordinate _pPoint)
        {
            // Returns null when no layer list exists; otherwise delegates with the converter.
            if (pLayers == null)
                return null;
            return pLayers.GetUpperPoint(_pPoint, pOperationAboveCoords);
        }

        /// <summary>
        /// Возвращает видимый прямоугольник карты.
        /// </summary>
        public CMapRect GetRectVisible()
        {
            // Returns the live instance that RefreshVisibleRect mutates; a caller that needs a
            // snapshot has to copy it.
            return this.pCurRectVisibleLocal;
        }
        public void SetRectVisible (CMapRect rectVisible)
        {
            // Replaces the field with the caller's object. The converter keeps the old one until
            // the next RefreshVisibleRect, which writes into this new instance and shares it.
            this.pCurRectVisibleLocal = rectVisible;
        }

        /// <summary>
        /// Возвращает пропорцию видимого прямоугольника [width]/[height]
        /// </summary>
        public double GetProportionRectVisible()
        {
            // Uses the client area, whereas RefreshVisibleRect uses the full Width and Height. A
            // zero client height gives positive infinity (NaN if the width is also zero) under
            // double division, not an exception.
            return (double)pControlDrawMap.ClientSize.Width / pControlDrawMap.ClientSize.Height;
        }

        /// <summary>
        /// Добавить новый слой карты.
        /// </summary>
        /// <param name="_iID">ID слоя карты.</param>
        /// <param name="_sCaption">Описание слоя карты.</param>
        /// <param name="_iScaleVisible">Масштаб отображения слоя карты (-1 - слой отображается всегда).</param>
        public _e_OperationLayerError AddNewLayer(int _iID, string _sCaption, int _iScaleVisible)
        {
            // The layer list is created on the first add.
            if (pLayers == null)
                pLayers = new CListLayersMap(this);
            return pLayers.AddNewLayer(_iID, _sCaption, _iScaleVisible);
        }
        /// <summary>
        /// Возвращает слой карты, соответствующий заданному ID.
        /// </summary>
        /// <param name="_iID">Идентификатор слоя карты.</param>
        public CLayerMap GetLayerByID(int _iID)
        {
            // This and the layer methods below call pLayers without a null check, so a layer list
            // must exist, created by AddNewLayer or by loading.
            return pLayers.GetLayerByID(_iID);
        }
        /// <summary>
        /// Возвращает слой карты, соответствующий заданному индесу в списке слоёв.
        /// </summary>
        /// <param name="_iIndex">Индекс слоя карты.</param>
        public CLayerMap GetLayerByIndex(int _iIndex)
        {
            return pLayers.GetLayerByIndex(_iIndex);
        }
        /// <summary>
        /// Удалить слой карты по индексу.
        /// </summary>
        /// <param name="_iIndex">Индекс слоя карты.</param>
        public _e_OperationLayerError DeleteLayerByIndex(int _iIndex)
        {
            return pLayers.DeleteLayerByIndex(_iIndex);
        }
        /// <summary>
        /// Осуществляет поиск ID слоя среди существующих. 
        /// Если такой есть - меняет найденному слою на требуемый. 
        /// Если такой ID слоя есть вернёт ошибку.
        /// </summary>
        /// <param name="_iNewID">ID, который требуется установить.</param>
        /// <param name="_iOldID">ID слоя, у которого требуется изменить ID.</param>
        public _e_OperationLayerError SetIDLayer(int _iNewID, int _iOldID)
        {
            return pLayers.SetIDLayer(_iNewID, _iOldID);
        }
        /// <summary>
        /// Установить ID слоя по его местоположению в списке.
        /// </summary>
        /// <param name="_iIndex">Индекс слоя.</param>
        /// <param name="_iNewID">Новый ID слоя.</param>
        public _e_OperationLayerError SetIDLayerByIndex(int _iIndex, int _iNewID)
        {
            return pLayers.SetIDLayerByIndex(_iIndex, _iNewID);
        }
        /// <summary>
        /// Установить наименование слоя.
        /// </summary>
        /// <param name="_iID">ID слоя.</param>
        /// <param name="_sCaption">Новое наименование слоя.</param>
        public _e_OperationLayerError SetCaptionLayer(int _iID, string _sCaption)
        {
            return pLayers.SetCaptionLayer(_iID, _sCaption);
        }

        /// <summary>
        /// Преобразование из экранных координат в местные. 
        /// /// Основной способ преобразования координат для восстановления местной СК.
        /// </summary>
        /// <param name="_pPoint">Экранные координаты.</param>
        public CLocalCoordinate ScreenToLocal(Point _pPoint)
        {
            // Uses the converter's current state, so the result changes after any pan or zoom.
            return pOperationAboveCoords.ScreenToLocal(_pPoint);
        }
        /// <summary>
        /// Преобразование из местных координат в экранные. 
        /// /// Основной способ преобразования координат для отображения точек местной СК на экран.
        /// </summary>
        /// <param name="_pLocalPoint">Местные координаты.</param>
        public Point LocalToScreen(CLocalCoordinate _pLocalPoint)
        {
            // Uses the converter's current state, so the result changes after any pan or zoom.
            return pOperationAboveCoords.LocalToScreen(_pLocalPoint);
        }


        /// <summary>
        /// Only sets the flag; later view calls read it to choose between the local and the cache
        /// positioning paths.
        /// </summary>
        public void ChangeCacheStatus(bool _bIsCacheOn)
        {
            if (!_bIsCacheOn)
            {
                CacheSelected = false;
            }
            else
            {
                CacheSelected = true;
            }
        }

        /// <summary>
        /// Открыть карту из файла с заданным именем.
        /// </summary>
        /// <param name="_sFileName">Имя файла с картой.</param>
        public static CMap OpenMap(string _sFileName, Control _pParentControl, ITileDownloader tileDownloader, IRouteFinder routeFinder)
        {
            // Loading runs as a fixed sequence reported through the static OnChangeStepLoadingMap
            // event, which handlers can subscribe to before any instance exists. Every failure
            // path returns null, and all but the checksum mismatch raise ErrorLoading first.
            IMapCache cache = null;
            // A tile cache is built only when the name contains a dot after its first character.
            // The downloader goes into a static field, shared by every map and replaced by each
            // such load.
            if (_sFileName.LastIndexOf('.') > 0)
            {
                var cacheFactory = new MapCacheFactory();
                CMap.tileDownloader = tileDownloader;

                IMapProvider mapProvider = new OSMapProvider();
                cache = cacheFactory.Create(tileDownloader, mapProvider);
            }

            //Произведено событие начала считывания файла
            if (OnChangeStepLoadingMap != null)
                OnChangeStepLoadingMap(_e_TypeStepLoadingMap.ReadFromFileInBuffer);

            byte[] pMapBuffer = null;

            //Считывание файла карты в буфер
            try
            {
                // The whole file is read into memory at once; any I/O failure reports ErrorLoading
                // and returns null.
                using (FileStream fsMapFileReader = File.Open(_sFileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    using (BinaryReader pBinaryMapReader = new BinaryReader(fsMapFileReader))
                    {
                        pMapBuffer = pBinaryMapReader.ReadBytes((int)pBinaryMapReader.BaseStream.Length);
                    }
                }
            }
            catch
            {
                if (OnChangeStepLoadingMap != null)
                    OnChangeStepLoadingMap(_e_TypeStepLoadingMap.ErrorLoading);
                return null;
            }

            // The instance starts at local origin with scale 2048 and no names; parsing replaces
            // these values and the view is fitted at the end.
            CMap pMap = new CMap(_pParentControl, CLocalCoordinate.Empty, 2048, null, null, null);
            //Шаг считывания необходимых атрибутов для кодировки
            CBufferConvert.MapEncoding = Encoding.Default;
            int iPointStartRead = 0;
            byte byRead;
            // The id and version strings are stored unencrypted; each read advances by the
            // returned length plus one byte that follows every string.
            pMap.sIDMap = CBufferConvert.GetStringFromBuffer(pMapBuffer, iPointStartRead, out byRead);
            iPointStartRead = iPointStartRead + byRead + 1;

            pMap.sVersionMap = CBufferConvert.GetStringFromBuffer(pMapBuffer, iPointStartRead, out byRead);
            iPointStartRead = iPointStartRead + byRead + 1;
            Version verMap = new Version(1, 0, 0, 0);
            try
            {
                verMap = new Version(pMap.sVersionMap);
            }
            catch { }
            if (verMap.Minor >= 4)
                CBufferConvert.MapEncoding = Encoding.Unicode;

            //Шаг считывания баннеров карты            
            try
            {
                // The banner count is a single byte, and each banner is followed by a 4-byte delay
                // value.
                int iCountOfBaners = pMapBuffer[iPointStartRead];
                iPointStartRead++;
                CBaner[] pBaners = null;
                int[] pDelayesSec = null;
                if ((iCountOfBaners > 0) && (iCountOfBaners < 256))
                {

                    pBaners = new CBaner[iCountOfBaners];
                    pDelayesSec = new int[iCountOfBaners];

                    for (int i = 0; i < iCountOfBaners; i++)
                    {
                        int iReadBaner;
                        pBaners[i] = CBaner.LoadFromBuffer(pMapBuffer, iPointStartRead, out iReadBaner);
                        iPointStartRead = iPointStartRead + iReadBaner;
                        pDelayesSec[i] = BitConverter.ToInt32(pMapBuffer, iPointStartRead);
                        iPointStartRead = iPointStartRead + 4;
                    }
                }

                // Non-null banners are sent to the static OnLoadedStartAdvertising event before
                // decryption starts.
                if (pBaners != null)
                {
                    List<CBaner> temp = new List<CBaner>();
                    for (int i = 0; i < pBaners.Length; i++)
                        if (pBaners[i] != null)
                            temp.Add(pBaners[i]);
                    //Запуск событий - появления баннеров
                    if (OnLoadedStartAdvertising != null)
                        OnLoadedStartAdvertising(temp);
                }

                // Everything before the encrypted body is dropped, so the rest of the method
                // indexes from the start of the body. A malformed banner block throws in this try
                // and ends the load with ErrorLoading.
                byte[] pNewMapBuffer = new byte[pMapBuffer.Length - iPointStartRead];
                Array.Copy(pMapBuffer, iPointStartRead, pNewMapBuffer, 0, pNewMapBuffer.Length);
                pMapBuffer = pNewMapBuffer;
            }
            catch
            {
                if (OnChangeStepLoadingMap != null)
                    OnChangeStepLoadingMap(_e_TypeStepLoadingMap.ErrorLoading);
                return null;
            }

            //Рассчитать ключ
            if (OnChangeStepLoadingMap != null)
                OnChangeStepLoadingMap(_e_TypeStepLoadingMap.EncryptData);

            // All 16 key bytes are computed from the last two bytes of the remaining buffer, which
            // are also the stored checksum.
            byte[] byKey = new byte[16];
            byKey[0] = (byte)((pMapBuffer[pMapBuffer.Length - 2]) & (pMapBuffer[pMapBuffer.Length - 1]));
            byKey[1] = (byte)(0x13 | (pMapBuffer[pMapBuffer.Length - 1]));
            byKey[2] = (byte)(0xF2 & (pMapBuffer[pMapBuffer.Length - 2] | pMapBuffer[pMapBuffer.Length - 1]));
            byKey[3] = (byte)((pMapBuffer[pMapBuffer.Length - 2]));
            byKey[4] = (byte)(0x03 & (~pMapBuffer[pMapBuffer.Length - 1]));
            byKey[5] = (byte)((pMapBuffer[pMapBuffer.Length - 1]) >> 2);
            byKey[6] = (byte)(0x91 | (~pMapBuffer[pMapBuffer.Length - 2]));
            byKey[7] = (byte)(0x28 & (~pMapBuffer[pMapBuffer.Length - 1] | pMapBuffer[pMapBuffer.Length - 2]));
            byKey[8] = (byte)((pMapBuffer[pMapBuffer.Length - 1]) - (pMapBuffer[pMapBuffer.Length - 2]));
            byKey[9] = (byte)(~pMapBuffer[pMapBuffer.Length - 1]);
            byKey[10] = (byte)((pMapBuffer[pMapBuffer.Length - 1]) << 4);
            byKey[11] = (byte)(0xD7 & pMapBuffer[pMapBuffer.Length - 1]);
            byKey[12] = (byte)(pMapBuffer[pMapBuffer.Length - 1]);
            byKey[13] = (byte)(0x34 & pMapBuffer[pMapBuffer.Length - 2]);
            byKey[14] = (byte)(0xBE | pMapBuffer[pMapBuffer.Length - 1]);
            byKey[15] = (byte)(~pMapBuffer[pMapBuffer.Length - 2]);

            //Расшифровать
            byte[] byMemoryForDecryption = new byte[pMapBuffer.Length - 2];
            // The two trailing checksum bytes are excluded from the ciphertext.
            Array.Copy(pMapBuffer, 0, byMemoryForDecryption, 0, byMemoryForDecryption.Length);
            // Rijndael.Create uses the library defaults of a 128-bit block, CBC mode and PKCS7
            // padding, so a wrong key normally shows up as a padding exception during the read
            // below.
            Rijndael pRijnadel3Des = Rijndael.Create();

            byte[] keyOrnew = byKey;
            // Maps with Minor below 3 pass the computed bytes through PasswordDeriveBytes with no
            // salt; newer maps use them directly as the key.
            if (verMap.Minor < 3)
            {
                PasswordDeriveBytes sls = new PasswordDeriveBytes(byKey, null);
                keyOrnew = sls.GetBytes(16);
            }

            ICryptoTransform pICryptoTransformDecrypt = pRijnadel3Des.CreateDecryptor(keyOrnew, new byte[16]);
            MemoryStream msmMemoryStreamDecrypt = new MemoryStream(byMemoryForDecryption);
            CryptoStream pCryptoStreamDecrypt = new CryptoStream(msmMemoryStreamDecrypt, pICryptoTransformDecrypt, CryptoStreamMode.Read);
            BinaryReader bfsBinaryReader = new BinaryReader(pCryptoStreamDecrypt);
            byte[] byBufferDecrypt = null;
            try
            {
                // ReadBytes asks for the ciphertext length; padding makes the plaintext shorter,
                // and the returned array has that shorter length.
                byBufferDecrypt = bfsBinaryReader.ReadBytes((int)msmMemoryStreamDecrypt.Length);
            }
            catch
            {
                if (OnChangeStepLoadingMap != null)
                    OnChangeStepLoadingMap(_e_TypeStepLoadingMap.ErrorLoading);
                return null;
            }
            bfsBinaryReader.Close();
            pCryptoStreamDecrypt.Close();
            pCryptoStreamDecrypt.Dispose();
            msmMemoryStreamDecrypt.Close();
            msmMemoryStreamDecrypt.Dispose();

            //Проверка чексуммы карты
            if (OnChangeStepLoadingMap != null)
                OnChangeStepLoadingMap(_e_TypeStepLoadingMap.CheckSum);
            // The stored checksum is the last two bytes of the body read with BitConverter, which
            // uses the machine's byte order.
            short shCheckSumMap = BitConverter.ToInt16(pMapBuffer, pMapBuffer.Length - 2);
            int iLen = byBufferDecrypt.Length;
            short shTemp = 0;
            int k = 0;
            
            //Если длинна нечётная то первый элемент нужно прибавить отдельно
            if ((iLen & 0x1) != 0)
            {
                // With an odd length the first byte is added on its own so the remaining bytes
                // pair up.
                shTemp = byBufferDecrypt[0];
                k = 1;
            }

            // Bytes are summed as big-endian 16-bit words that wrap in short, and the loop stops
            // before the last two plaintext bytes. Example: bytes 01 02 03 04 05 (odd length)
            // start at 0x0001, add 0x0203, stop at k=3 and total 0x0204.
            for (; k < iLen - 2; )
            {
                short shValue = byBufferDecrypt[k];
                shValue = (short)(shValue << 8);
                k++;
                shValue = (short)(shValue | byBufferDecrypt[k]);
                k++;
                shTemp += shValue;
            }
            // A mismatch returns null without raising ErrorLoading, unlike the other failure
            // paths.
            if (shCheckSumMap != shTemp)
            {
                return null;
            }

            //Создание карты
            try
            {
                if (OnChangeStepLoadingMap != null)
                    OnChangeStepLoadingMap(_e_TypeStepLoadingMap.LoadHeadMap);
                // The decrypted body starts with the name and main city strings, then three 32-bit
                // integers: UTM zone, local X offset and local Y offset.
                int iPointBufferDecryptRead = 0;
                //Чтение заголовка(таблица классов, слоёв, описание карты)
                pMap.sNameMap = CBufferConvert.GetStringFromBuffer(byBufferDecrypt, iPointBufferDecryptRead, out byRead);
                iPointBufferDecryptRead = iPointBufferDecryptRead + byRead + 1;

                pMap.sMainCity = CBufferConvert.GetStringFromBuffer(byBufferDecrypt, iPointBufferDecryptRead, out byRead);
                iPointBufferDecryptRead = iPointBufferDecryptRead + byRead + 1;

                // Set through the property, which also copies the cache flag; the offsets below go
                // to the field directly.
                pMap.OperationAboveCoords.ZoneUTM = BitConverter.ToInt32(byBufferDecrypt, iPointBufferDecryptRead);
                iPointBufferDecryptRead = iPointBufferDecryptRead + 4;

                pMap.pOperationAboveCoords.OffsetLocalX = BitConverter.ToInt32(byBufferDecrypt, iPointBufferDecryptRead);
                iPointBufferDecryptRead = iPointBufferDecryptRead + 4;

                pMap.pOperationAboveCoords.OffsetLocalY = BitConverter.ToInt32(byBufferDecrypt, iPointBufferDecryptRead);
                iPointBufferDecryptRead = iPointBufferDecryptRead + 4;

                //--------
                if (verMap.Minor > 2)
                {

                    // For Minor above 2 the transport network follows the header directly; older
                    // maps store it after the organizations.
                    if (OnChangeStepLoadingMap != null)
                        OnChangeStepLoadingMap(_e_TypeStepLoadingMap.LoadTransportNet);

                    int iOffsetTN = 0;
                    pMap.pTransportNet = CTransportNetLocal.LoadFromBuffer(byBufferDecrypt, iPointBufferDecryptRead, out iOffsetTN);
                    iPointBufferDecryptRead = iPointBufferDecryptRead + iOffsetTN;
                }
                //--------
                int iOffset = 4;
                // The initial 4 is overwritten by the out parameter. A null font collection is
                // replaced by an empty one, and the offset it reported is still applied.
                pMap.pCollectionFonts = CCollectionFonts.LoadFromBuffer(byBufferDecrypt, iPointBufferDecryptRead, out iOffset);
                if (pMap.pCollectionFonts == null)
                {
                    pMap.pCollectionFonts = new CCollectionFonts();                    
                }
                iPointBufferDecryptRead = iPointBufferDecryptRead + iOffset;                

                //Чтение слоёв карты
                if (OnChangeStepLoadingMap != null)
                    OnChangeStepLoadingMap(_e_TypeStepLoadingMap.LoadLayers);
                pMap.pLayers = new CListLayersMap(pMap);
                // The layer loader returns the bytes consumed, or a negative value on failure,
                // which aborts the load.
                iOffset = pMap.pLayers.LoadFromBuffer(byBufferDecrypt, iPointBufferDecryptRead, verMap);
                if (iOffset < 0)
                {
                    if (OnChangeStepLoadingMap != null)
                        OnChangeStepLoadingMap(_e_TypeStepLoadingMap.ErrorLoading);
                    return null;
                }
                iPointBufferDecryptRead = iPointBufferDecryptRead + iOffset;

                //Чтение адресов карты
                if (OnChangeStepLoadingMap != null)
                    OnChangeStepLoadingMap(_e_TypeStepLoadingMap.LoadAdresses);
                int iOffsetA = 0;
                // Addresses are read right after the layers, given the map and the parsed version.
                pMap.pAdressCatalogue = CAdressCatalogue.LoadFromBuffer(pMap, byBufferDecrypt, iPointBufferDecryptRead, verMap, out iOffsetA);                
                iPointBufferDecryptRead = iPointBufferDecryptRead + iOffsetA;
                //Чтение организаций карты
                if (OnChangeStepLoadingMap != null)
                    OnChangeStepLoadingMap(_e_TypeStepLoadingMap.LoadOrganizations);
                int iOffsetO = 0;
                // Empty advertising lists are created first and filled by the organizations
                // loader. Lists still empty afterwards are set to null, so users of the List
                // properties must expect null.
                pMap.pListBottomStringAdvertising = new List<string>();
                pMap.pListFinishBaners = new List<CBaner>();
                pMap.pListUnderOrgsBaners = new List<CBaner>();
                pMap.pListTopPanelBaners = new List<CBaner>();
                pMap.pListBottomBaners = new List<CBaner>();
                pMap.pOrganizations = COrganizationsList.LoadFromBuffer(pMap, byBufferDecrypt, iPointBufferDecryptRead, out iOffsetO, pMap.pListBottomStringAdvertising, pMap.pListFinishBaners,pMap.pListUnderOrgsBaners,pMap.pListTopPanelBaners,pMap.pListBottomBaners);

                if (pMap.pListBottomStringAdvertising.Count < 1)
                    pMap.pListBottomStringAdvertising = null;
                if (pMap.pListFinishBaners.Count < 1)
                    pMap.pListFinishBaners = null;
                if (pMap.pListUnderOrgsBaners.Count < 1)
                    pMap.pListUnderOrgsBaners = null;
                if (pMap.pListTopPanelBaners.Count < 1)
                    pMap.pListTopPanelBaners = null;
                if (pMap.pListBottomBaners.Count < 1)
                    pMap.pListBottomBaners = null;

                
                iPointBufferDecryptRead = iPointBufferDecryptRead + iOffsetO;

                //----
                if (verMap.Minor < 3)
                {

                    if (OnChangeStepLoadingMap != null)
                        OnChangeStepLoadingMap(_e_TypeStepLoadingMap.LoadTransportNet);

                    int iOffsetTN = 0;
                    // Older maps keep the transport network after the organizations block.
                    pMap.pTransportNet = CTransportNetLocal.LoadFromBuffer(byBufferDecrypt, iPointBufferDecryptRead, out iOffsetTN);
                    iPointBufferDecryptRead = iPointBufferDecryptRead + iOffsetTN;
                }
                // Needs a loaded transport network; if none was loaded, the NullReferenceException
                // is caught below and the load ends with ErrorLoading.
                pMap.TransportNet.RouteFinder = routeFinder;
                //----
                //Создание карты произведено успешно
                if (OnChangeStepLoadingMap != null)
                    OnChangeStepLoadingMap(_e_TypeStepLoadingMap.Success);
                
                // Bounds are computed only after every loader has run, because GetRectMap reads
                // both the layers and the net vertices; SetMapRect then fits the whole map into
                // the control.
                pMap.pRectAllMap = pMap.GetRectMap();
                pMap.SetMapRect(pMap.pRectAllMap);
                pMap.RefreshVisibleRect();
            }
            catch (Exception)
            {
                if (OnChangeStepLoadingMap != null)
                    OnChangeStepLoadingMap(_e_TypeStepLoadingMap.ErrorLoading);

                return null;
            }

            // The cache is attached only after a successful parse.
            pMap.Cache = cache;

            // The net's edge and vertex lists are emptied after GetRectMap has used the vertices;
            // moving these lines earlier would drop the vertices from the map bounds.
            pMap.TransportNet.ListEdges.ListEdges.Clear();
            pMap.TransportNet.ListVerts.ListVerts.Clear();

            // A forced collection releases the large file and decrypted buffers that are no longer
            // referenced.
            GC.Collect();

            return pMap;
        }
        /// <summary>
        /// Возвращает прямоугольник всей карты в местной СК.
        /// </summary>
        private CMapRect GetRectMap()
        {
            // Starting at the opposite extremes lets any single point set both bounds. With no
            // points at all the rectangle stays inverted, with min at int.MaxValue and max at
            // int.MinValue.
            int iMaxX = int.MinValue;
            int iMaxY = int.MinValue;
            int iMinX = int.MaxValue;
            int iMinY = int.MaxValue;

            for (int i = 0; i < Layers.CountLayers; i++)
            {
                CLayerMap oLayer = Layers.ListLayers[i];
                for (int j = 0; j < oLayer.Objects.Count; j++)
                {
                    CObjectMap oObject = oLayer.Objects.ListObjects[j];
                    // Objects without drawing data contribute nothing to the bounds.
                    if (oObject.DrawImplementation == null)
                        continue;
                    if (oObject.DrawImplementation.ListObjectsDrawImpl == null)
                        continue;

                    for (int k = 0; k < oObject.DrawImplementation.ListObjectsDrawImpl.Count; k++)
                    {
                        CLocalCoordinate[] pLocalPoints = oObject.DrawImplementation.ListObjectsDrawImpl[k].GetPoints();
                        for (int iPoint = 0; iPoint < pLocalPoints.Length; iPoint++)
                        {
                            if (iMinX > pLocalPoints[iPoint].X)
                                iMinX = pLocalPoints[iPoint].X;
                            if (iMaxX < pLocalPoints[iPoint].X)
                                iMaxX = pLocalPoints[iPoint].X;
                            if (iMinY > pLocalPoints[iPoint].Y)
                                iMinY = pLocalPoints[iPoint].Y;
                            if (iMaxY < pLocalPoints[iPoint].Y)
                                iMaxY = pLocalPoints[iPoint].Y;
                        }
                    }

                }
            }
            //Увеличиваем прямоугольник в зависимости от вершин дорог.
            if (TransportNet != null)
            {
                // Transport-net vertices widen the bounds too, so roads outside every layer's
                // drawing still fit; the vertex list must still be filled, which OpenMap ensures
                // by clearing it only afterwards.
                for (int i = 0; i < TransportNet.ListVerts.Count; i++)
                {
                    CLocalCoordinate cLocalCoordinate = TransportNet.ListVerts[i].Position;

                    if (iMinX > cLocalCoordinate.X)
                        iMinX = cLocalCoordinate.X;
                    if (iMaxX < cLocalCoordinate.X)
                        iMaxX = cLocalCoordinate.X;
                    if (iMinY > cLocalCoordinate.Y)
                        iMinY = cLocalCoordinate.Y;
                    if (iMaxY < cLocalCoordinate.Y)
                        iMaxY = cLocalCoordinate.Y;

                }
            }
            // Stores the field as well as returning it; the screen rectangle uses the transform
            // current at call time.
            pRectAllMap = new CMapRect(new CLocalCoordinate(iMinX, iMinY), new CLocalCoordinate(iMaxX, iMaxY));
            //экр. корд!!!
            Point pRectAllMapScreenLeftUp = LocalToScreen(pRectAllMap.LeftUp);
            Point pRectAllMapScreenRightDown = LocalToScreen(pRectAllMap.RightDown);
            pRectAllMapScreen = new Rectangle(pRectAllMapScreenLeftUp,
                new Size(pRectAllMapScreenRightDown.X - pRectAllMapScreenLeftUp.X, pRectAllMapScreenRightDown.Y - pRectAllMapScreenLeftUp.Y));

            return pRectAllMap;
        }

        /// <summary>
        /// Поиск адреса по идентификатору.
        /// </summary>
        /// <param name="_sID">Идентификатор адреса.</param>
        public CAdressBuilding FindAdressByID(string _sID)
        {
            // Converts the id text to an int; empty text, non-numeric text, overflow and negative
            // values all give null. Example: "42" looks up 42, while "-5" and "abc" return null. A
            // null string throws inside the try and also ends as null.
            if (pAdressCatalogue == null)
                return null;
            int iID = -1;
            try
            {
                if (_sID.Length == 0)
                    iID = -1;
                else iID = Convert.ToInt32(_sID);
            }
            catch
            {
                iID = -1;
            }
       
            if (iID < 0)
                return null;
            return pAdressCatalogue.GetAdressByID(iID);
        }
        /// <summary>
        /// Отобразить маршрут
        /// </summary>
        /// <param name="pPointsRoute">Точки маршрута.</param>
        /// <param name="routeInfo">Настройки отображения маршрута.</param>
        public void ShowRoute(List<CPointRoute> pPointsRoute, RouteDrawerConfig routeInfo)
        {
            List<CGeoPointRoute> list = new List<CGeoPointRoute>();
            for (int i = 0; i < pPointsRoute.Count; i++)
            {
                CGeoPointRoute newItem = new CGeoPointRoute(pOperationAboveCoords.LocalToGeo(pPointsRoute[i].Location));
                newItem.Azimuth = pPointsRoute[i].Azimuth;
                list.Add(newItem);
            }
        }
    }
}
