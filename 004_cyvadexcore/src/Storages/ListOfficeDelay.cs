/*
 * Holds a process-wide table of office delays in a SortedList keyed by Id, guarded by one static
 * lock. The static wrappers create a throwaway instance to reach the shared table. Reads return
 * copies of the values, and Find looks an entry up by a key built from the office and service ids.
 */
using System;
using System.Collections.Generic;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Interfaces;
using cyvadex.core.Storages;
using System.Collections;
using cyvadex.core.Utils;

namespace cyvadex.core.Storages
{
    public class ListOfficeDelay : ListBaseOld, IRefreshObject
    {
        //------------------------------------------------------
        //
        //  Protected Static Fields
        //
        //------------------------------------------------------
        #region Protected Static Fields

        protected static SortedList<string, EST_BASE> list;
        private static object thisLock;
        #endregion

        //------------------------------------------------------
        //
        //  Static Constructors
        //
        //------------------------------------------------------
        #region Static Constructors

        static ListOfficeDelay()
        {
            list = new SortedList<string, EST_BASE>();
            thisLock = new Object();
        }

        #endregion
        #region override

        /// <summary>
        /// Enumerates a snapshot of the values taken under the lock.
        /// </summary>
        public override IEnumerator<EST_BASE> _GetEnumerator()
        {
            return ListOfficeDelay.FindAll().GetEnumerator();
        }

        public List<EST_BASE> GetList()
        {
            return ListOfficeDelay.FindAll();
        }

        public override void _Add(EST_BASE _stBase)
        {
            lock (thisLock)
            {
                // Indexer assignment replaces any entry with the same Id instead of throwing, so
                // adding twice keeps the last one.
                list[(_stBase as OfficeDelay).Id] = _stBase;
            }
        }

        public static void Add(EST_BASE _stBase)
        {
            (new ListOfficeDelay())._Add(_stBase);
        }

        public override void _Remove(EST_BASE _stBase)
        {
            lock (thisLock)
            {
                // Removing an Id that is not present does nothing.
                list.Remove((_stBase as OfficeDelay).Id);
            }
        }

        public static void Remove(EST_BASE _stBase)
        {
            (new ListOfficeDelay())._Remove(_stBase);
        }

        public override void _Delete(EST_BASE _stBase)
        {
            this._Remove(_stBase);
        }

        #endregion

        #region static-methods

        public static void RemoveAll()
        {
            (new ListOfficeDelay())._RemoveAll();
        }
        public void _RemoveAll()
        {
            lock (thisLock)
            {
                list.Clear();
            }
        }

        public static List<EST_BASE> FindAll()
        {
            lock (thisLock)
            {
                // The values come out in key order and are copied under the lock, so the caller
                // can iterate without holding it.
                return new List<EST_BASE>(list.Values);
            }
        }

        /// <summary>
        /// Tries the specific key "office:service:2" first and falls back to "office::2", which has
        /// no service. For office "7" and service "3", the keys tried are "7:3:2" and then "7::2".
        /// Returns null when neither key exists, so only entries whose Id has one of these forms
        /// can match.
        /// </summary>
        public static OfficeDelay Find(string _sOfficeId, string _sServiceId, string _iOrderClass)
        {
            lock (thisLock)
            {
                EST_BASE estbase;
                string sKey = _sOfficeId + ":" + _sServiceId + ":" + "2"; //2 - old Костыль
                if (list.TryGetValue(sKey, out estbase))
                    return estbase as OfficeDelay;

                sKey = _sOfficeId + "::" + "2";//2 - old Костыль
                if (list.TryGetValue(sKey, out estbase))
                    return estbase as OfficeDelay;
            }

            return null;
        }

        public static int Count
        {
            get
            {
                return list.Count;
            }
        }


        public static void RefreshList()
        {
        }

        /// <summary>
        /// Sets the thread culture before the list refresh call.
        /// </summary>
        public void _Refresh()
        {
            CultureManager.SetCurrentThreadCulture();
            ListOfficeDelay.RefreshList();
        }

        #endregion
    }
}
