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
    /// The OrganizationStatus objects the server has sent, by id; shared by all instances.
    /// </summary>
    public class ListOrganizationStatus : ListBaseOld
    {
        protected static SortedList<string, EST_BASE> list = new SortedList<string, EST_BASE>();
        private static readonly object thisLock = new object();

        /// <summary>
        /// Raised after the list changed.
        /// </summary>
        public static event Action OnChange;

        public override void _Add(EST_BASE _stBase)
        {
            lock (thisLock)
            {
                list[_stBase.Id ?? ""] = _stBase;
            }
            OnChange?.Invoke();
        }

        public static void Add(EST_BASE _stBase)
        {
            new ListOrganizationStatus()._Add(_stBase);
        }

        public override void _Remove(EST_BASE _stBase)
        {
            lock (thisLock)
            {
                list.Remove(_stBase.Id ?? "");
            }
            OnChange?.Invoke();
        }

        public static void Remove(EST_BASE _stBase)
        {
            new ListOrganizationStatus()._Remove(_stBase);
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
            OnChange?.Invoke();
        }

        public override IEnumerator<EST_BASE> _GetEnumerator()
        {
            return FindAll().GetEnumerator();
        }

        public static OrganizationStatus Find(string _sId)
        {
            if (_sId == null) return null;
            lock (thisLock)
            {
                EST_BASE val;
                return list.TryGetValue(_sId, out val) ? (OrganizationStatus)val : null;
            }
        }

        public static List<OrganizationStatus> FindAll()
        {
            lock (thisLock)
            {
                return list.Values.Cast<OrganizationStatus>().ToList();
            }
        }

        /// <summary>
        /// Asks the server for the list; the answer comes back through Add.
        /// </summary>
        public static void RefreshList()
        {
            RemoveAll();
            Global.Commander.action((BaseCommand)new PCGetReference(JsonReferenceType.OrganizationStatus), true);
        }
    }
}
