using System;
using System.Collections.Generic;
using System.Linq;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Interfaces;
using cyvadex.core.Utils;

namespace cyvadex.core.Storages
{
    /// <summary>
    /// The StaffBalance objects the server has sent, by id; shared by all instances.
    /// </summary>
    public class ListStaffBalance : ListBaseOld
    {
        protected static SortedList<string, EST_BASE> list = new SortedList<string, EST_BASE>();
        private static readonly object thisLock = new object();

        public override void _Add(EST_BASE _stBase)
        {
            lock (thisLock)
            {
                list[_stBase.Id ?? ""] = _stBase;
            }
        }

        public static void Add(EST_BASE _stBase)
        {
            new ListStaffBalance()._Add(_stBase);
        }

        public override void _Remove(EST_BASE _stBase)
        {
            lock (thisLock)
            {
                list.Remove(_stBase.Id ?? "");
            }
        }

        public static void Remove(EST_BASE _stBase)
        {
            new ListStaffBalance()._Remove(_stBase);
        }

        public override void _Delete(EST_BASE _stBase)
        {
            _Remove(_stBase);
        }

        public static void RemoveAll()
        {
            lock (thisLock)
            {
                list.Clear();
            }
        }

        public override IEnumerator<EST_BASE> _GetEnumerator()
        {
            return FindAll().GetEnumerator();
        }

        public static StaffBalance Find(string _sId)
        {
            if (_sId == null) return null;
            lock (thisLock)
            {
                EST_BASE val;
                return list.TryGetValue(_sId, out val) ? (StaffBalance)val : null;
            }
        }

        public static List<StaffBalance> FindAll()
        {
            lock (thisLock)
            {
                return list.Values.Cast<StaffBalance>().ToList();
            }
        }

        /// <summary>
        /// The staff member's balance at the date, from the last balance the server sent on or
        /// before it; null when there is none.
        /// </summary>
        public static decimal? get_StaffBalance(string _sStaffId, DateTime _dt)
        {
            var st = FindAll().Where(b => b.StaffId == _sStaffId && b.BalanceDate.HasValue && b.BalanceDate.Value <= _dt)
                .OrderByDescending(b => b.BalanceDate.Value).FirstOrDefault();
            return st == null ? (decimal?)null : st.Balance;
        }

        /// <summary>
        /// Asks the server for the staff balances again (the answer holds every staff member's,
        /// so the one given is among them); they come back through Add.
        /// </summary>
        public static void RefreshList(string _sStaffId)
        {
            Global.Commander.action((BaseCommand)new PCGetReference(JsonReferenceType.StaffBalance), true);
        }
    }
}
