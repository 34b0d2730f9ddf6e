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
    /// The TariffQuickAddress objects the server has sent, by id; shared by all instances.
    /// </summary>
    public class ListTariffQuickAddress : ListBaseOld, IRefreshObject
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
            new ListTariffQuickAddress()._Add(_stBase);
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
            new ListTariffQuickAddress()._Remove(_stBase);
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

        public static TariffQuickAddress Find(string _sId)
        {
            if (_sId == null) return null;
            lock (thisLock)
            {
                EST_BASE val;
                return list.TryGetValue(_sId, out val) ? (TariffQuickAddress)val : null;
            }
        }

        public static List<TariffQuickAddress> FindAll()
        {
            lock (thisLock)
            {
                return list.Values.Cast<TariffQuickAddress>().ToList();
            }
        }

        /// <summary>
        /// Asks the server for the quick-address tariffs; those in the answer replace the list.
        /// </summary>
        public static void RefreshList()
        {
            Global.Commander.action(new PCGetTariffQuickAddress(), true, _obj =>
            {
                var l = _obj as List<object>;
                if (l == null) return;
                RemoveAll();
                foreach (var o in l.OfType<TariffQuickAddress>()) Add(o);
            });
        }

        public void _Refresh()
        {
            RefreshList();
        }

        public static TariffQuickAddress Find(string _sOrganizationId, string _sQuickAddressId)
        {
            return FindAll().FirstOrDefault(t => t.OrganizationId == _sOrganizationId && t.QuickAddressId == _sQuickAddressId);
        }

        /// <summary>
        /// Puts the changed tariff in place of the one with its id.
        /// </summary>
        public static void Replace(TariffQuickAddress _st)
        {
            Add(_st);
        }
    }
}
