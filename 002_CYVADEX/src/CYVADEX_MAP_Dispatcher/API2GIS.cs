/*
 * Shows an order address on a 2GIS map by driving the 2GIS COM objects. CheckGrymVersion3 must run
 * first: it looks in the registry for a 3.x type library whose executable is an existing grym.exe,
 * and Init refuses to run until it has. Init creates one shared GrymClass and one CGrymObject per
 * requested city ID. API2GIS.ShowPoint passes the address and city through static fields to a
 * worker thread, which picks the matching CGrymObject. That object starts its own background
 * thread to open a map view, recreating the shared API2GIS.pGrym if opening throws, and then
 * places the address by a building query or by its coordinates.
 */
using System;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using CysaVel;
using Microsoft.Win32;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace CYVADEX.CYVADEX_MAP_Dispatcher
{
  /// <summary>
  /// Соответствие названия улицы в CYVADEX-Base и в 2ГИС
  /// </summary>
  public struct _s_RenameStreet
  {
    /// <summary>
    /// Unknown makes the entry match whatever street type the address has; any other value must
    /// equal GetTypePrefix of the address's StreetSocr.
    /// </summary>
    public _e_TypePrefixStreet ePrefixCYVADEXBase;
    public string sNameCYVADEXBase;
    public string sName2GIS;
    /// <summary>
    /// When true, sName2GIS already carries the street-type word, so ConvertStreetNameTo2GIS does
    /// not add the 2GIS prefix to it.
    /// </summary>
    public bool bIsPrefixAdded;

    public _s_RenameStreet(_e_TypePrefixStreet _ePrefixCYVADEXBase, string _sNameCYVADEXBase, string _sName2GIS, bool _bIsPrefixAdded)
    {
      this.ePrefixCYVADEXBase = _ePrefixCYVADEXBase;
      this.sNameCYVADEXBase = _sNameCYVADEXBase;
      this.sName2GIS = _sName2GIS;
      this.bIsPrefixAdded = _bIsPrefixAdded;
    }
  }
  /// <summary>
  /// One map base per city ID: resolves the base for the city name and shows an address on it,
  /// working on a thread of its own.
  /// </summary>
  public class CGrymObject
  {
    #region Member

    /// <summary>
    /// Null means no base was resolved: IsEmpty reports true and ThreadShowPoint returns without
    /// showing anything. The reinit path in ThreadShowPoint can replace it.
    /// </summary>
    private CysaVel.IBaseReference pBaseReference = null;
    /// <summary>
    /// Filled only by InitListCorrespondenceStreetNames and read by FindStreetRename.
    /// </summary>
    private List<_s_RenameStreet> pListCorrespondenceStreetNames = new List<_s_RenameStreet>();
    private string sIDMap = null;
    private string sNameMap = null;

    /// <summary>
    /// Set by ShowPoint just before the worker starts; the worker reads it, so each new call
    /// overrides the point the previous call was showing.
    /// </summary>
    private cyvadex.core.Data.OrderAddress pCurrentPointShowing = null;
    private Thread pThreadShowingPoint = null;
    #endregion

    #region Properties

    public CysaVel.IBaseReference BaseReference
    {
      get { return pBaseReference; }
    }
    public string IDMap
    {
      get { return sIDMap; }
    }
    public List<_s_RenameStreet> ListCorrespondenceStreetNames
    {
      get { return pListCorrespondenceStreetNames; }
    }
    public bool IsEmpty
    {
      get
      {
        if (pBaseReference == null)
        {
          return true;
        }
        return false;
      }
    }
    public string NameMap
    {
      get { return sNameMap; }
    }
    #endregion

    #region Constructor

    /// <summary>
    /// Создание экземпляра объекта города(2ГИС)
    /// </summary>
    /// <param name="_pGrym">экземпляр 2ГИС</param>
    /// <param name="_sIDMap">ID карты</param>
    public CGrymObject(GrymClass _pGrym, string _sIDMap)
    {
      sIDMap = _sIDMap;
      // Gets null when the city lookup throws, and then no base is searched for.
      sNameMap = GetNameCityByID(_sIDMap);
      if (!String.IsNullOrEmpty(sNameMap))
      {
        // If no base carries the city name and the collection yields exactly one base, that single
        // base is used and its name replaces sNameMap.
        pBaseReference = _pGrym.BaseCollection.FindBase(sNameMap);
        if (pBaseReference == null)
        {
          IBaseIterator pIterator = _pGrym.BaseCollection.GetBaseIterator();
          IBaseReference pEmpyBaseRef = pIterator.GetNext();
          // A null second item means the collection holds only the one base just read.
          if (pIterator.GetNext() == null)
          {
            pBaseReference = pEmpyBaseRef;
            sNameMap = pEmpyBaseRef.Name;
          }
        }
      }
      else
      {
        pBaseReference = null;
      }

      InitListCorrespondenceStreetNames();
    }
    #endregion
    /// <summary>
    /// Инициализация данных о переименованных улицах для данного города
    /// Использовать после каждого обновления!
    /// </summary>
    void InitListCorrespondenceStreetNames()
    {
      // The list is cleared first so that repeated calls do not add duplicates. Both listed IDs
      // have empty case blocks, so the list stays empty for every ID and FindStreetRename returns
      // the street unchanged.
      pListCorrespondenceStreetNames.Clear();
      switch (sIDMap)
      {
        case "55000001"://#Город Киров
          {
            
          }
          break;
        case "54000001"://#Г. Йошкар-Ола
          {

          }
          break;
      }
    }
    #region Convert

    // Нужно для того чтобы скорректировать название улицы из прогы CYVADEX-Base в название с карте 2ГИС.
    string FindStreetRename(cyvadex.core.Data.OrderAddress pInPoint, out bool IsPrefixSet)
    {
      // The first entry whose name matches, compared lowercased and trimmed, wins. A null Street
      // matches no entry.
      foreach (_s_RenameStreet pRename in pListCorrespondenceStreetNames)
      {
        if (pInPoint.Street != null && pInPoint.Street.ToLower().Trim() == pRename.sNameCYVADEXBase.ToLower().Trim())
        {
          if (pRename.ePrefixCYVADEXBase == _e_TypePrefixStreet.Unknown)
          {
            IsPrefixSet = pRename.bIsPrefixAdded;
            return pRename.sName2GIS;
          }
          else
          {
            // GetTypePrefix yields Unknown for any input, so an entry with a specific type is
            // never chosen in this branch.
            if (pRename.ePrefixCYVADEXBase == GetTypePrefix(pInPoint.StreetSocr))
            {
              IsPrefixSet = pRename.bIsPrefixAdded;
              return pRename.sName2GIS;
            }
          }
        }
      }
      // No match: the address's own Street is returned with false, so the caller appends the 2GIS
      // prefix.
      IsPrefixSet = false;
      return pInPoint.Street;
    }


    /// <summary>
    /// Returns true once a marker or info card is placed. Returns false when no query can be
    /// created, when the query finds no row, or when the query throws and the address has zero
    /// coordinates.
    /// </summary>
    bool ShowAddress(cyvadex.core.Data.OrderAddress pInPoint, IBaseViewThread pInBaseViewThread)
    {
      // Existing graphics are removed from the last index down, so each removal leaves the indices
      // still to visit unchanged. A failing removal is ignored and the clearing goes on.
      IMapGraphics pGRPH = (pInBaseViewThread.Frame.Map as IMapGraphics);

      //Удалили все созданные графические объекты
      for (int i = pGRPH.GraphicCount - 1; i >= 0; i--)
      {
        IGraphicBase pGraphic = pGRPH.get_GraphicByIndex(i);
        if (pGraphic != null)
        {
          try
          {
            pGRPH.RemoveGraphic(pGraphic);
          }
          catch
          {

          }
        }
      }

      //Исправили название улицы для формирования корректно запроса к 2ГИС
      string sStreetNameOnMap = null;//название улицы на карте
      sStreetNameOnMap = ConvertStreetNameTo2GIS(pInPoint);

      string sBuildingOnMap = null;//название дома на карте
      sBuildingOnMap = ConvertBuildingTo2GIS(pInPoint);

      #region Это ставится на карту(начало)
      // Searches the building layer by city, converted street and trimmed house number.
      IQuery pQuery = pInBaseViewThread.Database.CreateQuery("map_building");
      if (pQuery == null)
      {
        return false;
      }

      pQuery.AddCriterion("city", pInPoint.CityName);//Город
      pQuery.AddCriterion("street", sStreetNameOnMap);//Улица
      pQuery.AddCriterion("number", sBuildingOnMap);//Номер дома

      // Offset and size are used only by the callout on the coordinate fallback path.
      IDevPoint pPointOffsetInfoCard = pInBaseViewThread.Factory.CreateDevPoint(5, -100);
      IDevSize pDevSizeInfoCard = pInBaseViewThread.Factory.CreateDevSize(200, 75);
      //Если не получилось установить карту - то поставили ее по координатам
      try
      {
        // Only an exception from Execute leads to the coordinate fallback. A query that runs but
        // finds nothing returns false below, and ThreadShowPoint then does its own fallback.
        pQuery.Execute();
      }
      catch
      {
        // A zero latitude or longitude is taken as having no coordinates, so false is returned.
        if (pInPoint.Coords.Latitude != 0 && pInPoint.Coords.Longitude != 0)
        {
          IMapPoint pAddressPointGEO = pInBaseViewThread.Factory.CreateMapPoint(pInPoint.Coords.Longitude, pInPoint.Coords.Latitude);
          // Geographic longitude and latitude are turned into local map coordinates before
          // centering at scale 5000.
          IMapPoint pAddressPointLOCAL = (pInBaseViewThread.Frame.Map.CoordinateTransformation as IMapCoordinateTransformationGeo).GeoToLocal(pAddressPointGEO);
          pInBaseViewThread.Frame.Map.ShowPos(pAddressPointLOCAL, 5000, true, true);
          string sFullAddressModify = "";
          // Base-type addresses show their full address text; any other type shows the converted
          // street and house joined by a space.
          if (pInPoint.AddressType == EnumAddressType.Base)
          {
            sFullAddressModify = pInPoint.FullAddress2(pInPoint.MainSettlementId);
          }
          else
          {
            sFullAddressModify = sStreetNameOnMap + " " + sBuildingOnMap;
          }

          // The callout gets a close button and one tab holding the address text; that tab is made
          // active before the callout is added to the map.
          ICallout pCallout = (ICallout)pGRPH.CreateCallout(pAddressPointLOCAL, false, pPointOffsetInfoCard, pDevSizeInfoCard);
          pCallout.AddStandardButton(CalloutStandardButtonType.Close);
          CalloutTab pCalloutTab = (CalloutTab)pCallout.AddTab("");
          pCalloutTab.Text = sFullAddressModify;
          pCallout.ActiveTab = pCalloutTab;
          pGRPH.AddGraphic(pCallout);
          return true;
        }
        return false;
      }

      // Only the first row is used; a null row means no building matched.
      IDataRow pDataRow = pQuery.Fetch();
      if (pDataRow == null)
      {
        return false;
      }
      IFeature pFeature = pDataRow as IFeature;

      pInBaseViewThread.Frame.Map.GetSelection("", true);


      pInBaseViewThread.Frame.Map.ShowPos(pFeature.CenterPoint, 5000, true, true);//Карта указывает на выбранный дом

      string sFullAddress = "";
      if (pInPoint.AddressType == EnumAddressType.Base)
      {
        sFullAddress = pInPoint.FullAddress2(pInPoint.MainSettlementId);
      }
      else
      {
        sFullAddress = sStreetNameOnMap + " " + sBuildingOnMap;
      }

      // The info card is built from the found feature, and AutoClose false keeps it open on the
      // map.
      ICallout pMap2Callout = (((IMap2)pInBaseViewThread.Frame.Map)).CreateInfoCard(pFeature);

      pMap2Callout.AutoClose = false;

      pGRPH.AddGraphic(pMap2Callout);
      return true;
      #endregion
    }

    /// <summary>
    /// Получение имени города по ID
    /// </summary>
    /// <param name="_sIDCity">ID</param>
    /// <returns>Имя города, null - отказ</returns>
    static string GetNameCityByID(string _sIDCity)
    {
      // Any exception, including a failed Find, yields null.
      try
      {
        return ListAllowableCity.Get().Find(_sIDCity).CityName;
      }
      catch
      {
        return null;
      }
    }

    /// <summary>
    /// Преобразует номер дома адреса в его представление в базе 2ГИС
    /// </summary>
    /// <param name="pInPoint">Объект адрес</param>
    /// <returns>Номер дома в 2ГИС</returns>
    public static string ConvertBuildingTo2GIS(OrderAddress pInPoint)
    {
      return pInPoint.HouseFull.Trim();
    }

    /// <summary>
    /// Преобразовывает название улицы к виду принимаемому 2ГИС
    /// </summary>
    /// <param name="pInPoint">Адресная точка</param>
    /// <returns>Название улицы приведенное к формату 2ГИС</returns>
    public string ConvertStreetNameTo2GIS(OrderAddress pInPoint)
    {
      // This flag is always false, so the prefix goes after the name. Example: Street "Мира" with
      // StreetSocr "пр-кт" gives "Мира проспект"; with "ул" the prefix is "", giving "Мира ",
      // which is trimmed to "Мира".
      bool bIsPutPrefixAfterName = false;

      //1.Находим префикс по типу во внутреннем формате 2ГИС
      string sPrefix2GIS = GetPrefix2GIS(pInPoint.StreetSocr);
      //2.Находим как назвался бы объект на карте(на самом деле по картам)
      bool bIsPrefixSet = false;
      string sStreetInObjectMap = FindStreetRename(pInPoint, out bIsPrefixSet);
      //3.Объединяем префикс и имя по формату карт
      if (!bIsPrefixSet)
      {
        if (bIsPutPrefixAfterName)
        {
          sStreetInObjectMap = sPrefix2GIS + " " + sStreetInObjectMap;
        }
        else
        {
          sStreetInObjectMap = sStreetInObjectMap + " " + sPrefix2GIS;
        }
      }
      // Trim removes the trailing space left when the prefix is empty.
      return sStreetInObjectMap.Trim();
    }

    /// <summary>
    /// Преобразование префикса типа улицы в вид 2ГИС
    /// </summary>
    /// <param name="_sShortPrefix">Префикс улицы в формате CYVADEX-Base</param>
    /// <returns>Префикс улицы в формате 2ГИС</returns>
    public static string GetPrefix2GIS(string _sShortPrefix)
    {
      // A null abbreviation yields an empty prefix, so the street name stands alone.
      if (_sShortPrefix == null)
      {
        return "";
      }
      // Matching uses the lowercased, trimmed form; an unlisted abbreviation is returned as passed
      // in, with its case and spaces unchanged.
      switch (_sShortPrefix.ToLower().Trim())
      {
        case "ул"://Улица
          {
            return "";
          }
        case "пр-кт"://Проспект
        case "просп":
          {
            return "проспект";
          }
        case "переулок"://Переулок
        case "пер":
          {
            return "пер";
          }
        case "бульв":
        case "б-р"://Бульвар
          {
            return "бульвар";
          }
        case "наб"://Набережная
          {
            return "набережная";
          }
      }
      return _sShortPrefix;
    }

    /// <summary>
    /// Получение типа префикса
    /// </summary>
    /// <param name="_sPrefix">Префикс(строка)</param>
    /// <returns>Тип префикса</returns>
    public static _e_TypePrefixStreet GetTypePrefix(string _sPrefix)
    {
      // Returns Unknown for any input.
      return _e_TypePrefixStreet.Unknown;
    }
    #endregion

    #region Public
    /// <summary>
    /// Отображение точки на карте
    /// </summary>
    /// <param name="pPointShowing">Точка для отображения</param>
    /// <returns>Результат отображения(true-выполнено, false-ошибка отображения)</returns>
    public bool ShowPoint(OrderAddress pPointShowing)
    {
      try
      {
        // The previous worker is aborted, so only the latest point is shown. The point is stored
        // before the new thread starts so the worker reads it.
        if (pThreadShowingPoint != null)
        {
          pThreadShowingPoint.Abort();
          pThreadShowingPoint = null;
        }
        pCurrentPointShowing = pPointShowing;
        pThreadShowingPoint = new Thread(this.ThreadShowPoint);
        // A background thread does not keep the process alive on exit.
        pThreadShowingPoint.IsBackground = true;
        pThreadShowingPoint.Start();
      }
      catch
      {
        return false;
      }
      return true;
    }
    /// <summary>
    /// Opening the view first passes false, then true. If opening returns null the thread just
    /// ends; only an exception leads to the reinit below.
    /// </summary>
    private void ThreadShowPoint()
    {
      IBaseViewThread pCityView = null;
      bool isTryedReinit = false;
      try
      {
        // Without a resolved base nothing is shown and no reinit is tried.
        if (this.pBaseReference == null)
        {
          return;
        }

        pCityView = API2GIS.pGrym.GetBaseView(this.pBaseReference, false, false);
        //Если не получилось открыть старую то пытаемся открыть новую
        if (pCityView == null)
        {
          pCityView = API2GIS.pGrym.GetBaseView(this.pBaseReference, true, false);
          if (pCityView == null)
          {
            return;
          }
        }
      }
      catch
      {
        isTryedReinit = true;
      }

      try
      {
        if (isTryedReinit)
        {
          // This replaces the static instance shared by every CGrymObject. The base is found again
          // by sNameMap, with the same single-base fallback, but sNameMap is not updated here.
          API2GIS.pGrym = new GrymClass();
          this.pBaseReference = API2GIS.pGrym.BaseCollection.FindBase(this.sNameMap);
          if (pBaseReference == null)
          {
            IBaseIterator pIterator = API2GIS.pGrym.BaseCollection.GetBaseIterator();
            IBaseReference pEmpyBaseRef = pIterator.GetNext();
            if (pIterator.GetNext() == null)
            {
              pBaseReference = pEmpyBaseRef;
            }
          }
          if (pBaseReference == null)
          {
            return;
          }

          pCityView = API2GIS.pGrym.GetBaseView(this.pBaseReference, false, false);
          //Если не получилось открыть старую то пытаемся открыть новую
          if (pCityView == null)
          {
            pCityView = API2GIS.pGrym.GetBaseView(this.pBaseReference, true, false);
            if (pCityView == null)
            {
              return;
            }
          }
        }

        // When the address cannot be placed, the map centers on the stored coordinates if they are
        // valid; otherwise it shows point (0,0) at scale 500000.
        if (!ShowAddress(this.pCurrentPointShowing, pCityView))
        {
          if (pCurrentPointShowing.IsCorrectCoords)
          {
            IMapPoint pAddressPointGEO = pCityView.Factory.CreateMapPoint(pCurrentPointShowing.Coords.Longitude, pCurrentPointShowing.Coords.Latitude);
            IMapPoint pAddressPointLOCAL = (pCityView.Frame.Map.CoordinateTransformation as IMapCoordinateTransformationGeo).GeoToLocal(pAddressPointGEO);
            pCityView.Frame.Map.ShowPos(pAddressPointLOCAL, 5000, false, true);
          }
          else
          {
            IMapPoint pFullViewMap = pCityView.Factory.CreateMapPoint(0, 0);
            pCityView.Frame.Map.ShowPos(pFullViewMap, 500000, false, true);
          }
        }
      }
      catch
      {

        // Any exception ends the worker silently.
        return;
      }
      return;
    }
    #endregion
  }
  /// <summary>
  /// Класс-обвертка для 2ГИС
  /// </summary>
  public static class API2GIS
  {
    #region Public
    /// <summary>
    /// Выполнялась ли инициализация
    /// </summary>
    public static bool isTryedInit = false;
    /// <summary>
    /// Установлен ли 2ГИС 3 версии. true - установлен,  false - не установлен
    /// </summary>
    public static bool bIs2GISFound3ver = false;
    /// <summary>
    /// Инициализировано ли 2ГИС
    /// </summary>
    public static bool bIsInit = false;
    /// <summary>
    /// Путь до программы 2ГИС
    /// </summary>
    public static string sPathGrym = null;
    #endregion
    #region Private
    /// <summary>
    /// Holds the copy of the city IDs last passed to Init.
    /// </summary>
    private static string[] sCityIDs = null;
    /// <summary>
    /// Stays null until Init runs, and until then GetObjectByIDMap returns null.
    /// </summary>
    private static List<CGrymObject> pListGrymObjects = null;
    /// <summary>
    /// The static ShowPoint aborts this thread before starting a new one, and passes the address
    /// and city to it through the two fields below.
    /// </summary>
    private static Thread pThreadShowingPoint = null;
    private static cyvadex.core.Data.OrderAddress pCurrentPointShowing = null;
    private static string pCurrentPointCityId = null;

    /// <summary>
    /// Shared by API2GIS and every CGrymObject; CGrymObject.ThreadShowPoint may swap in a new
    /// instance.
    /// </summary>
    public static GrymClass pGrym = null;
    #endregion
 
    #region Init
    /// <summary>
    /// Инициализация
    /// </summary>
    /// <returns>Результат инциализации</returns>
    public static bool Init(string[] _sInCityIDs)
    {
      // isTryedInit is set even when Init fails. bIsInit is reset and becomes true again only once
      // an object is added. Init returns false unless CheckGrymVersion3 has set bIs2GISFound3ver
      // beforehand.
      isTryedInit = true;
      bIsInit = false;
      
      //Проверяем то что установлен 2гис и его версия 3
      if (!bIs2GISFound3ver)
      {
        return false;
      }

      if (_sInCityIDs == null)
      {
        return false;
      }

      if (_sInCityIDs.Length < 1)//нет запрошенных городов
      {
        return false;
      }

      // The IDs are copied, so later changes to the caller's array do not affect the stored list.
      sCityIDs = new string[_sInCityIDs.Length];
      _sInCityIDs.CopyTo(sCityIDs, 0);//сохранили список выделенных городов

      try
      {
        // An existing instance is reused across Init calls; only a null field makes a new one.
        if (pGrym == null)
        {
          pGrym = new GrymClass();
        }

        if (pGrym == null)
        {
          return false;
        }

        // The list is rebuilt on each call. Every ID gets an object, even one whose base was not
        // found, so IsEmpty can be true for a listed city.
        pListGrymObjects = new List<CGrymObject>();

        for (int i = 0; i < sCityIDs.Length; i++)
        {
          CGrymObject pTestOfCreating = new CGrymObject(pGrym, sCityIDs[i]);
          if (pTestOfCreating != null)
          {
            pListGrymObjects.Add(pTestOfCreating);
            bIsInit = true;
          }
        }
      }
      catch
      {
        // On an exception false is returned, but bIsInit and the partly filled list stay as they
        // were at that point.
        return false;
      }
      return true;
    }
    #endregion
    #region Private
    /// <summary>
    /// Свойство "Получить объект по ID карты"
    /// </summary>
    /// <param name="_sIDMap">ID карты</param>
    /// <returns>Объект gid, если объект не найден то - null</returns>
    private static CGrymObject GetObjectByIDMap(string _sIDMap)
    {
      if (pListGrymObjects == null)
      {
        return null;
      }
      for (int i = 0; i < pListGrymObjects.Count; i++)
      {
        // IDs are compared exactly and case-sensitively. With duplicate IDs passed to Init, only
        // the first object is ever returned.
        if (_sIDMap == pListGrymObjects[i].IDMap)
        {
          return pListGrymObjects[i];
        }
      }
      return null;
    }
    #endregion

    #region Public

    /// <summary>
    /// Returns true as soon as the worker starts; whether the point was actually shown is not
    /// reported. Unlike the per-city worker, this thread is not marked as background.
    /// </summary>
    public static bool ShowPoint(cyvadex.core.Data.OrderAddress _pPointShowing, string _sCityId)
    {
      try
      {
        if (pThreadShowingPoint != null)
        {
          pThreadShowingPoint.Abort();
        }
        pCurrentPointShowing = _pPointShowing;
        pCurrentPointCityId = _sCityId;
        pThreadShowingPoint = new Thread(ThreadShowPoint);
        pThreadShowingPoint.Start();
      }
      catch
      {
        return false;
      }
      return true;
    }

    private static void ThreadShowPoint()
    {
      
      try
      {
        // The city ID is read once. A null or empty value falls back to the address's area city
        // ID; a null address ends in the catch.
        string sCityId = pCurrentPointCityId;
        if (String.IsNullOrEmpty(sCityId) && pCurrentPointShowing.Area != null)
        {
          sCityId = pCurrentPointShowing.Area.CityId;
        }

        CGrymObject pObjectShowInCity = GetObjectByIDMap(sCityId);
        if (pObjectShowInCity == null)
        {
          return;
        }

        // This starts the city object's own worker thread, so this thread ends soon after.
        pObjectShowInCity.ShowPoint(pCurrentPointShowing);
      }
      catch
      {
        return; 
      }
    }
    #endregion


    #region Проверка наличия 2ГИС
    
    /// <summary>
    /// Walks HKCR\TypeLib\&lt;library&gt;\&lt;3.0|3.1|3.2&gt;\0\win32 and reads each key's default
    /// value as an executable path. Every loop stops once bIs2GISFound3ver is true, so if the flag
    /// is already set the method returns true without scanning.
    /// </summary>
    public static bool CheckGrymVersion3()
    {
      RegistryKey pRoot1 = Registry.ClassesRoot.OpenSubKey("TypeLib");
      if (pRoot1 == null)
      {
        return false;
      }

      string[] sTypeLibKeys = pRoot1.GetSubKeyNames(); // перебираем все записанные в реестре Library ID
      for (int j = 0; j < sTypeLibKeys.Length && !bIs2GISFound3ver; j++)
      {
        RegistryKey pTypeLib = pRoot1.OpenSubKey(sTypeLibKeys[j]);
        if (pTypeLib != null)
        {
          string[] sHowManyVersions = pTypeLib.GetSubKeyNames();
          for (int i = 0; i < sHowManyVersions.Length && !bIs2GISFound3ver; i++)
          {
            if (sHowManyVersions[i] == "3.0" || sHowManyVersions[i] == "3.1" || sHowManyVersions[i] == "3.2")
            {
              RegistryKey pVertion = pTypeLib.OpenSubKey(sHowManyVersions[i]);
              string[] sNumberVersionOpen = pVertion.GetSubKeyNames();
              for (int m = 0; m < sNumberVersionOpen.Length && !bIs2GISFound3ver; m++)
              {
                if (sNumberVersionOpen[m] == "0")
                {
                  RegistryKey pNumberVersion = pVertion.OpenSubKey(sNumberVersionOpen[m]);
                  string[] sPlatform = pNumberVersion.GetSubKeyNames();

                  for (int k = 0; k < sPlatform.Length && !bIs2GISFound3ver; k++)
                  {
                    if (sPlatform[k] == "win32")
                    {
                      RegistryKey pPlatform = pNumberVersion.OpenSubKey(sPlatform[k]);
                      string[] sValuesNames = pPlatform.GetValueNames();
                      if (sValuesNames != null)
                      {
                        for (int countKeyValue = 0; countKeyValue < sValuesNames.Length && !bIs2GISFound3ver; countKeyValue++)
                        {
                          // A value with an empty name is the key's default value.
                          if (sValuesNames[countKeyValue].Length == 0)//Запись с пустым именем - путь к проге 2ГИС
                          {
                            string sPatt = (string)pPlatform.GetValue("");//прочитал путь
                            FileInfo pExecutableFileInfo = new FileInfo(sPatt);
                            // The file name comparison is case-sensitive, and the file must also
                            // exist on disk.
                            if (pExecutableFileInfo.Name == "grym.exe")
                            {
                              if (pExecutableFileInfo.Exists)
                              {
                                bIs2GISFound3ver = true;
                                // sPathGrym gets the executable's folder, not the file path.
                                sPathGrym = pExecutableFileInfo.DirectoryName;
                                // break leaves only the innermost loop; the outer loops then stop
                                // through their !bIs2GISFound3ver conditions.
                                break;
                              }
                            }
                          }
                        }
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }
      return bIs2GISFound3ver;
    }
    #endregion
  }
}
