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
    /// The PayType objects the server has sent, by id; shared by all instances.
    /// </summary>
    public class ListPayType : ListBaseOld
    {
        protected static SortedList<string, EST_BASE> list = new SortedList<string, EST_BASE>();
        private static readonly object thisLock = new object();

        static ListPayType()
        {
            RefreshList();
        }

        /// <summary>
        /// Asks the server for the pay types (pc-get-pay-type answers pay-type objects); they replace
        /// the list. Errors are logged and leave the list as it was.
        /// </summary>
        public static void RefreshList()
        {
            RefreshFrom<PayType>(new PCGetPayType(), new ListPayType(), RemoveAll);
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
            new ListPayType()._Add(_stBase);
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
            new ListPayType()._Remove(_stBase);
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

        public static PayType Find(string _sId)
        {
            if (_sId == null) return null;
            lock (thisLock)
            {
                EST_BASE val;
                return list.TryGetValue(_sId, out val) ? (PayType)val : null;
            }
        }

        public static List<PayType> FindAll()
        {
            lock (thisLock)
            {
                return list.Values.Cast<PayType>().ToList();
            }
        }
    }
}
