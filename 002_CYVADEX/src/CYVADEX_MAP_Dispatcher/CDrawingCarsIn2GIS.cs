using System;
using System.Threading;

namespace CYVADEX.CYVADEX_MAP_Dispatcher
{
  using CysaVel;
  /// <summary>
  /// Класс обвертка для 2ГИС
  /// </summary>
  public static class CDrawingCarsIn2GIS
  {
    public static IBaseViewThread pBaseViewThread = null;
    static CListObjectsNavigation pListCars = null;
    static string sKeyMap="";

    static CysaVel.GrymClass pGrym=null;
    static IBaseReference pBaseRef;
    static CNavigationLayer pNavigationLayer = null;
    /// <summary>
    /// Инициализация отображения машин на указанной карте
    /// </summary>
    /// <param name="sInKeyMap">Имя карты в 2ГИС</param>
    /// <returns>false - если не инициализировано, true - успешная инициализация</returns>
    public static bool Init(string sInKeyMap)
    {
    try
    {
      pGrym = new GrymClass();
      sKeyMap = sInKeyMap;
      pBaseRef = pGrym.BaseCollection.FindBase(sKeyMap);
      // If the named map is missing and exactly one base is installed, that base is used.
      // Otherwise the method fails.
      if (pBaseRef == null)
      {
        IBaseIterator pEnymerator = pGrym.BaseCollection.GetBaseIterator();
        IBaseReference pEmptyBase = pEnymerator.GetNext();
        if (pEnymerator.GetNext() == null)
        {
          pBaseRef = pEmptyBase;
        }
      }

      if (pBaseRef == null)
      {
        return false;
      }

      pBaseViewThread = pGrym.GetBaseView(pBaseRef, true, true);//Попытка вывести на и открыть карту 2ГИС новую карту 2ГИС
          if (pBaseViewThread == null)
          {
            return false;
          }
      // A new car list and layer are made on every Init, and cars from an earlier Init are not
      // carried over.
      pListCars = new CListObjectsNavigation();
      pNavigationLayer = new CNavigationLayer(pBaseViewThread, pListCars);

    }
    catch
    {
      return false;
    }
    return true;
    }
    /// <summary>
    /// Инициализация алгоритма отображения машин
    /// </summary>
    /// <returns>false - если не инициализировано, true - успешная инициализация</returns>
    public static bool Init()
    {
      try
      {
        pGrym = new GrymClass();
        pBaseRef = pGrym.BaseCollection.FindBase(sKeyMap);
        if (pBaseRef == null)
        {
          IBaseIterator pEnymerator = pGrym.BaseCollection.GetBaseIterator();
          IBaseReference pEmptyBase = pEnymerator.GetNext();
          if (pEnymerator.GetNext() == null)
          {
            pBaseRef = pEmptyBase;
          }
        }

        if (pBaseRef == null)
        {
          return false;
        }

        pBaseViewThread = pGrym.GetBaseView(pBaseRef, true, true);//Попытка вывести на и открыть карту 2ГИС новую карту 2ГИС
        if (pBaseViewThread == null)
        {
          return false;
        }
        pListCars = new CListObjectsNavigation();
        pNavigationLayer = new CNavigationLayer(pBaseViewThread, pListCars);
      }
      catch
      {
        return false;
      }
      return true;
    }
    /// <summary>
    /// Закрывает карту 2ГИС
    /// </summary>
    /// <returns>Результат закрытия карты(true - карта была открыта и закрыта, false - карта 2ГИС не была открыта)</returns>
    public static bool CloseMap()
    {
      if (pGrym == null)
      {
        return false;
      }
      try
      {
        if (pBaseViewThread != null)
        {
          pNavigationLayer.Dispose();
        }
        // The 2GIS process is asked to close and then killed at once. Errors are only logged, and
        // the references are cleared in either case.
        System.Diagnostics.Process OpenedGrym = System.Diagnostics.Process.GetProcessById(pGrym.ProcessId);
        OpenedGrym.CloseMainWindow();
        OpenedGrym.Kill();
      }
      catch (Exception e)
      {
        System.Console.WriteLine("CYVADEX.MAP.MAPDisp.CDrawingCarsIn2GIS::CloseMap[" + e.Message + "]");
      }
      finally
      {
        pBaseViewThread = null;
        pBaseRef = null;
        pGrym = null;
      }
      // Returns true even if closing failed, as long as a view was open.
      return true;
    }
    /// <summary>
    /// Деактивация навигации
    /// </summary>
    /// <returns>Результат выполнения(true-навигация была зарущена,false - навигация НЕ была запущена,а остается не активированной пока не вызовут этот метод)</returns>
    public static bool DeactivateNavigation()
    {
      try
      {
        if (pBaseViewThread == null)
        {
          return false;//Навигация и не была запущена
        }
        // The layer stays on the map but reports itself hidden, and the view reference is dropped
        // so RefreshList stops.
        pNavigationLayer.Dispose();
        pBaseViewThread = null;
      }
      catch
      {
        return false;
      }
      return true;
    }

    public static void InvalidateMap(bool bIsRedrawMap)
    {
      if (pBaseViewThread == null)
      {
        return;
      }
      try
      {
        pBaseViewThread.Frame.Map.Invalidate(bIsRedrawMap);
      }
      catch (Exception e)
      {
        System.Console.WriteLine("CYVADEX.MAP.MAPDisp.CDrawingCarsIn2GIS::InvalidateMap[" + e.Message + "]");
      }
    }

    static Thread pThreadRefresh = null;
    public static void Refresh()
    {
      try
      {
        // While a refresh is still in progress no new one is started, so that only one refresh thread runs at a time.
        if (pThreadRefresh != null && pThreadRefresh.IsAlive)
        {
          return;
        }
        pThreadRefresh = new Thread(RefreshList);
        pThreadRefresh.Start();
      }
      catch (Exception e)
      {
        System.Console.WriteLine("CYVADEX.MAP.MAPDisp.CDrawingCarsIn2GIS::RefreshList[" + e.Message + "]");
      }
    }
    /// <summary>
    /// Runs on a worker thread. It rebuilds the car list and then forces a full redraw so that the
    /// layer picks up the new colours.
    /// </summary>
    static void RefreshList()
    {
      try
      {
        if (pBaseViewThread == null)
        {
          return;
        }
        pListCars.Refresh();
        InvalidateMap(true);
      }
      catch (Exception e)
      {
        System.Console.WriteLine("CYVADEX.MAP.MAPDisp.CDrawingCarsIn2GIS::RefreshList[" + e.Message + "]");
      }
    }
  }
}
