/*
 * Reads the current order list from the order storage and answers queries on it: all current
 * orders, the orders of one city, the latest copy of a given order, and an order's addresses.
 * Lookups for a given order match by Id. A caller holding an older Order instance gets back the
 * instance from the current list, or null when that order is no longer in it.
 */
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using System.Collections.Generic;
using System.Linq;

namespace CYVADEX.CYVADEX_MAP_Dispatcher
{
    internal class OrderManager
    {
        /// <summary>
        /// Возвращает список актуальных заказов
        /// (это заказы которые не выполнен не отменены и не закрыты)
        /// </summary>
        /// <returns></returns>
        public List<Order> GetActualOrders()
        {
            List<Order> orderList;
            // Builds the storage filter with current orders on, cancelled and closed orders off,
            // and a maximum count of 1000. The methods below work only on what this call returns.
            orderList = _List_Orders.get_ListCurrentOrders(new _ST_OrderFilter
            {
                bCurrentOrders = true,
                bCancelOrders = false,
                bCloseOrders = false,
                iMaxCount = 1000
            });
            return orderList;
        }

        public List<Order> GetActualOrders(string cityId)
        {
            // CityIdFilter is lazy, and ToList runs it once. Matching uses string equality, so
            // case and whitespace must match exactly, and a null cityId selects only orders whose
            // CityId is null.
            return CityIdFilter(GetActualOrders(), cityId).ToList();
        }

        /// <summary>
        /// Обновляет состояние заказа из таблицы актуальных заказов
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public Order UpdateOrder(Order order)
        {
            if(order == null)
            {
                return null;
            }

            // Fetches the whole list again on every call; to check many orders, the overload that
            // takes a list avoids repeated fetches. Returns null when the order is absent or the
            // list is null.
            var list = GetActualOrders();

            if (list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].Id == order.Id)
                    {
                        return list[i];
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Обновляет состояние заказа из таблицы актуальных заказов
        /// </summary>
        /// <param name="currentOrder"></param>
        /// <param name="actualOrders"></param>
        /// <returns></returns>
        public Order UpdateOrder(Order currentOrder, List<Order> actualOrders)
        {
            if (currentOrder == null)
            {
                return null;
            }

            // A null list is treated as empty, which gives null.
            if (actualOrders != null)
            {
                for (int i = 0; i < actualOrders.Count; i++)
                {
                    if (actualOrders[i].Id == currentOrder.Id)
                    {
                        return actualOrders[i];
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Возвращает адреса поездки: откуда, куда и промежуточные
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public List<OrderAddress> GetAddressList(Order order)
        {
            if (order == null)
            {
                return null;
            }

            // The result lists the from-address, then the to-address, then the intermediate
            // addresses in stored order. Null entries are skipped, so an order with only a
            // from-address gives a one-element list.
            var list = new List<OrderAddress>();

            if (order.AddressFrom != null)
            {
                list.Add(order.AddressFrom);
            }

            if(order.AddressTo != null)
            {
                list.Add(order.AddressTo);
            }

            if(order.OrderAddressList != null)
            {
                for(int i = 0; i < order.OrderAddressList.Count; i++)
                {
                    if(order.OrderAddressList[i] != null)
                    {
                        list.Add(order.OrderAddressList[i]);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Yields orders lazily, so a null orderList throws only when the result is enumerated.
        /// </summary>
        private IEnumerable<Order> CityIdFilter(List<Order> orderList, string cityId)
        {
            foreach(var order in orderList)
            {
                if(order.CityId == cityId)
                {
                    yield return order;
                }
            }
        }
    }
}
