/*
 * Process-wide store of orders keyed by Id in a SortedList, so enumeration and FindAll follow the
 * default string order of the Ids. Instances only wrap the static store.
 */
using System.Collections.Generic;

using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    public class _List_OrderNew : ListBaseOld
    {
        private static SortedList<string, Order> list = new SortedList<string,Order>();

        // Реализации методов ListBase
        public override IEnumerator<EST_BASE> _GetEnumerator()
        {
            // Enumerates a fresh snapshot, so the store can change during iteration.
            return (IEnumerator<EST_BASE>)GetList().GetEnumerator();
        }

        public List<EST_BASE> GetList()
        {
            return FindAll();
        }

        public static Order Find(string _sId)
        {
            // Returns null when the Id is absent.
            Order order;
            if (list.TryGetValue(_sId, out order))
                return order;
            return null;
        }

        /// <summary>
        /// Возвращает список всех заказов
        /// </summary>
        /// <returns></returns>
        public static List<EST_BASE> FindAll()
        {
            List<EST_BASE> result = new List<EST_BASE>();
            foreach (KeyValuePair<string, Order> pair in list)
                result.Add(pair.Value);
            return result;
        }

        public static void Add(EST_BASE _stBase)
        {
            new _List_OrderNew()._Add(_stBase);
        }
        public override void _Add(EST_BASE _stBase)
        {
            // Assigning through the indexer replaces an order with the same Id instead of
            // throwing; anything that is not an Order fails the cast.
            list[((Order)_stBase).Id] = (Order)_stBase;
        }

        public static void Remove(EST_BASE _stBase)
        {
            new _List_OrderNew()._Remove(_stBase);
        }
        public override void _Remove(EST_BASE _stBase)
        {
            // An absent Id is ignored.
            list.Remove(_stBase.Id);
        }
        public override void _Delete(EST_BASE _stBase)
        {
            _Remove(_stBase);
        }
    }
}
