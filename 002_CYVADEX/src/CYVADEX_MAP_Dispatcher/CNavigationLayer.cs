using System;
using System.Collections.Generic;

namespace CYVADEX.CYVADEX_MAP_Dispatcher
{
  using CysaVel;
  /// <summary>
  /// Класс для отображения машин
  /// </summary>
  public class CCarDrawing
  {
    private int iID = -1;//Уникальный номер машины(обязательный параметр)
    SelneRio.CoordinateScale.CGeoCoordinate pPosition;//Координаты местонахождения машины(обязятельный параметр)
    SelneRio.CoordinateScale.CGeoCoordinate pPositionPrev;//Координаты предыдущего пол.машины
    bool bIsRefreshCar;//Обновлен ли статус машины
    int iSize = 1000;//Размер иконки в метрах
    System.Drawing.Bitmap pImgCar = null;//Картинка
    string sCaption = "";//Подпись при наведении
    System.Drawing.Color clColorCar = System.Drawing.Color.White;//Цвет(основной)
    /// <summary>
    /// Радиус картинки
    /// </summary>
    public int Size
    {
      // Negative sizes are ignored and the previous size is kept.
      set
      {
        if (value >= 0)
        {
          iSize = value;
        }
      }
      get
      {
        return iSize;
      }
    }
    /// <summary>
    /// Позиция машины
    /// </summary>
    public SelneRio.CoordinateScale.CGeoCoordinate Position
    {
      get
      {
        return pPosition;
      }
      set
      {
        // A null position is ignored, so once set, Position never returns to null through this
        // property.
        if (value != null)
        {
          pPosition = value;
        }
      }
    }
    /// <summary>
    /// Предыдущее позиция
    /// </summary>
    public SelneRio.CoordinateScale.CGeoCoordinate PositionPrev
    {
      set
      {
        if (value != null)
        {
          pPositionPrev = value;
        }
      }
      get
      {
        return pPositionPrev;
      }
    }
    /// <summary>
    /// Обновлен ли статус машины
    /// </summary>
    public bool IsRefreshCar
    {
      set
      {
        bIsRefreshCar = value;
      }
      get
      {
        return bIsRefreshCar;
      }
    }
    /// <summary>
    /// Картинка машины
    /// </summary>
    public System.Drawing.Bitmap ImgCar
    {
      set
      {
        pImgCar = value;
      }
      get
      {
        return pImgCar;
      }
    }
    /// <summary>
    /// Подпись при наведении
    /// </summary>
    public string Caption
    {
      set
      {
        // Null is stored as an empty string, so Caption never returns null through this setter.
        // The constructors assign the field directly and can still store null.
        if (value == null)
        {
          sCaption = "";
        }
        else
        {
          sCaption = value;
        }
      }
      get
      {
        return sCaption;
      }
    }
    /// <summary>
    /// Цвет машины
    /// </summary>
    public System.Drawing.Color ColorCar
    {
      set
      {
        clColorCar = value;
      }
      get
      {
        return clColorCar;
      }
    }
    /// <summary>
    /// Задать/получить уникальный идентификатор машине
    /// </summary>
    public int ID
    {
      get
      {
        return iID;
      }
    }
    /// <summary>
    /// Конструктор класса для отображения машины в 2ГИС
    /// </summary>
    /// <param name="_iID">Уникальный идентификатор машины</param>
    /// <param name="_pImgCar">Картинка машины</param>
    /// <param name="_sCaption">Подпись при наведении</param>
    /// <param name="_clColorCar">Цвет(основной) машины. В центре круга</param>
    public CCarDrawing(int _iID,System.Drawing.Bitmap _pImgCar,string _sCaption,System.Drawing.Color _clColorCar)
    {
      iID = _iID;
      pImgCar = _pImgCar;
      sCaption = _sCaption;
      clColorCar = _clColorCar;
    }
    /// <summary>
    /// Конструктор класса для отображения машины в 2ГИС
    /// </summary>
    /// <param name="_iID">Уникальный идентификатор машины</param>
    /// <param name="_sCaption">Подпись при наведении</param>
    /// <param name="_clColorCar">Цвет(основной) машины. В центре круга</param>
    public CCarDrawing(int _iID,string _sCaption,System.Drawing.Color _clColorCar)
    {
      pImgCar = null;
      iID = _iID;
      sCaption = _sCaption;
      clColorCar = _clColorCar;
    }
  
  }
  /// <summary>
  /// Контролирует набор для списка объектов отображения машины
  /// </summary>
  public class CListObjectsNavigation
  {
    private List<CCarDrawing> pListObjects = null;
    /// <summary>
    /// Список объектов отображения машин
    /// </summary>
    public List<CCarDrawing> ListObjects
    {
      get
      {
        return pListObjects;
      }
    }
    /// <summary>
    /// Обновление списка машин на карте(ВАЖНО!!!!!!!!!!!!!!!!!!!!!!!))
    /// </summary>
    public void Refresh()
    {
      if (pListObjects == null)
      {
        pListObjects = new List<CCarDrawing>();
      }
      //Помечаем все не обновленными
      ClearChecked();

      foreach (cyvadex.core.Data.DriverShift pDriverShiftItem in cyvadex.core.Storages.ListDriverShift.FindAll(null))
      {
        SelneRio.CoordinateScale.CGeoCoordinate pCarPosition = new SelneRio.CoordinateScale.CGeoCoordinate(pDriverShiftItem.Location.Latitude, pDriverShiftItem.Location.Longitude);
        int iIDCar = 0;//ID
        
        try
        {
          // An ID that cannot be converted becomes 0, so all such shifts share the same drawing
          // object.
          iIDCar = Convert.ToInt32(pDriverShiftItem.Id);//ID машины
        }
        catch
        {
          iIDCar = 0;
        }
        
        cyvadex.core.Data.Staff pDriver = cyvadex.core.Storages.ListStaff.Get().Find(pDriverShiftItem.DriverId);//Водитель
        cyvadex.core.Data.Staff pStuff = pDriver as cyvadex.core.Data.Staff;

        // A shift whose driver is not found is skipped, and its car is then removed as unused.
        if (pStuff == null)
        {
          continue;
        }
        string sCaption = pStuff.prpCallsignNameFull;
       
        cyvadex.core.Data.Office pOffice = cyvadex.core.Storages.ListOffice.Get().Find(pStuff.OfficeId);

        sCaption += "<br>" + pDriver.prpFullName;
        sCaption += "<br>" + pDriverShiftItem.prpCarFull;

        DateTime currentDateTime = cyvadex.core.Utils.Clock.DBDateTimeLast;//Текущее время системы
        // Gray is for a shift with no GPS date, or with a fix older than 120 seconds compared with
        // the database clock.
        System.Drawing.Color clColor = System.Drawing.Color.Gray;//Цвет маркера, серый - машина долго не подавала признаков жизни

        if (pDriverShiftItem.Location.LocDate != null)//Как минимум в какой то момент времени была некоторая связь
        {
          DateTime pGPSDataRecieveLast = (DateTime)pDriverShiftItem.Location.LocDate;//Получение даты по координатам последней получения GPS
          TimeSpan pTimePast = currentDateTime - pGPSDataRecieveLast;

          //Дата GPS позволяет говорить о нынешней связи
          if (pTimePast.TotalSeconds < 120)//Прошло не более 2 минут
          {
            // The distance is measured against the position stored by the previous refresh, which
            // is why this runs before AddOrRefreshObject overwrites Position.
            CCarDrawing pCarDraw = this.GetCarByID(iIDCar);
            if (pCarDraw != null)
            {
              double fDistance = GetLength2Coords(pCarDraw.Position, pCarPosition);

              // Fresh GPS: blue if the car moved more than 50 m since the last refresh, red if it
              // stood still or is new.
              if (Math.Abs(fDistance) > 50)//Метров
              {
                clColor = System.Drawing.Color.Blue;
              }
              else
              {
                clColor = System.Drawing.Color.Red;
              }
            }
            else
            {
              clColor = System.Drawing.Color.Red;//Красный
            }
          }
        }
       
        //Добавляем или обновляем объект
        AddOrRefreshObject(iIDCar, sCaption, clColor, null, pCarPosition);
      }

      //Удаляем ненужные...
      DeleteUnused();

      // The list is never null at this point. TrimExcess only gives back spare capacity after
      // removals.
      if (pListObjects != null)
      {
        pListObjects.TrimExcess();
      }
    }

    /// <summary>
    /// Считает растояние между двумя координатами
    /// </summary>
    /// <param name="_pStart">Координаты №1</param>
    /// <param name="_pFinish">Координаты №2</param>
    /// <returns>Растояние в м</returns>
    double GetLength2Coords(SelneRio.CoordinateScale.CGeoCoordinate _pStart, SelneRio.CoordinateScale.CGeoCoordinate _pFinish)
    {
      double fAngularDistanceCoord1 = _pStart.LatitudeDec * Math.PI / 180.0;
      double fAngularDistanceCoord2 = _pFinish.LatitudeDec * Math.PI / 180.0;
      double fLongitudeCoord1 = _pStart.LongitudeDec * Math.PI / 180.0;
      double fLongitudeCoord2 = _pFinish.LongitudeDec * Math.PI / 180.0;
      double EARTH_RADIUS = 6372795 ;//  [м]
      return 2.0 * Math.Asin(Math.Sqrt(Math.Sin((fAngularDistanceCoord2 - fAngularDistanceCoord1) / 2.0) * Math.Sin((fAngularDistanceCoord2 - fAngularDistanceCoord1) / 2.0) + Math.Cos(fAngularDistanceCoord1) * Math.Cos(fAngularDistanceCoord2) * Math.Sin((fLongitudeCoord1 - fLongitudeCoord2) / 2.0) * Math.Sin((fLongitudeCoord1 - fLongitudeCoord2) / 2.0))) * EARTH_RADIUS;
    }

    /// <summary>
    /// Получить объект отображения машины
    /// </summary>
    /// <param name="_iID">Уникальный идентификатор машины</param>
    /// <returns>Объект отображения машины</returns>
    public CCarDrawing GetCarByID(int _iID)
    {
      // Requires that the list exist. Refresh and AddOrRefreshObject create it, and GetCarByID
      // does not.
      foreach (CCarDrawing pCarDrawingItem in pListObjects)
      {
        if (pCarDrawingItem.ID == _iID)
        {
          return pCarDrawingItem;
        }
      }
      return null;
    }
    /// <summary>
    /// Помечает все ненужными
    /// </summary>
    public void ClearChecked()
    {
      // Throws if the list has not been created yet.
      for (int i = 0; i < pListObjects.Count; i++)
      {
        pListObjects[i].IsRefreshCar = false;
      }
    }
    /// <summary>
    /// Удаляет не обновленные машины
    /// </summary>
    public void DeleteUnused()
    {
      // Iterates backwards so that RemoveAt does not shift unvisited items and skip them.
      for (int i = pListObjects.Count - 1; i >= 0; i--)
      {
        if (pListObjects[i].IsRefreshCar == false)
        {
          pListObjects.RemoveAt(i);
        }
      }
    }
    /// <summary>
    /// Добавить или обновить объект отображения машины
    /// </summary>
    /// <param name="_iID">Уникальный идентификатор машины</param>
    /// <param name="_sCaption">Подпись при наведении</param>
    /// <param name="_clColor">Цвет(основной) машины. В центре круга</param>
    /// <param name="_pImgObject">Изображение машины</param>
    /// <param name="_pPosition">Позиция машины</param>
    /// <returns>true-машина была обновлена или добавлена на отображение</returns>
    public bool AddOrRefreshObject(int _iID, string _sCaption,System.Drawing.Color _clColor,System.Drawing.Bitmap _pImgObject, SelneRio.CoordinateScale.CGeoCoordinate _pPosition)
    {
      if (pListObjects == null)
      {
        pListObjects = new List<CCarDrawing>();
      }
      // Matched by ID only, so duplicate IDs update the first object and never add a second one.
      foreach (CCarDrawing pCarDrawingItem in pListObjects)
      {
        if (pCarDrawingItem.ID == _iID)
        {
          pCarDrawingItem.Caption = _sCaption;
          pCarDrawingItem.ColorCar = _clColor;
          pCarDrawingItem.ImgCar = _pImgObject;
          // The old position is saved before Position is overwritten, so PositionPrev holds the
          // position from the previous update.
          pCarDrawingItem.PositionPrev = pCarDrawingItem.Position;
          if (_pPosition == null)
          {
            // A null position is stored as (0, 0) instead of leaving the old position in place.
            pCarDrawingItem.Position = new SelneRio.CoordinateScale.CGeoCoordinate(0, 0);
          }
          else
          {
            pCarDrawingItem.Position = _pPosition;
          }
          pCarDrawingItem.IsRefreshCar = true;
          return true;
        }
      }
      //Если не удалось найти объект, то добавляем...

      CCarDrawing pNewCarDraw = new CCarDrawing(_iID, _pImgObject, _sCaption, _clColor);
      pNewCarDraw.PositionPrev = pNewCarDraw.Position; // машина еще не двигалась
      pNewCarDraw.IsRefreshCar = true;
      if (_pPosition == null)
      {
        pNewCarDraw.Position = new SelneRio.CoordinateScale.CGeoCoordinate(0,0);
      }
      else
      {
        pNewCarDraw.Position = _pPosition;
      }
      pListObjects.Add(pNewCarDraw);
      return true;
    }
    /// <summary>
    /// Обновить данные о положении машины
    /// </summary>
    /// <param name="_iID">Уникальный идентификатор машины</param>
    /// <param name="_sCaption">Подпись при наведении</param>
    /// <param name="_clColor">Цвет(основной) машины. В центре круга</param>
    /// <param name="_pPosition">Позиция машины</param>
    /// <returns>Результат обновления(true-машина найдена и обновлена, false-машина с таким ID не найдена)</returns>
    public bool RefreshObject(int _iID, string _sCaption, System.Drawing.Color _clColor, SelneRio.CoordinateScale.CGeoCoordinate _pPosition)
    {
      foreach (CCarDrawing pCarDrawingItem in pListObjects)
      {
        if (pCarDrawingItem.ID == _iID)
        {
          pCarDrawingItem.Caption = _sCaption;
          pCarDrawingItem.ColorCar = _clColor;
          if (_pPosition == null)
          {
            pCarDrawingItem.Position = new SelneRio.CoordinateScale.CGeoCoordinate(0, 0);
          }
          else
          {
            pCarDrawingItem.Position = _pPosition;
          }
          return true;
        }
      }
      return false;
    }
    /// <summary>
    /// Обновить данные о положении машины
    /// </summary>
    /// <param name="_iID">Уникальный идентификатор машины</param>
    /// <param name="_pPosition">Позиция машины</param>
    /// <returns>Результат обновления(true-машина найдена и обновлена, false-машина с таким ID не найдена)</returns>
    public bool RefreshObject(int _iID, SelneRio.CoordinateScale.CGeoCoordinate _pPosition)
    {
      if (pListObjects == null)
      {
        pListObjects = new List<CCarDrawing>();
      }

      foreach (CCarDrawing pCarDrawingItem in pListObjects)
      {
        if (pCarDrawingItem.ID == _iID)
        {
          if (_pPosition == null)
          {
            pCarDrawingItem.Position = new SelneRio.CoordinateScale.CGeoCoordinate(0, 0);
          }
          else
          {
            pCarDrawingItem.Position = _pPosition;
          }
          return true;
        }
      }
      return false;
    }
    /// <summary>
    /// Очистить список машин
    /// </summary>
    public void Clear()
    {
      // Throws if the list was never created.
      pListObjects.Clear();
    }
  }
  /// <summary>
  /// Слой содержит машины и отображает и обновляет их на карте
  /// </summary>
  public class CNavigationLayer : ILayer, IPluginShapeLayer
  {
    private CListObjectsNavigation pListCars = null;
    private IBaseViewThread pBASE_VIEW = null;

    private bool bDisposed = true;//Для указания что слой выгружен
    /// <summary>
    /// Создание слоя и добавление его на карту
    /// </summary>
    /// <param name="pBase_View">Карта 2ГИС</param>
    /// <param name="_pListCars">Список машин</param>
    public CNavigationLayer(IBaseViewThread pBase_View, CListObjectsNavigation _pListCars)
    {
      bDisposed = false;
      pListCars = _pListCars;
      this.pBASE_VIEW = pBase_View;
      // From this call on, 2GIS may call into this layer, so the fields above must be assigned
      // first.
      pBASE_VIEW.Frame.Map.Layers.AddLayer(this);
    }

    public void Dispose()
    {
      bDisposed = true;
      // The car list is shared with its owner, so clearing it here also empties the list the owner
      // holds.
      pListCars.Clear();
    }

    public bool CheckVisible(int _num, DeviceType _devType)
    {
      if (bDisposed)
      {
        return false;
      }
      return true;
    }

    public bool CheckLabelVisible(int lScale, DeviceType devType)
    {
      if (bDisposed)
      {
        return false;
      }
      return true;
    }

    #region Члены ILayer

    public string Name
    {
      get
      {
        if(bDisposed)
        {
          return null;
        }
        return "Test Layer";
      }
    }

    public bool VisibleState
    {
      get
      {
        if (bDisposed)
        {
          return false;
        }
        return true;
      }
      set
      {
        
      }
    }

    public ILayer Parent
    {
      get { return null; }
    }

    public bool get_LabelVisible(int nu, DeviceType devType)
    {
      return false;
    }

    public bool CustomDraw
    {
      get { return false; }
    }

    public bool Selectable
    {
      get
      {
        if (bDisposed)
        {
          return false;
        }
        return true;
      }
    }

    public int ReferenceScale
    {
      get
      {
        if (bDisposed)
        {
          return 0;
        }
        return 1;
      }
    }

    public bool ScalableSymbol
    {
      get { return false; }
    }
    #endregion

    #region Члены IPluginShapeLayer

    /// <summary>
    /// Получение курсора настроенного на нужный объект
    /// </summary>
    /// <param name="id">ID объекта</param>
    /// <returns>Курсор настроенный на соответствующий объект, но если объект не строенный то нужно вернуть null</returns>
    public IPluginShapeCursor QueryShapeById(int id)
    {
      if (bDisposed)
      {
        return null;
      }
      
      // The id is not used. A cursor over the whole car list is returned.
      return new CNavigationCursor(pBASE_VIEW, pListCars);
    }

    /// <summary>
    /// Метод для задания курсора в области
    /// </summary>
    /// <param name="iRect">Область для отображения</param>
    /// <returns>Курсор для этой области</returns>
    public IPluginShapeCursor QueryShapes(IMapRect iRect)
    {
      if (bDisposed)
      {
        return null;
      }
      // The rectangle is not used. Every car in the list is offered for drawing.
      return new CNavigationCursor(pBASE_VIEW, pListCars);
    }

    #endregion
  }
}
