/*
 * Process-wide list of order payments. Add appends without checking for duplicates, RemoveAll
 * empties it, and FindAll returns a copy of the references.
 */
using System.Collections.Generic;

using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    public class _List_OrderPay
    {
        private static List<OrderPay> list = new List<OrderPay>();

        public static void Add(OrderPay orderPay)
        {
            list.Add(orderPay);
        }

        public static void RemoveAll()
        {
            list.Clear();
        }

        public static List<OrderPay> FindAll()
        {
            return new List<OrderPay>(list);
        }
    }
}
