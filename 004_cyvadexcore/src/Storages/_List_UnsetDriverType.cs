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
    /// The _ST_UnsetDriverType objects the server has sent, by id; shared by all instances.
    /// </summary>
    public class _List_UnsetDriverType : ListBaseOld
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
            new _List_UnsetDriverType()._Add(_stBase);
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
            new _List_UnsetDriverType()._Remove(_stBase);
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

        /// <summary>
        /// Asks the server for the types (the unset-driver form lists them); the answer's types
        /// come back through the callback.
        /// </summary>
        public static void RefreshList()
        {
            Global.Commander.action(new PCGetReference(new ReferenceType("unset-driver-type")), true, _obj =>
            {
                foreach (var st in (_obj as List<object> ?? new List<object>()).OfType<_ST_UnsetDriverType>())
                    Add(st);
            });
        }

        public static _ST_UnsetDriverType Find(string _sId)
        {
            if (_sId == null) return null;
            lock (thisLock)
            {
                EST_BASE val;
                return list.TryGetValue(_sId, out val) ? (_ST_UnsetDriverType)val : null;
            }
        }

        public static List<_ST_UnsetDriverType> FindAll()
        {
            lock (thisLock)
            {
                return list.Values.Cast<_ST_UnsetDriverType>().ToList();
            }
        }
    }
}
