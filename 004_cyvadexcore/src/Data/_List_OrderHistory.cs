/*
 * Process-wide list of order-history entries. Add appends without checking for duplicates,
 * RemoveAll empties it, and FindAll returns a copy of the references.
 */
using System.Collections.Generic;

using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    public class _List_OrderHistory
    {
        private static List<OrderHistory> list = new List<OrderHistory>();

        public static void Add(OrderHistory _stOrderHistory)
        {
            list.Add(_stOrderHistory);
        }

        public static void RemoveAll()
        {
            list.Clear();
        }

        public static List<OrderHistory> FindAll()
        {
            return new List<OrderHistory>(list);
        }
    }
}
