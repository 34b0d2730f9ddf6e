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
    /// The StaffStatus objects the server has sent, by id; shared by all instances.
    /// </summary>
    public class ListStaffStatus : ListBaseOld
    {
        protected static SortedList<string, EST_BASE> list = new SortedList<string, EST_BASE>();
        private static readonly object thisLock = new object();

        static ListStaffStatus()
        {
            RefreshList();
        }

        /// <summary>
        /// Asks the server for the staff statuses (pc-get-staff-status answers staff-status objects);
        /// they replace the list. Errors are logged and leave the list as it was.
        /// </summary>
        public static void RefreshList()
        {
            RefreshFrom<StaffStatus>(new PCGetStaffStatus(), new ListStaffStatus(), RemoveAll);
        }

        public override void _Add(EST_BASE _stBase)
        {
            lock (thisLock)
            {
                list[_stBase.Id ?? ""] = _stBase;
            }
        }

        public static void Add(EST_BASE _stBase)
        {
            new ListStaffStatus()._Add(_stBase);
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
            new ListStaffStatus()._Remove(_stBase);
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

        public static StaffStatus Find(string _sId)
        {
            if (_sId == null) return null;
            lock (thisLock)
            {
                EST_BASE val;
                return list.TryGetValue(_sId, out val) ? (StaffStatus)val : null;
            }
        }

        public static List<StaffStatus> FindAll()
        {
            lock (thisLock)
            {
                return list.Values.Cast<StaffStatus>().ToList();
            }
        }

        /// <summary>
        /// The statuses of one kind (the driver's shift statuses, or a staff member's).
        /// </summary>
        public static List<StaffStatus> FindAll(EnumStaffStatusType _type)
        {
            return FindAll().Where(s => s.StatusType == _type).ToList();
        }
    }
}
