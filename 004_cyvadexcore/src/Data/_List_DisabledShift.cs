/*
 * Holds an in-memory, process-wide set of disabled-shift records, keyed by each record's Id and
 * guarded by one shared lock. Every member works on the same static list, so the static helpers
 * (Add, Remove, RemoveAll, RefreshList, RefreshItem) just create a throwaway instance and call its
 * instance method. Find returns one record by key, and FindAll copies the records into a new list,
 * optionally filtered by office and shift. A refresh does not fill the list itself: it checks the
 * SHIFT_GET permission and then sends a DisabledShifts reference request through the global
 * commander.
 */
using System.Collections.Generic;

using cyvadex.core.Interfaces;
using cyvadex.core.Storages;
using cyvadex.core.Commands;
using cyvadex.core.Enums;
using cyvadex.core.Utils;

namespace cyvadex.core.Data
{
    public class _List_DisabledShift: ListBaseOld, IRefreshObject
    {
        protected static string sSCN;

        /// <summary>
        /// Keyed by EST_BASE.Id, which for a disabled shift is "officeId:shiftId", so values
        /// enumerate in key order.
        /// </summary>
        protected static SortedList<string, EST_BASE> list;


        /// <summary>
        /// Runs once before the first use of the type, so the list exists before any static helper
        /// touches it.
        /// </summary>
        static _List_DisabledShift()
        {
            _List_DisabledShift.sSCN = "";

            _List_DisabledShift.list = new SortedList<string, EST_BASE>();
            _List_DisabledShift.Init();
        }


        /// <summary>
        /// A single lock shared by every instance and every static member, because the list itself
        /// is static.
        /// </summary>
        private static readonly object thisLock = new object();




        // ===============================
        //  Add
        // ===============================
        public override void _Add(EST_BASE _stBase)
        {
            lock (_List_DisabledShift.thisLock)
            {
                // The indexer set replaces any record that already has this Id instead of
                // throwing, so adding the same Id twice keeps only the last record.
                _List_DisabledShift.list[_stBase.Id] = _stBase;
            }
        }


        /// <summary>
        /// The new instance carries no state of its own and only gives access to the overridable
        /// instance method.
        /// </summary>
        public static void Add(EST_BASE _stBase)
        {
            _List_DisabledShift cWork = new _List_DisabledShift();
            cWork._Add(_stBase);
        }




        // ===============================
        //  Remove
        // ===============================
        public override void _Remove(EST_BASE _stBase)
        {
            lock (_List_DisabledShift.thisLock)
            {
                // SortedList.Remove returns false and changes nothing when the Id is absent.
                _List_DisabledShift.list.Remove(_stBase.Id);
            }
        }

        public static void Remove(EST_BASE _stBase)
        {
            _List_DisabledShift cWork = new _List_DisabledShift();
            cWork._Remove(_stBase);
        }



        public override void _Delete(EST_BASE _stBase)
        {
            // Deleting here is only a removal from the in-memory list.
            this._Remove(_stBase);
        }




        public static void RemoveAll()
        {
            _List_DisabledShift cWork = new _List_DisabledShift();
            cWork._RemoveAll();
        }



        public void _RemoveAll()
        {
            lock (_List_DisabledShift.thisLock)
            {
                _List_DisabledShift.list.Clear();
            }
        }




        // ===============================
        //  IEnumerator
        // ===============================
        public override IEnumerator<EST_BASE> _GetEnumerator()
        {
            lock (_List_DisabledShift.thisLock)
            {
                // The enumerator walks the SortedList values in ascending key order.
                return _List_DisabledShift.list.Values.GetEnumerator();
            }
        }


        public List<EST_BASE> GetList()
        {
            // Passing null for both filters takes the unfiltered branch of FindAll, so this
            // returns a copy of every record.
            return FindAll(null, null);
        }



        // ===============================
        //  Init
        // ===============================       
        private static void Init()
        {
        }
        
        


        // ===============================
        //  Find
        // ===============================
        public static _ST_DisabledShift Find(string _sId)
        {
            lock (_List_DisabledShift.thisLock)
            {
                EST_BASE stBase;
                // The cast assumes every stored value is an _ST_DisabledShift; any other EST_BASE
                // under this key would throw InvalidCastException.
                if (_List_DisabledShift.list.TryGetValue(_sId, out stBase))
                    return (_ST_DisabledShift)stBase;
            }

            return null;
        }




        // ===============================
        //  FindAll
        // ===============================
        public static List<EST_BASE> FindAll(string _sOfficeId, string _sShiftId)
        {
            List<EST_BASE> c;
            lock (_List_DisabledShift.thisLock)
            {
                // A null or empty filter means "any", so with both filters empty the whole list is
                // copied in key order.
                if ((_sOfficeId == null || _sOfficeId.Length == 0) && (_sShiftId == null || _sShiftId.Length == 0))
                {
                    c = new List<EST_BASE>(_List_DisabledShift.list.Values);
                }
                else
                {
                    c = new List<EST_BASE>();
                    foreach (_ST_DisabledShift stDriver in _List_DisabledShift.list.Values)
                    {
                        // A record is skipped only when a non-empty filter differs from its field.
                        // For example, office "7" with an empty shift filter keeps "7:1" and "7:2"
                        // and drops "8:1".
                        if ((_sOfficeId != null && _sOfficeId.Length > 0 && _sOfficeId != stDriver.OfficeId) ||
                            (_sShiftId != null && _sShiftId.Length > 0 && _sShiftId != stDriver.ShiftId))
                        {
                            continue;
                        }

                        c.Add(stDriver);
                    }
                }
            }
            return c;
        }


        
        // ==============================
        //  Refresh
        // ==============================
        public static void RefreshList()
        {
            _List_DisabledShift cWork = new _List_DisabledShift();
            cWork._Refresh();
        }


        public void _Refresh()
        {
            // The culture is set on the calling thread before any request is built, because
            // refreshes can run on threads other than the one that set it.
            CultureManager.SetCurrentThreadCulture(); 
            this.Refresh("");
        }


        private void Refresh(string _sId)
        {
            // Without the SHIFT_GET right the method returns silently, so the list keeps its
            // current contents.
            if (!Access.CheckAction(EnumDBAction.SHIFT_GET))
                return;

            ICommander commander = Global.Commander;
            // Only the request is sent here; whatever handles the reply has to fill the list
            // through Add.
            commander.action(new PCGetReference(JsonReferenceType.DisabledShifts), true);
        }


        public static void RefreshItem(string _sId)
        {
            _List_DisabledShift cWork = new _List_DisabledShift();
            cWork.Refresh(_sId);
        }
    }
}
