/*
 * Keeps quick address ban records in memory, in one static SortedList keyed by Id and shared by
 * every instance. Each access to that list goes through a single static lock. The static methods
 * create a throwaway instance and call its override, so the static and instance paths reach the
 * same data. The static constructor builds the list and the lock, then sends a get-reference
 * command for quick address bans through Global.Commander. That command is skipped when
 * Access.CheckAction denies the quick-address-set action.
 */
using System.Collections.Generic;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Interfaces;
using cyvadex.core.Utils;

namespace cyvadex.core.Storages
{
    public class ListQuickAddressBan : ListBaseOld, IRefreshObject
    {
        protected static SortedList<string, EST_BASE> list;
        /// <summary>
        /// Created in the static constructor before Init runs, so any locking method reached during
        /// the first refresh finds it set.
        /// </summary>
        private static object thisLock;

        static ListQuickAddressBan()
        {
            list = new SortedList<string, EST_BASE>();
            thisLock = new object();
            Init();
        }

        public override void _Add(EST_BASE _stBase)
        {
            lock (thisLock)
            {
                // Assigning through the indexer overwrites an entry with the same Id, so adding a
                // duplicate replaces the old record instead of storing two.
                list[_stBase.Id] = _stBase;
            }
        }

        public static void Add(EST_BASE _stBase)
        {
            new ListQuickAddressBan()._Add(_stBase);
        }

        public override void _Remove(EST_BASE _stBase)
        {
            lock (thisLock)
            {
                // Find takes the same lock again; C# monitors are re-entrant on one thread, so
                // this nested lock does not deadlock.
                QuickAddressBan obj = ListQuickAddressBan.Find(_stBase.Id);
                if (obj == null)
                    return;
                list.Remove(_stBase.Id);
            }
        }

        public static void Remove(EST_BASE _stBase)
        {
            new ListQuickAddressBan()._Remove(_stBase);
        }

        public override void _Delete(EST_BASE _stBase)
        {
            _Remove(_stBase);
        }

        public static void RemoveAll()
        {
            new ListQuickAddressBan()._RemoveAll();
        }

        public void _RemoveAll()
        {
            lock (thisLock)
            {
                list.Clear();
            }
        }

        public override IEnumerator<EST_BASE> _GetEnumerator()
        {
            lock (thisLock)
            {
                // The enumerator walks a copy taken under the lock, so another thread's add or
                // remove does not affect it.
                return new List<EST_BASE>(list.Values).GetEnumerator();
            }
        }

        public List<EST_BASE> GetList()
        {
            return FindAll();
        }

        private static void Init()
        {
            ListQuickAddressBan.RefreshList();
        }

        public static QuickAddressBan Find(string _sId)
        {
            lock (thisLock)
            {
                EST_BASE val;
                // SortedList.TryGetValue throws ArgumentNullException for a null key, so callers
                // must pass a non-null Id. A stored value that is not a QuickAddressBan makes the
                // cast below throw InvalidCastException.
                if (list.TryGetValue(_sId, out val))
                    return (QuickAddressBan)val;
            }
            return null;
        }

        public static List<EST_BASE> FindAll()
        {
            lock (thisLock)
            {
                return new List<EST_BASE>((IEnumerable<EST_BASE>)list.Values);
            }
        }

        public static void RefreshList()
        {
            new ListQuickAddressBan()._Refresh();
        }

        public void _Refresh()
        {
            CultureManager.SetCurrentThreadCulture();
            if (!Access.CheckAction(EnumDBAction.QUICK_ADDRESS_SET))
                return;
            Global.Commander.action((BaseCommand)new PCGetReference(JsonReferenceType.QuickAddressBan), true);
        }
    }
}
