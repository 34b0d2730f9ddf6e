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
    /// The DocType objects the server has sent, by id; shared by all instances.
    /// </summary>
    public class ListDocType : ListBaseOld
    {
        /// <summary>
        /// Whose documents a photo list holds: a staff member's (0) or a car's (1).
        /// </summary>
        public const int enWokerDocs = 0;
        public const int enCarDocs = 1;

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
            new ListDocType()._Add(_stBase);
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
            new ListDocType()._Remove(_stBase);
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

        public static DocType Find(string _sId)
        {
            if (_sId == null) return null;
            lock (thisLock)
            {
                EST_BASE val;
                return list.TryGetValue(_sId, out val) ? (DocType)val : null;
            }
        }

        public static List<DocType> FindAll()
        {
            lock (thisLock)
            {
                return list.Values.Cast<DocType>().ToList();
            }
        }
    }
}
