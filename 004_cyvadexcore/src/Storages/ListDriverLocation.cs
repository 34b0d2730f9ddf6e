/*
 * Keeps an in-memory list of driver locations, each matched by an Id that lookups treat as a
 * driver shift id. It is filled only through Add and has no locking; Delete and Remove drop an
 * entry locally. The static constructor's RefreshList calls _Refresh, which sets the thread
 * culture.
 */
using System.Collections.Generic;
using cyvadex.core.Data;
using cyvadex.core.Utils;
using cyvadex.core.Interfaces;

namespace cyvadex.core.Storages
{
    public class ListDriverLocation: ListBaseOld, IRefreshObject
    {
                
        private static List<EST_BASE> list = new List<EST_BASE>();
        private static bool bRefresh = false;

        protected static string sSCN = "";
        
        static ListDriverLocation()
        {
            RefreshList();
        }
        public override IEnumerator<EST_BASE> _GetEnumerator()
        {            
            return (IEnumerator<EST_BASE>)list.GetEnumerator();
        }

        public List<EST_BASE> GetList()
        {
            return FindAll();
        }

        /// <summary>
        /// Appends without a duplicate check; lookups return the first match.
        /// </summary>
        public override void _Add(EST_BASE _stBase)
        {
            list.Add(_stBase);                        
        }

        public static void Add(EST_BASE _stBase)
        {
            new ListDriverLocation()._Add(_stBase);
        }

        public static void RemoveAll()
        {
            new ListDriverLocation()._RemoveAll();
        }

        public void _RemoveAll()
        {
            list.Clear();
        }

        public override void _Remove(EST_BASE _stBase)
        {
            int i = IndexOf(_stBase.Id);
            if (i != -1)
                list.RemoveAt(i);
        }
        
        public static void Remove(EST_BASE _stBase)
        {
            new ListDriverLocation()._Remove(_stBase);
        }

        
        public override void _Delete(EST_BASE _stBase)
        {
            _Remove(_stBase);
        }

        /// <summary>
        /// Searches a copy of the list; any exception, such as an entry that is not a
        /// DriverLocation failing the cast, makes it return null.
        /// </summary>
        public static DriverLocation Find(string _sDriverShiftId)
        {
           try
           {
               foreach (DriverLocation driverLocation in FindAll())
                   if (driverLocation.Id == _sDriverShiftId) return driverLocation;
           }
            catch 
            {
                return null;
            }
            return null;
        }

        public static List<EST_BASE> FindAll()
        {
            return new List<EST_BASE>(list);
        }

        /// <summary>
        /// Casts each entry as it goes, so an entry of another type throws, is caught, and gives
        /// -1, even if a later entry would have matched.
        /// </summary>
        public int IndexOf(string _sDriverShiftId)
        {
            try
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (((DriverLocation)list[i]).Id == _sDriverShiftId) return i;
                }
            }
            catch
            {
                return -1;
            }
            return -1;
        }

        public static void RefreshList(){
                new ListDriverLocation()._Refresh();
        }

        public void _Refresh()
        {
            CultureManager.SetCurrentThreadCulture();
        }

        internal static void ClearSCN()
        {
        }
    }
}
