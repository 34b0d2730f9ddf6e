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
    /// The TariffItem objects the server has sent, by id; shared by all instances.
    /// </summary>
    public class _List_TariffItem : ListBaseOld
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
            new _List_TariffItem()._Add(_stBase);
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
            new _List_TariffItem()._Remove(_stBase);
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

        public static TariffItem Find(string _sId)
        {
            if (_sId == null) return null;
            lock (thisLock)
            {
                EST_BASE val;
                return list.TryGetValue(_sId, out val) ? (TariffItem)val : null;
            }
        }

        public static List<TariffItem> FindAll()
        {
            lock (thisLock)
            {
                return list.Values.Cast<TariffItem>().ToList();
            }
        }

        /// <summary>
        /// The item of the tariff pattern with the name.
        /// </summary>
        public static TariffItem Find(string _sPatternName, bool _bByName = true)
        {
            return FindAll().FirstOrDefault(t => t.TariffPatternName == _sPatternName);
        }

        public static List<TariffItem> FindAll(string _sTariffId)
        {
            return FindAll().Where(t => t.TariffId == _sTariffId).ToList();
        }

        /// <summary>
        /// Asks the server for the tariff's items at the date, in the city, for the organization;
        /// they replace the list.
        /// </summary>
        public static void Refresh(string _sTariffId, DateTime _dt, string _sCityId, string _sOrganizationId)
        {
            RemoveAll();
            var cmd = new PCGetTariffItem { TariffId = _sTariffId, CityId = _sCityId, OrganizationId = _sOrganizationId };
            cmd.Date = _dt;
            Global.Commander.action(cmd, true, _obj =>
            {
                var l = _obj as List<object>;
                if (l == null) return;
                foreach (var o in l.OfType<TariffItem>()) Add(o);
            });
        }
    }
}
