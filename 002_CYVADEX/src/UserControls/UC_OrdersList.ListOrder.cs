/*
 * Builds and filters the order lists shown in the dGV_Orders grid, and exposes helpers for that
 * grid's selection and state. get_ListOrder takes a list type and the current time. It gathers
 * candidate orders from _List_Orders (all stored orders, sale orders, or a filter query) and drops
 * those that IsOrderBelongsToList rejects or that are still inside an office delay. It returns the
 * rest keyed by Id. IsOrderBelongsToList keeps one rule set per list type, built from status,
 * remaining minutes, organization supervision, office and service filters and trade settings. The
 * public members read or mark rows of the grid and set the warning level that _estRenderer draws
 * on tS_Top.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using CYVADEX.App;
using CYVADEX.ESTControls;

using CYVADEX.Core;
using CYVADEX.Core.Interfaces;

using cyvadex.core.Data;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using cyvadex.core.Enums;
using cyvadex.core.Interfaces;


using NLog;

namespace CYVADEX.UserControls
{
    public partial class UC_OrdersList : UserControl, IUserControl, IRefreshObject
    {
        #region Interfaces implementation
        public bool selectOrderById(string _sOrderId)
        {
            // get_RowIndexByOrderId returns -1 when no row carries this order id, so the method
            // then reports false and changes no selection.
            Int32 iRowIndex = get_RowIndexByOrderId(_sOrderId);
            if (iRowIndex == -1) return false;
            // Selecting the first cell selects that row. CurrentRowId is also set, so the grid's
            // own record of the current order matches the visible selection.
            dGV_Orders.Rows[iRowIndex].Cells[0].Selected = true;
            dGV_Orders.CurrentRowId = _sOrderId;
            return true;
        }
        public bool selectFirstOrder()
        {
            // Unlike selectOrderById, this leaves CurrentRowId unchanged and only selects the
            // first cell of row 0.
            if (dGV_Orders.Rows.Count == 0) return false;
            dGV_Orders.Rows[0].Cells[0].Selected = true;
            return true;
        }
        /// <summary>
        /// The setter is private, so only code inside this partial class can mark that a cell edit
        /// is in progress.
        /// </summary>
        public bool IsCellEditing
        {
            get;
            private set;
        }
        public bool IsMenuDropDown
        {
            // True only while a context menu exists and is shown, so a null _contextMenu reads as
            // not dropped down.
            get { return _contextMenu != null && _contextMenu.Visible; }
        }
        #endregion Interfaces implementation

        #region public propery
        public Order CurrentOrder
        {
            get 
            {
                // Each row's Tag is expected to be an EST_ObjectTag whose Tag1 holds the Order.
                // Only the first selected row is read, and null is returned when the grid is
                // missing or nothing is selected.
                if (dGV_Orders != null && dGV_Orders.SelectedRows.Count > 0)
                    return (Order)((EST_ObjectTag)dGV_Orders.SelectedRows[0].Tag).Tag1;
                else return null;
            }
        }
        public bool IsActive
        {
            // The control counts as active whenever any child control has focus.
            get { return ActiveControl != null; }
        }
        public Int32 RowCount
        {
            get { return dGV_Orders.RowCount; }
        }
        public String OfficeId { get; set; }
        /// <summary>
        /// The level is stored on _estRenderer rather than on this control, so the renderer decides
        /// how each level is drawn.
        /// </summary>
        public EnumOnListOrderStatus WarningLevel
        {
            get { return _estRenderer.WarningLevel; }
            set 
            {
                // tS_Top is repainted only when the level really changes, so repeated assignments
                // of the same value cause no redraw.
                if (_estRenderer.WarningLevel != value)
                {
                    _estRenderer.WarningLevel = value;
                    this.tS_Top.Refresh();
                }
            }
        }
        public _ET_OrderListType OrderListType { get; }
        /// <summary>
        /// Nullable, so null can mean "not counted yet", as distinct from a count of zero. Only
        /// this class can set it.
        /// </summary>
        public int? CountClosedOrder { get; private set; }
        public int? CountCanceledOrder { get; private set; }
        #endregion public propery 
 
        #region public method
        public void unselect_ModifiedRow()
        {
            // Clearing ModifiedRowId and then invalidating the current row makes the grid repaint
            // that row without the modified mark.
            dGV_Orders.ModifiedRowId = "";
            if (dGV_Orders.CurrentCell != null) 
                dGV_Orders.InvalidateRow(dGV_Orders.CurrentCell.RowIndex);
        }
        public void select_ModifiedRow()
        {
            if (dGV_Orders == null) return;
            // The mark follows the selected order. When no row is selected the id is emptied,
            // which has the same effect as unselect_ModifiedRow.
            dGV_Orders.ModifiedRowId = CurrentOrder == null ? "" : CurrentOrder.Id;
            if (dGV_Orders.CurrentCell != null)
                dGV_Orders.InvalidateRow(dGV_Orders.CurrentCell.RowIndex);
        }
        #endregion public method

        #region private method

        /// <summary>
        /// Returns null, not an empty list, when _dtNow is DateTime.MinValue, so callers must
        /// handle null. List types not named in the switch give an empty SortedList.
        /// </summary>
        private SortedList<string, Order> get_ListOrder(_ET_OrderListType etOrderListType, DateTime _dtNow)
        {
            if (_dtNow == DateTime.MinValue)
                return null;

            try
            {
                Debug(5, "get_ListOrder _etOrderListType = " + ((int)etOrderListType).ToString());
                List<Order> listOrder = new List<Order>();
                SortedList<string, Order> rez;

                switch (etOrderListType)
                {
                    case _ET_OrderListType.DriverAssign:
                    case _ET_OrderListType.Execute:
                    case _ET_OrderListType.Advance:
                    case _ET_OrderListType.Accepted:
                    case _ET_OrderListType.Closed:
                    case _ET_OrderListType.AllByDriver:
                        {
                            // The orders are copied into a new List, so the RemoveAt calls below
                            // shrink only this copy and leave _List_Orders untouched.
                            List<EST_BASE> listAllOrder = new List<EST_BASE>(_List_Orders.FindAll());
                            // The loop walks backwards so that RemoveAt(i) does not shift the
                            // orders still waiting to be checked.
                            for (Int32 i = listAllOrder.Count - 1; i >= 0; i--)
                            {
                                Order order = (Order)listAllOrder[i];
                                // When the storage has no delay for this office and service type,
                                // a default OfficeDelay is used. That object is also passed to
                                // IsOrderBelongsToList, so the delay is looked up only once per
                                // order.
                                OfficeDelay officeDelay = _List_Orders.GetAdvanceOrderDelay(Global.OfficeId, ((int)order.ServiceType).ToString(), order) ?? new OfficeDelay();

                                // Orders whose OperatorId is the current user get no delay, so
                                // that operator sees their own orders at once.
                                var delay = order.OperatorId == Global.UserId ? TimeSpan.Zero : TimeSpan.FromSeconds(officeDelay.OrderDelay); 
 
                                // res > 0 means TimeAccept is later than _dtNow minus the delay.
                                // Example: delay 60 s, now 12:00:00, TimeAccept 11:59:30. The
                                // compare is against 11:59:00, so res > 0 and the order is still
                                // held back.
                                var res = order.TimeAccept.CompareTo(_dtNow.Subtract(delay));

                            
                                bool isAllowed = IsOrderBelongsToList(order, etOrderListType, CallsignName, OfficeId, _dtNow, officeDelay);
                                // An empty OfficeId sets isModeOrderSupervision, and in that mode
                                // the delay and foreign-organization hiding below are skipped.
                                bool isModeOrderSupervision = OfficeId.Length == 0;

                                var orderStatus = order.Status;
                                // && binds tighter than ||. An order is dropped when the list
                                // rules reject it. It is also dropped when it is SetDriver,
                                // Waiting or NoticeSetDriver outside supervision mode, and either
                                // it is still inside its delay, or it belongs to another
                                // organization and was not taken by the current user.
                                if (isAllowed == false ||
                                    (orderStatus == EnumOrderStatus.SetDriver ||
                                     orderStatus == EnumOrderStatus.Waiting ||
                                     orderStatus == EnumOrderStatus.NoticeSetDriver) && !isModeOrderSupervision && (res >0 || (order.OrganizationId != ListOffice.CurrentOffice.OrganizationId && order.OperatorId != Global.UserId)))
                                {
                                    listAllOrder.RemoveAt(i);
                                    continue;
                                }
                            }

                            // Only the Advance list also merges sale orders, which come from
                            // get_ListOrderSale and are filtered with a null delay so that
                            // IsOrderBelongsToList looks up the delay itself.
                            if (etOrderListType == _ET_OrderListType.Advance)
                            {
                                List<Order> listSaleOrder = _List_Orders.get_ListOrderSale();
                                for (Int32 i = listSaleOrder.Count - 1; i >= 0; i--)
                                {
                                    Order order = listSaleOrder[i];
                                    if (IsOrderBelongsToList(order, etOrderListType, CallsignName, OfficeId,_dtNow, null) == false)
                                    {
                                        listSaleOrder.RemoveAt(i);
                                        continue;
                                    }
                                }
                                // Each pass removes listSaleOrder[i] at the end, so this loop
                                // drains the filtered sale list while moving its orders into
                                // listAllOrder.
                                for (Int32 i = listSaleOrder.Count - 1; i >= 0; i--)
                                {
                                    bool needAdd = false;
                                    // A stored order with the same Id is looked for only when the
                                    // seller is another organization that is supervised.
                                    if (ListOffice.CurrentOffice.OrganizationId != listSaleOrder[i].OrganizationSellerId &&
                                        ListOrganization.IsSupervised(listSaleOrder[i].OrganizationSellerId))
                                    {
                                        for (int j = 0; j < listAllOrder.Count; j++)
                                        {
                                            if (listAllOrder[j].Id == listSaleOrder[i].Id)
                                            {
                                                needAdd = true;
                                                // When the matching stored order belongs to another
                                                // operator and an office filter is set, it is
                                                // swapped for the sale version, which is appended at
                                                // the end. needAdd stays true in both cases, so
                                                // nothing more is added.
                                                if (((Order)listAllOrder[j]).OperatorId != Global.UserId && OfficeId.Length != 0)
                                                {
                                                    listAllOrder.RemoveAt(j);
                                                    listAllOrder.Add(listSaleOrder[i]);
                                                }
                                                break;
                                            }
                                        }
                                    }
                                    // A sale order that was not found, or whose seller failed the
                                    // check above, is appended even if its Id is already present.
                                    // The later SortedList step then keeps the first copy, which
                                    // is the stored order.
                                    if (needAdd == false)
                                        listAllOrder.Add(listSaleOrder[i]);

                                    listSaleOrder.RemoveAt(i);
                                }
                            }

                            foreach (Order order in listAllOrder)
                                listOrder.Add(order);

                            break;
                        }

                    case _ET_OrderListType.AllByFilter:
                        // A null _orderFilter leaves listOrder empty, so the result is an empty
                        // SortedList rather than null.
                        if (_orderFilter != null)
                            listOrder = _List_Orders.get_ListCurrentOrders(_orderFilter);
                        break;

                    case _ET_OrderListType.AllByExtFilter:
                        if (_orderFilter != null)
                        {
                            Debug(5, "get_ListOrder _ET_OrderListType.AllByExtFilter _orderFilter.sFrom = " + _orderFilter.sFrom);
                            // get_ListOrders_sync is used here while AllByFilter calls
                            // get_ListCurrentOrders. Both receive the same _orderFilter.
                            listOrder = _List_Orders.get_ListOrders_sync(_orderFilter);
                        }
                        else
                        {
                            Debug(5, "get_ListOrder _ET_OrderListType.AllByExtFilter _orderFilter = null");
                        }
                        break;

                    case _ET_OrderListType.OnSale_Accepted:
                    {
                        // Sale orders that fail the OnSale_Accepted rules are removed from the
                        // returned list in place, walking backwards as in the loops above.
                        listOrder = _List_Orders.get_ListOrderSale();
                        for (Int32 i = listOrder.Count - 1; i >= 0; i--)
                        {
                            Order order = listOrder[i];
                            if (IsOrderBelongsToList(order, etOrderListType, CallsignName, OfficeId, _dtNow, null) == false)
                            {
                                listOrder.RemoveAt(i);
                            }
                        }
                        break;
                    }
                }

                // The result is ordered by Id with the default string comparer, which makes the Id
                // the key the grid rows are matched by.
                rez = new SortedList<string, Order>();
                foreach (Order order in listOrder)
                {
                    // Orders with a null or empty Id cannot be keyed and are skipped without a log
                    // entry.
                    if (string.IsNullOrEmpty(order.Id)) continue;
                    if (!rez.ContainsKey(order.Id))
                        rez.Add(order.Id, order);
                    else
                    {
                        // For a duplicate Id the first order added wins and each later copy is
                        // only logged at debug level 0.
                        _T_Log._MessageDebug(0, "UC_OrderList::get_ListOrder::<Duplicate key '" + order.Id + "'>");
                    }
                }
                return rez;
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a plain Exception. Its message carries the list type
                // and the original message, but not the original exception object.
                throw new Exception("ordertype = " + etOrderListType + "; get_ListOrder " + ex.Message);
            }
        }
        /// <summary>
        /// _oParam1 is the callsign, used only by AllByDriver, and _oParam2 is the office id. A
        /// null or empty office id switches off the office and service filters. _stOfficeDelay may
        /// be null, and the delay is then looked up for the order.
        /// </summary>
        private bool IsOrderBelongsToList(Order _stOrder,
                                            _ET_OrderListType _etOrderListType,
                                            Object _oParam1,
                                            Object _oParam2,
                                            DateTime _dtNow,
                                            OfficeDelay _stOfficeDelay)
        {
            // Read once here because the Advance and OnSale_Accepted rules both test whether the
            // order's city is allowed.
            bool blAllowedCity = _stOrder.IsAllowedCity;

            List<OfficeService> listOfficeService;
            // The services allowed for the order's city come from the current office. A missing
            // dictionary, empty CityId or absent key gives an empty list, so the service test then
            // passes only through its other conditions.
            if (ListOffice.CurrentOffice.AllowableServiceDictionary == null
                || String.IsNullOrEmpty(_stOrder.CityId) || !ListOffice.CurrentOffice.AllowableServiceDictionary.TryGetValue(_stOrder.CityId, out listOfficeService))
            {
                listOfficeService = new List<OfficeService>();
            }

            try
            {
                EnumOrderStatus orderStatus = _stOrder.Status;
                bool isAllowed = false;
                switch (_etOrderListType)
                {
                        #region _ET_OrderListType.AllByDriver :
                    case _ET_OrderListType.AllByDriver:
                    {
                        string callsignName = _oParam1 as string;
                        // Without a callsign nothing can match, so the order is rejected before
                        // any organization test.
                        isAllowed = !String.IsNullOrEmpty(callsignName);

                        if (isAllowed)
                        {
                            // The order is visible when its own organization or its buyer
                            // organization is supervised. An empty buyer id counts as no buyer.
                            isAllowed = ListOrganization.IsSupervised(_stOrder.OrganizationId) ||
                                        (!String.IsNullOrEmpty(_stOrder.OrganizationBuyerId) &&
                                         ListOrganization.IsSupervised(_stOrder.OrganizationBuyerId));

                            if (isAllowed)
                            {
                                string orderCallsignName = _stOrder.CallsignName;
                                // The order's callsign must be set and equal the requested one
                                // exactly, so an unassigned order never appears in the driver
                                // list.
                                isAllowed = !String.IsNullOrEmpty(orderCallsignName) && orderCallsignName == callsignName;

                                if (isAllowed)
                                    isAllowed &= _oParam2 == null || ((String) _oParam2).Length == 0 ||
                                                 _stOrder.OfficeId == (String) _oParam2;
                            }
                        }

                        break;
                    }
                        #endregion _ET_OrderListType.AllByDriver
                        #region _ET_OrderListType.Execute :
                    case _ET_OrderListType.Execute:
                    {
                        // The starting set is Execute or DriverArrive status, or the current
                        // organization is the seller, or the buyer is set and not supervised.
                        // ACCEPTEDEE and RES are then excluded.
                        isAllowed = orderStatus == EnumOrderStatus.Execute
                                    || orderStatus == EnumOrderStatus.DriverArrive
                                    || _stOrder.OrganizationSellerId == ListOffice.CurrentOffice.OrganizationId ||
                                    (!String.IsNullOrEmpty(_stOrder.OrganizationBuyerId) && !ListOrganization.IsSupervised(_stOrder.OrganizationBuyerId));
                        if (isAllowed)
                        isAllowed &= !(orderStatus == EnumOrderStatus.ACCEPTEDEE);
                        if (isAllowed)
                        isAllowed &= !(orderStatus == EnumOrderStatus.RES);
                        // The seller must be supervised, or the order's own organization when no
                        // seller is set. Example: a status-Execute order with no seller, a
                        // supervised organization and no buyer passes every step.
                        if (isAllowed)
                        isAllowed &= ListOrganization.IsSupervised(String.IsNullOrEmpty(_stOrder.OrganizationSellerId) ? _stOrder.OrganizationId : _stOrder.OrganizationSellerId);
                        // A set buyer must not be supervised, so an order sold inside a supervised
                        // pair of organizations is left out of this list.
                        if (isAllowed && !String.IsNullOrEmpty(_stOrder.OrganizationBuyerId))
                            isAllowed &= !ListOrganization.IsSupervised(_stOrder.OrganizationBuyerId);
                        break;
                    }
                        #endregion _ET_OrderListType.Execute
                        #region _ET_OrderListType.DriverAssign :
                    case _ET_OrderListType.DriverAssign:
                    {
                        // The delay given by get_ListOrder is reused. Otherwise it is fetched
                        // here, falling back to a default OfficeDelay.
                        var officeDelay = _stOfficeDelay ??
                                          _List_Orders.GetAdvanceOrderDelay(Global.OfficeId,
                                              ((int) _stOrder.ServiceType).ToString(), _stOrder) ??
                                          new OfficeDelay();

                        // Non-time-plus NoticeSetDriver or Waiting orders join only when their
                        // remaining minutes reach 30 minus the delay. Example: OrderDelay 600 s is
                        // 10 min, so the threshold is 20. An order 25 minutes away stays out here
                        // and passes the matching Advance test instead.
                        isAllowed = orderStatus == EnumOrderStatus.SetDriver
                                    || (orderStatus == EnumOrderStatus.Waiting && _stOrder.IsCurrent) ||
                                    (_stOrder.IsTimePlus &&
                                     (orderStatus == EnumOrderStatus.NoticeSetDriver ||
                                      orderStatus == EnumOrderStatus.Waiting)) ||
                                    (!_stOrder.IsTimePlus &&
                                     (orderStatus == EnumOrderStatus.NoticeSetDriver ||
                                      orderStatus == EnumOrderStatus.Waiting) &&
                                     (_stOrder.getOrigRemainderTime_minut(_dtNow) <=
                                      (30 - TimeSpan.FromSeconds(officeDelay.OrderDelay).TotalMinutes)));

                        if (isAllowed)
                            isAllowed &= ListOrganization.IsSupervised(_stOrder.OrganizationId) ||
                                         (!String.IsNullOrEmpty(_stOrder.OrganizationBuyerId) &&
                                          ListOrganization.IsSupervised(_stOrder.OrganizationBuyerId));

                        if (isAllowed)
                        {
                            // A probe service carrying only the order's service type as a string
                            // is matched against the office's allowed services through
                            // PredicateServiceId.
                            var service = new OfficeService {ServiceId = ((int) _stOrder.ServiceType).ToString()};
                            // The service test passes when no office filter is set, the office
                            // offers the service, or the current user is the order's operator.
                            isAllowed &= (_oParam2 == null || ((String) _oParam2).Length == 0 ||
                                          listOfficeService.Exists(service.PredicateServiceId) ||
                                          _stOrder.OperatorId == Global.UserId);
                        }

                        break;
                    }
                        #endregion _ET_OrderListType.DriverAssign
                        #region _ET_OrderListType.Accepted :
                    case _ET_OrderListType.Accepted:
                    {
                        // Accepted advance orders come here only at 30 or fewer remaining minutes.
                        // Example: 30 minutes left goes to Accepted, while 31 fails here and
                        // passes the Accepted branch of the Advance rules.
                        isAllowed = (orderStatus == EnumOrderStatus.Accepted && _stOrder.IsCurrent) ||
                                    (orderStatus == EnumOrderStatus.Accepted && _stOrder.IsAdvance &&
                                     _stOrder.getOrigRemainderTime_minut(_dtNow) <= 30) ||
                                    (orderStatus == EnumOrderStatus.ALDLY || orderStatus == EnumOrderStatus.ALWAIT) ||
                                    (orderStatus == EnumOrderStatus.WARNING);

                        if (isAllowed)
                            isAllowed &= ListOrganization.IsSupervised(_stOrder.OrganizationId) ||
                                         (!String.IsNullOrEmpty(_stOrder.OrganizationBuyerId) &&
                                          ListOrganization.IsSupervised(_stOrder.OrganizationBuyerId));

                        // Orders with an empty OfficeId pass the office filter as well as orders
                        // of the requested office.
                        if (isAllowed)
                            isAllowed &= _oParam2 == null || ((String) _oParam2).Length == 0 ||
                                         _stOrder.OfficeId.Length == 0 || _stOrder.OfficeId == (String) _oParam2;
                        break;
                    }
                        #endregion _ET_OrderListType.Accepted
                        #region _ET_OrderListType.Closed :
                    case _ET_OrderListType.Closed:
                        {
                            // Only Close status qualifies, and then only when the order's
                            // organization or its buyer is supervised.
                            isAllowed = (orderStatus == EnumOrderStatus.Close) && (
                                ListOrganization.IsSupervised(_stOrder.OrganizationId) ||
                                (!String.IsNullOrEmpty(_stOrder.OrganizationBuyerId) && ListOrganization.IsSupervised(_stOrder.OrganizationBuyerId)));

                            if (isAllowed)
                                isAllowed &= _oParam2 == null || ((String)_oParam2).Length == 0 ||
                                             _stOrder.OfficeId.Length == 0 || _stOrder.OfficeId == (String)_oParam2;

                            break;
                        }
                        #endregion _ET_OrderListType.Closed
                        #region _ET_OrderListType.Advance :
                    case _ET_OrderListType.Advance:
                        {
                            var officeDelay = _stOfficeDelay ??
                                              _List_Orders.GetAdvanceOrderDelay(Global.OfficeId,
                                                  ((int) _stOrder.ServiceType).ToString(), _stOrder) ??
                                              new OfficeDelay();
 
                            // Advance orders go to sale when they are AcceptedAdvance, when they are a
                            // DELAY/WAITING order still beyond the BY_OFFICE threshold, or when
                            // they are a NONAME order from another seller. A NONAME order also
                            // needs the technical sale delay to have passed, more than 30 minutes
                            // to remain, and no time-plus.
                            if (_stOrder.IsAdvance && (orderStatus == EnumOrderStatus.AcceptedAdvance
                                                        || ((orderStatus == EnumOrderStatus.NoticeSetDriver || orderStatus == EnumOrderStatus.Waiting) && !_stOrder.IsTimePlus && _stOrder.getOrigRemainderTime_minut(_dtNow) > (30 - TimeSpan.FromSeconds(officeDelay.OrderDelay).TotalMinutes))
                                                        || ((orderStatus == EnumOrderStatus.None) &&
                                                            (_dtNow.Subtract(_stOrder.TimeSell).TotalSeconds > Global.SaleOrderTechnicalDelay && _stOrder.getOrigRemainderTime_minut(_dtNow) > 30 && !_stOrder.IsTimePlus)
                                                            && _stOrder.OrganizationSellerId != ListOffice.CurrentOffice.OrganizationId
                                                            && (blAllowedCity || (_oParam2 == null || ((String)_oParam2).Length == 0)))
                                                     ))
                            {
                                // The existing comment above lists the cases, and the checks that
                                // follow can still reject them.
                                isAllowed = true;
                            }
                            else if (_stOrder.IsAdvance && orderStatus == EnumOrderStatus.Accepted)
                            {
                                // An accepted advance order is shown here only while more than 30
                                // minutes remain, mirroring the 30-or-fewer test of the Accepted
                                // list.
                                isAllowed = (_stOrder.getOrigRemainderTime_minut(_dtNow) > 30);    
                            }
                            else
                            {
                                isAllowed = false;
                            }

                            // && binds tighter than ||. A non-None order needs a supervised
                            // organization, buyer or seller. A None order needs a seller other
                            // than the current organization and an allowed city.
                            if (isAllowed)
                                isAllowed &= orderStatus != EnumOrderStatus.None &&
                                             (ListOrganization.IsSupervised(_stOrder.OrganizationId) ||
                                              (!String.IsNullOrEmpty(_stOrder.OrganizationBuyerId) &&
                                               ListOrganization.IsSupervised(_stOrder.OrganizationBuyerId)) ||
                                              (!String.IsNullOrEmpty(_stOrder.OrganizationSellerId) &&
                                               ListOrganization.IsSupervised(_stOrder.OrganizationSellerId))) ||
                                             ((orderStatus == EnumOrderStatus.None &&
                                               _stOrder.OrganizationSellerId != ListOffice.CurrentOffice.OrganizationId) && blAllowedCity);

                            if (isAllowed)
                                isAllowed &= _oParam2 == null || ((string)_oParam2).Length == 0 ||
                                             _stOrder.OfficeId.Length == 0 || _stOrder.OfficeId == (String)_oParam2;

                            // The following trade checks apply only to None orders sold by another
                            // organization.
                            if (isAllowed && orderStatus == EnumOrderStatus.None &&
                                _stOrder.OrganizationSellerId.Length != 0 &&
                                _stOrder.OrganizationSellerId != ListOffice.CurrentOffice.OrganizationId)
                            {
                                // A supervised seller rejects the order outright. For other
                                // sellers, the seller's trade parameters are consulted.
                                if (ListOrganization.IsSupervised(_stOrder.OrganizationSellerId))
                                    isAllowed = false;
                                else
                                {
                                    Organization org = ((ListBase<Organization>) ListOrganization.Get()).Find(_stOrder.OrganizationSellerId);
                                    if (org != null && org.InterParam != null)
                                    {
                                        // Only the first parameter with ParamId "2" aimed at the
                                        // current organization decides. A value of "false" in any
                                        // letter case rejects the order, any other value keeps it,
                                        // and no matching entry also keeps it.
                                        foreach (OrgTradeParameter orgTradeParameter in org.InterParam)
                                        {
                                            if (orgTradeParameter.OrganizationId ==
                                                ListOffice.CurrentOffice.OrganizationId)
                                            {
                                                if (orgTradeParameter.ParamId == "2")
                                                {
                                                    if (orgTradeParameter.ParamValue.ToLower() != "false")
                                                        break;
                                                    else
                                                    {
                                                        isAllowed = false;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                if (isAllowed)
                                    isAllowed &= ListTradeZone.IsInTradeZone(ListOffice.CurrentOffice.OrganizationId,
                                        _stOrder.AddressFrom.SettlementId, _stOrder.AddressFrom.MainSettlementId,
                                        _stOrder.CityId);
                            }

                            if (isAllowed)
                            {
                                var service = new OfficeService {ServiceId = ((int) _stOrder.ServiceType).ToString()};
                                // Same service test as DriverAssign. It passes on an empty office
                                // filter, an offered service or the current user as operator.
                                isAllowed &= (_oParam2 == null || ((String) _oParam2).Length == 0 ||
                                              listOfficeService.Exists(service.PredicateServiceId) ||
                                              _stOrder.OperatorId == Global.UserId);
                            }

                            // For None orders, a tariff id that is set and is not "1" makes the
                            // order visible only when the organization's ShowTradeContractorOrder
                            // flag allows it.
                            if (isAllowed && orderStatus == EnumOrderStatus.None &&
                                !String.IsNullOrEmpty(_stOrder.TariffId) && _stOrder.TariffId != "1")
                            {
                                isAllowed &= ListOffice.CurrentOffice.Organization.ShowTradeContractorOrder;
                            }

                            // Orders whose OrderSource is Yandex are shown only when the
                            // organization's ShowTradeYandexOrder flag is set.
                            if (isAllowed && _stOrder.OrderSource == EnumOrderSource.Yandex)
                            {
                                isAllowed &= ListOffice.CurrentOffice.Organization.ShowTradeYandexOrder;
                            }

                            break;
                        }
                        #endregion _ET_OrderListType.Advance
                        #region _ET_OrderListType.OnSale_Accepted :
                    case _ET_OrderListType.OnSale_Accepted:
                        {
                            // Time since TimeSell is compared in seconds with
                            // SaleOrderTechnicalDelay. Advance orders join only at 30 or fewer
                            // remaining minutes or when time-plus, the reverse of the Advance test
                            // for non-time-plus orders.
                            isAllowed = (!_stOrder.IsAdvance || _stOrder.getOrigRemainderTime_minut(_dtNow) <= 30 || _stOrder.IsTimePlus)
                                        && _dtNow.Subtract(_stOrder.TimeSell).TotalSeconds > Global.SaleOrderTechnicalDelay
                                        && _stOrder.OrganizationSellerId != ListOffice.CurrentOffice.OrganizationId
                                        && (blAllowedCity || _oParam2 == null || ((String)_oParam2).Length == 0);

                            // The seller and trade-zone checks repeat the Advance rules, without
                            // the None-status condition.
                            if (isAllowed && _stOrder.OrganizationSellerId.Length != 0 &&
                                _stOrder.OrganizationSellerId != ListOffice.CurrentOffice.OrganizationId)
                            {
                                if (ListOrganization.IsSupervised(_stOrder.OrganizationSellerId))
                                    isAllowed = false;
                                else
                                {
                                    Organization org = ((ListBase<Organization>) ListOrganization.Get()).Find(_stOrder.OrganizationSellerId);
                                    if (org != null && org.InterParam != null)
                                    {
                                        foreach (OrgTradeParameter orgTradeParameter in org.InterParam)
                                        {
                                            if (orgTradeParameter.OrganizationId ==
                                                ListOffice.CurrentOffice.OrganizationId)
                                            {
                                                if (orgTradeParameter.ParamId == "2")
                                                {
                                                    if (orgTradeParameter.ParamValue.ToLower() != "false")
                                                        break;
                                                    else
                                                    {
                                                        isAllowed = false;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                if (isAllowed)
                                    isAllowed &= ListTradeZone.IsInTradeZone(ListOffice.CurrentOffice.OrganizationId,
                                        _stOrder.AddressFrom.SettlementId, _stOrder.AddressFrom.MainSettlementId,
                                        _stOrder.CityId);
                            }

                            if (isAllowed)
                            {
                                var service = new OfficeService {ServiceId = ((int) _stOrder.ServiceType).ToString()};
                                // Unlike DriverAssign and Advance, being the order's operator does
                                // not pass this service test.
                                isAllowed &= (_oParam2 == null || ((String) _oParam2).Length == 0 ||
                                              listOfficeService.Exists(service.PredicateServiceId));
                            }

                            // Here the tariff check applies whatever the order status is.
                            if (isAllowed && !String.IsNullOrEmpty(_stOrder.TariffId) && _stOrder.TariffId != "1")
                            {
                                isAllowed &= ListOffice.CurrentOffice.Organization.ShowTradeContractorOrder;
                            }

                            if (isAllowed && _stOrder.OrderSource == EnumOrderSource.Yandex)
                            {
                                isAllowed &= ListOffice.CurrentOffice.Organization.ShowTradeYandexOrder;
                            }

                            // An order whose city is not allowed still needs its city to be
                            // supervised, even when the office filter let it through above.
                            if (isAllowed && !blAllowedCity)
                            {
                                isAllowed &= ListOrganization.IsSupervisedCity(_stOrder.CityId);
                            }

                            break;
                        }
                        #endregion _ET_OrderListType.OnSale_Accepted
                }
                return isAllowed;
            }
            catch (Exception ex)
            {
                // The message and stack trace are logged before the rethrow, because the new
                // Exception carries only the message text.
                Global.Logger.MessageError("<UC_OrderList::IsOrderBelongsToList> " + ex.Message + "\n" + ex.StackTrace);
                throw new Exception("IsOrderBelongsToList " + ex.Message);
            }
        }

        #endregion private method
    }
}
