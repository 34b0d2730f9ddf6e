/*
 * Keeps process-wide caches of orders in two static sorted lists keyed by order Id, one for the
 * current orders and one for orders on sale, both guarded by one lock, and wraps server operations
 * on orders as JSON commands sent through Global.Commander. Several requests hand their reply to a
 * callback that writes into a static field, and the caller reads that field once action has
 * returned. get_OL_OrderStatus and get_OrderStatusPriority turn an order's state, flags and times
 * into a display state and a sort rank. IsReadyToTake validates an order before action_Take
 * creates it, and action_ChangeOrder compares two versions, sends only the changed parts, then
 * raises OnChange.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Events;
using cyvadex.core.Helpers;
using cyvadex.core.Utils;
using cyvadex.core.Interfaces;

namespace cyvadex.core.Storages
{
    /// <summary>
    /// Хранилище заказов
    /// </summary>
    public class _List_Orders : ListBaseOld, IRefreshObject
    {
        #region СОБЫТИЯ
        /// <summary>
        /// Raised by _Refresh with no arguments, so subscribers learn only that the order lists may
        /// have changed and must read them again, for example through FindAll,
        /// get_ListCurrentOrders or get_ListOrderSale. action_ChangeOrder raises it through
        /// RefreshList after a successful update, and the static constructor raises it once on
        /// first use of the class.
        /// </summary>
        public static event EventHandlerListOnChange OnChange;
        #endregion // СОБЫТИЯ

        #region ПОЛЯ
        /// <summary>
        /// Main cache, keyed by order Id and kept sorted by the default string comparer, so FindAll
        /// and every snapshot return orders in key order rather than in the order they were added.
        /// Add, Remove, Find, FindAll and the snapshot in get_ListCurrentOrders all take thisLock
        /// around their access.
        /// </summary>
        private static System.Collections.Generic.SortedList<string, Order>        list         = new System.Collections.Generic.SortedList<string, Order>();
        /// <summary>
        /// Separate cache for orders on sale, filled by AddSale and read by FindSale and
        /// get_ListOrderSale. It shares thisLock with the main cache, so a thread changing one list
        /// also briefly blocks readers of the other. The two lists are independent: the same order
        /// Id may sit in both.
        /// </summary>
        private static System.Collections.Generic.SortedList<string, Order>        listSale     = new System.Collections.Generic.SortedList<string, Order>();
        /// <summary>
        /// Backs OwnOffice and starts true; only the OwnOffice setter writes it.
        /// </summary>
        private static bool                                             bOwnOffice           = true;
        /// <summary>
        /// Written only by the OwnOffice setter: it becomes true after a change from true to false
        /// and false after a change from false to true, while assigning the current value leaves it
        /// as it was.
        /// </summary>
        private static bool                                             bOwnOfficeChanged    = false;
        /// <summary>
        /// Single monitor for list and listSale. It is held only around a dictionary operation or a
        /// copy of the values, never while a server request is running, so a slow request cannot
        /// block cache readers.
        /// </summary>
        private static object                                           thisLock             = new object();
        /// <summary>
        /// Carries the phone Id from _json_PCSetPhone_CallBack back to CreateOrUpdatePhone, which
        /// resets it to an empty string before each request so a value left from an earlier call
        /// cannot be taken for the new Id.
        /// </summary>
        private static string                                           sSetPhoneId;
        /// <summary>
        /// Serialises the creation requests of action_Take and TakeOrderThread, because both reset
        /// stOrderAdded, send the request and then read stOrderAdded, and two overlapping requests
        /// would otherwise share that one field.
        /// </summary>
        private static object                                           AddLock          = new object();
        /// <summary>
        /// Order returned by the server for the latest creation request; _json_takeorder_callback
        /// writes it and action_Take copies it into the caller's order while AddLock is still held.
        /// </summary>
        private static Order                                            stOrderAdded         = null;
        private static decimal                                          dClientBalanceWithOrders = 0;
        /// <summary>
        /// Raw text of an order's start time, written by _json_PCGetOrderStartTime_CallBack and
        /// parsed by get_OrderStartTime; both reset it to an empty string before use, so a failed
        /// request leaves nothing to parse.
        /// </summary>
        private static string                                           sOrderStartTime      = "";
        /// <summary>
        /// Id of a newly created phone name, written by _json_PCCreatePhoneName_Callback, which
        /// sets it to null when the reply holds no string, and read by action_Take and
        /// action_ChangeOrder right after their create request.
        /// </summary>
        private static string                                           sPhoneNameId;
        /// <summary>
        /// Result buffer for order searches: _json_PCFindOrder_CallBack fills it, and
        /// get_ListOrders clears it before each request and copies it into a new list after waiting
        /// on jsonAutoResetEventFindOrder.
        /// </summary>
        private static System.Collections.Generic.List<Order>           listFindOrder        = new System.Collections.Generic.List<Order>();
        /// <summary>
        /// Starts unsignalled. _json_PCFindOrder_CallBack sets it in a finally block and
        /// get_ListOrders waits on it; being an AutoResetEvent it releases one waiter and resets
        /// itself, so each search consumes the signal of its own reply.
        /// </summary>
        private static System.Threading.AutoResetEvent                  jsonAutoResetEventFindOrder = new System.Threading.AutoResetEvent(false);
        /// <summary>
        /// Accounts returned by a balance request, filled by
        /// _json_PCGetClientAccountsWithOrder_CallBack and scanned by get_ClientBalanceWithOrders
        /// for the first account marked IsCurrent.
        /// </summary>
        private static System.Collections.Generic.List<ClientAccount>   listClientAccount    = new System.Collections.Generic.List<ClientAccount>();
        /// <summary>
        /// Minute thresholds used in this class: DL_ADVANCE_TRADE is the sort rank of
        /// AcceptedAdvance in get_OrderStatusPriority, DL_ADVANCE_PRE_TRADE bounds the PreTrade
        /// state of advance orders in get_OL_OrderStatus, and DL_ADVANCE_ATTENTION_EXPIRED is the
        /// 15-minute limit used by IsReadyToTake, get_OL_OrderStatus, action_Take and
        /// action_ChangeOrder.
        /// </summary>
        public const int DL_ADVANCE_PRE_TRADE        = 21;
        public const int DL_ADVANCE_TRADE            = 20;
        public const int DL_ADVANCE_ATTENTION_EXPIRED= 15;

        public const int UL_CURRENT_PRE_TRADE        = 3;
        public const int UL_CURRENT_TRADE            = 4;
        public const int UL_CURRENT_ATTENTION_EXPIRED= 9;
        public const int DR_TRADE                    = 5;

        public const int UL_TRADE                    = 5;

        #endregion // ПОЛЯ

        #region КЛАССЫ
        #endregion // КЛАССЫ

        #region КОНСТРУКТОР
        /// <summary>
        /// Runs once, on the first use of any static member and before that member runs. Calling
        /// _Refresh here sets the current thread culture through CultureManager and raises
        /// OnChange; no orders are loaded, since the caches are filled only through Add and
        /// AddSale.
        /// </summary>
        static _List_Orders()
        {
            (new _List_Orders())._Refresh();
        }
        #endregion // КОНСТРУКТОР

        #region МЕТОДЫ
        #region PRIVATE
        /// <summary>
        /// Prefixes each message with the class name and forwards it to the global logger with the
        /// given debug level; action_UnsetDriver, action_SetDriverCall, action_SellOrder,
        /// action_UnSellOrder and get_ListOrders pass level 5.
        /// </summary>
        private static void Debug(int _iDebugLevel, string _sText)
        {
            cyvadex.core.Utils.Global.Logger.MessageDebug(_iDebugLevel, "class _List_Orders: " + _sText);
        }
        #endregion //PRIVATE

        #region INTERNAL
        /// <summary>
        /// Добавляет новое значение данных, заменяя старое, если оно уже было
        /// </summary>
        /// <param name="_stBase">Данные</param>
        public static void Add(EST_BASE _stBase)
        {
            (new _List_Orders())._Add(_stBase);
        }
        /// <summary>
        /// Добавляет новое значение данных, заменяя старое, если оно уже было
        /// </summary>
        /// <param name="_stBase">Данные</param>
        public override void _Add(EST_BASE _stBase)
        {
            // The static wrappers create a new _List_Orders on every call only to reach these
            // instance overrides of ListBaseOld. All data lives in static fields, so it makes no
            // difference which instance does the work, and instances hold no state of their own.
            lock (thisLock)
            {
                // Keys the order by its Id. The Id is read and the cast to Order is made before
                // Add runs, so a null argument or an EST_BASE of another type throws before the
                // list is touched.
                list.Add(_stBase.Id, (Order)_stBase);
            }
        }
        /// <summary>
        /// Добавляет новое значение данных, заменяя старое, если оно уже было
        /// </summary>
        /// <param name="_stBase">Данные</param>
        public static void AddSale(EST_BASE _stBase)
        {
            (new _List_Orders())._AddSale(_stBase);
        }
        /// <summary>
        /// Добавляет новое значение данных, заменяя старое, если оно уже было
        /// </summary>
        /// <param name="_stBase">Данные</param>
        public void _AddSale(EST_BASE _stBase)
        {
            lock (thisLock)
            {
                // Same rule as _Add but for the sale cache; adding here does not touch the main
                // list.
                listSale.Add(_stBase.Id, (Order)_stBase);
            }
        }
        /// <summary>
        /// Удаляет все данные
        /// </summary>
        public static void RemoveAll()
        {
            (new _List_Orders())._RemoveAll();
        }
        /// <summary>
        /// Удаляет все данные
        /// </summary>
        public void _RemoveAll()
        {
            lock (thisLock)
            {
                // Empties only the main cache; the sale cache is cleared separately by
                // _RemoveAllSale.
                list.Clear();
            }
        }
        /// <summary>
        /// Удаляет данные по id
        /// </summary>
        /// <param name="_stBase">Данные</param>
        public static void Remove(EST_BASE _stBase)
        {
            (new _List_Orders())._Remove(_stBase);
        }
        /// <summary>
        /// Удаляет данные по id
        /// </summary>
        /// <param name="_stBase">Данные</param>
        public override void _Remove(EST_BASE _stBase)
        {
            lock (thisLock)
            {
                // Removing an Id that is not present does nothing, since SortedList.Remove then
                // returns false and the result is not used.
                list.Remove(_stBase.Id);
            }
        }
        /// <summary>
        /// Удаляет данные по id
        /// </summary>
        /// <param name="_stBase">Данные</param>
        public static void RemoveSale(EST_BASE _stBase)
        {
            (new _List_Orders())._RemoveSale(_stBase);
        }
        /// <summary>
        /// Удаляет данные по id
        /// </summary>
        /// <param name="_stBase">Данные</param>
        public void _RemoveSale(EST_BASE _stBase)
        {
            lock (thisLock)
            {
                // Removes only from the sale cache; an order with the same Id in the main cache
                // stays there.
                listSale.Remove(_stBase.Id);
            }
        }
        /// <summary>
        /// Удаляет все данные
        /// </summary>
        public static void RemoveAllSale()
        {
            (new _List_Orders())._RemoveAllSale();
        }
        /// <summary>
        /// Удаляет все данные
        /// </summary>
        public void _RemoveAllSale()
        {
            lock (thisLock)
            {
                listSale.Clear();
            }
        }
        /// <summary>
        /// Удаляет данные по id
        /// </summary>
        /// <param name="_stBase">Данные</param>
        internal static void Delete(EST_BASE _stBase)
        {
            (new _List_Orders())._Delete(_stBase);
        }
        /// <summary>
        /// Удаляет данные по id
        /// </summary>
        /// <param name="_stBase">Данные</param>
        public override void _Delete(EST_BASE _stBase)
        {
            // Deleting is the same as removing from the main cache by Id; nothing is sent to the
            // server and the sale cache is left as it is.
            this._Remove(_stBase);
        }
        /// <summary>
        /// Перечислитель
        /// </summary>
        /// <returns>Перечислитель данных</returns>
        public override System.Collections.Generic.IEnumerator<EST_BASE> _GetEnumerator()
        {
            // Enumerates the copy made by FindAll, so callers may add or remove orders while
            // enumerating without the SortedList throwing, and they see the orders present at the
            // moment of the copy.
            return this.GetList().GetEnumerator();
        }
        /// <summary>
        /// Same snapshot as FindAll, returned as List&lt;EST_BASE&gt; for callers that need the
        /// base type.
        /// </summary>
        public System.Collections.Generic.List<EST_BASE> GetList()
        {
            return FindAll();
        }
        /// <summary>
        /// Возвращает значение по id
        /// </summary>
        /// <param name="_sId">id</param>
        public static Order Find(string _sId)
        {
            // Look-up in the main cache under thisLock; an absent Id gives null, and a null _sId
            // makes TryGetValue throw ArgumentNullException.
            lock (thisLock)
            {
                Order nval;
                if (list.TryGetValue(_sId, out nval))
                    return nval;
                return null;
            }
        }
        /// <summary>
        /// Возвращает значение по id
        /// </summary>
        /// <param name="_sId">id</param>
        public static Order FindSale(string _sId)
        {
            // Same look-up in the sale cache; an order present only in the main cache is not found
            // here.
            lock (thisLock)
            {
                Order nval;
                if (listSale.TryGetValue(_sId, out nval))
                    return nval;
                return null;
            }
        }
        /// <summary>
        /// Отдает приоритет состояния заказа (статуса) для его сортировки в списке
        /// в формате БД
        /// </summary>
        /// <param name="_stOrder">Заказ</param>
        /// <returns>Приоритет статуса</returns>
        public static int get_OrderStatusPriority(Order _stOrder)
        {
            // '--------------------------------------------------------------------
            // 'Этот код определяет порядок сортировки в сегодняшних заявках
            // '--------------------------------------------------------------------
            if (_stOrder == null) return 0;

            // Ranks rise with the order's progress, mostly in steps of ten from Accepted at 10 to
            // Cancel at 100, with AcceptedAdvance at DL_ADVANCE_TRADE; a null order, None and
            // statuses not listed rank 0. For SetDriver, DriverArrive and Waiting the rank also
            // grows with the number of calls, capped at five, so more-called orders rank higher
            // within the same status.
            switch (_stOrder.Status)
            {
                case EnumOrderStatus.None:
                    return 0;
                case EnumOrderStatus.Accepted:
                    return 10;
                case EnumOrderStatus.AcceptedAdvance:
                    return DL_ADVANCE_TRADE;
                case EnumOrderStatus.SetCallsign:
                    return 30;
                case EnumOrderStatus.SetDriver:
                    // Example: 3 unsuccessful calls give 43 and 7 give 45. With no unsuccessful
                    // call, an order with a seller organisation that is not ReadOnly gets 49 and
                    // any other gets 40; OrganizationSellerId is read through Length here, so it
                    // must not be null.
                    if (_stOrder.CallCountUnsuccess > 0)
                        return (_stOrder.CallCountUnsuccess < 5) ? _stOrder.CallCountUnsuccess + 40 : 5 + 40;
                    return _stOrder.OrganizationSellerId.Length > 0 && !_stOrder.ReadOnly ? 40+9 : 40;
                case EnumOrderStatus.NoticeSetDriver:
                    return 50;
                case EnumOrderStatus.DriverArrive:
                    // Same cap of five on unsuccessful calls: 2 calls give 62 and 9 give 65,
                    // otherwise the rank is 60.
                    if (_stOrder.CallCountUnsuccess > 0)
                        return (_stOrder.CallCountUnsuccess < 5) ? _stOrder.CallCountUnsuccess + 60 : 5 + 60;
                    return 60;
                case EnumOrderStatus.Waiting:
                    // Unsuccessful calls map to 70 to 74 (1 gives 70, 6 gives 74); with none,
                    // successful calls map to 74 to 79 (0 gives 74, 2 gives 76, 8 gives 79), so
                    // the value 74 can be reached by both routes.
                    if (_stOrder.CallCountUnsuccess > 0)
                        return (_stOrder.CallCountUnsuccess < 5) ? _stOrder.CallCountUnsuccess + 69 : 5 + 69;
                    return (_stOrder.CallCountSuccess < 5) ? _stOrder.CallCountSuccess + 74 : 5 + 74;
                case EnumOrderStatus.Execute:
                    return 80;
                case EnumOrderStatus.Close:
                    return 90;
                case EnumOrderStatus.Cancel:
                    return 100;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Отдает время ожидания клиента для показа
        /// </summary>
        /// <param name="_stOrder">Заказ</param>
        /// <returns>Время</returns>
        public static TimeSpan get_TimeWaitToClient_red(Order _stOrder)
        {
            switch (_stOrder.Status)
            {
                case EnumOrderStatus.Execute:
                    return TimeSpan.Zero;
                default:
                    return TimeSpan.Zero;
            }
        }

        /// <summary>
        /// Возвращает текущее количество заказов для данной смены
        /// </summary>
        /// <returns>Количество заказов в списке</returns>
        public static int GetOrdersCount(bool onlySale = false)
        {
            // Counts the sale cache when onlySale is true, otherwise the main cache.
            return onlySale ? listSale.Count : list.Count;
        }

        /// <summary>
        /// Возвращает список активных заказов для данной смены
        /// </summary>
        public static System.Collections.Generic.List<Order> get_ListCurrentOrders(_ST_OrderFilter _stFilter)
        {
            // A new result list for each call; a null filter returns it empty without touching the
            // cache.
            System.Collections.Generic.List<Order> listOrders = new System.Collections.Generic.List<Order>();

            if (_stFilter == null)
                return listOrders;

            System.Collections.Generic.List<Order> _list;

            // Filters either the caller's OrderArray, copied into a new list, or a copy of the
            // main cache's values taken under thisLock, so the lock is not held while the filters
            // run.
            if (_stFilter.OrderArray != null)
            {
                _list = new System.Collections.Generic.List<Order>(_stFilter.OrderArray);
            }
            else
            {
                lock (thisLock)
                {
                    _list = new System.Collections.Generic.List<Order>(list.Values);
                }
            }

            foreach (Order stOrder in _list)
            {
                if (_stFilter != null)
                {
                    // Text filters below are skipped when their value is empty and otherwise test
                    // case-insensitively for a substring, except office and callsign, which must
                    // match exactly. Every filter string except sPhoneNumber is read through
                    // Length, so none of them may be null. Example: sOrderId "12" keeps an order
                    // with Id "A1234".
                    if (_stFilter.sOrderId.Length > 0 && !stOrder.Id.ToLower().Contains(_stFilter.sOrderId.ToLower()))
                        continue;
                    
                    // Without an Id filter closed and cancelled orders are hidden; a search by Id
                    // shows them too.
                    if (_stFilter.sOrderId.Length == 0 && (stOrder.Status == EnumOrderStatus.Cancel || stOrder.Status == EnumOrderStatus.Close))
                        continue;

                    if (_stFilter.sOfficeId.Length > 0 && stOrder.OfficeId != _stFilter.sOfficeId)
                        continue;

                    if (_stFilter.sCallsignName.Length > 0 && stOrder.CallsignName != _stFilter.sCallsignName)
                        continue;

                    if (_stFilter.sAddressInfo.Length > 0 && !stOrder.AddressFrom.Info.ToLower().Contains(_stFilter.sAddressInfo.ToLower()))
                        continue;

                    if (_stFilter.sPhoneCustomerName.Length > 0 && !stOrder.Phone.CustomerName.ToLower().Contains(_stFilter.sPhoneCustomerName.ToLower()))
                        continue;

                    // The start-address filter accepts a match in the address name or in the full
                    // address text, which is built for the organisation's settlement, or for the
                    // address's own main settlement when the order has no organisation. The
                    // destination filter below follows the same rule.
                    if (_stFilter.sFrom.Length > 0 &&
                            !stOrder.AddressFrom.Name.ToLower().Contains(_stFilter.sFrom.ToLower()) &&
                            !stOrder.AddressFrom.FullAddress(stOrder.Organization == null ? stOrder.AddressFrom.MainSettlementId : stOrder.Organization.SettlementId).ToLower().Contains(_stFilter.sFrom.ToLower())
                            )
                        continue;

                    if (_stFilter.sOrderInfo.Length > 0 && !stOrder.Info.ToLower().Contains(_stFilter.sOrderInfo.ToLower()))
                       continue;

                    // Both the main and the reply phone numbers are converted with
                    // ListPhoneNumberPattern.convert_PatternToDB before the substring test, so
                    // sPhoneNumber is compared against that converted form and a match in either
                    // number keeps the order. The conversion runs for every order, also when no
                    // phone filter is set.
                    string f1 = ListPhoneNumberPattern.convert_PatternToDB(stOrder.Phone.Number, stOrder.CityId, stOrder.Organization);
                    string f2 = ListPhoneNumberPattern.convert_PatternToDB(stOrder.PhoneReply.Number, stOrder.CityId, stOrder.Organization);

                    if (!String.IsNullOrEmpty(_stFilter.sPhoneNumber))
                    {
                        if (!(f1.Contains(_stFilter.sPhoneNumber) || f2.Contains(_stFilter.sPhoneNumber)))
                            continue;
                    }
                    
                    if (_stFilter.sTo.Length > 0 &&
                            !stOrder.AddressTo.Name.ToLower().Contains(_stFilter.sTo.ToLower()) &&
                            !stOrder.AddressTo.FullAddress(stOrder.Organization == null ? stOrder.AddressTo.MainSettlementId : stOrder.Organization.SettlementId).ToLower().Contains(_stFilter.sTo.ToLower())
                            )
                        continue;

                    // Both bounds compare with TimeTo and are inclusive: with begin 10:00 and end
                    // 12:00, orders for 10:00 and 12:00 are kept and one for 12:01 is dropped; a
                    // null bound is not applied.
                    if (_stFilter.dtDateTimeBegin != null && _stFilter.dtDateTimeBegin.Value > stOrder.TimeTo)
                        continue;

                    if (_stFilter.dtDateTimeEnd != null && _stFilter.dtDateTimeEnd.Value < stOrder.TimeTo)
                        continue;

                    // Orders whose organisation ListOrganization.IsSupervised rejects are dropped
                    // whatever the other filters say.
                    if (!ListOrganization.IsSupervised(stOrder.OrganizationId))
                        continue;
                }

                listOrders.Add(stOrder);
                // iMaxCount 0 means no limit; with 10 the loop stops right after the tenth match,
                // so later orders are not examined and the result keeps the source order.
                if (_stFilter.iMaxCount != 0 && _stFilter.iMaxCount <= listOrders.Count)
                    break;
            }
            // Clears only the local copy; the cache and the caller's OrderArray keep their
            // contents.
            _list.Clear();
            return listOrders;
        }
        /// <summary>
        /// Возвращает полный список данных
        /// </summary>
        /// <returns>список данных</returns>
        public static System.Collections.Generic.List<EST_BASE> FindAll()
        {
            // Builds a new list under thisLock, but the orders in it are the cached objects
            // themselves, so changing an order taken from it changes the cached one.
            System.Collections.Generic.List<EST_BASE> list1 = new System.Collections.Generic.List<EST_BASE>();
            lock (thisLock)
            {
                foreach (Order val in list.Values)
                {
                    list1.Add((EST_BASE)val);
                }
            }
            return list1;
        }
        /// <summary>
        /// Возвращает список заказов из БД (синхронная функция вызова). Асинхронная версия устарела и не используется
        /// </summary>
        /// <param name="_stFilter">Фильтр поиска</param>
        /// <returns>список заказов</returns>
        public static System.Collections.Generic.List<Order> get_ListOrders_sync(_ST_OrderFilter _stFilter)
        {
            // Public entry point that only delegates to get_ListOrders, which blocks until the
            // reply has been processed.
            return get_ListOrders(_stFilter);
        }
        /// <summary>
        /// Возвращает список заказов из БД
        /// </summary>
        /// <returns>список заказов</returns>
        public static System.Collections.Generic.List<Order> get_ListOrderSale()
        {
            lock (thisLock)
            {
                // Copy of the sale cache's values in key order, made under thisLock.
                return new System.Collections.Generic.List<Order>(listSale.Values);
            }
        }
        /// <summary>
        /// Handles the reply of a search request: listFindOrder is cleared first, then only
        /// elements whose runtime type is exactly Order are kept, so nulls, other objects and
        /// subclasses of Order are skipped, and a reply that is not a List&lt;object&gt; leaves the
        /// buffer empty.
        /// </summary>
        private static void _json_PCFindOrder_CallBack(object _obj)
        {
            try
            {
                listFindOrder.Clear();
                if (_obj == null || _obj.GetType() != typeof (System.Collections.Generic.List<object>)) return;
                System.Collections.Generic.List<object> JRes = (System.Collections.Generic.List<object>) _obj;
                foreach (object JC in JRes)
                {
                    if (JC == null || JC.GetType() != typeof (Order))
                    {
                        continue;
                    }
                    listFindOrder.Add((Order) JC);
                }
            }
            finally
            {
                // Signalling in finally releases the waiting get_ListOrders even when the reply is
                // empty, of the wrong type, or processing throws.
                jsonAutoResetEventFindOrder.Set();
            }
        }
        /// <summary>
        /// Отдает список заказов. Синхронная версия.
        /// </summary>
        /// <param name="_stFilter"></param>
        /// <returns>список заказов</returns>
        private static System.Collections.Generic.List<Order> get_ListOrders(_ST_OrderFilter _stFilter)
        {
            // _stFilter must not be null, because its fields are read here before any check.
            Debug(5, "get_ListOrders _stFilter.sFrom = " + _stFilter.sFrom + " _stFilter.sFromId = " + _stFilter.sFromId + " _stFilter.sQuickFromId = " + _stFilter.sQuickFromId);
            
            System.Collections.Generic.List<Order> listOrders = new System.Collections.Generic.List<Order>();
            //Заказы
            if (_stFilter.sOrderId.Length > 0)
            {//найти по id заказа
                // The right that is checked depends on the kind of search: by order Id, by
                // dispatcher or operator, or by general filter. When Access.CheckAction denies it,
                // an empty list is returned and nothing is sent to the server.
                if (!Access.CheckAction(EnumDBAction.ORDER_GET_LIST)) return listOrders;
            }
            else if (_stFilter.sDispatcherId.Length > 0 || _stFilter.sOperatorId.Length > 0)
            {//найти по диспетчеру
                if (!Access.CheckAction(EnumDBAction.ORDER_FIND_BY_DISPATCHER)) return listOrders;
            }
            else
            {//поиск с фильтром
                if (!Access.CheckAction(EnumDBAction.ORDER_FIND)) return listOrders;
            }
            try
            {
                // Cleared before the request so results of an earlier search cannot remain in the
                // buffer if the callback adds nothing.
                listFindOrder.Clear();
                if (_stFilter.sOrderId.Length > 0)
                { //1 Заказ
                    // A search by Id uses PCGetOrderInfo and ignores every other filter field.
                    PCGetOrderInfo PCGOI = new PCGetOrderInfo();
                    PCGOI.OrderId = _stFilter.sOrderId;
                    JsonCommandResult JResult;
                    // A non-zero result is thrown as InternalException built from the negated
                    // code, so a result of -N gives Number N; the wait below is then skipped.
                    int iRes = Global.Commander.action(PCGOI, true, _json_PCFindOrder_CallBack, out JResult);
                    if (iRes != 0) //нет ответа или ошибка
                        throw new InternalException(-iRes, JResult);

                    // Blocks until _json_PCFindOrder_CallBack has filled listFindOrder and set the
                    // event.
                    jsonAutoResetEventFindOrder.WaitOne();
                }
                else
                {
                    _JSON_PCFindOrder PCFO = new _JSON_PCFindOrder();
                    // The general search needs both date bounds; a null dtDateTimeBegin or
                    // dtDateTimeEnd throws InvalidOperationException from Value, which then leaves
                    // the method.
                    PCFO.OrderTimeBegin = _stFilter.dtDateTimeBegin.Value;
                    PCFO.OrderTimeEnd = _stFilter.dtDateTimeEnd.Value;
                    // Optional text fields are copied only when non-empty, so the request leaves
                    // them unset instead of sending empty strings; the three status switches and
                    // MaxCount are always sent.
                    if (_stFilter.sPhoneNumber.Length > 0) PCFO.PhoneNumber = _stFilter.sPhoneNumber;
                    if (_stFilter.sFromId.Length > 0) PCFO.AddressFromId = _stFilter.sFromId;
                    if (_stFilter.sToId.Length > 0) PCFO.AddressToId = _stFilter.sToId;
                    if (_stFilter.sFrom.Length > 0) PCFO.AddressFrom = _stFilter.sFrom;
                    if (_stFilter.sTo.Length > 0) PCFO.AddressTo = _stFilter.sTo;
                    PCFO.IsCurrentOrder = _stFilter.bCurrentOrders;
                    PCFO.IsCloseOrder = _stFilter.bCloseOrders;
                    PCFO.IsCancelOrder = _stFilter.bCancelOrders;
                    if (_stFilter.sServiceId.Length > 0) PCFO.ServiceId = _stFilter.sServiceId;
                    if (_stFilter.sCallsignName.Length > 0) PCFO.CallsignName = _stFilter.sCallsignName;
                    if (_stFilter.sOfficeId.Length > 0) PCFO.OfficeId = _stFilter.sOfficeId;
                    if (_stFilter.sDispatcherId.Length > 0) PCFO.DispatcherId = _stFilter.sDispatcherId;
                    if (_stFilter.sOperatorId.Length > 0) PCFO.OperatorId = _stFilter.sOperatorId;
                    if (_stFilter.sOfficeCallId.Length > 0) PCFO.OfficeCallId = _stFilter.sOfficeCallId;
                    PCFO.MaxCount = _stFilter.iMaxCount;
                    if (_stFilter.sQuickFromId.Length > 0) PCFO.QuickAddressFromId = _stFilter.sQuickFromId;
                    if (_stFilter.sQuickToId.Length > 0) PCFO.QuickAddressToId = _stFilter.sQuickToId;

                    // sOrganizationId is the one text field here that is also tested for null.
                    if (_stFilter.sOrganizationId!=null && _stFilter.sOrganizationId.Length > 0)
                        PCFO.OrganizationId = _stFilter.sOrganizationId;

                    JsonCommandResult JResult;
                    int iRes = Global.Commander.action(PCFO, true, _json_PCFindOrder_CallBack, out JResult);
                    if (iRes != 0) //нет ответа или ошибка
                    {
                        // The failing request and reply are serialised into the error log before
                        // the exception is thrown.
                        Global.Logger.MessageError("<ListOrders :: get_ListOrders> Ошибка при поиске заказа\n->" + PCFO.Serialize() + "\n<- " + JResult.Serialize());
                        throw new InternalException(-iRes, JResult);
                    }

                    jsonAutoResetEventFindOrder.WaitOne();
                }
                // Copies the buffered results into a list owned by the caller, so the next search
                // clearing listFindOrder does not empty the returned list.
                foreach (Order O in listFindOrder)
                {
                    listOrders.Add(O);
                }
            }
            catch (InternalException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {

            }
            return listOrders;
        }

        /// <summary>
        /// Проверяет готовность заказа текущего оператора заказов к регистрации в БД
        /// Определяет по состоянию объектов данных
        /// </summary>
        /// <param name="_stOrder">Заказ</param>
        /// <returns>Используемые флаги</returns>
        public static ChangeOrderFlag IsReadyToTake(Order _stOrder)
        {
            // A new order is checked with no original, so the checks that read _stOrderOrigin
            // either see null or are not reached in New mode.
            return IsReadyToTake(_stOrder, null, _ET_UC_TakeOrderMode.New);
        }
        /// <summary>
        /// Проверяет готовность заказа текущего оператора заказов к регистрации в БД
        /// </summary>
        /// <param name="_stOrderChanged">Заказ</param>
        /// <param name="_stOrderOrigin">Оригинальный заказ</param>
        /// <param name="_etMode">Режим проверки</param>
        /// <returns>Используемые флаги</returns>
        public static ChangeOrderFlag IsReadyToTake(Order _stOrderChanged, Order _stOrderOrigin, _ET_UC_TakeOrderMode _etMode)
        {
            // Every check runs and each failure appends its own alert flags, so the result
            // collects all problems at once; an empty flag set means the order may be taken.
            ChangeOrderFlag stAlert = ChangeOrderFlag.Empty;
            if (_stOrderChanged.ServiceType == EnumServiceType.None)
                stAlert.Append(ChangeOrderFlag.ALERT_FLAG_SERVICE);

            // Service-level rule for tariff 2.0: a taxi order without a seller, whose organisation
            // has tariff 2.0 enabled, needs IdServiceLevel when it is new (no original, or an
            // original without Id) or when its original was itself a tariff 2.0 order.
            if (string.IsNullOrEmpty(_stOrderChanged.OrganizationSellerId) &&
                TariffTwoZeroHelper.IsEnabled(_stOrderChanged.OrganizationId) &&
                (_stOrderOrigin == null ||
                string.IsNullOrEmpty(_stOrderOrigin.Id) ||
                _stOrderOrigin.IsTariffTwoZero) &&
                _stOrderChanged.ServiceType == EnumServiceType.Taxi &&
                string.IsNullOrEmpty(_stOrderChanged.IdServiceLevel))
                stAlert.Append(ChangeOrderFlag.ALERT_FLAG_SERVICE_LEVEL);

            // A tariff with any LockDate value is reported.
            if (_stOrderChanged.Tariff.LockDate != null)
                stAlert.Append(ChangeOrderFlag.ALERT_FLAG_TARIFF);

            // The calling office is reported when its Id is empty, its object is missing, or, for
            // a new order without Id, the Id is not found in ListOffice; the look-up runs only in
            // that last case.
            if (_stOrderChanged.OfficeCallId.Length==0 || _stOrderChanged.OfficeCall == null ||
                (_stOrderChanged.Id.Length == 0 &&
                ListOffice.Get().Find(_stOrderChanged.OfficeCallId) == null))
                stAlert.Append(ChangeOrderFlag.ALERT_FLAG_OFFICE);


            // Phone.Number must not be null; a number of only spaces counts as missing.
            if (_stOrderChanged.Phone.Number.Trim().Length == 0)
                stAlert.Append(ChangeOrderFlag.ALERT_FLAG_PHONE);

            // Client names on the phone may have up to 50 characters each, so 51 raise the flag;
            // null names are accepted.
            if (_stOrderChanged.Phone.ClientLastName != null && _stOrderChanged.Phone.ClientLastName.Length > 50)
                stAlert.Append(ChangeOrderFlag.ALERT_FLAG_PHONE_FAMILLY);

            if (_stOrderChanged.Phone.ClientFirstName != null && _stOrderChanged.Phone.ClientFirstName.Length > 50)
                stAlert.Append(ChangeOrderFlag.ALERT_FLAG_PHONE_SECOND);

            if (_stOrderChanged.Phone.ClientMiddleName != null && _stOrderChanged.Phone.ClientMiddleName.Length > 50)
                stAlert.Append(ChangeOrderFlag.ALERT_FLAG_PHONE_NAME);

            // A birth date after today's server date is rejected; today itself passes.
            if (_stOrderChanged.ClientBirthDate != null && _stOrderChanged.ClientBirthDate.Value > Clock.DBDateTime.Date)
                stAlert.Append(ChangeOrderFlag.ALERT_FLAG_BIRTHDAY);

            // Phone-name parts allow up to 100 characters each; null parts are accepted.
            if (_stOrderChanged.PhoneName.LastName!=null && _stOrderChanged.PhoneName.LastName.Length > 100)
                stAlert.Append(ChangeOrderFlag.ALERT_FLAG_PHONE_NAME_FAMILLY);

            if (_stOrderChanged.PhoneName.FirstName != null && _stOrderChanged.PhoneName.FirstName.Length > 100)
                stAlert.Append(ChangeOrderFlag.ALERT_FLAG_PHONE_NAME_SECOND);

            if (_stOrderChanged.PhoneName.MiddleName != null && _stOrderChanged.PhoneName.MiddleName.Length > 100)
                stAlert.Append(ChangeOrderFlag.ALERT_FLAG_PHONE_NAME_NAME);

            // ListQuickAddress.check_IsReadyToCreate decides whether an address is complete; a
            // failing start address raises three flags together and a failing destination two.
            if (!ListQuickAddress.check_IsReadyToCreate(_stOrderChanged.AddressFrom, EnumPhoneAddressType.From))
                stAlert.Append(ChangeOrderFlag.ALERT_FLAG_PHONE_ADDRESS_FROM | ChangeOrderFlag.ALERT_FLAG_ADDRESS_FROM | ChangeOrderFlag.ALERT_FLAG_STREET_FROM);

            if (!ListQuickAddress.check_IsReadyToCreate(_stOrderChanged.AddressTo, EnumPhoneAddressType.To))
                stAlert.Append(ChangeOrderFlag.ALERT_FLAG_ADDRESS_TO | ChangeOrderFlag.ALERT_FLAG_STREET_TO);

            // Time checks depend on the mode: Edit re-checks the advance lead time when the time
            // type changed and otherwise only rejects orders already due; New and Copy check the
            // advance lead time only; other modes skip time checks. Edit reads _stOrderOrigin, so
            // an original must be passed then.
            switch (_etMode)
            {
                case _ET_UC_TakeOrderMode.Edit:
                    if (_stOrderOrigin.TimeType != _stOrderChanged.TimeType)
                    {
                        // Example: an advance order due in 14 minutes raises ALERT_FLAG_DATE_TIME,
                        // one due in 15 minutes passes.
                        if (_stOrderChanged.IsAdvance && _stOrderChanged.getRemainderTime_minut() < DL_ADVANCE_ATTENTION_EXPIRED)
                            stAlert.Append(ChangeOrderFlag.ALERT_FLAG_DATE_TIME); // Время подачи
                    }
                    else
                    {
                        // With the time type unchanged, a remaining time of 0 minutes or less
                        // flags the order as expired.
                        if (!(_stOrderChanged.getRemainderTime_minut() > 0))
                            stAlert.Append(ChangeOrderFlag.ALERT_FLAG_TIME_EXPIRED); // Просроченный заказ
                    }

                    break;
                case _ET_UC_TakeOrderMode.New:
                case _ET_UC_TakeOrderMode.Copy:
                    if (_stOrderChanged.IsAdvance)
                        if (_stOrderChanged.getRemainderTime_minut() < DL_ADVANCE_ATTENTION_EXPIRED)
                            stAlert.Append(ChangeOrderFlag.ALERT_FLAG_DATE_TIME);        // Время подачи

                    break;
            }

            // The office for the transfer rule is the calling office, or Global.OfficeId when none
            // is set; an unknown office gives a minimum of 0, which switches the rule off.
            string o = _stOrderChanged.OfficeCallId;
            var localOffice = ListOffice.Get().Find(string.IsNullOrEmpty(o) ? Global.OfficeId : o);
            decimal minimumTransferSum = localOffice == null ? 0 : localOffice.MinimumTransferSum(_stOrderChanged.CityId);

            // ALERT_FLAG_TRANSFER is raised for a cash taxi order from a cell phone without
            // contractor whose client balance is at or above the office minimum and that has no
            // transfer sum yet. Example: minimum 100 and balance 150 raise it; balance 99, or any
            // ClientTransferSum value, do not.
            if (string.IsNullOrEmpty(_stOrderChanged.IdContractor) && !_stOrderChanged.IsCashless
                && _stOrderChanged.Phone.PhoneType == EnumPhoneType.Cell
                && _stOrderChanged.ServiceParentType == EnumServiceType.Taxi
                && minimumTransferSum > 0
                && _stOrderChanged.ClientBalanceWithOrder >= minimumTransferSum
                && _stOrderChanged.ClientTransferSum == null)
                {
                    stAlert.Append(ChangeOrderFlag.ALERT_FLAG_TRANSFER);
                }

            return stAlert;
        }
        #endregion //INTERNAL

        #region PUBLIC
        #endregion //PUBLIC
        #endregion // МЕТОДЫ

        #region СВОЙСТВА
        /// <summary>
        /// true - будут показаны только заявки данного офиса
        /// </summary>
        public static bool OwnOffice
        {
            get
            {
                return bOwnOffice;
            }
            set
            {
                // Only a real change does anything; assigning the current value does not touch
                // bOwnOfficeChanged or the cursor.
                if (bOwnOffice != value)
                {
                    System.Windows.Forms.Cursor savedMouseCursor = Cursor.Current;
                    try
                    {
                        // Shows the wait cursor while the fields change and restores the previous
                        // cursor in finally, even if something throws.
                        Cursor.Current = Cursors.WaitCursor;
                        // Computed before bOwnOffice is overwritten, so it compares the old value
                        // with the new one.
                        bOwnOfficeChanged = bOwnOffice && !value;
                        bOwnOffice = value;
                    }
                    finally
                    {
                        Cursor.Current = savedMouseCursor;
                    }
                }
            }
        }
        #endregion // СВОЙСТВА

        #region ПОЛЯ
        /// <summary>
        /// Метод статуса заказа, показываемый оператору
        /// </summary>
        /// <param name="_stOrder">Заказ</param>
        /// <param name="_dtNow">Время, потому что это часто выполняется.</param>
        /// <param name="_stOfficeDelay">Хранит задержки в секундах для работы ПДА преимущ. и приём заказа оператором.</param>
        /// <returns>статус заказа, показываемый оператору</returns>
        public static _ST_OL_OrderStatus get_OL_OrderStatus(Order _stOrder, DateTime _dtNow, OfficeDelay _stOfficeDelay = null)
        {
            // Starts from a default result; the branches below assign OLStatus and sometimes
            // Procent, and statuses that no branch handles return this default unchanged.
            _ST_OL_OrderStatus res = new _ST_OL_OrderStatus();
            // Whole-minute remaining times measured at _dtNow: the original one drives the main
            // deadline tests, the other the notice and display thresholds. Passing _dtNow in lets
            // a caller rate many orders against the same instant.
            int iOrigRemTimeM = _stOrder.getOrigRemainderTime_minut(_dtNow);
            int iRemTimeM = _stOrder.getRemainderTime_minut(_dtNow);

            // DateTime.MaxValue marks that no buy time applies; only AcceptedToBuy orders get a
            // real value, and each later use sits behind an AcceptedToBuy test, so AddSeconds is
            // never applied to MaxValue.
            DateTime newTimeToBuy = DateTime.MaxValue;
            if (_stOrder.Status == EnumOrderStatus.AcceptedToBuy)
            {
                newTimeToBuy = _stOrder.TimeToBuy("");
            }

            // OrderDelay counts seconds and GoldDelay milliseconds. Example: delay 30, GoldDelay
            // 60000, accepted at 10:00:00: until 10:00:30 the order shows BuyForbiddenOffline,
            // until 10:01:30 BuyForbiddenPDAAdvantageDelay, after that the timing branches apply.
            // AcceptedToBuy orders measure from the buy time instead of TimeAccept.
            OfficeDelay orderDelay = _stOfficeDelay;

            // Without a delay from the caller, the advance-order delay of the current office and
            // the order's service is looked up; if that gives nothing an empty OfficeDelay is
            // used, so the delay arithmetic below never meets null.
            if (orderDelay == null)
                orderDelay = GetAdvanceOrderDelay(Global.OfficeId, ((int)_stOrder.ServiceType).ToString(), _stOrder);
            if (orderDelay == null)
                orderDelay = new OfficeDelay();
            

            try
            {
                // Orders without a driver that are not sold, sale-cancelled, closed or cancelled
                // take this path; orders with a driver, and the excluded statuses, go to the
                // status switch in the else branch.
                if (!_stOrder.IsSetDriver
                    && _stOrder.Status != EnumOrderStatus.Sold
                    && _stOrder.Status != EnumOrderStatus.SoldCancel
                    && _stOrder.Status != EnumOrderStatus.Close
                    && _stOrder.Status != EnumOrderStatus.Cancel)
                {
                    // The tests form one chain where the first true test wins, so their order sets
                    // priority: a sale lock beats the buy-time reasons, which beat the offline
                    // delay, then the advantage delay, then advance timing and ordinary timing.
                    if (_stOrder.Status == EnumOrderStatus.AcceptedToBuy
                        && ListOrganization.SaleIsLocked(_stOrder.CityId, _stOrder.OrganizationSellerId))
                    {//Заказ был отдан в продажу, но на данный момент продавцу запрещено продавать и волонтер тоже не может принять данный на продажу
                        res.OLStatus = EnumOnListOrderStatus.BuyForbiddenSeller;
                    }
                    else //Время, когда доступен для продажи
                    if (_stOrder.Status == EnumOrderStatus.AcceptedToBuy
                        && newTimeToBuy >= _dtNow)
                    {
                        // While the buy time lies ahead, the reason shown is the first of tariff,
                        // balance and penalty whose end time is still after _dtNow; when none is,
                        // BuyForbiddenSeller is shown.
                        DateTime dt = _stOrder.TimeToEndTariff("");
                        if (dt > _dtNow)
                            res.OLStatus = EnumOnListOrderStatus.BuyForbiddenTariff;
                        else
                        {
                            dt = _stOrder.TimeToEndBalance("");
                            if (dt > _dtNow)
                                res.OLStatus = EnumOnListOrderStatus.BuyForbiddenBalance;
                            else
                            {
                                dt = _stOrder.TimeToEndPenalty("");
                                if (dt > _dtNow)
                                    res.OLStatus = EnumOnListOrderStatus.BuyForbiddenPenalty;
                                else
                                    res.OLStatus = EnumOnListOrderStatus.BuyForbiddenSeller;
                            }
                        }
                    }
                    else //PDA преимущ. (офлайн): Время, когда заказы идут только через офлайн мобильное приложение - приём одной кнопкой принятия заказа выключен (сразу после принятия оператором и до окончания задержки), т.е. nobody.
                    if (
                        (_stOrder.Status == EnumOrderStatus.Accepted || _stOrder.Status == EnumOrderStatus.AcceptedAdvance || _stOrder.Status == EnumOrderStatus.AcceptedToSale) &&
                        _stOrder.TimeAccept.AddSeconds((double)orderDelay.OrderDelay) >= _dtNow
                        )
                        res.OLStatus = EnumOnListOrderStatus.BuyForbiddenOffline;
                    else // PDA преимущ. (офлайн) + PDA преимущ. (прод.): Время(когда заказы идут только через мобильное приложение) приём заказов не работает
                    if (_stOrder.Status == EnumOrderStatus.AcceptedToBuy
                        && newTimeToBuy.AddSeconds((double)orderDelay.OrderDelay) >= _dtNow)
                        res.OLStatus = EnumOnListOrderStatus.BuyForbiddenOffline;
                    else // PDA только преимущ.:  Время (когда заказы идут только через мобильное приложение),  когда приём заказов оффлайн-одной кнопкой работает
                    if (
                        (_stOrder.Status == EnumOrderStatus.Accepted || _stOrder.Status == EnumOrderStatus.AcceptedAdvance || _stOrder.Status == EnumOrderStatus.AcceptedToSale) &&
                        _stOrder.TimeAccept.AddSeconds((double)orderDelay.OrderDelay) < _dtNow &&
                        _stOrder.TimeAccept.AddMilliseconds(_stOrder.GoldDelay).AddSeconds((double)orderDelay.OrderDelay) > _dtNow
                        )
                        res.OLStatus = EnumOnListOrderStatus.BuyForbiddenPDAAdvantageDelay;
                    else // PDA только преимущ.:  Время (когда заказы идут только через мобильное приложение),  когда приём заказов оффлайн-одной кнопкой работает
                    if (
                        _stOrder.Status == EnumOrderStatus.AcceptedToBuy &&
                        newTimeToBuy < _dtNow &&
                        newTimeToBuy.AddMilliseconds(_stOrder.GoldDelay).AddSeconds((double)orderDelay.OrderDelay) > _dtNow
                        )
                        res.OLStatus = EnumOnListOrderStatus.BuyForbiddenPDAAdvantageDelay;
                    else if (_stOrder.IsAdvance && ((_stOrder.TimeTo.Subtract(_stOrder.TimeAccept) >= TimeSpan.FromMinutes(21))))
                    {
                        // Reached by advance orders whose lead from acceptance to TimeTo is 21
                        // minutes or more; advance orders with a shorter lead use the ordinary
                        // branch further down. This test separates orders still before their
                        // original time from those at or past it.
                        if (iOrigRemTimeM > 0)
                        {
                            // Leads under 30 minutes use the current remaining time: without the
                            // SMSCarSearching flag, 2 minutes or less notifies one operator or all
                            // of them depending on _List_UserShift, and 5 minutes or less, 6 for a
                            // city phone, shows Attention_Expired.
                            if (_stOrder.TimeTo.Subtract(_stOrder.TimeAccept) < TimeSpan.FromMinutes(30))
                            {//близко
                                if ((_stOrder.OrderFlag & EnumOrderFlag.SMSCarSearching) != EnumOrderFlag.SMSCarSearching && iRemTimeM <= 2 && _List_UserShift.IsCurrent(_stOrder)) //"be"
                                    res.OLStatus = EnumOnListOrderStatus.NoticeOne;
                                else
                                    if ((_stOrder.OrderFlag & EnumOrderFlag.SMSCarSearching) != EnumOrderFlag.SMSCarSearching && iRemTimeM <= 2 && _List_UserShift.IsNoActive(_stOrder))
                                    res.OLStatus = EnumOnListOrderStatus.NoticeAll;
                                else if ((_stOrder.OrderFlag & EnumOrderFlag.SMSCarSearching) != EnumOrderFlag.SMSCarSearching && (_List_UserShift.IsCurrentOrNoActive(_stOrder)) && (iRemTimeM <= 5 || iRemTimeM <= 6 && _stOrder.PhoneClient.PhoneType == EnumPhoneType.City))
                                {
                                    res.OLStatus = EnumOnListOrderStatus.Attention_Expired;
                                }
                            }
                            else
                            {//далеко
                                // Leads of 30 minutes or more use the original remaining time: 5
                                // minutes or less notifies all operators or one, and up to
                                // DL_ADVANCE_ATTENTION_EXPIRED minutes shows Attention_Expired
                                // when the shift is current or no one is active.
                                if (iOrigRemTimeM <= 5 && _List_UserShift.IsNoActive(_stOrder))
                                    res.OLStatus = EnumOnListOrderStatus.NoticeAll;
                                else if (iOrigRemTimeM <= 5 && _List_UserShift.IsCurrent(_stOrder))
                                    res.OLStatus = EnumOnListOrderStatus.NoticeOne;
                                else if (iOrigRemTimeM <= DL_ADVANCE_ATTENTION_EXPIRED && (_List_UserShift.IsCurrentOrNoActive(_stOrder)))
                                    res.OLStatus = EnumOnListOrderStatus.Attention_Expired;
                            }

                            // With no notice set, the remaining time picks a band: up to 21
                            // minutes and sellable is PreTrade, up to 30 is Normal, up to 35 with
                            // a callsign set is a driver-confirmation state, up to 60 is
                            // Advance_60minut, up to 12 hours Advance_12hours, else Normal.
                            if (res.OLStatus == EnumOnListOrderStatus.None)
                            {
                                if (iOrigRemTimeM <= DL_ADVANCE_PRE_TRADE && !_stOrder.IsNoSell)
                                {
                                    //Заказ готов к продаже
                                    res.OLStatus = EnumOnListOrderStatus.PreTrade;
                                    // Procent fills as the remaining time falls from 21 towards 20
                                    // minutes: 20.5 minutes gives 100 - 50 = 50, 21.0 gives 0 and
                                    // 20.0 gives 100; Convert.ToInt32 rounds halves to the even
                                    // neighbour.
                                    res.Procent = 100 - Convert.ToInt32((100 * (_stOrder.GetOrigRemainderTime(_dtNow).TotalMinutes - 20) / 1));
                                }
                                else if (iOrigRemTimeM <= 30)
                                {
                                    res.OLStatus = EnumOnListOrderStatus.Normal;
                                }
                                else if (_stOrder.IsSetCallsign && iRemTimeM <= 35)
                                {
                                    // Only at exactly 35 remaining minutes is the driver's shift
                                    // consulted: if the driver found by office and callsign has
                                    // PDASessionStatusId "1", the order shows
                                    // BuyForbiddenPDAAdvantageDelay; otherwise, and at 34 minutes
                                    // or less, Advance_ConfirmDriver.
                                    if (iRemTimeM > 34)
                                    {
                                        string sDriverId = "";
                                        // An unknown callsign leaves sDriverId empty, so no shift
                                        // is looked up and the confirm-driver state is shown.
                                        Staff staff = ListStaff.Get().GetStaffByOfficeCallsign(_stOrder.OfficeId, _stOrder.CallsignName, false);
                                        if (staff != null) sDriverId = staff.Id;

                                        DriverShift selectedDriverShift = null;
                                        if (sDriverId.Length > 0)
                                            selectedDriverShift = ListDriverShift.get_DriverShiftInfoByDriverId(sDriverId);

                                        if (selectedDriverShift != null && selectedDriverShift.PDASessionStatusId == "1")
                                            res.OLStatus = EnumOnListOrderStatus.BuyForbiddenPDAAdvantageDelay;
                                        else
                                            res.OLStatus = EnumOnListOrderStatus.Advance_ConfirmDriver;
                                    }
                                    else
                                        res.OLStatus = EnumOnListOrderStatus.Advance_ConfirmDriver;
                                }
                                else if (iRemTimeM <= 60)
                                    res.OLStatus = EnumOnListOrderStatus.Advance_60minut;
                                else if (_stOrder.getRemainderTime_hour(_dtNow) <= 12)
                                    res.OLStatus = EnumOnListOrderStatus.Advance_12hours;
                                else
                                    res.OLStatus = EnumOnListOrderStatus.Normal;
                            }

                            // These change flags override whatever state was chosen above for an
                            // advance order before its time.
                            if (_stOrder.ChangeFlag.IsSetFlag(ChangeOrderFlag.ALERT_FLAG_ACTIVE) 
                                || _stOrder.ChangeFlag.IsSetFlag(ChangeOrderFlag.ALERT_FLAG_ACTIVE_FOR_CLIENT))
                                res.OLStatus = EnumOnListOrderStatus.Attention_Canceled; //СБ форцировал заказ, клиент отказался
                        }
                        else // <= 0
                        {
                            // At or past the original time: with extra idle time and the current
                            // remaining time used up, Expired_IdleTime; with 0 to 6 minutes left,
                            // Normal unless the order's OperatorId is the current user, who sees
                            // Attention_Expired; otherwise Expired.
                            if (_stOrder.IsTimePlus && iRemTimeM <= 0)
                                res.OLStatus = EnumOnListOrderStatus.Expired_IdleTime;
                            else if (iRemTimeM >= 0 && iRemTimeM <= 6)
                            {
                                if (_stOrder.OperatorId != Global.UserId)
                                    res.OLStatus = EnumOnListOrderStatus.Normal;
                                else
                                {
                                    res.OLStatus = EnumOnListOrderStatus.Attention_Expired;
                                    if (_stOrder.IsTimePlus)
                                    {
                                        DateTime firstTime = (_stOrder.TimeTo > _stOrder.DateOfStatusLastChange) ? _stOrder.TimeTo : _stOrder.DateOfStatusLastChange;
                                        // Share of the idle window already used, counted from the
                                        // later of TimeTo and the last status change. Example:
                                        // start 10:00, IdleTime 10:10, now 10:05 gives 50; the
                                        // value exceeds 100 once IdleTime has passed.
                                        res.Procent = (int)(_dtNow.Subtract(firstTime).TotalSeconds * 100 / _stOrder.IdleTime.Subtract(firstTime).TotalSeconds);
                                    }
                                }
                            }
                            else
                            {
                                res.OLStatus = EnumOnListOrderStatus.Expired;
                                if (_stOrder.IsTimePlus)
                                {
                                    DateTime firstTime = (_stOrder.TimeTo > _stOrder.DateOfStatusLastChange) ? _stOrder.TimeTo : _stOrder.DateOfStatusLastChange;
                                    res.Procent = (int)(_dtNow.Subtract(firstTime).TotalSeconds * 100 / _stOrder.IdleTime.Subtract(firstTime).TotalSeconds);
                                }
                            }
                        }
                    }
                    else //Without Advance
                    {
                        // Orders here are rated only when IsCurrent or when the lead from
                        // acceptance is under 21 minutes; an order meeting neither keeps the
                        // default result.
                        if (_stOrder.IsCurrent || _stOrder.TimeTo.Subtract(_stOrder.TimeAccept) < TimeSpan.FromMinutes(21))
                        {
                            // Before the original time the first three notice tests match those of
                            // short-lead advance orders; after them, an Accepted, sellable order
                            // without a bad history that was accepted 3 or more minutes ago
                            // becomes PreTrade.
                            if (iOrigRemTimeM > 0)
                            {
                                if ((_stOrder.OrderFlag & EnumOrderFlag.SMSCarSearching) != EnumOrderFlag.SMSCarSearching && iRemTimeM <= 2 && _List_UserShift.IsCurrent(_stOrder)) //"be"
                                    res.OLStatus = EnumOnListOrderStatus.NoticeOne;
                                else if ((_stOrder.OrderFlag & EnumOrderFlag.SMSCarSearching) != EnumOrderFlag.SMSCarSearching && iRemTimeM <= 2 && _List_UserShift.IsNoActive(_stOrder))
                                    res.OLStatus = EnumOnListOrderStatus.NoticeAll;
                                else if ((_stOrder.OrderFlag & EnumOrderFlag.SMSCarSearching) != EnumOrderFlag.SMSCarSearching && (_List_UserShift.IsCurrentOrNoActive(_stOrder)) && (iRemTimeM <= 5 || iRemTimeM <= 6 && _stOrder.PhoneClient.PhoneType == EnumPhoneType.City))
                                    res.OLStatus = EnumOnListOrderStatus.Attention_Expired;
                                else if (_stOrder.getPassedTime_minut(_dtNow) >= 3
                                         && !_stOrder.IsNoSell && !_stOrder.IsBadStory && _stOrder.Status == EnumOrderStatus.Accepted)
                                {
                                    //Заказ готов к продаже
                                    res.OLStatus = EnumOnListOrderStatus.PreTrade;
                                    // Procent fills over the fourth minute after acceptance: 3.25
                                    // minutes passed gives 100 - 75 = 25, 3.5 gives 50 and 4 gives
                                    // 100.
                                    res.Procent = 100 - Convert.ToInt32((4 - _stOrder.GetPassedTime(_dtNow).TotalMinutes) * 100);
                                }
                                else if (_stOrder.IsAdvance)
                                {
                                    if (_List_UserShift.IsNoActive(_stOrder))
                                        res.OLStatus = EnumOnListOrderStatus.NoticeAll;
                                    else if (_List_UserShift.IsCurrent(_stOrder))
                                        res.OLStatus = EnumOnListOrderStatus.NoticeOne;
                                    else
                                        res.OLStatus = EnumOnListOrderStatus.Normal;
                                }
                                else
                                    res.OLStatus = EnumOnListOrderStatus.Normal;
                            }
                            else
                            {
                                // Past the original time, an order with extra idle time whose
                                // current remaining time is used up notifies operators or shows
                                // Expired_IdleTime; with SMSAutoIdleTime set it enters this branch
                                // only when more than 15 minutes past the original time.
                                if (_stOrder.IsTimePlus && iRemTimeM <= 0 &&
                                    (iOrigRemTimeM < -15 || !((_stOrder.OrderFlag & EnumOrderFlag.SMSAutoIdleTime) == EnumOrderFlag.SMSAutoIdleTime)))
                                {
                                    // Example: an idle-time order with SMSAutoIdleTime, 10 minutes
                                    // past its original time and 0 minutes left, skips this branch
                                    // and is handled by the 0 to 6 minute tests below.
                                    if (_List_UserShift.IsNoActive(_stOrder))
                                        res.OLStatus = EnumOnListOrderStatus.NoticeAll;
                                    else if (_List_UserShift.IsCurrent(_stOrder))
                                        res.OLStatus = EnumOnListOrderStatus.NoticeOne;
                                    else
                                        res.OLStatus = EnumOnListOrderStatus.Expired_IdleTime;
                                }
                                else if (((_stOrder.OrderFlag & EnumOrderFlag.SMSCarSearching) != EnumOrderFlag.SMSCarSearching || _stOrder.IsTimePlus)
                                         && 0 <= iRemTimeM && iRemTimeM <= 2 && _List_UserShift.IsNoActive(_stOrder))
                                    res.OLStatus = EnumOnListOrderStatus.NoticeAll;
                                else if (((_stOrder.OrderFlag & EnumOrderFlag.SMSCarSearching) != EnumOrderFlag.SMSCarSearching || _stOrder.IsTimePlus)
                                    && 0 <= iRemTimeM && iRemTimeM <= 2 && _List_UserShift.IsCurrent(_stOrder)) //"be"
                                    res.OLStatus = EnumOnListOrderStatus.NoticeOne;
                                else if (((_stOrder.OrderFlag & EnumOrderFlag.SMSCarSearching) != EnumOrderFlag.SMSCarSearching || _stOrder.IsTimePlus)
                                    && 0 <= iRemTimeM && iRemTimeM <= 6)
                                {
                                    // Reached with 0 to 6 minutes of current remaining time after
                                    // the 2-minute notice tests failed, for orders without
                                    // SMSCarSearching or with extra idle time.
                                    res.OLStatus = EnumOnListOrderStatus.Attention_Expired;
                                }
                                else if (iRemTimeM == 0 && !((_stOrder.OrderFlag & EnumOrderFlag.SMSAutoIdleTime) == EnumOrderFlag.SMSAutoIdleTime))
                                {
                                    // Exactly 0 minutes left without SMSAutoIdleTime is shown as
                                    // Normal.
                                    res.OLStatus = EnumOnListOrderStatus.Normal;
                                }
                                else if (!_stOrder.IsTimePlus && (_stOrder.OrderFlag & EnumOrderFlag.SMSCarSearching) != EnumOrderFlag.SMSCarSearching
                                         && !((_stOrder.OrderFlag & EnumOrderFlag.SMSAutoIdleTime) == EnumOrderFlag.SMSAutoIdleTime))
                                {
                                    // Orders with none of extra idle time, car search and auto
                                    // idle time notify all operators or one depending on the
                                    // shift, otherwise stay Normal.
                                    if (_List_UserShift.IsNoActive(_stOrder))
                                        res.OLStatus = EnumOnListOrderStatus.NoticeAll;
                                    else if (_List_UserShift.IsCurrent(_stOrder))
                                        res.OLStatus = EnumOnListOrderStatus.NoticeOne;
                                    else
                                        res.OLStatus = EnumOnListOrderStatus.Normal;
                                }
                                else
                                    res.OLStatus = EnumOnListOrderStatus.Normal;
                            }
                        }
                    }
                }
                else
                {
                    // Orders with a driver, and sold, closed or cancelled ones, are rated by
                    // status; statuses not listed keep the default result.
                    switch (_stOrder.Status)
                    {
                        case EnumOrderStatus.SetDriver:
                        case EnumOrderStatus.NoticeSetDriver:
                            // For assigned orders reaching the original time means expiry; with
                            // extra idle time the percent counts from the last status change to
                            // IdleTime, so a change at 10:00, IdleTime 10:20 and now 10:05 give
                            // 25.
                            if (iOrigRemTimeM <= 0)
                            {
                                if (_stOrder.IsTimePlus && iRemTimeM <= 0)
                                    res.OLStatus = EnumOnListOrderStatus.Expired_IdleTime;
                                else
                                {
                                    res.OLStatus = EnumOnListOrderStatus.Expired;
                                    //по возможности указать и проценты
                                    if (_stOrder.IsTimePlus)
                                        res.Procent = (int)(_dtNow.Subtract(_stOrder.DateOfStatusLastChange).TotalSeconds * 100 / _stOrder.IdleTime.Subtract(_stOrder.DateOfStatusLastChange).TotalSeconds);
                                }
                            }
                            else if (iOrigRemTimeM <= 2 && _List_UserShift.IsCurrentOrNoActive(_stOrder))
                                res.OLStatus = EnumOnListOrderStatus.Attention_Expired;
                            else res.OLStatus = EnumOnListOrderStatus.Normal;

                            // Change flags are tested after the time rating and replace it, in
                            // fixed order: client refusal first, then a driver refusal shown as
                            // waiting for 60 seconds after the last status change and as expired
                            // later, then a dispatcher refusal request with a 300-second window.
                            // Example: a driver refusal 45 seconds old shows
                            // Attention_WaitDriverCancel, 75 seconds old its _Expired form.
                            if (_stOrder.ChangeFlag.IsSetFlag(ChangeOrderFlag.ALERT_FLAG_ACTIVE) 
                                || _stOrder.ChangeFlag.IsSetFlag(ChangeOrderFlag.ALERT_FLAG_ACTIVE_FOR_CLIENT))
                                res.OLStatus = EnumOnListOrderStatus.Attention_Canceled; //СБ форцировал заказ, клиент отказался
                            else if (_stOrder.ChangeFlag.IsSetFlag(ChangeOrderFlag.ALERT_FLAG_DRIVER_SET_OUT))
                            {//Водитель: отказался!
                                if ((_dtNow.Subtract(_stOrder.DateOfStatusLastChange).TotalSeconds) < 60)
                                    res.OLStatus = EnumOnListOrderStatus.Attention_WaitDriverCancel;
                                else
                                    res.OLStatus = EnumOnListOrderStatus.Attention_WaitDriverCancel_Expired; //Время вышло с момента запроса отказа
                            }
                            else if (_stOrder.ChangeFlag.IsSetFlag(ChangeOrderFlag.ALERT_FLAG_DISPATCHER_SET_OUT))
                            {//Диспетчер: запрос на отказ!
                                if ((_dtNow.Subtract(_stOrder.DateOfStatusLastChange).TotalSeconds) < 300)
                                    res.OLStatus = EnumOnListOrderStatus.Attention_WaitForfeit;
                                else
                                    res.OLStatus = EnumOnListOrderStatus.Attention_WaitForfeit_Expired; //Время вышло с момента запроса отказа
                            }
                            break;
                        case EnumOrderStatus.DriverArrive:
                            // An advance order with the driver on site notifies one operator or
                            // all of them from 10 minutes before TimeTo, otherwise stays Normal.
                            if (_stOrder.IsAdvance && ((_stOrder.TimeTo.Subtract(_dtNow).TotalMinutes <= 10) && _List_UserShift.IsCurrent(_stOrder)))
                                res.OLStatus = EnumOnListOrderStatus.NoticeOne;
                            else if (_stOrder.IsAdvance && ((_stOrder.TimeTo.Subtract(_dtNow).TotalMinutes <= 10) && _List_UserShift.IsNoActive(_stOrder)))
                                res.OLStatus = EnumOnListOrderStatus.NoticeAll;
                            else if (_stOrder.IsAdvance)
                                res.OLStatus = EnumOnListOrderStatus.Normal;
                            else
                            {
                                // A contractor phone is looked up only for orders with a
                                // contractor tariff; its NoSendSMS_ setting lets the order skip
                                // the SMS wait.
                                ContractorPhone stCP = null;
                                if (_stOrder.ContractorTariffId.Length > 0)
                                    stCP = ListContractorPhone.Find(_stOrder.ContractorTariffId, _stOrder.PhoneClient.Id);

                                // Operators are notified when the SMS wait no longer applies: the
                                // SMS failed or is disabled, or 7 minutes passed since the last
                                // status change, and at least 10 seconds passed since the last SMS
                                // status; or the client phone is not a cell phone; or the
                                // contractor phone sends no SMS.
                                if (((_stOrder.StatusSMS == EnumOrderStatusSMS.Error || _stOrder.StatusSMS == EnumOrderStatusSMS.Disabled
                                    || _stOrder.StatusSMS == EnumOrderStatusSMS.NotDelivered || _stOrder.StatusSMS == EnumOrderStatusSMS.NotSent
                                    || _stOrder.StatusSMS == EnumOrderStatusSMS.SentError || _stOrder.GetTimeFromLastStatus(_dtNow).TotalMinutes >= 7)
                                    && (_stOrder.GetTimeFromLastStatusSms(_dtNow).TotalSeconds >= 10))
                                    || _stOrder.PhoneClient.PhoneType != EnumPhoneType.Cell || (stCP != null && stCP.NoSendSMS_()))
                                {
                                    //Первую минуту цвет не будет меняться. Это время нужно для отправки смс. Или если телефон не сотовый.
                                    if (_List_UserShift.IsCurrent(_stOrder))
                                        res.OLStatus = EnumOnListOrderStatus.NoticeOne;
                                    else if ((_List_UserShift.IsNoActive(_stOrder)))
                                        res.OLStatus = EnumOnListOrderStatus.NoticeAll;
                                    else res.OLStatus = EnumOnListOrderStatus.Normal;
                                }
                                else if (iOrigRemTimeM <= 0 && _stOrder.StatusSMS != EnumOrderStatusSMS.Sent && _stOrder.StatusSMS != EnumOrderStatusSMS.Delivered)
                                {
                                    // Past the original time with no SMS sent or delivered, the
                                    // order expires the same way as an assigned one, with the same
                                    // idle-time percent.
                                    if (_stOrder.IsTimePlus && iRemTimeM <= 0)
                                        res.OLStatus = EnumOnListOrderStatus.Expired_IdleTime;
                                    else
                                    {
                                        res.OLStatus = EnumOnListOrderStatus.Expired;
                                        if (_stOrder.IsTimePlus) //по возможности указать и проценты
                                            res.Procent = (int)(_dtNow.Subtract(_stOrder.DateOfStatusLastChange).TotalSeconds * 100 / _stOrder.IdleTime.Subtract(_stOrder.DateOfStatusLastChange).TotalSeconds);
                                    }
                                }
                                else
                                {
                                    res.OLStatus = EnumOnListOrderStatus.Normal;
                                }
                            }

                            if (_stOrder.ChangeFlag.IsSetFlag(ChangeOrderFlag.ALERT_FLAG_ACTIVE) || _stOrder.ChangeFlag.IsSetFlag(ChangeOrderFlag.ALERT_FLAG_ACTIVE_FOR_CLIENT))
                                res.OLStatus = EnumOnListOrderStatus.Attention_Canceled; //СБ форцировал заказ, клиент отказался
                            else if (_stOrder.ChangeFlag.IsSetFlag(ChangeOrderFlag.ALERT_FLAG_DRIVER_SET_OUT))
                            {//Водитель: отказался!
                                if ((_dtNow.Subtract(_stOrder.DateOfStatusLastChange).TotalSeconds) < 60)
                                    res.OLStatus = EnumOnListOrderStatus.Attention_WaitDriverCancel;
                                else
                                    res.OLStatus = EnumOnListOrderStatus.Attention_WaitDriverCancel_Expired; //Время вышло с момента запроса отказа
                            }
                            else if (_stOrder.ChangeFlag.IsSetFlag(ChangeOrderFlag.ALERT_FLAG_DISPATCHER_SET_OUT))
                            {//Диспетчер: запрос на отказ!
                                if ((_dtNow.Subtract(_stOrder.DateOfStatusLastChange).TotalSeconds) < 300)
                                    res.OLStatus = EnumOnListOrderStatus.Attention_WaitForfeit;
                                else
                                    res.OLStatus = EnumOnListOrderStatus.Attention_WaitForfeit_Expired; //Время вышло с момента запроса отказа
                            }
                            break;
                        case EnumOrderStatus.Waiting:
                            // Remaining waiting time in minutes; zero or less means the waiting
                            // time is used up.
                            double newMinTem = _stOrder.GetWaitingTime(_dtNow).TotalMinutes;
                            if (newMinTem <= 0)
                            {
                                // More than 2 minutes over and more than 10 minutes since the last
                                // call notifies all operators or one; otherwise Expired. Example:
                                // 3 minutes over with the last call 12 minutes ago notifies, 1
                                // minute over shows Expired.
                                if (Math.Abs(newMinTem) > 2 && _dtNow.Subtract(_stOrder.DateOfLastCall).TotalMinutes > 10)
                                {
                                    if (_List_UserShift.IsNoActive(_stOrder))
                                        res.OLStatus = EnumOnListOrderStatus.NoticeAll;
                                    else if (_List_UserShift.IsCurrent(_stOrder))
                                        res.OLStatus = EnumOnListOrderStatus.NoticeOne;
                                    else
                                        res.OLStatus = EnumOnListOrderStatus.Expired;
                                }
                                else
                                {
                                    res.OLStatus = EnumOnListOrderStatus.Expired;
                                }
                            }
                            else
                            {
                                int brinkTime_minut = 5;
                                if (newMinTem > 0 && newMinTem <= brinkTime_minut && _List_UserShift.IsCurrentOrNoActive(_stOrder))
                                {
                                    res.OLStatus = EnumOnListOrderStatus.Attention_Expired;
                                    // Share of the last five minutes already used: 2 minutes left
                                    // give (5 - 2) * 100 / 5 = 60, 4.5 left give 10.
                                    res.Procent = (int)(((brinkTime_minut - newMinTem) * 100) / brinkTime_minut);
                                }
                                else
                                    res.OLStatus = EnumOnListOrderStatus.Normal;
                            }

                            if (_stOrder.ChangeFlag.IsSetFlag(ChangeOrderFlag.ALERT_FLAG_ACTIVE) || _stOrder.ChangeFlag.IsSetFlag(ChangeOrderFlag.ALERT_FLAG_ACTIVE_FOR_CLIENT))
                                res.OLStatus = EnumOnListOrderStatus.Attention_Canceled; //СБ форцировал заказ, клиент отказался
                            else if (_stOrder.ChangeFlag.IsSetFlag(ChangeOrderFlag.ALERT_FLAG_DRIVER_SET_OUT))
                            {//Водитель: отказался!
                                if ((_dtNow.Subtract(_stOrder.DateOfStatusLastChange).TotalSeconds) < 60)
                                    res.OLStatus = EnumOnListOrderStatus.Attention_WaitDriverCancel;
                                else
                                    res.OLStatus = EnumOnListOrderStatus.Attention_WaitDriverCancel_Expired; //Время вышло с момента запроса отказа
                            }
                            else if (_stOrder.ChangeFlag.IsSetFlag(ChangeOrderFlag.ALERT_FLAG_DISPATCHER_SET_OUT))
                            {//Диспетчер: запрос на отказ!
                                if ((_dtNow.Subtract(_stOrder.DateOfStatusLastChange).TotalSeconds) < 300)
                                    res.OLStatus = EnumOnListOrderStatus.Attention_WaitForfeit;
                                else
                                    res.OLStatus = EnumOnListOrderStatus.Attention_WaitForfeit_Expired; //Время вышло с момента запроса отказа
                            }
                            break;
                        case EnumOrderStatus.Execute:
                            // An executing order gets a state only from change flags, with the
                            // dispatcher's mandatory close tested last; without any flag the
                            // default result is kept.
                            if (_stOrder.ChangeFlag.IsSetFlag(ChangeOrderFlag.ALERT_FLAG_ACTIVE) || _stOrder.ChangeFlag.IsSetFlag(ChangeOrderFlag.ALERT_FLAG_ACTIVE_FOR_CLIENT))
                                res.OLStatus = EnumOnListOrderStatus.Attention_Canceled; //СБ форцировал заказ, клиент отказался
                            else if (_stOrder.ChangeFlag.IsSetFlag(ChangeOrderFlag.ALERT_FLAG_DRIVER_SET_OUT))
                            {//Водитель: отказался!
                                if ((_dtNow.Subtract(_stOrder.DateOfStatusLastChange).TotalSeconds) < 60)
                                    res.OLStatus = EnumOnListOrderStatus.Attention_WaitDriverCancel;
                                else
                                    res.OLStatus = EnumOnListOrderStatus.Attention_WaitDriverCancel_Expired; //Время вышло с момента запроса отказа
                            }
                            else if (_stOrder.ChangeFlag.IsSetFlag(ChangeOrderFlag.ALERT_FLAG_DISPATCHER_SET_OUT))
                            {//Диспетчер: запрос на отказ!
                                if ((_dtNow.Subtract(_stOrder.DateOfStatusLastChange).TotalSeconds) < 300)
                                    res.OLStatus = EnumOnListOrderStatus.Attention_WaitForfeit;
                                else
                                    res.OLStatus = EnumOnListOrderStatus.Attention_WaitForfeit_Expired; //Время вышло с момента запроса отказа
                            }
                            else if (_stOrder.ChangeFlag.IsSetFlag(ChangeOrderFlag.ALERT_FLAG_DISPATCHER_MANDATORY_CLOSE))
                            {
                                res.OLStatus = EnumOnListOrderStatus.Attention_MandatoryDispatcherClose;
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged with the order Id and the partly filled result is returned, so
                // an exception here does not leave the method.
                Global.Logger.MessageException(EnumLogType.Error, ex);
                Global.Logger.SetLastAction(EnumLogType.InternalError, "UC_OrderList::get_OL_OrderStatus::<" + ex.Message + "> id_order=" + _stOrder.Id);
            }
            return res;
        }
        private static void _json_PCGetClientAccountsWithOrder_CallBack(object _obj)
        {
            // Clears listClientAccount first, so a reply that is not a List<object> leaves it
            // empty; only elements of exact type ClientAccount are kept.
            listClientAccount.Clear();
            if (_obj == null || _obj.GetType() != typeof (System.Collections.Generic.List<object>)) return;
            System.Collections.Generic.List<object> JRes = (System.Collections.Generic.List<object>) _obj;
            foreach (object JC in JRes)
            {
                if (JC == null || JC.GetType() != typeof (ClientAccount))
                {
                    continue;
                }
                listClientAccount.Add((ClientAccount) JC);
            }
        }
        /// <summary>
        /// Отдает сальдо по указанному Id телефона клиента. Учитывает постоянную предавторизацию по указанному dt для указанного офиса
        /// </summary>
        /// <param name="_sPhoneId">Id телефона</param>
        /// <param name="_sPhoneNumber">Номер телефона</param>
        /// <param name="_dt">Дата</param>
        /// <param name="_sOrderId">Id заказа. Если указан - возвращает баланс без учёта текущего заказа.</param>
        /// <param name="_sClientOfficeId"></param>
        /// <param name="cityId"> </param>
        /// <returns>Сальдо</returns>
        public static decimal get_ClientBalanceWithOrders(string _sPhoneId, string _sPhoneNumber, DateTime? _dt,
                                                          string _sOrderId, string _sClientOfficeId,
                                                          string cityId = null)
        {
            try
            {
                // The request is made only while VersionControl.CYVADEX_3870 reports valid;
                // otherwise the balance is 0.
                if (VersionControl.CYVADEX_3870.IsValid(null))
                {
                    // A missing phone Id or client office Id gives 0 without a request.
                    if (string.IsNullOrEmpty(_sPhoneId)) return 0;
                    if (string.IsNullOrEmpty(_sClientOfficeId)) return 0;
                    JsonCommandResult resJR;
                    PCGetClientAccountsWithOrder PCGCAWO = new PCGetClientAccountsWithOrder();
                    PCGCAWO.PhoneId = _sPhoneId;
                    PCGCAWO.ClientOfficeId = _sClientOfficeId;
                    // An empty cityId is sent as null.
                    PCGCAWO.CityId = !string.IsNullOrEmpty(cityId) ? cityId : null;
                    // _sOrderId must not be null: a null value throws on Length, and the outer
                    // catch turns that into 0.
                    if (_sOrderId.Length > 0) PCGCAWO.Orderid = _sOrderId;
                    int iErrorCode = Global.Commander.action(PCGCAWO, true, _json_PCGetClientAccountsWithOrder_CallBack, out resJR);
                    if (iErrorCode == 0)
                    {
                        // The first account marked IsCurrent supplies the balance; no such
                        // account, a failed request or any exception all give 0, so a zero result
                        // also covers those failures.
                        foreach (ClientAccount c in listClientAccount)
                        {
                            if (c.IsCurrent)
                            {
                                return c.Saldo;
                            }
                        }
                        return 0;
                    }
                    else
                        return 0;
                }
                return 0;
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Отдает задержки заказа на продажу
        /// </summary>
        /// <param name="_sOfficeId">Идентификатор офиса</param>
        /// <param name="_sServiceId">Идентификатор услуги</param>
        /// <param name="_stOrder">Заказ</param>
        public static OfficeDelay GetAdvanceOrderDelay(string _sOfficeId, string _sServiceId, Order _stOrder)
        {
            // A null order or an empty office Id gives null.
            if (_stOrder == null) return null;

            if (string.IsNullOrEmpty(_sOfficeId)) return null;

            // Only advance orders whose remaining time at acceptance is 30 minutes or more get a
            // delay; for all others null is returned and get_OL_OrderStatus falls back to an empty
            // OfficeDelay.
            if (_stOrder.IsAdvance && _stOrder.getRemainderTime_minut(_stOrder.TimeAccept) >= 30)
            {
                // With CYVADEX_0135 valid, the delay is the office's AdvanceOrderDelay, null when
                // the office or its value is missing; otherwise it is read from ListOfficeDelay
                // for the office, the service and the literal "2".
                if (VersionControl.CYVADEX_0135.IsValid(null))
                {
                    Office office = ListOffice.Get().Find(_sOfficeId);
                    if (office != null && office.AdvanceOrderDelay != null)
                        return new OfficeDelay() { OrderDelay = office.AdvanceOrderDelay.Value };
                }
                else
                {
                    return ListOfficeDelay.Find(_sOfficeId, _sServiceId, "2");
                }
            }
            return null;
        }

        /// <summary>
        /// Колбек для вызова обработки результата при асинхронном вызове
        /// </summary>
        /// <param name="_obj">Результат запроса</param>
        private static void _json_takeorder_callback(object _obj)
        {
            // Takes the first element of exact type Order as stOrderAdded; with no such element
            // stOrderAdded keeps the null that action_Take assigned before the request.
            if (_obj == null || _obj.GetType() != typeof(System.Collections.Generic.List<object>)) return;

            System.Collections.Generic.List<object> JRes = (System.Collections.Generic.List<object>)_obj;

            foreach (object JC in JRes)
            {
                if (JC == null || JC.GetType() != typeof(Order))
                {
                    continue;
                }

                stOrderAdded = (Order)JC;
                break;
            }
        }

        /// <summary>
        /// Колбек для вызова обработки результата при асинхронном вызове
        /// </summary>
        /// <param name="_obj">Результат запроса</param>
        private static void _json_PCCreatePhoneName_Callback(object _obj)
        {
            // Reset to null first, so a failed or empty reply leaves no Id; the first string
            // element becomes the new phone-name Id.
            sPhoneNameId = null;
            if (_obj == null || _obj.GetType() != typeof(System.Collections.Generic.List<object>)) return;

            System.Collections.Generic.List<object> JRes = (System.Collections.Generic.List<object>)_obj;

            foreach (object JC in JRes)
            {
                if (JC == null || JC.GetType() != typeof(String))
                {
                    continue;
                }

                sPhoneNameId = (String)JC;
                break;
            }
        }
        /// <summary>
        /// Совершает принятие заказа в БД
        /// </summary>
        /// <param name="_stOrder">Заказ</param>
        /// <returns>Используемые флаги</returns>
        public static ChangeOrderFlag action_Take(Order _stOrder, bool _silentMode = false)
        {
            // Preparation works on a clone, so the caller's order changes only at the end, through
            // CopyOf from the server's copy after a successful request.
            Order newOrder = _stOrder.Clone();

            try
            {
                //2 Обновляем Phone в БД и возвращаемый Id кэшируем в changeorder
                if (newOrder.Phone.Id.Length != 0)
                {
                    // For a phone with an Id, a phone name that has an Id is updated and reused,
                    // one with any non-empty name part is created and takes its new Id from the
                    // callback, and a blank name sends none. A create reply without an Id throws
                    // and is reported as a data source error.
                    if (!string.IsNullOrEmpty(newOrder.PhoneName.PhoneNameId))
                    {
                        PCUpdatePhoneName pcUpdatePN = new PCUpdatePhoneName();
                        pcUpdatePN.PhoneName = newOrder.PhoneName;
                        JsonCommandResult JR;
                        int iErrorCode = Global.Commander.action(pcUpdatePN, true, out JR);
                        if (iErrorCode != 0)
                            throw new InternalException(-iErrorCode, JR);
                        newOrder.PhoneNameId = newOrder.PhoneName.PhoneNameId;
                    }
                    else if (!(string.IsNullOrEmpty(newOrder.PhoneName.LastName) && string.IsNullOrEmpty(newOrder.PhoneName.FirstName) &&
                               string.IsNullOrEmpty(newOrder.PhoneName.MiddleName)))
                    {
                        newOrder.PhoneName.PhoneId = newOrder.Phone.Id;
                        _JSON_PCCreatePhoneName pcCreatePN = new _JSON_PCCreatePhoneName();
                        pcCreatePN.PhoneName = newOrder.PhoneName;
                        JsonCommandResult JR;
                        int iErrorCode = Global.Commander.action(pcCreatePN, true, _json_PCCreatePhoneName_Callback, out JR);
                        if (iErrorCode != 0)
                            throw new InternalException(-iErrorCode, JR);
                        if (string.IsNullOrEmpty(sPhoneNameId))
                            throw new Exception(LocalizationStrings.CommonStrings.EMPTY_ID);
                        newOrder.PhoneNameId = sPhoneNameId;
                    }
                    else newOrder.PhoneNameId = null;
                }
                else newOrder.PhoneNameId = null;
                
                // PCTN collects the creation request; most fields are filled only when they hold a
                // value, so empty ones stay unset in the JSON.
                PCTakeOrder PCTN = new PCTakeOrder();

                //3 Заполняем объекты для work_orders.AddOrder
                PhoneNumber stPhone = null;
                PhoneAddress stAddressFrom = new PhoneAddress();
                PhoneAddress stAddressTo = new PhoneAddress();

                if (newOrder.Phone.Id.Length != 0 && !string.IsNullOrEmpty(newOrder.PhoneNameId))
                {
                    PCTN.PhoneNameId = newOrder.PhoneNameId;
                }

                // Main and reply phones are each copied into a new PhoneNumber; stPhone is only a
                // reused variable, and each request field gets its own object.
                if (newOrder.Phone.IsSet)
                {
                    stPhone = new PhoneNumber();
                    stPhone.Number = newOrder.Phone.Number; //pw1 "Номер телефона"
                    stPhone.ClientFirstName = newOrder.Phone.ClientFirstName;
                    stPhone.ClientMiddleName = newOrder.Phone.ClientMiddleName;
                    stPhone.ClientEmail = newOrder.Phone.ClientEmail;
                    stPhone.ClientLastName = newOrder.Phone.ClientLastName;
                    stPhone.BirthDate = newOrder.ClientBirthDate;
                    if (!String.IsNullOrEmpty(newOrder.OrganizationName))
                        stPhone.OrganizationName = newOrder.OrganizationName;
                    stPhone.Gender = newOrder.Phone.ClientGender;
                    PCTN.Phone = stPhone;
                }
                if (newOrder.PhoneReply.IsSet)
                {
                    stPhone = new PhoneNumber();
                    stPhone.Number = newOrder.PhoneReply.Number;
                    stPhone.ClientFirstName = newOrder.PhoneReply.ClientFirstName; //pw1 "Номер - имя"
                    stPhone.ClientMiddleName = newOrder.PhoneReply.ClientMiddleName;
                    stPhone.ClientLastName = newOrder.PhoneReply.ClientLastName;
                    stPhone.ClientEmail = newOrder.PhoneReply.ClientEmail;
                    if (!String.IsNullOrEmpty(newOrder.PhoneReply.OrganizationName))
                        stPhone.OrganizationName = newOrder.PhoneReply.OrganizationName;
                    stPhone.BirthDate = newOrder.PhoneReply.ClientBirthDate;
                    stPhone.Gender = newOrder.PhoneReply.ClientGender;
                    PCTN.PhoneReply = stPhone;
                }
                // An address that is not a saved phone address is sent field by field according to
                // its type; a saved one is sent by its Id only. An AddressType not handled in the
                // switch throws, and the generic catch reports it as ALERT_FLAG_DATA_SOURCE_ERROR.
                if (!newOrder.IsPhoneAddressFrom)
                {
                    if (newOrder.PhoneClient.Id.Length != 0) stAddressFrom.PhoneId = newOrder.PhoneClient.Id; //pw1 "Адрес.Телефон"
                    switch (newOrder.AddressFrom.AddressType)
                    {
                        case EnumAddressType.Base:
                            if (newOrder.AddressFrom.ParentId.Length != 0) stAddressFrom.AddressId = newOrder.AddressFrom.ParentId; //pw1 "Адрес.ID"
                            break;
                        case EnumAddressType.Street:
                            if (!string.IsNullOrEmpty(newOrder.AddressFrom.StreetId)) stAddressFrom.StreetId = newOrder.AddressFrom.StreetId; //pw1 "Адрес.ID улицы"
                            if (!string.IsNullOrEmpty(newOrder.AddressFrom.House)) stAddressFrom.House = newOrder.AddressFrom.House; //pw1 "Адрес.Номер дома"
                            if (!string.IsNullOrEmpty(newOrder.AddressFrom.Building)) stAddressFrom.Building = newOrder.AddressFrom.Building; //pw1 "Адрес.Номер строения"
                            if (newOrder.AddressFrom.BuildingTitleType != EnumAddressBuildingTitleType.None)
                                stAddressFrom.BuildingTitleType = newOrder.AddressFrom.BuildingTitleType; //pw1 "Адрес.Строение"
                            break;
                        case EnumAddressType.Quick:
                            if (!string.IsNullOrEmpty(newOrder.AddressFrom.QuickId)) stAddressFrom.QuickAddressId = newOrder.AddressFrom.QuickId; //pw1 "Адрес.Быстрый адрес"
                            break;
                        case EnumAddressType.Unknown:
                            if (newOrder.AddressFrom.Street2.Length != 0) stAddressFrom.StreetName = newOrder.AddressFrom.Street2; //pw1 "Адрес.Название улицы"
                            if (!string.IsNullOrEmpty(newOrder.AddressFrom.House)) stAddressFrom.House = newOrder.AddressFrom.House; //pw1 "Адрес.Номер дома"
                            if (!string.IsNullOrEmpty(newOrder.AddressFrom.Building)) stAddressFrom.Building = newOrder.AddressFrom.Building;
                            //pw1 "Адрес.Номер строения"
                            if (newOrder.AddressFrom.BuildingTitleType != null && newOrder.AddressFrom.BuildingTitleType != EnumAddressBuildingTitleType.None)
                                stAddressFrom.BuildingTitleType = newOrder.AddressFrom.BuildingTitleType; //pw1 "Адрес.Строение"
                            break;
                        default:
                            throw new Exception("_List_Orders::getQuery_Address::<switch (_stOrder.AddressFrom.AddressType)>");
                    }
                    if (newOrder.AddressFrom.HouseUseType != EnumHouseUseType.None)
                        stAddressFrom.HouseUseType = newOrder.AddressFrom.HouseUseType;
                    if (newOrder.AddressFrom.BuildingType != EnumBuildingType.None)
                        stAddressFrom.BuildingType = newOrder.AddressFrom.BuildingType; //pw1 "Адрес.Тип строения основного"
                    if (newOrder.AddressFrom.BuildingTypeAlt != EnumBuildingType.None)
                        stAddressFrom.BuildingTypeAlternative = newOrder.AddressFrom.BuildingTypeAlt; //pw1 "Адрес.Тип строения замены"
                    if (newOrder.AddressFrom.Color != EnumHouseColor.None)
                        stAddressFrom.HouseColor = newOrder.AddressFrom.Color; //pw1 "Адрес.Цвет дома"
                    if (newOrder.AddressFrom.ColorAlt != EnumHouseColor.None)
                        stAddressFrom.HouseColorAlternative = newOrder.AddressFrom.ColorAlt; //pw1 "Адрес.Цвет дома"
                    if (newOrder.AddressFrom.IsOffice) stAddressFrom.IsOffice = newOrder.AddressFrom.IsOffice; //pw1 "Адрес.Офис"
                    if (!string.IsNullOrEmpty(newOrder.AddressFrom.Flat)) stAddressFrom.Flat = newOrder.AddressFrom.Flat; //pw1 "Адрес.Квартира"
                    if (!string.IsNullOrEmpty(newOrder.AddressFrom.Porch)) stAddressFrom.Porch = newOrder.AddressFrom.Porch; //pw1 "Адрес.Подъезд"
                    if (!string.IsNullOrEmpty(newOrder.AddressFrom.Info)) stAddressFrom.AddressInfo = newOrder.AddressFrom.Info;
                    if (!string.IsNullOrEmpty(newOrder.AddressFrom.PorchCount))
                        stAddressFrom.PorchCount = newOrder.AddressFrom.PorchCount;
                    if (!string.IsNullOrEmpty(newOrder.AddressFrom.FloorCount))
                        stAddressFrom.FloorCount = newOrder.AddressFrom.FloorCount;
                    if (!string.IsNullOrEmpty(newOrder.AddressFrom.FlatCount))
                        stAddressFrom.FlatCount = newOrder.AddressFrom.FlatCount;
                    if (!String.IsNullOrEmpty(newOrder.AddressFrom.AreaIdManual))
                        stAddressFrom.AreaId = newOrder.AddressFrom.AreaIdManual;
                }
                else
                {
                    if (newOrder.AddressFrom.Id.Length != 0) stAddressFrom.PhoneAddressId = newOrder.AddressFrom.Id; //pw1 "Адрес.Адрес в телефоне"
                }
                // IsInterCity is set for both kinds of start address.
                stAddressFrom.IsInterCity = newOrder.AddressFrom.IsInterCity_();
                PCTN.AddressFrom = stAddressFrom;

                if (!newOrder.IsPhoneAddressTo)
                {
                    if (newOrder.PhoneClient.Id.Length != 0) stAddressTo.PhoneId = newOrder.PhoneClient.Id; //pw1 "Адрес.Телефон"
                    // A destination with no house, no quick-address Id, no street Id and a type
                    // other than Street is sent as its street text only.
                    if ((newOrder.AddressTo.House == null || newOrder.AddressTo.House.Trim().Length == 0)
                        && (newOrder.AddressTo.QuickId == null || newOrder.AddressTo.QuickId.Trim().Length == 0)
                        && newOrder.AddressTo.StreetId == null
                        && newOrder.AddressTo.AddressType != EnumAddressType.Street)
                    {
                        if (newOrder.AddressTo.FullStreet.Length != 0) stAddressTo.StreetName = newOrder.AddressTo.FullStreet; //pw1 "Адрес.Название улицы"
                    }
                    else
                    {
                        switch (newOrder.AddressTo.AddressType)
                        {
                            case EnumAddressType.Base:
                                if (newOrder.AddressTo.ParentId.Length != 0) stAddressTo.AddressId = newOrder.AddressTo.ParentId; //pw1 "Адрес.ID с населенным пунктом"
                                break;
                            case EnumAddressType.Street:
                                if (!string.IsNullOrEmpty(newOrder.AddressTo.StreetId)) stAddressTo.StreetId = newOrder.AddressTo.StreetId;                                
                                //pw1 "Адрес.ID улицы"
                                if (!string.IsNullOrEmpty(newOrder.AddressTo.House)) stAddressTo.House = newOrder.AddressTo.House; //pw1 "Адрес.Номер дома"
                                if (!string.IsNullOrEmpty(newOrder.AddressTo.Building)) stAddressTo.Building = newOrder.AddressTo.Building; //pw1 "Адрес.Номер строения"
                                if (newOrder.AddressTo.BuildingTitleType_() != EnumAddressBuildingTitleType.None)
                                    stAddressTo.BuildingTitleType = newOrder.AddressTo.BuildingTitleType; //pw1 "Адрес.Строение"
                                break;
                            case EnumAddressType.Quick:
                                if (!string.IsNullOrEmpty(newOrder.AddressTo.QuickId)) stAddressTo.QuickAddressId = newOrder.AddressTo.QuickId; //pw1 "Адрес.Быстрый адрес"
                                break;
                            case EnumAddressType.Unknown:
                                if (newOrder.AddressTo.Street2.Length != 0) stAddressTo.StreetName = newOrder.AddressTo.Street2; //pw1 "Адрес.Название улицы"
                                if (!string.IsNullOrEmpty(newOrder.AddressTo.House)) stAddressTo.House = newOrder.AddressTo.House; //pw1 "Адрес.Номер дома"
                                if (!string.IsNullOrEmpty(newOrder.AddressTo.Building)) stAddressTo.Building = newOrder.AddressTo.Building;
                                //pw1 "Адрес.Номер строения"
                                if (newOrder.AddressTo.BuildingTitleType != EnumAddressBuildingTitleType.None)
                                    stAddressTo.BuildingTitleType = newOrder.AddressTo.BuildingTitleType; //pw1 "Адрес.Строение"
                                break;
                            default:
                                throw new Exception("_List_Orders::getQuery_Address::<switch (_stOrder.AddressTo.AddressType)>");
                        }
                        if (newOrder.AddressTo.HouseUseType != EnumHouseUseType.None)
                            stAddressTo.HouseUseType = newOrder.AddressTo.HouseUseType;
                        if (newOrder.AddressTo.BuildingType != EnumBuildingType.None)
                            stAddressTo.BuildingType = newOrder.AddressTo.BuildingType; //pw1 "Адрес.Тип строения основного"
                        if (newOrder.AddressTo.BuildingTypeAlt != EnumBuildingType.None)
                            stAddressTo.BuildingTypeAlternative = newOrder.AddressTo.BuildingTypeAlt; //pw1 "Адрес.Тип строения замены"
                        if (newOrder.AddressTo.Color != EnumHouseColor.None)
                            stAddressTo.HouseColor = newOrder.AddressTo.Color; //pw1 "Адрес.Цвет дома"
                        if (newOrder.AddressTo.ColorAlt != EnumHouseColor.None)
                            stAddressTo.HouseColorAlternative = newOrder.AddressTo.ColorAlt; //pw1 "Адрес.Цвет дома"
                        if (newOrder.AddressTo.IsOffice) stAddressTo.IsOffice = newOrder.AddressTo.IsOffice; //pw1 "Адрес.Офис"
                        if (!string.IsNullOrEmpty(newOrder.AddressTo.Flat)) stAddressTo.Flat = newOrder.AddressTo.Flat; //pw1 "Адрес.Квартира"
                        if (!string.IsNullOrEmpty(newOrder.AddressTo.Porch)) stAddressTo.Porch = newOrder.AddressTo.Porch; //pw1 "Адрес.Подъезд"
                        if (!string.IsNullOrEmpty(newOrder.AddressTo.Info)) stAddressTo.AddressInfo = newOrder.AddressTo.Info;
                        if (!string.IsNullOrEmpty(newOrder.AddressTo.PorchCount))
                            stAddressTo.PorchCount = newOrder.AddressTo.PorchCount;
                        if (!string.IsNullOrEmpty(newOrder.AddressTo.FloorCount))
                            stAddressTo.FloorCount = newOrder.AddressTo.FloorCount;
                        if (!string.IsNullOrEmpty(newOrder.AddressTo.FlatCount))
                            stAddressTo.FlatCount = newOrder.AddressTo.FlatCount;
                    }
                }
                else
                {
                    if (newOrder.AddressTo.Id.Length != 0) stAddressTo.PhoneAddressId = newOrder.AddressTo.Id; //pw1 "Адрес.Адрес от клиента"
                }
                stAddressTo.IsInterCity = newOrder.AddressTo.IsInterCity_();
                PCTN.AddressTo = stAddressTo;


                PCTN.ServiceId = Convert.ToInt32(newOrder.ServiceType).ToString();
                // With tariff 2.0 the tariff Id is sent as the literal "1" together with
                // contractor, client tariff and service level; otherwise the order's tariff and
                // contractor tariff Ids are sent. A cashless 2.0 order without contractor returns
                // ALERT_FLAG_IS_CASHLESS before the creation request is sent.
                if (TariffTwoZeroHelper.IsEnabled(newOrder.OrganizationId))
                {
                    PCTN.TariffId = "1";
                    if (!String.IsNullOrEmpty(newOrder.Tariff.ContractorId))
                        PCTN.IdContractor = newOrder.Tariff.ContractorId;

                    if (!String.IsNullOrEmpty(newOrder.IdClientTariff))
                        PCTN.ClientTariffId = newOrder.IdClientTariff;

                    PCTN.IdServiceLevel = newOrder.IdServiceLevel;

                    if (newOrder.IsCashless && String.IsNullOrEmpty(PCTN.IdContractor))
                    {
                        Global.Logger.MessageWarning("Безналичный заказ но не указан id контрагента. Возможно заказ примется как наличный");
                        return new ChangeOrderFlag(ChangeOrderFlag.ALERT_FLAG_IS_CASHLESS);
                    }
                }
                else
                {
                    if (newOrder.Tariff.Id.Length > 0) PCTN.TariffId = newOrder.Tariff.Id;
                    if (newOrder.ContractorTariffId.Length > 0) PCTN.ContractorTariffId = newOrder.ContractorTariffId;
                }

                // An explicit time is sent for advance orders or when TimeTo lies more than 15
                // minutes after the last known server time. Example: server time 12:00, a current
                // order for 12:10 sends no time, one for 12:20 does.
                if (newOrder.TimeTo > Clock.DBDateTimeLast.Add(new TimeSpan(0, DL_ADVANCE_ATTENTION_EXPIRED, 00)) ||
                    newOrder.TimeType == EnumOrderTimeType.Advance)
                {
                    PCTN.OrderTime = newOrder.TimeTo;
                }
                PCTN.OrderTimeType = newOrder.TimeType;
                // Numbers are sent only when non-zero and flags only when true, so zero and false
                // values are left out of the request.
                if (newOrder.Distance != 0) PCTN.Distance = newOrder.Distance;
                if (newOrder.PaySum != 0) PCTN.PaySum = newOrder.PaySum;
                PCTN.TripCostCalculationResult = newOrder.TripCostCalculationResult;
                if (newOrder.ClientTransferSum != null) PCTN.ClientTransferSum = newOrder.ClientTransferSum;
                if (newOrder.Info.Length != 0) PCTN.OrderInfo = newOrder.Info;
                if (newOrder.NoSell == 1) PCTN.NoSell = true;
                if (newOrder.IsInterCity) PCTN.IsInterCity = newOrder.IsInterCity;
                if (!String.IsNullOrEmpty(newOrder.PhonePrefix))
                    PCTN.PhonePrefix = newOrder.PhonePrefix;
                if (newOrder.CarClassId_() != 0) PCTN.CarClassId = newOrder.CarClassId;
                if (newOrder.OfficeCallId.Length > 0) PCTN.OfficeCallId = newOrder.OfficeCallId;
                if (!String.IsNullOrEmpty(newOrder.CityId)) PCTN.CityId = newOrder.CityId;
                if (newOrder.IsBadStory) PCTN.IsBadStory = newOrder.IsBadStory;
                if (newOrder.OnlyWoman) PCTN.OnlyWoman = newOrder.OnlyWoman;
                if (!string.IsNullOrEmpty(newOrder.CarKindId)) PCTN.CarKindId = newOrder.CarKindId;
                // Extra destinations whose two full-address forms are both empty are dropped.
                // Example: three extras with the second one empty give AddressToExt of length 2
                // holding the first and third in order, and the SERVICE_ADDITIONAL_ADDRESS count
                // is lowered by 1.
                if (newOrder.OrderAddressList.Count > 0)
                {
                    int iCountEmpty = 0;
                    foreach (OrderAddress oaTmp in newOrder.OrderAddressList)
                    {
                        string sTmp1 = oaTmp.FullAddress(newOrder.AddressToSettlementId);
                        string sTmp2 = oaTmp.FullAddress2(newOrder.AddressToSettlementId);
                        if (string.IsNullOrEmpty(sTmp1) && string.IsNullOrEmpty(sTmp2))
                            iCountEmpty += 1;
                    }

                    if (newOrder.OrderAddressList.Count - iCountEmpty > 0)
                    {
                        // Only the non-empty extra addresses are copied, keeping their order.
                        PCTN.AddressToExt = new PhoneAddress[newOrder.OrderAddressList.Count - iCountEmpty];
                        if (newOrder.AdditionalServicesWithNumbers != null)
                        {
                            for (int i = 0; i < newOrder.AdditionalServicesWithNumbers.Length; i++)
                            {
                                AdditionalServiceWithNumber o = newOrder.AdditionalServicesWithNumbers[i];
                                if (o.AddServiceAcronym == "SERVICE_ADDITIONAL_ADDRESS")
                                {
                                    o.Nmbr -= iCountEmpty;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // When every extra address is empty, the SERVICE_ADDITIONAL_ADDRESS entry
                        // is taken out of the service array and AddressToExt is not created,
                        // because the copy loop below skips every address.
                        if (newOrder.AdditionalServicesWithNumbers != null)
                        {
                            for (int i = 0; i < newOrder.AdditionalServicesWithNumbers.Length; i++)
                            {
                                AdditionalServiceWithNumber o = newOrder.AdditionalServicesWithNumbers[i];
                                if (o.AddServiceAcronym == "SERVICE_ADDITIONAL_ADDRESS")
                                {
                                    var list = new List<AdditionalServiceWithNumber>(newOrder.AdditionalServicesWithNumbers);
                                    list.Remove(o);
                                    newOrder.AdditionalServicesWithNumbers = list.ToArray();
                                }
                            }
                        }
                    }

                    // iExt counts only the kept addresses, so the array is filled to exactly the
                    // length computed above.
                    int iExt = 0;
                    for (int iCount = 0; iCount < newOrder.OrderAddressList.Count; iCount++)
                    {
                        OrderAddress oaExt = newOrder.OrderAddressList[iCount];
                        if (string.IsNullOrEmpty(oaExt.FullAddress(newOrder.AddressToSettlementId)) && string.IsNullOrEmpty(oaExt.FullAddress2(newOrder.AddressToSettlementId)))
                            continue;
                        PCTN.AddressToExt[iExt++] = oaExt.ToPhoneAddress();
                    }
                }

                if (!string.IsNullOrEmpty(newOrder.PhoneNameId))
                    PCTN.PhoneNameId = newOrder.PhoneNameId;
  
                if (!string.IsNullOrEmpty(newOrder.XOfficePhoneNumber))
                {
                    // The office phone number is mapped to its Id; an Id that does not parse as a
                    // long is left out without an error.
                    string phoneId = ListOfficePhone.FindPhoneId(newOrder.XOfficePhoneNumber);
                    long phoneIdLong;
                    if (long.TryParse(phoneId, out phoneIdLong))
                    {
                        PCTN.IdOfficePhone = phoneIdLong;
                    }
                }

                if (!string.IsNullOrEmpty(newOrder.ContractorCardId))
                    PCTN.ContractorCardId = newOrder.ContractorCardId;

                // Additional services are sent only for tariff 2.0 organisations.
                if (TariffTwoZeroHelper.IsEnabled(newOrder.OrganizationId))
                {
                    if (newOrder.AdditionalServicesWithNumbers != null)
                        PCTN.AdditionalServicesWithNumbers = newOrder.AdditionalServicesWithNumbers;
                }

                //5 insert work_orders
                int iTakeResult;
                // AddLock keeps stOrderAdded tied to this request while it is reset, filled by
                // _json_takeorder_callback and copied back.
                lock (AddLock)
                {
                    stOrderAdded = null;

                    JsonCommandResult JR;

                    iTakeResult = Global.Commander.action(PCTN, true, _json_takeorder_callback, out JR);

                    if (iTakeResult == 0)
                    {
                        // A successful result with no order in the reply leaves _stOrder unchanged
                        // and logs nothing, yet the method still returns an empty flag set.
                        if (stOrderAdded != null)
                        {
                            _stOrder.CopyOf(stOrderAdded);
                            Global.Logger.SetLastAction(EnumLogType.Info, LocalizationStrings.CommonStrings.ORDER + " (" + stOrderAdded.Caption + "): " + LocalizationStrings.DBActionAndStatus.ORDER_STATE_ACCEPTED);
                        }
                    }
                }

                if (iTakeResult != 0)
                {
                    // The switch negates the result, so a result of -20106 matches case 20106 and
                    // returns ALERT_FLAG_METER. Some codes become alert flags for the form to
                    // mark; the rest show a message unless _silentMode is set and return a general
                    // flag.
                    string sErrorText = Global.get_OracleErrorText(-iTakeResult, LocalizationStrings.CommonStrings.ORDER_TAKE_ERROR_1 + " (" + iTakeResult.ToString() + ")");
                    switch (-iTakeResult)
                    {
                        // Duplicate-order codes only report and leave the switch, so the method
                        // then returns ChangeOrderFlag.Empty.
                        case 20109://pc_add_order Номер заявки уже используется
                        case 20191: //validate_uniqual_order
                            if (!_silentMode) MessageBox.Show(LocalizationStrings.CommonStrings.ORDER_TAKE_ERROR_2 + "\n" + sErrorText, LocalizationStrings.CommonStrings.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Global.Logger.MessageError("_List_Orders::action_Take::<" + sErrorText + ">");
                            break;
                        case 20106:
                            return new ChangeOrderFlag(ChangeOrderFlag.ALERT_FLAG_METER);
                        case 20107:
                            return new ChangeOrderFlag(ChangeOrderFlag.ADDRESS_FLAG_STREET_TO | ChangeOrderFlag.ADDRESS_FLAG_HOUSE_TO);
                        case 20224:
                            return new ChangeOrderFlag(ChangeOrderFlag.ALERT_FLAG_METER_NAME_ORG);
                        case 20215: //Внимание! Нельзя удалить выбранную дату (ошибка добавления заказа)
                            return new ChangeOrderFlag(ChangeOrderFlag.ALERT_FLAG_TIME_TO);
                        case 20226: //Отказ возможен только для последнего заказа. Данный заказ был не последним по очереди.
                            return new ChangeOrderFlag(ChangeOrderFlag.ALERT_FLAG_IDLE_TIME);
                        case 20248: //Необходимо указать офис, которому относится данный заказ
                        case 20480:
                            if (!_silentMode) MessageBox.Show(LocalizationStrings.CommonStrings.ORDER_TAKE_ERROR_2 + "\n" + sErrorText, LocalizationStrings.CommonStrings.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Global.Logger.MessageError("_List_Orders::action_Take::<" + sErrorText + ">");
                            return new ChangeOrderFlag(ChangeOrderFlag.ALERT_FLAG_IS_CASHLESS);
                        default:
                            if (!_silentMode) MessageBox.Show(LocalizationStrings.CommonStrings.ORDER_TAKE_ERROR_2 + "\n" + sErrorText, LocalizationStrings.CommonStrings.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Global.Logger.MessageError("_List_Orders::action_Take::" + sErrorText + ">");
                            return new ChangeOrderFlag(ChangeOrderFlag.ALERT_FLAG_DATA_SOURCE_ERROR);
                    }
                }
            }
            catch (InternalException ex)
            {
                // Failures thrown during preparation, such as a failed phone-name request, are
                // reported like a failed creation and return ALERT_FLAG_DATA_SOURCE_ERROR;
                // _silentMode suppresses only the message box, not the log.
                if (!_silentMode) MessageBox.Show(LocalizationStrings.CommonStrings.ORDER_TAKE_ERROR_2 + "\n" + ex.Message, LocalizationStrings.CommonStrings.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Global.Logger.MessageError("_List_Orders::action_Take::<" + ex.Message + ">");
                return new ChangeOrderFlag(ChangeOrderFlag.ALERT_FLAG_DATA_SOURCE_ERROR);
            }
            catch (Exception ex)
            {
                if (!_silentMode) MessageBox.Show(LocalizationStrings.CommonStrings.ORDER_TAKE_ERROR_2 + "\n" + ex.Message, LocalizationStrings.CommonStrings.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Global.Logger.MessageError("_List_Orders::action_Take::<" + ex.Message + ">");
                Global.Logger.MessageDebug(ex.StackTrace);
                return new ChangeOrderFlag(ChangeOrderFlag.ALERT_FLAG_DATA_SOURCE_ERROR);
            }
            return ChangeOrderFlag.Empty;
        }
        /// <summary>
        /// Сбрасывает флаг ошибки атрибутов заказ
        /// </summary>
        /// <param name="_stOrder">Заказ</param>
        /// <param name="_stOrderFlag">сбрасываемые флаги</param>
        public static void action_ClearChangeOrderFlag(Order _stOrder, ChangeOrderFlag _stOrderFlag)
        {
            // Only orders that already have an Id are sent; others are ignored. Failures are
            // logged as the last action and never thrown.
            if (_stOrder != null && _stOrder.Id != null && _stOrder.Id.Length > 0)
            {
                _JSON_PCClearChangeOrderFlag PCCCOF = new _JSON_PCClearChangeOrderFlag();
                PCCCOF.OrderId = _stOrder.Id;
                // Sends the raw value of the flag set that is to be cleared.
                PCCCOF.OrderFlag = _stOrderFlag.Value;
                JsonCommandResult JResult;
                int iRes = Global.Commander.action(PCCCOF,true, out JResult);
                if (iRes == 0)
                {
                    DriverShift stTmp = ListDriverShift.Get().Find(_stOrder.DriverShiftId);
                    Global.Logger.SetLastAction(EnumLogType.Info, LocalizationStrings.CommonStrings.ORDER + " (" + _stOrder.Caption + "): " + LocalizationStrings.CommonStrings.ORDER_CLEAR_CHANGE_FLAG_COMPLETED);
                }
                else
                {
                    Global.Logger.SetLastAction(EnumLogType.Error, _stOrder.Caption + " [" + Global.get_OracleErrorText(-iRes, LocalizationStrings.CommonStrings.ORDER_CLEAR_CHANGE_FLAG_ERROR) + "]");
                }
            }
        }
        /// <summary>
        /// Сбрасывает описание заказа, при котором вероятен отказ от выполнения
        /// </summary>
        /// <param name="_stOrder">Заказ</param>
        /// <param name="_sDescription">описание</param>
        public static void action_ClearCancelDescription(Order _stOrder, string _sDescription)
        {
            _JSON_PCClearCancelDescription PCCCD = new _JSON_PCClearCancelDescription();
            PCCCD.OrderId = _stOrder.Id;
            // An empty description is not sent; _sDescription must not be null.
            if (_sDescription.Length != 0) PCCCD.Description = _sDescription;
            JsonCommandResult JResult;
            int iRes = Global.Commander.action(PCCCD, true, out JResult);
            if (iRes == 0)
            {
                Global.Logger.SetLastAction(EnumLogType.Info, LocalizationStrings.CommonStrings.ORDER + " (" + _stOrder.Caption + "): " + LocalizationStrings.CommonStrings.ORDER_CLEAR_CANCEL_FLAG_COMPLETED);
            }
            else
            {
                // Codes below -20000 are logged as a failed action and any other non-zero code is
                // thrown as an Exception with the looked-up text. Example: -20300 is logged, -1 is
                // thrown.
                if (iRes < -20000)
                    Global.Logger.SetLastAction(EnumLogType.Error, LocalizationStrings.CommonStrings.ORDER + " (" + _stOrder.Caption + ") [" + Global.get_OracleErrorText(-iRes, LocalizationStrings.CommonStrings.ORDER_CLEAR_CANCEL_FLAG_ERROR) + "]");
                else
                    throw new Exception(Global.get_OracleErrorText(-iRes, LocalizationStrings.CommonStrings.ORDER_CLEAR_CANCEL_FLAG_ERROR));
            }
        }
        /// <summary>
        /// Снятие водителя с заказа
        /// </summary>
        /// <param name="_stOrder">Заказ</param>
        /// <param name="_sDescription">Описание</param>
        /// <param name="_sUnsetDriverTypeId">Тип снятия</param>
        /// <param name="_sDriverShiftId">Смена</param>
        /// <param name="_sCallsignName">Позывной</param>
        /// <param name="_sOfficeId"> </param>
        public static void action_UnsetDriver(Order _stOrder, string _sDescription, string _sUnsetDriverTypeId,
                                              string _sDriverShiftId, string _sCallsignName, string _sOfficeId)
        {
            Debug(5, "UnsetDriver");
            DriverShift stTmpDS = null;
            Staff stTmpS = null;
            string sTmpDriverId = "";
            // Without a shift Id the driver is found by callsign and office, taking the first
            // match, and then its shift is looked up; with a shift Id the shift supplies the
            // driver Id. An empty driver Id is not sent.
            if (_sDriverShiftId.Length <= 0)
            {
                int iStaffCount;
                System.Collections.Generic.List<string> listStaffId = ListStaff.Get().GetDriverIdByCallsignName(_sCallsignName, _sOfficeId, EnumDriverState.Any, _stOrder, out iStaffCount);
                if (listStaffId.Count > 0)
                {
                    stTmpS = ListStaff.Get().Find(listStaffId[0]);
                    sTmpDriverId = stTmpS.Id;
                    stTmpDS = ListDriverShift.get_DriverShiftInfoByDriverId(sTmpDriverId);
                }
            }
            else
            {
                stTmpDS = ListDriverShift.Get().Find(_sDriverShiftId);
                sTmpDriverId = (stTmpDS == null) ? "" : stTmpDS.DriverId;
            }
            try
            {
                // The log text is built before the request and includes the car from the shift
                // when known and the name of the unset type; an exception while building it is
                // caught and logged below.
                string LogMessage = _stOrder.Caption + ": " + LocalizationStrings.CommonStrings.DRIVER + " (" + _sCallsignName + ", " + ((stTmpDS != null) ? stTmpDS.prpCarFull : "") + ") " + LocalizationStrings.CommonStrings.ORDER_UNSET_DRIVER + " (" + _List_UnsetDriverType.Find(_sUnsetDriverTypeId).Name + " (" + _sDescription + "))";
                PCUnsetDriver PCUD = new PCUnsetDriver();
                PCUD.OrderId = _stOrder.Id;
                if (sTmpDriverId.Length != 0) PCUD.DriverId = sTmpDriverId;
                if (_sUnsetDriverTypeId.Length != 0) PCUD.UnsetDriverTypeId = _sUnsetDriverTypeId;
                if (_sDescription.Length != 0) PCUD.Description = _sDescription;
                JsonCommandResult JResult;
                // Success and failure are only logged; the caller gets no result and no exception.
                int iRes = Global.Commander.action(PCUD, true, out JResult);
                if (iRes == 0)
                {
                    Global.Logger.SetLastAction(EnumLogType.Info, LogMessage);
                }
                else
                {
                    Global.Logger.SetLastAction(EnumLogType.InternalError, LocalizationStrings.CommonStrings.ORDER + " (" + _stOrder.Caption + ") [" + Global.get_OracleErrorText(-iRes, LocalizationStrings.CommonStrings.ORDER_UNSET_DRIVER_ERROR) + "]");
                }
            }
            catch (Exception ex)
            {
                Global.Logger.SetLastAction(EnumLogType.InternalError, LocalizationStrings.CommonStrings.ORDER + " (" + _stOrder.Caption + ") [" + ex.Message + "]");
            }
        }

        /// <summary>
        /// Водитель прибыл на место
        /// </summary>
        /// <param name="_stOrder">Заказ</param>
        public static int action_DriverArrive(Order _stOrder)
        {
            _JSON_PCDriverArrive PCDA = new _JSON_PCDriverArrive();
            PCDA.OrderId = _stOrder.Id;
            JsonCommandResult JResult;
            // Returns 0 on success and the positive error code otherwise, so a result of -N
            // returns N.
            int iRes = Global.Commander.action(PCDA, true, out JResult);
            if (iRes == 0)
            {
                Global.Logger.SetLastAction(EnumLogType.Info, LocalizationStrings.CommonStrings.ORDER + " (" + _stOrder.Caption + "): " + LocalizationStrings.CommonStrings.ORDER_ACTION_COMPLETED + " '" + LocalizationStrings.DBActionAndStatus.ORDER_STATE_DRIVER_ARRIVE + "'");
                return 0;
            }
            else
            {
                Global.Logger.SetLastAction(EnumLogType.Error, LocalizationStrings.CommonStrings.ORDER + " (" + _stOrder.Caption + "): " + Global.get_OracleErrorText(-iRes, LocalizationStrings.CommonStrings.ORDER_ACTION_ERROR + " '" + LocalizationStrings.DBActionAndStatus.ORDER_STATE_DRIVER_ARRIVE + "'"));
                return -iRes;
            }
        }
        /// <summary>
        /// Водитель начал выполнение заказа
        /// </summary>
        /// <param name="_stOrder">Заказ</param>
        public static bool action_Execute(Order _stOrder)
        {
            _JSON_PCExecuteOrder PCEO = new _JSON_PCExecuteOrder();
            PCEO.OrderId = _stOrder.Id;
            JsonCommandResult JResult;
            int iRes = Global.Commander.action(PCEO, true, out JResult);
            if (iRes == 0)
            {
                Global.Logger.SetLastAction(EnumLogType.Info, LocalizationStrings.CommonStrings.ORDER + " (" + _stOrder.Caption + "): " + LocalizationStrings.CommonStrings.ORDER_ACTION_COMPLETED + " '" + LocalizationStrings.DBActionAndStatus.ORDER_STATE_EXECUTE + "'");
            }
            else
            {
                // Codes below -20000 are logged and give false, any other failure throws, and
                // success gives true.
                if (iRes < -20000)
                {
                    Global.Logger.SetLastAction(EnumLogType.Error, LocalizationStrings.CommonStrings.ORDER + " (" + _stOrder.Caption + "): " + Global.get_OracleErrorText(-iRes, LocalizationStrings.CommonStrings.ORDER_ACTION_ERROR + " '" + LocalizationStrings.DBActionAndStatus.ORDER_STATE_EXECUTE + "'"));
                    return false;
                }
                else
                {
                    throw new Exception(Global.get_OracleErrorText(-iRes, LocalizationStrings.CommonStrings.ORDER_ACTION_ERROR + " '" + LocalizationStrings.DBActionAndStatus.ORDER_STATE_EXECUTE + "'"));
                }
            }
            return true;
        }
        /// <summary>
        /// Отменить заказ
        /// </summary>
        /// <param name="_stOrder">Заказ</param>
        /// <param name="_stType">Тип отмены</param>
        /// <param name="_bWithForfeit">Отменить с или без штрафа</param>
        public static void action_CancelOrder(Order _stOrder, OrderCancelType _stType, bool _bWithForfeit)
        {
            PCCancelOrder PCCO = new PCCancelOrder();
            PCCO.OrderId = _stOrder.Id;
            // _stType.Id and Name must not be null; empty ones are left out of the request.
            if (_stType.Id.Length > 0) PCCO.OrderCancelTypeId = _stType.Id;
            if (_stType.Name.Length > 0) PCCO.CancelDescription = _stType.Name;
            PCCO.WithForfeit = _bWithForfeit;
            JsonCommandResult JResult;
            int iRes = Global.Commander.action(PCCO, true, out JResult);
            if (iRes == 0)
            {
                // Forfeit wording is added to the log only when the order's local status is
                // Waiting or DriverArrive.
                Global.Logger.SetLastAction(EnumLogType.Info,
                    LocalizationStrings.CommonStrings.ORDER + " (" + _stOrder.Caption + "): " + LocalizationStrings.DBActionAndStatus.ORDER_STATE_CANCEL + ((_stOrder.Status == EnumOrderStatus.Waiting || _stOrder.Status == EnumOrderStatus.DriverArrive) ? ((_bWithForfeit) ? " " + LocalizationStrings.CommonStrings.ORDER_CANCEL_WITH_FORFEIT + "." : " " + LocalizationStrings.CommonStrings.ORDER_CANCEL_WITH_NO_FORFEIT + ".") : "."));
            }
            else
            {
                if (iRes < -20000)
                    Global.Logger.SetLastAction(EnumLogType.Error, LocalizationStrings.CommonStrings.ORDER + " (" + _stOrder.Caption + ") [" + Global.get_OracleErrorText(-iRes, LocalizationStrings.CommonStrings.ORDER_CANCEL_ERROR) + "]");
                else
                    throw new Exception(Global.get_OracleErrorText(-iRes, LocalizationStrings.CommonStrings.ORDER_CANCEL_ERROR));
            }
        }
        /// <summary>
        /// Закрыть заказ (от клиента приняты средства)
        /// </summary>
        /// <param name="_stOrder">Заказ</param>
        /// <param name="_sStartFinishInfo"> </param>
        /// <param name="_fClientTransferSum">Размер поступившего на наш счет перевода</param>
        /// <param name="_dDistance">Расстояние</param>
        /// <param name="_dPaySum">Сумма к оплате</param>
        /// <param name="_tripDetails"> </param>
        /// <param name="_contractorTripDetails"> </param>
        public static void action_CloseOrder(Order _stOrder, string _sStartFinishInfo,
                                             float? _fClientTransferSum, decimal? _dDistance, decimal? _dPaySum,
                                             TripDetails _tripDetails, TripDetails _contractorTripDetails)
        {
            // Both locals stay true, so start and finish dates are always sent.
            bool bSetTime = true;

            bool bSetFinishDate = true;

            PCCloseOrder PCCO = new PCCloseOrder();
            PCCO.OrderId = _stOrder.Id;
            // Distance goes out in thousandths, truncated: 12.3456 becomes 12345. A negative value
            // makes Convert.ToUInt32 throw OverflowException.
            if (_dDistance.HasValue)
                PCCO.Distance = Convert.ToUInt32(Math.Truncate(_dDistance.Value*1000));
            PCCO.PaySum = _dPaySum;
            PCCO.TripDetailsClose = _tripDetails;
            // Contractor trip details are sent only when the order has a contractor client tariff.
            if (!String.IsNullOrEmpty(_stOrder.IdContractorClientTariff))
            {
                PCCO.ContractorTripDetailsClose = _contractorTripDetails;
            }

            if (bSetTime) PCCO.StartDate = _stOrder.DtBegin;
            if (bSetFinishDate) PCCO.FinishDate = _stOrder.DtEnd;
            if (_stOrder.DownTime != null)
                PCCO.DownTime = _stOrder.DownTime.Value;
            if (_stOrder.DownTimeDuringTheWay != null)
                PCCO.DownTimeDuringTheWay = _stOrder.DownTimeDuringTheWay.Value;
            if (_sStartFinishInfo.Length != 0) PCCO.StartFinishInfo = _sStartFinishInfo;
            if (_fClientTransferSum != null)
                PCCO.ClientTransferSum = (float)_fClientTransferSum;
            Console.WriteLine(PCCO.Serialize());
            JsonCommandResult JResult;
            int iRes = Global.Commander.action(PCCO, true, out JResult);
            if (iRes != 0)
            {
                // Every failure throws InternalException with the positive code; codes below
                // -20000 are logged first as well.
                InternalException ex = new InternalException(-iRes, JResult);
                if (iRes < -20000)
                    Global.Logger.SetLastAction(EnumLogType.Error, _stOrder.Caption + " [" + Global.get_OracleErrorText(ex) + "]");
                throw ex;
            }

            Global.Logger.SetLastAction
                (EnumLogType.Info,
                 LocalizationStrings.CommonStrings.ORDER + " (" + _stOrder.Caption + "): " +
                 LocalizationStrings.CommonStrings.ORDER + " " +
                 LocalizationStrings.CommonStrings.COMPLETED_HE);
        }
        /// <summary>
        /// Отправляет смс водителю
        /// </summary>
        /// <param name="_stOrder">Заказ</param>
        /// <param name="_bStatus">Статус</param>
        /// <param name="_sDescription">Описание</param>
        public static void action_SetDriverCall(Order _stOrder, bool _bStatus, string _sDescription)
        {
            Debug(5, "action_SetDriverCall");

            _JSON_PCSetDriverCall PCSDC = new _JSON_PCSetDriverCall();
            PCSDC.OrderId = _stOrder.Id;
            PCSDC.Status = _bStatus;
            if (_sDescription.Length != 0) PCSDC.Description = _sDescription;
            JsonCommandResult JResult;
            // Non-zero results are only logged, whatever the code. On success the log line is
            // green for a true status and gold for a false one, and names the car from the driver
            // shift when found.
            int iRes = Global.Commander.action(PCSDC, true, out JResult);
            if (iRes == 0)
            {
                DriverShift stTmp = ListDriverShift.Get().Find(_stOrder.DriverShiftId); 
                Global.Logger.SetLastAction(EnumLogType.Info, _stOrder.Caption + " " + LocalizationStrings.CommonStrings.ORDER_SET_DRIVER_CALL_COMPLETED + ((_bStatus) ? "" : " (" + LocalizationStrings.CommonStrings.CALL_STATUS_0 + ")") + " " + _stOrder.CallsignName + ", " + ((stTmp == null) ? "" : stTmp.prpCarFull), (_bStatus) ? Color.PaleGreen : Color.Gold);
            }
            else
            {
                if (iRes < -20000)
                    Global.Logger.SetLastAction(EnumLogType.Error, _stOrder.Caption + " [" + Global.get_OracleErrorText(-iRes, LocalizationStrings.CommonStrings.ORDER_SET_DRIVER_CALL_ERROR) + "]");
                else
                {
                    Global.Logger.SetLastAction(EnumLogType.Error, _stOrder.Caption + " [" + Global.get_OracleErrorText(-iRes, LocalizationStrings.CommonStrings.ORDER_SET_DRIVER_CALL_ERROR) + "]");
                }
            }
        }
        /// <summary>
        /// Ставим флаг направления заказа на МП
        /// </summary>
        /// <param name="_stOrder">Заказ</param>
        public static void set_OrderNoSell(Order _stOrder)
        {
            try
            {
                PCSetNoSellFlag PCSNSF = new PCSetNoSellFlag();
                PCSNSF.OrderId = _stOrder.Id;
                JsonCommandResult JResult;
                int iRes = Global.Commander.action(PCSNSF, true, out JResult);
                // A failure becomes InternalException with the positive code.
                if (iRes != 0) throw new InternalException(-iRes, JResult);
                Global.Logger.SetLastAction(EnumLogType.Info, LocalizationStrings.CommonStrings.ORDER + " (" + _stOrder.Caption + "): " + LocalizationStrings.CommonStrings.ORDER_SET_NO_SELL_COMPLETED + ".");
            }
            catch (InternalException ex)
            {
                // Codes above 20000 are also logged; the InternalException is always rethrown as
                // it is, because a throw inside one catch clause is not caught by the next clause
                // of the same try. Other exceptions are wrapped with the method tag put before
                // their message.
                if (ex.Number > 20000) Global.Logger.SetLastAction(EnumLogType.Error, LocalizationStrings.CommonStrings.ORDER + " (" + _stOrder.Caption + ") " + LocalizationStrings.CommonStrings.ORDER_SET_NO_SELL + ".: " + Global.get_OracleErrorText(ex));
                throw;
            }
            catch (Exception ex)
            {
                throw new Exception("_List_Orders::set_OrderNoSell" + ex.Message);
            }
        }
        /// <summary>
        /// Ставим флаг для продажи
        /// </summary>
        /// <param name="_stOrder">Заказ</param>
        /// <param name="_sDescription">Описание</param>
        public static void set_OrderForSale(Order _stOrder, string _sDescription)
        {
            try
            {
                _JSON_PCSetForSale PCSFS = new _JSON_PCSetForSale();
                PCSFS.OrderId = _stOrder.Id;
                PCSFS.Description = _sDescription;
                JsonCommandResult JResult;
                int iRes = Global.Commander.action(PCSFS, true, out JResult);
                if (iRes != 0) throw new InternalException(-iRes, JResult);
                Global.Logger.SetLastAction(EnumLogType.Info, LocalizationStrings.CommonStrings.ORDER + " (" + _stOrder.Caption + "): " + LocalizationStrings.DBActionAndStatus.DB_ACTION_ORDER_SET_FOR_SALE);
            }
            catch (InternalException ex)
            {
                // Unlike set_OrderNoSell, codes above 20000 are logged and swallowed here; lower
                // codes are rethrown unchanged.
                if (ex.Number > 20000) Global.Logger.SetLastAction(EnumLogType.Error, LocalizationStrings.CommonStrings.ORDER + " (" + _stOrder.Caption + ") " + LocalizationStrings.DBActionAndStatus.DB_ACTION_ORDER_SET_FOR_SALE + ":  " + Global.get_OracleErrorText(ex));
                else throw;
            }
            catch (Exception ex)
            {
                throw new Exception("_List_Orders::set_OrderForSale" + ex.Message);
            }
        }
        /// <summary>
        /// СнимаЕМ флаг для продажи
        /// </summary>
        /// <param name="_stOrder">Заказ</param>
        /// <param name="_sDescription">Описание</param>
        public static void reset_OrderForSale(Order _stOrder, string _sDescription)
        {
            try
            {
                _JSON_PCResetForSale PCSFS = new _JSON_PCResetForSale();
                PCSFS.OrderId = _stOrder.Id;
                PCSFS.Description = _sDescription;
                JsonCommandResult JResult;
                int iRes = Global.Commander.action(PCSFS, true, out JResult);
                if (iRes != 0) throw new InternalException(-iRes, JResult);
                Global.Logger.SetLastAction(EnumLogType.Info, LocalizationStrings.CommonStrings.ORDER + " (" + _stOrder.Caption + "): " + LocalizationStrings.DBActionAndStatus.DB_ACTION_ORDER_UNSELL);
            }
            catch (InternalException ex)
            {
                // Same handling as set_OrderForSale: codes above 20000 are logged and swallowed,
                // lower ones rethrown.
                if (ex.Number > 20000) Global.Logger.SetLastAction(EnumLogType.Error, LocalizationStrings.CommonStrings.ORDER + " (" + _stOrder.Caption + ") " + LocalizationStrings.DBActionAndStatus.DB_ACTION_ORDER_UNSELL + ":  " + Global.get_OracleErrorText(ex));
                else throw;
            }
            catch (Exception ex)
            {
                throw new Exception("_List_Orders::reset_OrderForSale" + ex.Message);
            }
        }
        /// <summary>
        /// Продать заказ
        /// </summary>
        /// <param name="_stOrder">Заказ</param>
        /// <param name="_sOrganizationId">Id компании покупателя</param>
        /// <param name="_sOrganizationCallsign">Позывной компании покупателя</param>
        public static void action_SellOrder(Order _stOrder, string _sOrganizationId, string _sOrganizationCallsign)
        {
            Debug(5, "SellOrder");
            _JSON_PCSellOrder PCSO = new _JSON_PCSellOrder();
            PCSO.OrderId = _stOrder.Id;
            // A null or empty buyer organisation leaves OrganizationBuyerId unset.
            if (_sOrganizationId != null && _sOrganizationId.Length != 0) PCSO.OrganizationBuyerId = _sOrganizationId;
            JsonCommandResult JResult;
            int iRes = Global.Commander.action(PCSO, true, out JResult);
            if (iRes == 0)
            {
                Global.Logger.SetLastAction(EnumLogType.Info, LocalizationStrings.CommonStrings.ORDER + " (" + _stOrder.Caption + "): " + LocalizationStrings.DBActionAndStatus.ORDER_STATE_SOLD);
            }
            else
            {
                // Codes below -20000 are logged and others throw, so the limit message below is
                // reached only for logged codes and shown only for -20251.
                if (iRes < -20000)
                    Global.Logger.SetLastAction(EnumLogType.Error, LocalizationStrings.CommonStrings.ORDER + " (" + _stOrder.Caption + "): " + Global.get_OracleErrorText(-iRes, LocalizationStrings.CommonStrings.ORDER_SELL_ERROR));
                else
                    throw new Exception(Global.get_OracleErrorText(-iRes, LocalizationStrings.CommonStrings.ORDER_SELL_ERROR));

                if (iRes == -20251)//FOR_SALE_ORDER_LIMIT Превышен лимит продажи заказов
                    MessageBox.Show(LocalizationStrings.ErrorList.Error_20251 + "\n\n" + LocalizationStrings.CommonStrings.ORDER_SELL_ERROR_20251, LocalizationStrings.DBActionAndStatus.ORDER_STATE_SOLD, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Снять заказ с продажи
        /// </summary>
        /// <param name="_stOrder">Заказ</param>
        public static void action_UnSellOrder(Order _stOrder)
        {
            Debug(5, "action_UnSellOrder");
            _JSON_PCUnsellOrder PCUSO = new _JSON_PCUnsellOrder();
            PCUSO.OrderId = _stOrder.Id;
            JsonCommandResult JResult;
            int iRes = Global.Commander.action(PCUSO, true, out JResult);
            if (iRes == 0)
            {
                Global.Logger.SetLastAction(EnumLogType.Info, LocalizationStrings.CommonStrings.ORDER + " (" + _stOrder.Caption + "): " + LocalizationStrings.CommonStrings.ORDER_UNSELL_COMPLETED);
            }
            else
            {
                // Same split at -20000 as action_SellOrder: lower codes are logged, others thrown.
                if (iRes < -20000)
                    Global.Logger.SetLastAction(EnumLogType.Error, LocalizationStrings.CommonStrings.ORDER + " (" + _stOrder.Caption + "): " + Global.get_OracleErrorText(-iRes, LocalizationStrings.CommonStrings.ORDER_UNSELL_ERROR));
                else
                    throw new Exception(Global.get_OracleErrorText(-iRes, LocalizationStrings.CommonStrings.ORDER_UNSELL_ERROR));
            }
        }
        /// <summary>
        /// Сохранение изменённых данных в заказе и в связанных БД, сравнение их с оригинальными.
        /// </summary>
        /// <param name="_stOrderOrig">Оригинальный заказ</param>
        /// <param name="_stOrderChanged">Новый заказ</param>
        /// <returns>Используемые флаги</returns>
        public static ChangeOrderFlag action_ChangeOrder(Order _stOrderOrig, Order _stOrderChanged)
        {
            // |  Модификация заказа

            Order stOrderTmp = _stOrderChanged.Clone();
            // Flags start empty; each field that differs between the original and the clone of the
            // changed order adds a flag, and the flags then decide which parts of
            // PCStructuredChangeOrder are built.
            ChangeOrderFlag stChangeFlag = ChangeOrderFlag.Empty;

            // Both orders must share the same Id; otherwise the method throws before any request
            // is made.
            if (_stOrderOrig.Id != stOrderTmp.Id) throw new Exception("_List_Orders::change_Order Illegal parameters");

            if (_stOrderOrig.AddressFrom.AddressType != stOrderTmp.AddressFrom.AddressType) stChangeFlag.Append(ChangeOrderFlag.ADDRESS_FLAG_MAIN_STREET);
            // Street identity is compared only when the original start address is free text or its
            // Id changed; then a different street Id, street text or quick-address name counts.
            if (_stOrderOrig.AddressFrom.AddressType == EnumAddressType.Unknown || _stOrderOrig.AddressFrom.Id != stOrderTmp.AddressFrom.Id)
            {//Адрес: квартальный
                if (_stOrderOrig.AddressFrom.StreetId != stOrderTmp.AddressFrom.StreetId 
                    || _stOrderOrig.AddressFrom.Street != stOrderTmp.AddressFrom.Street
                    || _stOrderOrig.AddressFrom.QuickName != stOrderTmp.AddressFrom.QuickName)
                    stChangeFlag.Append(ChangeOrderFlag.ADDRESS_FLAG_STREET);
            }
            if (_stOrderOrig.AddressFrom.HouseFull != stOrderTmp.AddressFrom.HouseFull) stChangeFlag.Append(ChangeOrderFlag.ADDRESS_FLAG_HOUSE);
            if (_stOrderOrig.AddressFrom.Flat != stOrderTmp.AddressFrom.Flat) stChangeFlag.Append(ChangeOrderFlag.ADDRESS_FLAG_FLAT);
            if (_stOrderOrig.AddressFrom.Porch != stOrderTmp.AddressFrom.Porch) stChangeFlag.Append(ChangeOrderFlag.ADDRESS_FLAG_PORCH);
            if (_stOrderOrig.AddressFrom.IsOffice != stOrderTmp.AddressFrom.IsOffice) stChangeFlag.Append(ChangeOrderFlag.ADDRESS_FLAG_OFFICE);
            if (_stOrderOrig.AddressFrom.Info != stOrderTmp.AddressFrom.Info) stChangeFlag.Append(ChangeOrderFlag.ADDRESS_FLAG_INFO);
            if (_stOrderOrig.AddressFrom.BuildingType != stOrderTmp.AddressFrom.BuildingType) stChangeFlag.Append(ChangeOrderFlag.ADDRESS_FLAG_BUILDING_TYPE);
            if (_stOrderOrig.AddressFrom.AreaId != stOrderTmp.AddressFrom.AreaId) stChangeFlag.Append(ChangeOrderFlag.ADDRESS_FLAG_AREA_ID);

            // Same street rule for the destination, producing ADDRESS_FLAG_STREET_TO.
            if ((_stOrderOrig.AddressTo.AddressType == EnumAddressType.Unknown || _stOrderOrig.AddressTo.Id != stOrderTmp.AddressTo.Id) &&
                    (_stOrderOrig.AddressTo.StreetId != stOrderTmp.AddressTo.StreetId 
                    || _stOrderOrig.AddressTo.Street != stOrderTmp.AddressTo.Street
                    || _stOrderOrig.AddressTo.QuickName != stOrderTmp.AddressTo.QuickName))
            { //Адрес: квартальный
                stChangeFlag.Append(ChangeOrderFlag.ADDRESS_FLAG_STREET_TO);
            }

            // A different number of extra destinations flags STREET_TO. With equal counts the
            // pairs are compared and the loop stops at the first difference, so it adds at most
            // one flag. Example: if only the house of the second extra address changed, HOUSE_TO
            // is flagged.
            if (_stOrderOrig.OrderAddressList.Count != stOrderTmp.OrderAddressList.Count)
            {
                stChangeFlag.Append(ChangeOrderFlag.ADDRESS_FLAG_STREET_TO);
            }
            else
            {
                for (int iC = 0; iC < _stOrderOrig.OrderAddressList.Count; iC++)
                {
                    if (_stOrderOrig.OrderAddressList[iC].AddressType == EnumAddressType.Unknown ||
                        _stOrderOrig.OrderAddressList[iC].Id != stOrderTmp.OrderAddressList[iC].Id)
                    {//Адрес
                        if (_stOrderOrig.OrderAddressList[iC].StreetId != stOrderTmp.OrderAddressList[iC].StreetId 
                            || _stOrderOrig.OrderAddressList[iC].Street != stOrderTmp.OrderAddressList[iC].Street
                            || _stOrderOrig.OrderAddressList[iC].QuickName != stOrderTmp.OrderAddressList[iC].QuickName)
                        {//Адрес: квартальный
                            stChangeFlag.Append(ChangeOrderFlag.ADDRESS_FLAG_STREET_TO);
                            break;
                        }
                    }
                    if (_stOrderOrig.OrderAddressList[iC].HouseFull != stOrderTmp.OrderAddressList[iC].HouseFull)
                    {//Дом
                        stChangeFlag.Append(ChangeOrderFlag.ADDRESS_FLAG_HOUSE_TO);
                        break;
                    }

                    if (_stOrderOrig.OrderAddressList[iC].IsInterCity != stOrderTmp.OrderAddressList[iC].IsInterCity)
                    {//Межгород
                        stChangeFlag.Append(ChangeOrderFlag.ADDRESS_FLAG_STREET_TO);
                        break;
                    }
                }
            }

            if (_stOrderOrig.AddressTo.HouseFull != stOrderTmp.AddressTo.HouseFull) stChangeFlag.Append(ChangeOrderFlag.ADDRESS_FLAG_HOUSE_TO);
            if (_stOrderOrig.Distance != stOrderTmp.Distance) stChangeFlag.Append(ChangeOrderFlag.ADDRESS_FLAG_DISTANCE);
            if (_stOrderOrig.PaySum != stOrderTmp.PaySum) stChangeFlag.Append(ChangeOrderFlag.ADDRESS_FLAG_PAY_SUM);
            if (_stOrderOrig.Info != stOrderTmp.Info) stChangeFlag.Append(ChangeOrderFlag.ORDER_FLAG_INFO);
            // Scalar fields each map to one flag; IdClientTariff maps to IS_CASHLESS_CHANGED and
            // IdServiceLevel to ORDER_FLAG_DONT_USE_LIMITED_TARIFF, both of which the tariff block
            // tests.
            if (_stOrderOrig.Tariff.Id != stOrderTmp.Tariff.Id || _stOrderOrig.ContractorTariffId != stOrderTmp.ContractorTariffId)
                stChangeFlag.Append(ChangeOrderFlag.ORDER_FLAG_TARIFF);
            if (_stOrderOrig.IdClientTariff != stOrderTmp.IdClientTariff) stChangeFlag.Append(ChangeOrderFlag.IS_CASHLESS_CHANGED);
            if (_stOrderOrig.Phone.Number != stOrderTmp.Phone.Number) stChangeFlag.Append(ChangeOrderFlag.PHONE_FLAG_CLIENT);
            if (_stOrderOrig.Phone.OrganizationName != stOrderTmp.Phone.OrganizationName) stChangeFlag.Append(ChangeOrderFlag.PHONE_FLAG_ORGANIZATION_NAME);
            // The original's passenger names are compared with the changed phone's client names.
            if (_stOrderOrig.PassengerFirstName != stOrderTmp.Phone.ClientFirstName ||
                _stOrderOrig.PassengerMiddleName != stOrderTmp.Phone.ClientMiddleName ||
                _stOrderOrig.PassengerLastName != stOrderTmp.Phone.ClientLastName)
                stChangeFlag.Append(ChangeOrderFlag.PHONE_FLAG_CLIENT_NAME);
            if (_stOrderOrig.ClientBirthDate != stOrderTmp.ClientBirthDate)
                stChangeFlag.Append(ChangeOrderFlag.PHONE_FLAG_CLIENT_BIRTH_DATE);
            if (_stOrderOrig.Phone.ClientGender != stOrderTmp.Phone.ClientGender)
                stChangeFlag.Append(ChangeOrderFlag.PHONE_FLAG_CLIENT_GENDER);
            if (_stOrderOrig.PhoneReply.Number != stOrderTmp.PhoneReply.Number) stChangeFlag.Append(ChangeOrderFlag.PHONE_FLAG_CLIENT_REPLY);
            if (_stOrderOrig.TimeType != stOrderTmp.TimeType) stChangeFlag.Append(ChangeOrderFlag.ORDER_FLAG_TIMETYPE);
            if (_stOrderOrig.TimeTo != stOrderTmp.TimeTo) stChangeFlag.Append(ChangeOrderFlag.ORDER_FLAG_TIMETO);
            if (_stOrderOrig.IdleTime != stOrderTmp.IdleTime) stChangeFlag.Append(ChangeOrderFlag.ORDER_FLAG_IDLETIME);
            if (_stOrderOrig.NoSell != stOrderTmp.NoSell) stChangeFlag.Append(ChangeOrderFlag.ORDER_FLAG_NOSELL);
            if (_stOrderOrig.ClientTransferSum !=
                stOrderTmp.ClientTransferSum) stChangeFlag.Append(ChangeOrderFlag.ORDER_FLAG_CLIENTTRANSFER);
            if (_stOrderOrig.ServiceType != stOrderTmp.ServiceType) stChangeFlag.Append(ChangeOrderFlag.ORDER_FLAG_SERVICE);
            if (_stOrderOrig.IdServiceLevel != stOrderTmp.IdServiceLevel) stChangeFlag.Append(ChangeOrderFlag.ORDER_FLAG_DONT_USE_LIMITED_TARIFF);
            if (_stOrderOrig.IsInterCity != stOrderTmp.IsInterCity) stChangeFlag.Append(ChangeOrderFlag.ORDER_FLAG_INTERCITYORDER);
            if (_stOrderOrig.OnlyWoman != stOrderTmp.OnlyWoman) stChangeFlag.Append(ChangeOrderFlag.ORDER_FLAG_ONLYWOMAN);
            if (_stOrderOrig.IsSpam != stOrderTmp.IsSpam) stChangeFlag.Append(ChangeOrderFlag.ORDER_FLAG_SPAM);
            if (_stOrderOrig.CarClassId != stOrderTmp.CarClassId) stChangeFlag.Append(ChangeOrderFlag.ORDER_FLAG_CARCLASS);
            if (_stOrderOrig.CarKindId != stOrderTmp.CarKindId) stChangeFlag.Append(ChangeOrderFlag.ORDER_FLAG_CARKIND);
            if (_stOrderOrig.PhoneName.PhoneNameId != stOrderTmp.PhoneName.PhoneNameId) stChangeFlag.Append(ChangeOrderFlag.ORDER_FLAG_PHONE_NAME);
            if (_stOrderOrig.PhoneName.LastName != stOrderTmp.PhoneName.LastName
                || _stOrderOrig.PhoneName.FirstName != stOrderTmp.PhoneName.FirstName
                || _stOrderOrig.PhoneName.MiddleName != stOrderTmp.PhoneName.MiddleName)
                stChangeFlag.Append(ChangeOrderFlag.ORDER_FLAG_PHONE_NAME_FLAG);
            // Additional services count as changed when exactly one side is null, or when both are
            // non-null, not the same array (Array.Equals compares references) and not both empty.
            if (stOrderTmp.AdditionalServicesWithNumbers == null && _stOrderOrig.AdditionalServicesWithNumbers != null ||
                stOrderTmp.AdditionalServicesWithNumbers != null && _stOrderOrig.AdditionalServicesWithNumbers == null ||
                _stOrderOrig.AdditionalServicesWithNumbers != null &&
                stOrderTmp.AdditionalServicesWithNumbers != null &&
                !_stOrderOrig.AdditionalServicesWithNumbers.Equals(stOrderTmp.AdditionalServicesWithNumbers) &&
                _stOrderOrig.AdditionalServicesWithNumbers.Length + stOrderTmp.AdditionalServicesWithNumbers.Length != 0)
                stChangeFlag.Append(ChangeOrderFlag.ALERT_FLAG_ADDITIONAL_SERVICES);

            // A contractor card counts only when the new value is non-empty and differs from the
            // old one.
            if (stOrderTmp.ContractorCardId != _stOrderOrig.ContractorCardId
                && !string.IsNullOrEmpty(stOrderTmp.ContractorCardId))
                stChangeFlag.Append(ChangeOrderFlag.ALERT_FLAG_IDTARIFF_NUMBER);

            try
            {
                // Set by the blocks that build price-related parts, so the request is still sent
                // after they remove PAY_SUM or DISTANCE from the flags.
                bool needPCChangeOrderTariff = false;
                PCStructuredChangeOrder PCCO;
                //2 Обновляем related объекты
                if (stOrderTmp.Phone.Id.Length != 0)
                {
                    // Phone name handled as in action_Take, except that a newly created name also
                    // adds ORDER_FLAG_PHONE_NAME so the phone part below is built.
                    if (!string.IsNullOrEmpty(stOrderTmp.PhoneName.PhoneNameId))
                    {
                        PCUpdatePhoneName pcUpdatePN = new PCUpdatePhoneName();
                        pcUpdatePN.PhoneName = stOrderTmp.PhoneName;
                        JsonCommandResult JR;
                        int iErrorCode = Global.Commander.action(pcUpdatePN, true, out JR);
                        if (iErrorCode != 0)
                            throw new InternalException(-iErrorCode, JR);
                        stOrderTmp.PhoneNameId = stOrderTmp.PhoneName.PhoneNameId;
                    }
                    else if (!(string.IsNullOrEmpty(stOrderTmp.PhoneName.LastName) && string.IsNullOrEmpty(stOrderTmp.PhoneName.FirstName) &&
                               string.IsNullOrEmpty(stOrderTmp.PhoneName.MiddleName)))
                    {
                        stOrderTmp.PhoneName.PhoneId = stOrderTmp.Phone.Id;
                        _JSON_PCCreatePhoneName pcCreatePN = new _JSON_PCCreatePhoneName();
                        pcCreatePN.PhoneName = stOrderTmp.PhoneName;
                        JsonCommandResult JR;
                        int iErrorCode = Global.Commander.action(pcCreatePN, true, _json_PCCreatePhoneName_Callback, out JR);
                        if (iErrorCode != 0)
                            throw new InternalException(-iErrorCode, JR);
                        stOrderTmp.PhoneNameId = sPhoneNameId;
                        stChangeFlag.Append(ChangeOrderFlag.ORDER_FLAG_PHONE_NAME);
                    }
                    else stOrderTmp.PhoneNameId = null;
                }
                else stOrderTmp.PhoneNameId = null;

                PCCO = new PCStructuredChangeOrder();
                //3 Работаем с телефонами
                if (stChangeFlag.IsSetFlag(ChangeOrderFlag.PHONE_FLAG_CLIENT | 
                    ChangeOrderFlag.PHONE_FLAG_ORGANIZATION_NAME | 
                    ChangeOrderFlag.PHONE_FLAG_CLIENT_NAME | 
                    ChangeOrderFlag.PHONE_FLAG_CLIENT_BIRTH_DATE | 
                    ChangeOrderFlag.PHONE_FLAG_CLIENT_GENDER)) 
                {
                    // The client phone is sent in full when its number, organisation, names, birth
                    // date or gender changed; empty strings become null.
                    PCCO.SetPhone = new PhoneNumber()
                    {
                        Number = stOrderTmp.Phone.Number,
                        BirthDate = stOrderTmp.Phone.ClientBirthDate,
                        Gender = stOrderTmp.Phone.ClientGender,
                        OrganizationName = String.IsNullOrEmpty(stOrderTmp.Phone.OrganizationName) ? null : stOrderTmp.Phone.OrganizationName,
                        ClientFirstName = String.IsNullOrEmpty(stOrderTmp.Phone.ClientFirstName) ? null : stOrderTmp.Phone.ClientFirstName,
                        ClientMiddleName = String.IsNullOrEmpty(stOrderTmp.Phone.ClientMiddleName) ? null : stOrderTmp.Phone.ClientMiddleName,
                        ClientEmail = String.IsNullOrEmpty(stOrderTmp.Phone.ClientEmail) ? null : stOrderTmp.Phone.ClientEmail,
                        ClientLastName = String.IsNullOrEmpty(stOrderTmp.Phone.ClientLastName) ? null : stOrderTmp.Phone.ClientLastName,
                    };
                }
                // The reply phone is sent only when its number changed and it is set.
                if (stChangeFlag.IsSetFlag(ChangeOrderFlag.PHONE_FLAG_CLIENT_REPLY) && stOrderTmp.PhoneReply.IsSet)
                {
                    PCCO.SetPhoneReply = new PhoneNumber()
                    {
                        Number = stOrderTmp.PhoneReply.Number,
                        BirthDate = stOrderTmp.PhoneReply.ClientBirthDate,
                        Gender = stOrderTmp.PhoneReply.ClientGender,
                        OrganizationName = String.IsNullOrEmpty(stOrderTmp.PhoneReply.OrganizationName) ? null : stOrderTmp.PhoneReply.OrganizationName,
                        ClientFirstName = String.IsNullOrEmpty(stOrderTmp.PhoneReply.ClientFirstName) ? null : stOrderTmp.PhoneReply.ClientFirstName,
                        ClientMiddleName = String.IsNullOrEmpty(stOrderTmp.PhoneReply.ClientMiddleName) ? null : stOrderTmp.PhoneReply.ClientMiddleName,
                        ClientLastName = String.IsNullOrEmpty(stOrderTmp.PhoneReply.ClientLastName) ? null : stOrderTmp.PhoneReply.ClientLastName,
                        ClientEmail = String.IsNullOrEmpty(stOrderTmp.PhoneReply.ClientEmail) ? null : stOrderTmp.PhoneReply.ClientEmail,
                    };
                }

                //4 Работаем с адресами
                if (stChangeFlag.IsSetFlag(ChangeOrderFlag.ADDRESS_FLAG_MAIN_STREET | ChangeOrderFlag.ADDRESS_FLAG_STREET |
                    ChangeOrderFlag.ADDRESS_FLAG_HOUSE | ChangeOrderFlag.ADDRESS_FLAG_OFFICE | ChangeOrderFlag.ADDRESS_FLAG_FLAT |
                    ChangeOrderFlag.ADDRESS_FLAG_PORCH | ChangeOrderFlag.ADDRESS_FLAG_BUILDING_TYPE)
                    || stChangeFlag.IsSetFlag(ChangeOrderFlag.ADDRESS_FLAG_INFO)
                    || stChangeFlag.IsSetFlag(ChangeOrderFlag.ADDRESS_FLAG_AREA_ID)
                    || stChangeFlag.IsSetFlag(ChangeOrderFlag.PHONE_FLAG_CLIENT)
                    || stChangeFlag.IsSetFlag(ChangeOrderFlag.PHONE_FLAG_CLIENT_REPLY)
                    || stChangeFlag.IsSetFlag(ChangeOrderFlag.ADDRESS_FLAG_OFFICE))
                {
                    // The start address is sent as fields whenever a start field or either phone
                    // number changed, with PhoneAddressId null.
                    PCCO.SetPhoneAddressFrom = new PCSetPhoneAddress()
                    {
                        AddressInfo = stOrderTmp.AddressFrom.Info,
                        BuidlingTypeId = stOrderTmp.AddressFrom.BuildingType,
                        BuildingTypeAlternativeId = stOrderTmp.AddressFrom.BuildingTypeAlt,
                        DoorPhone = stOrderTmp.AddressFrom.DoorPhone,
                        Flat = stOrderTmp.AddressFrom.Flat,
                        FlatCount = stOrderTmp.AddressFrom.FlatCount,
                        FloorCount = stOrderTmp.AddressFrom.FloorCount,
                        HouseColorAlternativeId = stOrderTmp.AddressFrom.ColorAlt,
                        HouseColorId = stOrderTmp.AddressFrom.Color,
                        HouseUseTypeId = stOrderTmp.AddressFrom.HouseUseType,
                        IsInterCity = stOrderTmp.AddressFrom.IsInterCity,
                        PhoneAddressId = null,
                        Porch = stOrderTmp.AddressFrom.Porch,
                        PorchCount = stOrderTmp.AddressFrom.PorchCount
                    };
                    if (!string.IsNullOrEmpty(stOrderTmp.AddressFrom.AreaIdManual))
                        PCCO.SetPhoneAddressFrom.AreaId = stOrderTmp.AddressFrom.AreaIdManual;
                    if (stOrderTmp.AddressFrom.IsOffice)
                        PCCO.SetPhoneAddressFrom.IsOffice = stOrderTmp.AddressFrom.IsOffice;
                    if (stOrderTmp.PhoneClient.Id.Length != 0)
                        PCCO.SetPhoneAddressFrom.PhoneId = stOrderTmp.PhoneClient.Id;
                    switch (stOrderTmp.AddressFrom.AddressType)
                    {
                        case EnumAddressType.Base:
                            if (stOrderTmp.AddressFrom.ParentId.Length != 0) PCCO.SetPhoneAddressFrom.AddressId = stOrderTmp.AddressFrom.ParentId;
                            break;
                        case EnumAddressType.Street:
                            PCCO.SetPhoneAddressFrom.StreetId = stOrderTmp.AddressFrom.StreetId;
                            PCCO.SetPhoneAddressFrom.House = stOrderTmp.AddressFrom.House;
                            if (stOrderTmp.AddressFrom.Building != null && stOrderTmp.AddressFrom.Building.Trim().Length > 0)
                            {
                                PCCO.SetPhoneAddressFrom.Building = stOrderTmp.AddressFrom.Building;
                                PCCO.SetPhoneAddressFrom.BuildingTitleTypeId = stOrderTmp.AddressFrom.BuildingTitleType;
                            }
                            break;
                        case EnumAddressType.Quick:
                            if (!string.IsNullOrEmpty(stOrderTmp.AddressFrom.QuickId)) PCCO.SetPhoneAddressFrom.QuickAddressId = stOrderTmp.AddressFrom.QuickId;
                            break;
                        case EnumAddressType.Unknown:
                            PCCO.SetPhoneAddressFrom.StreetName = stOrderTmp.AddressFrom.Street2;
                            PCCO.SetPhoneAddressFrom.House = stOrderTmp.AddressFrom.House;
                            if (stOrderTmp.AddressFrom.Building != null && stOrderTmp.AddressFrom.Building.Trim().Length > 0)
                            {
                                PCCO.SetPhoneAddressFrom.Building = stOrderTmp.AddressFrom.Building;
                                PCCO.SetPhoneAddressFrom.BuildingTitleTypeId = stOrderTmp.AddressFrom.BuildingTitleType;
                            }
                            break;
                    }
                }
                if (stChangeFlag.IsSetFlag(ChangeOrderFlag.ADDRESS_FLAG_HOUSE_TO | ChangeOrderFlag.ADDRESS_FLAG_STREET_TO) ||
                    stChangeFlag.IsSetFlag(ChangeOrderFlag.PHONE_FLAG_CLIENT) ||
                    stChangeFlag.IsSetFlag(ChangeOrderFlag.PHONE_FLAG_CLIENT_REPLY))
                {
                    // Skipped for a destination whose type is none of Base, Street, Quick and Area
                    // and which has neither house nor Id; a typed destination, or one with a house
                    // or Id, is sent.
                    if (!((stOrderTmp.AddressTo.AddressType != EnumAddressType.Base &&
                          stOrderTmp.AddressTo.AddressType != EnumAddressType.Street &&
                          stOrderTmp.AddressTo.AddressType != EnumAddressType.Quick &&
                          stOrderTmp.AddressTo.AddressType != EnumAddressType.Area
                          ) && (stOrderTmp.AddressTo.House == null || stOrderTmp.AddressTo.House.Trim().Length <= 0) && stOrderTmp.AddressTo.Id.Length == 0)
                        )
                    {
                        PCCO.SetPhoneAddressTo = new PCSetPhoneAddress()
                        {
                            AddressInfo = stOrderTmp.AddressTo.Info,
                            BuidlingTypeId = stOrderTmp.AddressTo.BuildingType,
                            BuildingTypeAlternativeId = stOrderTmp.AddressTo.BuildingTypeAlt,
                            DoorPhone = stOrderTmp.AddressTo.DoorPhone,
                            Flat = stOrderTmp.AddressTo.Flat,
                            FlatCount = stOrderTmp.AddressTo.FlatCount,
                            FloorCount = stOrderTmp.AddressTo.FloorCount,
                            HouseColorAlternativeId = stOrderTmp.AddressTo.ColorAlt,
                            HouseColorId = stOrderTmp.AddressTo.Color,
                            HouseUseTypeId = stOrderTmp.AddressTo.HouseUseType,
                            IsInterCity = stOrderTmp.AddressTo.IsInterCity,
                            PhoneAddressId = null,
                            Porch = stOrderTmp.AddressTo.Porch,
                            PorchCount = stOrderTmp.AddressTo.PorchCount
                        };
                        // The destination uses AreaId, while the start address uses AreaIdManual.
                        if (!string.IsNullOrEmpty(stOrderTmp.AddressTo.AreaId))
                            PCCO.SetPhoneAddressTo.AreaId = stOrderTmp.AddressTo.AreaId;
                        if (stOrderTmp.AddressTo.IsOffice)
                            PCCO.SetPhoneAddressTo.IsOffice = stOrderTmp.AddressTo.IsOffice;
                        if (stOrderTmp.PhoneClient.Id.Length != 0)
                            PCCO.SetPhoneAddressTo.PhoneId = stOrderTmp.PhoneClient.Id;
                        {
                            switch (stOrderTmp.AddressTo.AddressType)
                            {
                                case EnumAddressType.Base:
                                    if (stOrderTmp.AddressTo.ParentId.Length != 0) PCCO.SetPhoneAddressTo.AddressId = stOrderTmp.AddressTo.ParentId;
                                    break;
                                case EnumAddressType.Street:
                                    PCCO.SetPhoneAddressTo.StreetId = stOrderTmp.AddressTo.StreetId;
                                    PCCO.SetPhoneAddressTo.House = stOrderTmp.AddressTo.House;
                                    if (stOrderTmp.AddressTo.Building != null && stOrderTmp.AddressTo.Building.Trim().Length > 0)
                                    {
                                        PCCO.SetPhoneAddressTo.Building = stOrderTmp.AddressTo.Building;
                                        PCCO.SetPhoneAddressTo.BuildingTitleTypeId = stOrderTmp.AddressTo.BuildingTitleType;
                                    }
                                    break;
                                case EnumAddressType.Quick:
                                    if (!string.IsNullOrEmpty(stOrderTmp.AddressTo.QuickId)) PCCO.SetPhoneAddressTo.QuickAddressId = stOrderTmp.AddressTo.QuickId;
                                    break;
                                case EnumAddressType.Unknown:
                                    PCCO.SetPhoneAddressTo.StreetName = stOrderTmp.AddressTo.Street2;
                                    PCCO.SetPhoneAddressTo.House = stOrderTmp.AddressTo.House;
                                    if (stOrderTmp.AddressTo.Building != null && stOrderTmp.AddressTo.Building.Trim().Length > 0)
                                    {
                                        PCCO.SetPhoneAddressTo.Building = stOrderTmp.AddressTo.Building;
                                        PCCO.SetPhoneAddressTo.BuildingTitleTypeId = stOrderTmp.AddressTo.BuildingTitleType;
                                    }
                                    break;
                            }
                        }
                    }
                }

                // A tariff, client tariff or service level change builds ChangeOrderTariff; the
                // tariff 2.0 form is used only when the organisation has it enabled and the
                // original order was a 2.0 order.
                if (stChangeFlag.IsSetFlag(ChangeOrderFlag.ORDER_FLAG_TARIFF | 
                    ChangeOrderFlag.IS_CASHLESS_CHANGED | ChangeOrderFlag.ORDER_FLAG_DONT_USE_LIMITED_TARIFF)) 
                {
                    needPCChangeOrderTariff = true;

                    // PAY_SUM is removed by each block that builds a price-carrying part, so it
                    // triggers at most one block below; it is restored before sending if PaySum
                    // really changed, and needPCChangeOrderTariff keeps the request alive when
                    // removals empty the flags.
                    stChangeFlag.Remove(ChangeOrderFlag.ADDRESS_FLAG_PAY_SUM);

                    bool IsTariffTwoZero = TariffTwoZeroHelper.IsEnabled(stOrderTmp.OrganizationId) &&
                                           _stOrderOrig != null && _stOrderOrig.IsTariffTwoZero;

                    if (IsTariffTwoZero)
                    {
                        PCCO.ChangeOrderTariff = new PCChangeOrderTariff()
                        {
                            TariffId = "1",
                            IdClientTariff = string.IsNullOrEmpty(stOrderTmp.IdClientTariff) ? null : stOrderTmp.IdClientTariff,
                            IdContractorClientTariff = string.IsNullOrEmpty(stOrderTmp.IdContractorClientTariff) ? null : stOrderTmp.IdContractorClientTariff,
                            IdServiceLevel = stOrderTmp.IdServiceLevel,
                            IdContractor = string.IsNullOrEmpty(stOrderTmp.Tariff.ContractorId) ? null : stOrderTmp.Tariff.ContractorId,
                        };
                    }
                    else
                    {
                        PCCO.ChangeOrderTariff = new PCChangeOrderTariff()
                        {
                            ContractorTariffId = string.IsNullOrEmpty(stOrderTmp.ContractorTariffId) ? null : stOrderTmp.ContractorTariffId,
                            TariffId = string.IsNullOrEmpty(stOrderTmp.Tariff.Id) ? null : stOrderTmp.Tariff.Id,
                        };
                    }

                    if (stChangeFlag.IsSetFlag(ChangeOrderFlag.ALERT_FLAG_IDTARIFF_NUMBER) && 
                        !string.IsNullOrEmpty(stOrderTmp.ContractorCardId))
                    {
                        PCCO.ChangeOrderTariff.ContractorCardId = stOrderTmp.ContractorCardId;
                    }
                }

                // When a phone number changed, this block is skipped and ChangeOrderPhone below
                // carries the destination text, extra addresses and saved address Ids instead.
                if (!stChangeFlag.IsSetFlag(ChangeOrderFlag.PHONE_FLAG_CLIENT) &&
                    !stChangeFlag.IsSetFlag(ChangeOrderFlag.PHONE_FLAG_CLIENT_REPLY) && 
                    (
                    stChangeFlag.IsSetFlag(ChangeOrderFlag.ADDRESS_FLAG_MAIN_STREET | ChangeOrderFlag.ADDRESS_FLAG_STREET |
                        ChangeOrderFlag.ADDRESS_FLAG_HOUSE | ChangeOrderFlag.ADDRESS_FLAG_OFFICE | ChangeOrderFlag.ADDRESS_FLAG_FLAT |
                        ChangeOrderFlag.ADDRESS_FLAG_PORCH | ChangeOrderFlag.ADDRESS_FLAG_BUILDING_TYPE) ||
                    stChangeFlag.IsSetFlag(ChangeOrderFlag.ADDRESS_FLAG_INFO) ||
                    stChangeFlag.IsSetFlag(ChangeOrderFlag.ADDRESS_FLAG_AREA_ID) ||
                    stChangeFlag.IsSetFlag(ChangeOrderFlag.ADDRESS_FLAG_STREET_TO | ChangeOrderFlag.ADDRESS_FLAG_HOUSE_TO) ||
                    stChangeFlag.IsSetFlag(ChangeOrderFlag.ADDRESS_FLAG_PAY_SUM) ||
                    stChangeFlag.IsSetFlag(ChangeOrderFlag.ADDRESS_FLAG_DISTANCE)
                    )
                    )
                {
                    needPCChangeOrderTariff = true;

                    // DISTANCE is removed here too; like PAY_SUM it is re-added before sending if
                    // the value really changed.
                    stChangeFlag.Remove(ChangeOrderFlag.ADDRESS_FLAG_PAY_SUM);
                    stChangeFlag.Remove(ChangeOrderFlag.ADDRESS_FLAG_DISTANCE);

                    // AddressTo text is sent only for a destination that is not Base, Street or
                    // Quick and has neither house nor Id; structured destinations give an empty
                    // string, turned into null below, and travel through SetPhoneAddressTo or
                    // PhoneAddressToId.
                    PCCO.ChangeOrderAddress = new PCChangeOrderAddress()
                    {
                        AddressTo = !((stOrderTmp.AddressTo.AddressType != EnumAddressType.Base &&
                                  stOrderTmp.AddressTo.AddressType != EnumAddressType.Street &&
                                  stOrderTmp.AddressTo.AddressType != EnumAddressType.Quick) && (string.IsNullOrEmpty(stOrderTmp.AddressTo.House) && stOrderTmp.AddressTo.Id.Length == 0)) ? "" :
                                  stOrderTmp.AddressTo.get_AddressFrendly_sufix(stOrderTmp.Organization == null ? stOrderTmp.AddressTo.MainSettlementId : stOrderTmp.Organization.SettlementId, false),
                        DistanceOrig = stOrderTmp.Distance,
                        IdCity = stOrderTmp.CityId
                    };
                    if (string.IsNullOrEmpty(PCCO.ChangeOrderAddress.AddressTo))
                        PCCO.ChangeOrderAddress.AddressTo = null;
                    if (stOrderTmp.OrderAddressList.Count > 0)
                    {
                        // ToArray copies the list but not the OrderAddress objects, so turning an
                        // empty ParentId into null also changes the addresses in stOrderTmp's
                        // list.
                        PCCO.ChangeOrderAddress.OrderAddressArray = stOrderTmp.OrderAddressList.ToArray();
                        foreach (OrderAddress o in PCCO.ChangeOrderAddress.OrderAddressArray)
                        {
                            if (o.ParentId != null && o.ParentId.Length == 0)
                                o.ParentId = null;
                        }
                    }
                    // A saved start address is referenced by Id only when no new start address is
                    // being sent.
                    if (string.IsNullOrEmpty(stOrderTmp.AddressFrom.Id) == false && PCCO.SetPhoneAddressFrom==null)
                        PCCO.ChangeOrderAddress.PhoneAddressFromId = stOrderTmp.AddressFrom.Id;
                    if (string.IsNullOrEmpty(stOrderTmp.AddressTo.Id) == false && PCCO.SetPhoneAddressTo == null)
                        PCCO.ChangeOrderAddress.PhoneAddressToId = stOrderTmp.AddressTo.Id;
                }

                // Phone, reply phone or phone-name changes build ChangeOrderPhone with the city,
                // destination text when the destination has no Id, extra addresses, and the Ids of
                // saved addresses, phones and phone name.
                if (stChangeFlag.IsSetFlag(ChangeOrderFlag.PHONE_FLAG_CLIENT | ChangeOrderFlag.PHONE_FLAG_CLIENT_REPLY) ||
                    stChangeFlag.IsSetFlag(ChangeOrderFlag.ORDER_FLAG_PHONE_NAME_FLAG) ||
                    stChangeFlag.IsSetFlag(ChangeOrderFlag.ORDER_FLAG_PHONE_NAME))
                {
                    PCCO.ChangeOrderPhone = new PCChangeOrderPhone();
                    PCCO.ChangeOrderPhone.IdCity = stOrderTmp.CityId;
                    PCCO.ChangeOrderPhone.AddressTo =
                        (stOrderTmp.AddressTo.Id.Trim().Length == 0)
                            ? stOrderTmp.AddressTo.get_AddressFrendly_sufix(stOrderTmp.Organization == null ? stOrderTmp.AddressTo.MainSettlementId : stOrderTmp.Organization.SettlementId, false)
                            : "";
                    if (PCCO.ChangeOrderPhone.AddressTo.Length == 0)
                        PCCO.ChangeOrderPhone.AddressTo = null;
                    if (stOrderTmp.OrderAddressList.Count > 0)
                    {
                        PCCO.ChangeOrderPhone.OrderAddressArray = stOrderTmp.OrderAddressList.ToArray();
                        foreach (OrderAddress o in PCCO.ChangeOrderPhone.OrderAddressArray)
                            if (o.ParentId != null && o.ParentId.Length == 0)
                                o.ParentId = null;
                    }
                    if (string.IsNullOrEmpty(stOrderTmp.AddressFrom.Id) == false && PCCO.SetPhoneAddressFrom == null)
                        PCCO.ChangeOrderPhone.PhoneAddressFromId = stOrderTmp.AddressFrom.Id;
                    if (string.IsNullOrEmpty(stOrderTmp.AddressTo.Id) == false && PCCO.SetPhoneAddressTo == null)
                        PCCO.ChangeOrderPhone.PhoneAddressToId = stOrderTmp.AddressTo.Id;
                    if (string.IsNullOrEmpty(stOrderTmp.Phone.Id) == false)
                        PCCO.ChangeOrderPhone.PhoneId = stOrderTmp.Phone.Id;
                    if (string.IsNullOrEmpty(stOrderTmp.PhoneReply.Id) == false)
                        PCCO.ChangeOrderPhone.PhoneReplyId = stOrderTmp.PhoneReply.Id;
                    if (string.IsNullOrEmpty(stOrderTmp.Phone.Id) == false && !String.IsNullOrEmpty(stOrderTmp.PhoneNameId))
                    {
                        PCCO.ChangeOrderPhone.PhoneNameId = stOrderTmp.PhoneNameId;
                    }
                }

                // Order attributes, client name data, the pay sum or the transfer build
                // ChangeOrder; IsInterCity and IsSpam go out only as true or null, so a false
                // value is sent as null.
                if (stChangeFlag.IsSetFlag(ChangeOrderFlag.ORDER_FLAG_INFO | ChangeOrderFlag.ORDER_FLAG_INTERCITYORDER | 
                    ChangeOrderFlag.ORDER_FLAG_ONLYWOMAN | ChangeOrderFlag.ORDER_FLAG_SPAM | ChangeOrderFlag.ORDER_FLAG_CARCLASS | 
                    ChangeOrderFlag.ORDER_FLAG_CARKIND | ChangeOrderFlag.PHONE_FLAG_CLIENT_NAME | 
                    ChangeOrderFlag.PHONE_FLAG_CLIENT_BIRTH_DATE | ChangeOrderFlag.PHONE_FLAG_ORGANIZATION_NAME | 
                    ChangeOrderFlag.PHONE_FLAG_CLIENT_GENDER | ChangeOrderFlag.ADDRESS_FLAG_PAY_SUM) ||
                    stChangeFlag.IsSetFlag(ChangeOrderFlag.ORDER_FLAG_CLIENTTRANSFER)
                    )
                {
                    needPCChangeOrderTariff = true;

                    stChangeFlag.Remove(ChangeOrderFlag.ADDRESS_FLAG_PAY_SUM);
                    PCCO.ChangeOrder = new PCChangeOrder()
                    {
                        CarClassId = stOrderTmp.CarClassId,
                        CarKindId = string.IsNullOrEmpty(stOrderTmp.CarKindId) ? null : stOrderTmp.CarKindId,
                        IsInterCity = stOrderTmp.IsInterCity ? (bool?)true : null,
                        OnlyWoman = stOrderTmp.OnlyWoman,
                        IsSpam = stChangeFlag.IsSetFlag(ChangeOrderFlag.ORDER_FLAG_SPAM) ? (bool?)true : null,
                        OrderInfo = stOrderTmp.Info
                    };
                }
                if (stChangeFlag.IsSetFlag(ChangeOrderFlag.ORDER_FLAG_SERVICE))
                {
                    PCCO.ChangeOrderService = new PCChangeOrderService()
                    {
                        IdService = (int)stOrderTmp.ServiceType,
                    };
                }
                // An advance order with a new TimeTo sends its time type, plus the time if it is
                // more than 15 minutes after the last server time; a current order whose type
                // changed sends IdleTime under the same rule; otherwise a changed IdleTime alone
                // goes as SetIdleTime.
                if (stChangeFlag.IsSetFlag(ChangeOrderFlag.ORDER_FLAG_TIMETO) && stOrderTmp.IsAdvance)
                {//Это аванс
                    PCCO.ChangeOrderTimeType = new PCChangeOrderTimeType()
                    {
                        OrderTimeTypeId = stOrderTmp.TimeType
                    };
                    if (stOrderTmp.TimeTo > Clock.DBDateTimeLast.Add(new TimeSpan(0, DL_ADVANCE_ATTENTION_EXPIRED, 0)))
                    {
                        PCCO.ChangeOrderTimeType.OrderTime = stOrderTmp.TimeTo;
                    }
                }
                else if (stChangeFlag.IsSetFlag(ChangeOrderFlag.ORDER_FLAG_TIMETYPE) && stOrderTmp.IsCurrent)
                {//Это не аванс
                    PCCO.ChangeOrderTimeType = new PCChangeOrderTimeType()
                    {
                        OrderTimeTypeId = stOrderTmp.TimeType
                    };
                    if (stOrderTmp.IdleTime > Clock.DBDateTimeLast.Add(new TimeSpan(0, 15, 0)))
                    {
                        PCCO.ChangeOrderTimeType.OrderTime = stOrderTmp.IdleTime;
                    }
                }
                else if (stChangeFlag.IsSetFlag(ChangeOrderFlag.ORDER_FLAG_IDLETIME))
                {
                    PCCO.SetIdleTime = new PCSetOrderIdleTime()
                    {
                        IdleTime = stOrderTmp.IdleTime
                    };
                }
                if (stChangeFlag.IsSetFlag(ChangeOrderFlag.ORDER_FLAG_NOSELL))
                {
                    PCCO.SetNoSellFlag = new PCSetNoSellFlag()
                    {
                        OrderId = stOrderTmp.Id
                    };
                }
                // A removed transfer sum sends UnsetClientTransferSum and a new one
                // SetClientTransferSum.
                if (stChangeFlag.IsSetFlag(ChangeOrderFlag.ORDER_FLAG_CLIENTTRANSFER)) 
                {
                    if (stOrderTmp.ClientTransferSum == null)
                        PCCO.UnsetClientTransferSum = new PCUnsetClientTransferSum();
                    else
                        PCCO.SetClientTransferSum = new PCSetClientTransferSum()
                            {
                                ClientTransferSum = (double?)stOrderTmp.ClientTransferSum
                            };
                }
                // When no flag remains and no part needed the request, nothing is sent and null,
                // not an empty flag set, is returned.
                if (stChangeFlag.IsSet || needPCChangeOrderTariff)
                {
                    if (_stOrderOrig.Distance != stOrderTmp.Distance)
                        stChangeFlag.Append(ChangeOrderFlag.ADDRESS_FLAG_DISTANCE);
                    if (_stOrderOrig.PaySum != stOrderTmp.PaySum)
                        stChangeFlag.Append(ChangeOrderFlag.ADDRESS_FLAG_PAY_SUM);

                    PCCO.OrderId = stOrderTmp.Id;
                    // The value sent includes PAY_SUM and DISTANCE re-added just above, not the
                    // earlier removals.
                    PCCO.ChangeOrderFlag = stChangeFlag.Value;

                    bool IsTariffTwoZero = TariffTwoZeroHelper.IsEnabled(stOrderTmp.OrganizationId) &&
                                           _stOrderOrig != null && _stOrderOrig.IsTariffTwoZero;

                    // For tariff 2.0 orders the trip cost result goes along, and changed
                    // additional services are added to ChangeOrderTariff, which is created from
                    // the current tariff fields if no tariff change made one.
                    if (IsTariffTwoZero)
                    {
                        PCCO.TripCostCalculationResult = stOrderTmp.TripCostCalculationResult;

                        if (stOrderTmp.AdditionalServicesWithNumbers == null && _stOrderOrig.AdditionalServicesWithNumbers != null ||
                            stOrderTmp.AdditionalServicesWithNumbers != null && _stOrderOrig.AdditionalServicesWithNumbers == null ||
                            _stOrderOrig.AdditionalServicesWithNumbers != null &&
                            stOrderTmp.AdditionalServicesWithNumbers != null &&
                            !_stOrderOrig.AdditionalServicesWithNumbers.Equals(stOrderTmp.AdditionalServicesWithNumbers) &&
                            _stOrderOrig.AdditionalServicesWithNumbers.Length + stOrderTmp.AdditionalServicesWithNumbers.Length != 0)
                        {
                            if (PCCO.ChangeOrderTariff == null)
                                PCCO.ChangeOrderTariff = new PCChangeOrderTariff()
                                    {
                                        TariffId = stOrderTmp.TariffId,
                                        IdClientTariff = string.IsNullOrEmpty(stOrderTmp.IdClientTariff) ? null : stOrderTmp.IdClientTariff,
                                        IdContractorClientTariff = string.IsNullOrEmpty(stOrderTmp.IdContractorClientTariff) ? null : stOrderTmp.IdContractorClientTariff,
                                        IdServiceLevel = stOrderTmp.IdServiceLevel,
                                        IdContractor = string.IsNullOrEmpty(stOrderTmp.Tariff.ContractorId) ? null : stOrderTmp.Tariff.ContractorId
                                    };
                            PCCO.ChangeOrderTariff.AdditionalServicesWithNumber = stOrderTmp.AdditionalServicesWithNumbers;
                        }
                        // PaySumOrig carries the new PaySum in both cases.
                        PCCO.PaySumOrig = stOrderTmp.PaySum;
                    }
                    else
                        PCCO.PaySumOrig = stOrderTmp.PaySum;

                    var PCCO_ = PCCO.Serialize();
                    Global.Logger.MessageDebug(-1, "<CYVADEX.CORE.STORAGES._LIST_ORDERS::action_ChangeOrder> json = " + PCCO_);
                    Console.WriteLine(PCCO.Serialize());

                    JsonCommandResult JR;
                    int iErrorCode = Global.Commander.action(PCCO, true, out JR);
                    if (iErrorCode != 0)
                        throw new InternalException(-iErrorCode, JR);
                    Global.Logger.SetLastAction(EnumLogType.Info, LocalizationStrings.CommonStrings.ORDER + " (" + stOrderTmp.Caption + "): " + LocalizationStrings.CommonStrings.ORDER + " " + LocalizationStrings.CommonStrings.UPDATED_HE);
                    // Raises OnChange so views read the orders again after the update.
                    RefreshList();
                }
                else return null;
            }
            catch (InternalException ex)
            {
                Console.WriteLine("ChangeOrder _stOrderOrig " + _stOrderOrig.Serialize());
                Console.WriteLine("ChangeOrder _stOrderOrig " + _stOrderChanged.Serialize());
                Console.WriteLine("ChangeOrder stOrderTmp " + stOrderTmp.Serialize());
                // Number holds the positive code; some codes map to flags the form can mark, 20480
                // also shows a message, and any other code is logged, shown and returns
                // ALERT_FLAG_DATA_SOURCE_ERROR.
                switch (ex.Number)
                {
                    case 20224:
                        return new ChangeOrderFlag(ChangeOrderFlag.ALERT_FLAG_METER_NAME_ORG);
                    case 20215: //Внимание! Нельзя удалить выбранную дату (ошибка добавления заказа)
                        return new ChangeOrderFlag(ChangeOrderFlag.ALERT_FLAG_TIME_TO);
                    case 20226: //Отказ возможен только для последнего заказа. Данный заказ был не последним по очереди.
                        return new ChangeOrderFlag(ChangeOrderFlag.ALERT_FLAG_IDLE_TIME);
                    case 20248: //Тариф 2.0: Заказ не был создан на стороне 2.0 - диалог отмены не вызывать
                        return new ChangeOrderFlag(ChangeOrderFlag.ALERT_FLAG_IS_CASHLESS);
                    case 20480: //Необходимо указать офис, которому относится данный заказ
                        MessageBox.Show(LocalizationStrings.CommonStrings.ORDER_TAKE_ERROR_2 + ".\n" + Global.get_OracleErrorText(ex), LocalizationStrings.CommonStrings.ERROR,
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return new ChangeOrderFlag(ChangeOrderFlag.ALERT_FLAG_IS_CASHLESS);
                    default:
                        Global.Logger.SetLastAction(EnumLogType.Error, LocalizationStrings.CommonStrings.ORDER_TAKE_ERROR_2 + ".\n" + Global.get_OracleErrorText(ex));
                        MessageBox.Show(LocalizationStrings.CommonStrings.ORDER_TAKE_ERROR_2 + ".\n" + Global.get_OracleErrorText(ex), LocalizationStrings.DBActionAndStatus.DB_ACTION_ORDER_CHANGE_ORDER,
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning); //ошибка атрибутов <ChangeOrder> при регистрации заказа
                        return new ChangeOrderFlag(ChangeOrderFlag.ALERT_FLAG_DATA_SOURCE_ERROR);
                }
            }
            catch (Exception ex)
            {
                // Other exceptions are only logged, without a message box.
                Global.Logger.MessageError("_List_Orders::action_ChangeOrder::" + ex.Message + ">");
                return new ChangeOrderFlag(ChangeOrderFlag.ALERT_FLAG_DATA_SOURCE_ERROR);
            }
            return ChangeOrderFlag.Empty;
        }
        /// <summary>
        /// Обновление списка по запросу IRefreshObject
        /// </summary>
        public static void RefreshList()
        {
            (new _List_Orders())._Refresh();
        }
        /// <summary>
        /// Обновление списка по запросу IRefreshObject
        /// </summary>
        public void _Refresh()
        {
            // The orders are not reloaded: whoever shows them is told the lists changed.
            CultureManager.SetCurrentThreadCulture();
            // The null-conditional call reads the delegate once, so a handler detached by another
            // thread at that moment causes no NullReferenceException; with no handlers nothing
            // happens.
            OnChange?.Invoke();
        }
        /// <summary>
        /// Колбек - возвращает идентификатор телефона
        /// </summary>
        /// <param name="_obj">Результат запроса</param>
        private static void _json_PCSetPhone_CallBack(object _obj)
        {
            // Takes the first string element as the phone Id; a reply without one leaves
            // sSetPhoneId as the caller reset it.
            if (_obj == null || _obj.GetType() != typeof(System.Collections.Generic.List<object>)) return;
            
            System.Collections.Generic.List<object> JRes = (System.Collections.Generic.List<object>)_obj;
            
            foreach (object JC in JRes)
            {
                if (JC == null || JC.GetType() != typeof(string))
                {
                    continue;
                }

                sSetPhoneId = (string)JC;
                break;
            }
        }
        /// <summary>
        /// Создает телефон, если он не существует. Обновляет данные о существующем телефоне.
        /// </summary>
        /// <param name="_stPhone">Объект данных телефона</param>
        /// <param name="bWithBirthday">Отправлять дату рождения пассажира?</param>
        /// <returns>данные о телефоне, включая его id</returns>
        public static OrderPhone CreateOrUpdatePhone(OrderPhone _stPhone, bool bWithBirthday)
        {
            try
            {
                PCSetPhone PCSP = new PCSetPhone();
                PCSP.PhoneNumber = new PhoneNumber()
                {
                    Number = _stPhone.Number,
                    ClientFirstName = _stPhone.ClientFirstName,
                    ClientMiddleName = _stPhone.ClientMiddleName,
                    ClientLastName = _stPhone.ClientLastName,
                    ClientEmail = _stPhone.ClientEmail,
                    OrganizationName = _stPhone.OrganizationName,
                    Gender = _stPhone.ClientGender
                };

                // The birth date comes from stInfoByContractor and is sent only when bWithBirthday
                // is true.
                if (bWithBirthday)
                    PCSP.PhoneNumber.BirthDate = _stPhone.stInfoByContractor.BirthDate;
                sSetPhoneId = "";
                JsonCommandResult JResult;
                int iRes = Global.Commander.action(PCSP, true, _json_PCSetPhone_CallBack, out JResult);
                if (iRes != 0) throw new InternalException(-iRes, JResult);
                // An empty Id after a successful request is treated as a failure.
                if (string.IsNullOrEmpty(sSetPhoneId))
                    throw new Exception(LocalizationStrings.CommonStrings.EMPTY_ID);
                // The same OrderPhone object receives the Id and is returned.
                _stPhone.Id = sSetPhoneId;
            }
            catch (Exception ex)
            {
                // Every failure, InternalException included, is rethrown as a plain Exception
                // whose message is the method tag followed directly by the original message, so
                // the error code is not kept.
                throw new Exception("_List_Orders::CreatePhone" + ex.Message);
            }
            return _stPhone;
        }
        /// <summary>
        /// Колбек - возвращает timestamp для заказа
        /// </summary>
        /// <param name="_obj">Результат запроса</param>
        private static void _json_PCGetOrderStartTime_CallBack(object _obj)
        {
            sOrderStartTime = "";
            if (_obj == null || _obj.GetType() != typeof(System.Collections.Generic.List<object>)) return;

            System.Collections.Generic.List<object> JRes = (System.Collections.Generic.List<object>)_obj;

            foreach (object JC in JRes)
            {
                if (JC == null || JC.GetType() != typeof(string))
                {
                    continue;
                }
                sOrderStartTime = (string)JC;
                break;
            }
        }
        /// <summary>
        /// Возвращает дату и время начала заказа
        /// </summary>
        /// <param name="_stOrder">заказ</param>
        /// <returns>Время начала заказа</returns>
        public static DateTime get_OrderStartTime(Order _stOrder)
        {
            DateTime dtRes = DateTime.MinValue;
            try
            {
                sOrderStartTime = "";
                _JSON_PCGetOrderStartTime PCGOST = new _JSON_PCGetOrderStartTime();
                PCGOST.OrderId = _stOrder.Id;
                JsonCommandResult JResult;
                int iRes = Global.Commander.action(PCGOST, true, _json_PCGetOrderStartTime_CallBack, out JResult);
                // A failed request gives DateTime.MinValue, and so does an empty or unparsable
                // reply, since DateTime.TryParse sets its result to MinValue on failure; parsing
                // uses the current culture.
                if (iRes != 0) dtRes = DateTime.MinValue;
                else DateTime.TryParse(sOrderStartTime, out dtRes);
            }
            catch (Exception ex)
            {
                throw new Exception("_List_Orders::get_OrderStartTime::[" + ex.Message + "]");
            }
            return dtRes;
        }

        /// <summary>
        /// Rebuilds AddressAreaList to hold at most one entry, the start address's area, and leaves
        /// it empty when that area is unknown.
        /// </summary>
        public static void _RefreshAddressAreas(Order _stOrder)
        {
            _stOrder.AddressAreaList.Clear();
            if (!string.IsNullOrEmpty(_stOrder.AddressFrom.AreaId))
                _stOrder.AddressAreaList.Add(_stOrder.AddressFrom.AreaId);
        }


        /// <summary>
        /// Tries the buyer organisation's currency first, then the order's organisation, then the
        /// seller; returns null for a null order or when none of the three has a currency.
        /// </summary>
        public static OrganizationCurrency getOrderCurrency(Order order)
        {
            OrganizationCurrency currency = null;
            if (order != null)
            {
                if (!String.IsNullOrEmpty(order.OrganizationBuyerId))
                {
                    currency = ListOrganizationCurrency.Find(order.OrganizationBuyerId);
                }
                if (currency == null && !String.IsNullOrEmpty(order.OrganizationId))
                {
                    currency = ListOrganizationCurrency.Find(order.OrganizationId);
                }
                if (currency == null && !String.IsNullOrEmpty(order.OrganizationSellerId))
                {
                    currency = ListOrganizationCurrency.Find(order.OrganizationSellerId);
                }
            }
            return currency;
        }

        /// <summary>
        /// The object parameter must be an OrderWithPcTakeOrder: another type throws
        /// InvalidCastException, while null returns at once.
        /// </summary>
        private static void TakeOrderThread(object paramObj)
        {
            var param = (OrderWithPcTakeOrder)paramObj;

            if (param == null)
                return;

            ChangeOrderFlag stConfirm=null;
            int res = -1;
            try
            {
                // AddLock serialises this with action_Take; no callback is passed, so the server's
                // order is not copied back and stOrderAdded stays null.
                lock (AddLock)
                {
                    stOrderAdded = null;
                    JsonCommandResult JR;

                    res = Global.Commander.action(param.PcTakeOrder, true, null, out JR);

                    if (res == 0)
                    {
                        Global.Logger.SetLastAction(EnumLogType.Info, LocalizationStrings.CommonStrings.ORDER + " (" + param.Order.Caption + "): " + LocalizationStrings.DBActionAndStatus.ORDER_STATE_ACCEPTED);
                    }
                }

                // Codes map to the same flags as in action_Take, but the flag is only kept in
                // stConfirm to decide on a retry; messages are always shown, since there is no
                // silent mode here.
                if (res != 0)
                {
                    string sErrorText = Global.get_OracleErrorText(-res, LocalizationStrings.CommonStrings.ORDER_TAKE_ERROR_1 + " (" + res.ToString() + ")");
                    switch (-res)
                    {
                        // Duplicate-order codes leave stConfirm null, so they end the method
                        // without a retry.
                        case 20109://pc_add_order Номер заявки уже используется
                        case 20191: //validate_uniqual_order
                            MessageBox.Show(LocalizationStrings.CommonStrings.ORDER_TAKE_ERROR_2 + "\n" + sErrorText, LocalizationStrings.CommonStrings.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Global.Logger.MessageError("_List_Orders::action_Take::<" + sErrorText + ">");
                            break;
                        case 20106:
                            stConfirm = new ChangeOrderFlag(ChangeOrderFlag.ALERT_FLAG_METER);
                            break;
                        case 20107:
                            stConfirm = new ChangeOrderFlag(ChangeOrderFlag.ADDRESS_FLAG_STREET_TO | ChangeOrderFlag.ADDRESS_FLAG_HOUSE_TO);
                            break;
                        case 20224:
                            stConfirm = new ChangeOrderFlag(ChangeOrderFlag.ALERT_FLAG_METER_NAME_ORG);
                            break;
                        case 20215: //Внимание! Нельзя удалить выбранную дату (ошибка добавления заказа)
                            stConfirm = new ChangeOrderFlag(ChangeOrderFlag.ALERT_FLAG_TIME_TO);
                            break;
                        case 20226: //Отказ возможен только для последнего заказа. Данный заказ был не последним по очереди.
                            stConfirm = new ChangeOrderFlag(ChangeOrderFlag.ALERT_FLAG_IDLE_TIME);
                            break;
                        case 20248: //Необходимо указать офис, которому относится данный заказ
                        case 20480:
                            MessageBox.Show(LocalizationStrings.CommonStrings.ORDER_TAKE_ERROR_2 + "\n" + sErrorText, LocalizationStrings.CommonStrings.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Global.Logger.MessageError("_List_Orders::action_Take::<" + sErrorText + ">");
                            stConfirm = new ChangeOrderFlag(ChangeOrderFlag.ALERT_FLAG_IS_CASHLESS);
                            break;
                        default:
                            MessageBox.Show(LocalizationStrings.CommonStrings.ORDER_TAKE_ERROR_2 + "\n" + sErrorText, LocalizationStrings.CommonStrings.ERROR,
                                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Global.Logger.MessageError("_List_Orders::action_Take::" + sErrorText + ">");
                            stConfirm = new ChangeOrderFlag(ChangeOrderFlag.ALERT_FLAG_DATA_SOURCE_ERROR);
                            break;
                    }
                }
            }
            catch (InternalException ex)
            {
                MessageBox.Show(LocalizationStrings.CommonStrings.ORDER_TAKE_ERROR_2 + "\n" + ex.Message, LocalizationStrings.CommonStrings.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Global.Logger.MessageError("_List_Orders::action_Take::<" + ex.Message + ">");
                stConfirm = new ChangeOrderFlag(ChangeOrderFlag.ALERT_FLAG_DATA_SOURCE_ERROR);
            }
            catch (Exception ex)
            {
                MessageBox.Show(LocalizationStrings.CommonStrings.ORDER_TAKE_ERROR_2 + "\n" + ex.Message, LocalizationStrings.CommonStrings.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Global.Logger.MessageExceptionToRemoteServer(ex, "<_List_Orders::action_Take> ");
                Global.Logger.MessageError("_List_Orders::action_Take::<" + ex.Message + ">");
                stConfirm = new ChangeOrderFlag(ChangeOrderFlag.ALERT_FLAG_DATA_SOURCE_ERROR);
            }


            // Any other failure retries once by calling this method again with IsTried set; if
            // that also fails, a fixed message naming the order is shown and both the order and
            // the request are logged in serialised form.
            if (stConfirm != null)
            {
                if (!param.IsTried)
                {
                    param.IsTried = true;
                    TakeOrderThread(param);
                    return;
                }
                string msg = string.Format("Заказ [{0}] не был принят, т.к. время ожидания ответа от сервера истекло.\nЕсли проблема будет повторяться, обратитесь в службу технической поддержки.", param.Order.Caption);
                MessageBox.Show(msg);

                Global.Logger.MessageError("Exceptiont When Async OrderTake: \nOrder: " + param.Order.Serialize() + "\nPcTakeOrder: " + param.PcTakeOrder.Serialize());
            }
        }

        #endregion // МЕТОДЫ
    }
}
