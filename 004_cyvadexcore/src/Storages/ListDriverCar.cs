/*
 * Holds driver–car pairs in memory under three indexes that are kept in step: a flat list keyed
 * "DriverId:CarId", a per-car list of pairs keyed by driver, and a per-driver list keyed by car.
 * Every change and lookup except _GetEnumerator takes thisLock, so the three indexes are never
 * seen half-updated. Entries come only through Add; Delete and Remove change the indexes locally
 * and send no commands. The static constructor's RefreshList calls _Refresh, which sets the thread
 * culture.
 */
using System.Collections.Generic;
using cyvadex.core.Data;
using cyvadex.core.Utils;

using cyvadex.core.Enums;
using cyvadex.core.Interfaces;

namespace cyvadex.core.Storages
{
    public class ListDriverCar : ListBaseOld, IRefreshObject
    {        
        
        /// <summary>
        /// Reset to empty by Clear.
        /// </summary>
        protected static string sSCN = "";
        
        /// <summary>
        /// The key is DriverId, then ':', then CarId; for example, driver "12" with car "5" gives
        /// "12:5". SortedList enumerates its values in key order.
        /// </summary>
        protected static SortedList<string, EST_BASE> list = new SortedList<string,EST_BASE>();
        protected static SortedList<string, SortedList<string, EST_BASE>> listCar = new SortedList<string,SortedList<string,EST_BASE>>();
        protected static SortedList<string, SortedList<string, EST_BASE>> listDriver = new SortedList<string, SortedList<string, EST_BASE>>();
        private static object thisLock = new object();

        /// <summary>
        /// Статическая инициализация
        /// </summary>
        static ListDriverCar()
        {
            RefreshList();
        }

        /// <summary>
        /// Диагностическое сообщение
        /// </summary>
        /// <param name="_iDebugLevel"> уровень детализации 
        /// не выводится, если сообщение отключено или уровень
        /// детализации выше, чем текущий</param>
        /// <param name="_sText">текст сообщения</param>
        ///
        private void Debug(int _iDebugLevel, string _sText)
        {
            Global.Logger.MessageDebug(_iDebugLevel, "class _List_DriverCar: " + _sText);
        }

        /// <summary>
        /// Does not take thisLock and walks the live values, so a change made during enumeration
        /// makes the enumerator throw.
        /// </summary>
        public override IEnumerator<EST_BASE> _GetEnumerator()
        {
            return (IEnumerator<EST_BASE>)list.Values.GetEnumerator();
        }

        public List<EST_BASE> GetList()
        {
            return FindAll();
        }

        public static void Clear()
        {
            sSCN = "";
            RemoveAll();
        }
        
        public static void RemoveAll()
        {
            new ListDriverCar()._RemoveAll();
        }
        
        public void _RemoveAll()
        {
           lock (thisLock)
           {
               list.Clear();
               listCar.Clear();
               listDriver.Clear();
           }                          
        }
        
        public override void _Add(EST_BASE _stBase)
        {
            lock (thisLock)
            {
                // Assigning through the indexer overwrites a pair with the same key, so adding it
                // again replaces it instead of duplicating it.
                list[((DriverCar)_stBase).DriverId + ":" + ((DriverCar)_stBase).CarId] = _stBase;
                
                SortedList<string, EST_BASE> ttmp;
                // The inner list for a car is created the first time one of its pairs arrives; the
                // driver index below works the same way.
                if (listCar.TryGetValue(((DriverCar)_stBase).CarId, out ttmp))
                    ttmp[((DriverCar)_stBase).DriverId] = _stBase;
                else
                {
                    ttmp = new SortedList<string, EST_BASE>();
                    ttmp[((DriverCar)_stBase).DriverId] = _stBase;
                    listCar[((DriverCar)_stBase).CarId] = ttmp;
                }
                
                if (listDriver.TryGetValue(((DriverCar)_stBase).DriverId, out ttmp))
                    ttmp[((DriverCar)_stBase).CarId] = _stBase;
                else
                {
                    ttmp = new SortedList<string, EST_BASE>();
                    ttmp[((DriverCar)_stBase).CarId] = _stBase;
                    listDriver[((DriverCar)_stBase).DriverId] = ttmp;
                }
                
            }            
        }

        public static void Add(EST_BASE _stBase)
        {
            new ListDriverCar()._Add(_stBase);
        }

        public override void _Remove(EST_BASE _stBase)
        {
            lock (thisLock)
            {
                list.Remove(((DriverCar)_stBase).DriverId + ":" + ((DriverCar)_stBase).CarId);
                
                SortedList<string, EST_BASE> ttmp;
                if (listCar.TryGetValue(((DriverCar)_stBase).CarId, out ttmp))
                {
                    ttmp.Remove(((DriverCar)_stBase).DriverId);
                    // Empty inner lists are dropped, so listCar and listDriver only hold keys that
                    // still have pairs.
                    if (ttmp.Count == 0)
                        listCar.Remove(((DriverCar)_stBase).CarId);
                }
                if (listDriver.TryGetValue(((DriverCar)_stBase).DriverId, out ttmp))
                {
                    ttmp.Remove(((DriverCar)_stBase).CarId);
                    if (ttmp.Count == 0)
                        listDriver.Remove(((DriverCar)_stBase).DriverId);
                }
            }
        }

        public static void Remove(EST_BASE _stBase)
        {
            new ListDriverCar()._Remove(_stBase);
        }


        /// <summary>
        /// Delete only removes the pair locally; it is the same as Remove.
        /// </summary>
        public override void _Delete(EST_BASE _stBase)
        {
            Remove(_stBase);
        }

        public static void Delete(EST_BASE _stBase)
        {
            Remove(_stBase);
        }
        
        /// <summary>
        /// Метод найдет в списке  получит айдишники
        /// пар (StaffId, carId)  - 
        /// </summary>
        /// 
        public static List<EST_BASE> getDriverCar(string _sStaffId,string _sCarId)
        {
            // With only a car id, this returns every pair for that car; with only a staff id,
            // every pair for that driver; with both or neither, the exact pair through Find (both
            // empty looks up the key ":"). It never returns null, and a null argument throws on
            // Length.
            List<EST_BASE> ret = null;
            lock (thisLock)
            {
                if (_sStaffId.Length == 0 && _sCarId.Length != 0) //Указан только carid
                {
                    SortedList<string, EST_BASE> cars;
                    if (listCar.TryGetValue(_sCarId, out cars))
                        ret = new List<EST_BASE>(cars.Values);
                }
                else if (_sStaffId.Length != 0 && _sCarId.Length == 0) //указан только staffid
                {
                    SortedList<string, EST_BASE> drivers;
                    if (listDriver.TryGetValue(_sStaffId, out drivers))
                        ret = new List<EST_BASE>(drivers.Values);
                }
                else
                {
                   
                    ret = new List<EST_BASE>();
                    // Find takes thisLock again; Monitor locks are re-entrant on the same thread,
                    // so this nested call does not block.
                    DriverCar item = Find(_sStaffId, _sCarId);
                    if (item != null)
                        ret.Add(item);
                }
                if (ret == null)
                    ret = new List<EST_BASE>();
            }
            return ret;
        }
        
        public static DriverCar Find(string _sStaffId ,string _sCarId)
        {
            lock (thisLock)
            {
                EST_BASE ttmp;
                if (list.TryGetValue(_sStaffId + ":" + _sCarId, out ttmp))
                    return (DriverCar)ttmp;
            }
            return null;
        }
        
        public static List<EST_BASE> FindAll()
        {
            lock (thisLock)
            {
                // Copies under the lock, so callers can iterate the result without holding
                // thisLock.
                return new List<EST_BASE>(list.Values);
            }
        }

        public static void RefreshList()
        {
            new ListDriverCar()._Refresh();
        }

        public void _Refresh()
        {
            CultureManager.SetCurrentThreadCulture();
        }
    }
}
