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
    /// The _ST_OrderAction objects the server has sent, by id; shared by all instances.
    /// </summary>
    public class _List_OrderAction : ListBaseOld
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
            new _List_OrderAction()._Add(_stBase);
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
            new _List_OrderAction()._Remove(_stBase);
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

        public static _ST_OrderAction Find(string _sId)
        {
            if (_sId == null) return null;
            lock (thisLock)
            {
                EST_BASE val;
                return list.TryGetValue(_sId, out val) ? (_ST_OrderAction)val : null;
            }
        }

        public static List<_ST_OrderAction> FindAll()
        {
            lock (thisLock)
            {
                return list.Values.Cast<_ST_OrderAction>().ToList();
            }
        }

        /// <summary>
        /// Asks the server for the list; the answer comes back through Add.
        /// </summary>
        public static void RefreshList()
        {
            RemoveAll();
            Global.Commander.action((BaseCommand)new PCGetReference(JsonReferenceType.OrderAction), true);
        }

        /// <summary>
        /// The action of that kind allowed from that status, or null.
        /// </summary>
        public static _ST_OrderAction Find(EnumDBAction _etAction, EnumOrderStatus _etStatus)
        {
            return FindAll().FirstOrDefault(a => a.DBAction == _etAction && a.StatusBegin == _etStatus);
        }

        /// <summary>
        /// True when the action may be done on an order in the status.
        /// </summary>
        public static bool check_Action(EnumOrderStatus _etStatus, EnumDBAction _etAction)
        {
            return FindAll().Any(a => a.StatusBegin == _etStatus && a.DBAction == _etAction);
        }

        /// <summary>
        /// The action marked as the default for the status (F5 in the order lists).
        /// </summary>
        public static EnumDBAction get_DefaultAction(EnumOrderStatus _etStatus)
        {
            var st = FindAll().FirstOrDefault(a => a.StatusBegin == _etStatus && a.IsDefault);
            return st == null ? default(EnumDBAction) : st.DBAction;
        }
    }
}
