/*
 * Keeps a process-wide, lock-guarded set of rate items keyed by Id, with static helpers that
 * create a throwaway instance to call the instance methods. Lookups either fetch one item by Id or
 * copy the values out under the lock and then sort the copy with
 * _ST_RateItem.CompareByObjectTypeNumber, once the lock has been released. The static constructor
 * builds the lock and the list before it calls RefreshList, so those fields exist by the time any
 * refresh step runs.
 */
using System;
using System.Collections.Generic;

using cyvadex.core.Commands;
using cyvadex.core.Enums;
using cyvadex.core.Interfaces;
using cyvadex.core.Storages;
using cyvadex.core.Utils;

namespace cyvadex.core.Data
{
    public class _List_RateItem: ListBaseOld, IRefreshObject
    {
        protected static string sSCN;
        protected static SortedList<string, EST_BASE> list;
        /// <summary>
        /// The only lock for the static list, shared by every instance.
        /// </summary>
        private static Object thisLock;
        
        static _List_RateItem()
        {
            // The lock has to be created first, because the other static members lock on it.
            thisLock = new Object();
            list = new SortedList<string, EST_BASE>();
            sSCN = "";
            _List_RateItem.RefreshList();
        }




        public override void _Add(EST_BASE _stBase)
        {
            lock (thisLock)
            {
                // The cast makes a non-_ST_RateItem argument throw InvalidCastException. An
                // existing entry with the same Id is replaced.
                list[((_ST_RateItem)_stBase).Id] = _stBase;
            }
        }


        public static void Add(EST_BASE _stBase)
        {
            _List_RateItem cWork = new _List_RateItem();
            cWork._Add(_stBase);
        }




        public static void RemoveAll()
        {
            // sSCN is reset outside the lock, while the list itself is cleared under it.
            sSCN = "";
            _List_RateItem cWork = new _List_RateItem();
            cWork._RemoveAll();
        }


        public void _RemoveAll()
        {
            lock (thisLock)
            {
                list.Clear();
            }
        }

        



        public override void _Remove(EST_BASE _stBase)
        {
            lock (thisLock)
            {
                // Removing an Id that is not present does nothing.
                list.Remove(((_ST_RateItem)_stBase).Id);
            }
        }


        public static void Remove(EST_BASE _stBase)
        {
            _List_RateItem cWork = new _List_RateItem();
            cWork._Remove(_stBase);
        }




        public override void _Delete(EST_BASE _stBase)
        {
            // Delete only drops the item from this in-memory list.
            _Remove((EST_BASE)_stBase);
        }

        public static void Delete(EST_BASE _stBase)
        {
            _List_RateItem cWork = new _List_RateItem();
            cWork._Delete(_stBase);
        }



        
        // ===============================
        //  IEnumerator
        // ===============================

        public override IEnumerator<EST_BASE> _GetEnumerator()
        {
            lock (thisLock)
            {
                // Values come back in key order, not in the order FindAll sorts them.
                return list.Values.GetEnumerator();
            }
        }




        public List<EST_BASE> GetList()
        {
            return FindAll();
        }


        public static List<EST_BASE> FindAll()
        {
            List<EST_BASE> c;

            lock (thisLock)
            {
                // The values are copied under the lock so that the sort below can run on a private
                // list without holding it.
                c = new List<EST_BASE>(list.Values);
            }

            // Items are ordered by the comparer on _ST_RateItem, not by Id.
            c.Sort(_ST_RateItem.CompareByObjectTypeNumber);
            return c;
        }


        public static _ST_RateItem Find(string _sId)
        {
            lock (thisLock)
            {
                EST_BASE o;
                // Returns null for an unknown Id. A null Id makes SortedList.TryGetValue throw
                // ArgumentNullException.
                if (list.TryGetValue(_sId, out o))
                    return (_ST_RateItem)o;
                return null;
            }
        }


        public static List<EST_BASE> FindAll(string _sOrganizationId)
        {
            List<EST_BASE> c = new List<EST_BASE>();

            lock (thisLock)
            {
                foreach (_ST_RateItem st in list.Values)
                {
                    // The match is exact and ordinal: a null organisation matches only items whose
                    // OrganizationId is also null, and "" matches only "".
                    if (_sOrganizationId != st.OrganizationId)
                        continue;
                    
                    c.Add(st);
                }
            }
            // Only the filtered items are sorted, with the same comparer as the unfiltered
            // FindAll.
            c.Sort(_ST_RateItem.CompareByObjectTypeNumber);
            return c;
        }




        public static void RefreshList()
        {
        }


        public void _Refresh()
        {
            // The thread culture is set before the refresh step so that any text it produces uses
            // the expected culture.
            CultureManager.SetCurrentThreadCulture();
            _List_RateItem.RefreshList();
        }
    }
}
