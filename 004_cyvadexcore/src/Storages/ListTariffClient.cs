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
    /// The TariffClient_old objects the server has sent, by id; shared by all instances.
    /// </summary>
    public class ListTariffClient : ListBaseOld, IRefreshObject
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
            new ListTariffClient()._Add(_stBase);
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
            new ListTariffClient()._Remove(_stBase);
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

        public static TariffClient_old Find(string _sId)
        {
            if (_sId == null) return null;
            lock (thisLock)
            {
                EST_BASE val;
                return list.TryGetValue(_sId, out val) ? (TariffClient_old)val : null;
            }
        }

        public static List<TariffClient_old> FindAll()
        {
            lock (thisLock)
            {
                return list.Values.Cast<TariffClient_old>().ToList();
            }
        }

        /// <summary>
        /// The tariff of the organization for the service in the city; one without a city stands
        /// for every city of the organization.
        /// </summary>
        public static TariffClient_old Find(string _sOrganizationId, EnumServiceType _etServiceType, string _sCityId)
        {
            var all = FindAll().Where(t => (t.OrganizationId ?? "") == (_sOrganizationId ?? "") && t.ServiceType == _etServiceType).ToList();
            return all.FirstOrDefault(t => (t.CityId ?? "") == (_sCityId ?? "")) ?? all.FirstOrDefault(t => string.IsNullOrEmpty(t.CityId));
        }

        /// <summary>
        /// Asks the server for the tariffs; those in the answer replace the list.
        /// </summary>
        public static void RefreshList()
        {
            Global.Commander.action(new PCGetClientTariffs_old(), true, _obj =>
            {
                var l = _obj as List<object>;
                if (l == null) return;
                RemoveAll();
                foreach (var o in l.OfType<TariffClient_old>()) Add(o);
            });
        }

        public void _Refresh()
        {
            RefreshList();
        }
    }
}
