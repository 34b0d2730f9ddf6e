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
    /// The Service objects the server has sent, by id; shared by all instances.
    /// </summary>
    public class ListService : ListBaseOld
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
            new ListService()._Add(_stBase);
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
            new ListService()._Remove(_stBase);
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

        public static Service Find(string _sId)
        {
            if (_sId == null) return null;
            lock (thisLock)
            {
                EST_BASE val;
                return list.TryGetValue(_sId, out val) ? (Service)val : null;
            }
        }

        public static List<Service> FindAll()
        {
            lock (thisLock)
            {
                return list.Values.Cast<Service>().ToList();
            }
        }

        public static Service Find(EnumServiceType _etServiceType)
        {
            return FindAll().FirstOrDefault(s => s.ServiceType == _etServiceType);
        }

        /// <summary>
        /// Asks the server for the services again; those in the answer replace the list.
        /// </summary>
        public static void Refresh()
        {
            Global.Commander.action(new PCGetService(), true, _obj =>
            {
                var l = _obj as List<object>;
                if (l == null) return;
                RemoveAll();
                foreach (var o in l) if (o is Service) Add((Service)o);
            });
        }
    }
}
