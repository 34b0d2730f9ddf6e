/*
 * Works out which toolbar buttons and context-menu items of the order list are enabled or visible
 * for the selected order. It also removes grid rows left over from an earlier fill and sends
 * refresh requests down a synchronous or an asynchronous path. Both state methods read the action
 * stored in each item's EST_ObjectTag and ask _List_OrderAction.check_Action whether the order's
 * status permits it. They then add per-action conditions: driver assignment, delays measured
 * against Clock.DBDateTimeLast, organization supervision, sale locks and access rights. The
 * toolbar method greys buttons out, while the menu method hides every disallowed item and reports
 * whether any item is left.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using CYVADEX.Core;
using CYVADEX.CYVADEXControls;
using CYVADEX.Core.Interfaces;
using CYVADEX.UserControls;
using CYVADEX.App;

using cyvadex.core.Data;
using cyvadex.core.Gui;
using cyvadex.core.Utils;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using cyvadex.core.Interfaces;

namespace CYVADEX.UserControls {
    /// <summary>
    /// Список заказов.
    /// </summary>
    public partial class UC_OrdersList : UserControl, IUserControl, IRefreshObject {

        public string Caption { get; private set; }

        /// <summary>
        /// Maps the list type to the database object type. For example, OPERATING yields Order, and
        /// any type outside the three listed cases, such as JOBS, falls through to DBOT_CLIENT.
        /// </summary>
        public EnumDBObjectType DbObjectType {
            get {
                switch (OrderListType) {
                case _ET_OrderListType.OPERATING: return EnumDBObjectType.Order;
                case _ET_OrderListType.GROUPS: return EnumDBObjectType.DBOT_CLIENT_GROUP_ORDER;
                case _ET_OrderListType.ProcessedOrders: return EnumDBObjectType.OrdersSold;
                default: return EnumDBObjectType.DBOT_CLIENT;
                }
            }
        }

        /// <summary>
        /// Устанавливает доступность кнопок на основе выбранного заказа.
        /// </summary>
        /// <param name="_stOrder">Выбранный заказ</param>
        private void _set_ButtonsState(Order _stOrder) {
            // With no grid there is no CurrentRowId to test, so the method returns and every
            // button keeps its previous state.
            if (dGV_Orders == null) {
                return;
            }
            // An exception anywhere in the loop is logged and swallowed. Buttons handled before
            // the failure keep their new state, and the rest keep their old one.
            try {
                foreach (ToolStripItem item in tS_Top.Items) {
                    // The exact type comparison skips separators, drop-downs, labels and any
                    // subclass of ToolStripButton, so none of those are touched.
                    if (item.GetType() == typeof(ToolStripButton)) {
                        // Every ToolStripButton on tS_Top must carry an EST_ObjectTag whose
                        // Tag1 is a _ST_Action. A different tag throws here and stops the loop for
                        // all later buttons.
                        EnumDBAction action = ((_ST_Action)((EST_ObjectTag)item.Tag).Tag1).enumDBAction;
                        switch (action) {
                        case EnumDBAction.ORDER_ACCEPT:
                        case EnumDBAction.ORDER_NOACCEPT:
                            // Accept and reject need a selected order whose status permits the
                            // action and whose source is not CoreMessage, so a null order disables
                            // both.
                            item.Enabled = _stOrder != null && _List_OrderAction.check_Action(_stOrder.Status, action)
                                               && _stOrder.OrderSource != EnumOrderSource.CoreMessage;
                            break;
                        case EnumDBAction.ORDER_SET_DRIVER:
                            // The button stays visible while nothing is selected and is hidden
                            // only when the selected order's status forbids assigning.
                            item.Visible = _stOrder == null || _List_OrderAction.check_Action(_stOrder.Status, action);
                            // Two buttons share ORDER_SET_DRIVER and are told apart by comparing
                            // Tag1 with the reset-driver option. Reset needs a callsign or driver
                            // already set, while the assign button below needs neither to be set.
                            if (((EST_ObjectTag)item.Tag).Tag1 == _T_Options.DB_ACTION_ORDER_RESET_DRIVER) {
                                item.Enabled = _stOrder != null && ((_stOrder.IsSetCallsign || _stOrder.IsSetDriver) &&
                                               _List_OrderAction.check_Action(_stOrder.Status, action) &&
                                               dGV_Orders.CurrentRowId.Length > 0);
                            } else {
                                item.Enabled = _stOrder != null && (!_stOrder.IsSetCallsign && !_stOrder.IsSetDriver
                                                                    &&
                                                                    _List_OrderAction.check_Action(_stOrder.Status, action)
                                                                    && dGV_Orders.CurrentRowId.Length > 0);
                            }
                            // Every step below ANDs into Enabled, so it can only narrow the
                            // result; a button disabled above stays disabled.
                            if (_stOrder != null) {
                                string officeID = "";
                                // The office organization is the order's own organization if that
                                // one is supervised, otherwise the current office's organization.
                                // When both are empty the button is disabled.
                                if (ListOrganization.IsSupervised(_stOrder.OrganizationId)) {
                                    officeID = _stOrder.OrganizationId;
                                }
                                if (officeID.Length == 0) {
                                    officeID = ListOffice.CurrentOffice.OrganizationId;
                                }
                                item.Enabled = item.Enabled && officeID.Length > 0;

                                // A missing delay record is replaced by a new OfficeDelay.
                                // Example: TimeAccept 10:00:00, GoldDelay 30000 ms and OrderDelay
                                // 60 s keep the button disabled until the database clock passes
                                // 10:01:30.
                                var obj = _List_Orders.GetAdvanceOrderDelay(Global.OfficeId, ((int)_stOrder.ServiceType).ToString(), _stOrder) ?? new OfficeDelay();
                                item.Enabled = item.Enabled && _stOrder.TimeAccept.AddMilliseconds(_stOrder.GoldDelay).AddSeconds(obj.OrderDelay) < Clock.DBDateTimeLast;

                                // The remainder is an int, so the test remainder > 34 && remainder
                                // <= 35 below is true only when it equals exactly 35.
                                int remainder = _stOrder.getRemainderTime_minut(Clock.DBDateTimeLast);
                                // The driver lookup happens only for an advance order that has a
                                // callsign but no driver, is scheduled at least 20 minutes after
                                // acceptance, and has a remainder of 35. In that case the driver
                                // is found by office and callsign, and the button is disabled when
                                // that driver's shift has PDASessionStatusId "1".
                                if (!_stOrder.IsSetDriver && _stOrder.IsAdvance) {
                                    if (_stOrder.TimeTo.Subtract(_stOrder.TimeAccept) >= TimeSpan.FromMinutes(20)
                                        && _stOrder.IsSetCallsign && (remainder > 34 && remainder <= 35)) {
                                        string driverId1 = "";
                                        Staff stDriver = ListStaff.Get().GetStaffByOfficeCallsign(_stOrder.OfficeId, _stOrder.CallsignName, false);
                                        if (stDriver != null) {
                                            driverId1 = stDriver.Id;
                                        }

                                        DriverShift oDriverShift = null;
                                        if (driverId1.Length > 0) {
                                            oDriverShift = ListDriverShift.get_DriverShiftInfoByDriverId(driverId1);
                                        }
                                        if (oDriverShift != null && oDriverShift.PDASessionStatusId == "1") {
                                            item.Enabled = false;
                                        }
                                    }
                                }
                                // Applied last, so a CoreMessage order can never enable
                                // assignment, whatever passed above.
                                item.Enabled = item.Enabled && _stOrder.OrderSource != EnumOrderSource.CoreMessage;
                            }
                            break;
                        case EnumDBAction.ORDER_BUY:
                            if (_stOrder == null) {
                                item.Enabled = false;
                            } else {
                                // Buying uses TimeToBuy instead of TimeAccept as the start of the
                                // delay window. It also requires that sales are not locked for the
                                // order's city and seller organization.
                                var obj = _List_Orders.GetAdvanceOrderDelay(Global.OfficeId, ((int)_stOrder.ServiceType).ToString(), _stOrder) ?? new OfficeDelay();
                                item.Enabled = _stOrder != null && _List_OrderAction.check_Action(_stOrder.Status, action) &&
                                    dGV_Orders.CurrentRowId.Length > 0
                                    && _stOrder.TimeToBuy().AddMilliseconds(_stOrder.GoldDelay).AddSeconds(obj.OrderDelay) < Clock.DBDateTimeLast
                                    && !ListOrganization.SaleIsLocked(_stOrder.CityId, _stOrder.OrganizationSellerId);
                            }
                            // With no selection the buy button is shown only in the JOBS list;
                            // otherwise its visibility follows the status permission.
                            item.Visible = _stOrder == null ? OrderListType == _ET_OrderListType.JOBS : _List_OrderAction.check_Action(_stOrder.Status, action);
                            break;
                        // Login does not depend on the order. In JOBS it needs supervision of the
                        // empty organization id and more than one allowable city; elsewhere more
                        // than one enabled office login is also enough. Visible mirrors Enabled,
                        // so the button is hidden rather than greyed.
                        case EnumDBAction.OPERATOR_LOGIN: {
                            if (OrderListType == _ET_OrderListType.JOBS) {
                                item.Enabled = ListOrganization.IsSupervised("") && ListAllowableCity.FindAll(true, true).Count > 1;
                            } else {
                                item.Enabled = ListOffice.EnabledLoginCount() > 1 ||
                                               (ListOrganization.IsSupervised("") && ListAllowableCity.FindAll(true, true).Count > 1);
                            }
                            item.Visible = item.Enabled;
                        }
                        break;

                        case EnumDBAction.ORDER_CHANGE_ORDER:
                            // With no selected order the button keeps its previous state.
                            // Otherwise it is enabled only in the GROUP and GROUP_ORDER_LINE
                            // lists, whatever the status.
                            if (_stOrder != null) {
                                item.Enabled = OrderListType == _ET_OrderListType.GROUP ||
                                               OrderListType == _ET_OrderListType.GROUP_ORDER_LINE;
                            }
                            break;
                        case EnumDBAction.ORDER_MOVE_SELECT:
                        case EnumDBAction.ORDER_MOVE_AUTO_SELECT:
                        case EnumDBAction.EXPORT_EXCEL:
                            item.Enabled = true;
                            // The continue skips the read-only check at the end of the loop, so
                            // these three buttons stay enabled even for a read-only order.
                            continue;
                        case EnumDBAction.ORDER_PRIHV:
                            // Enabled when the status permits either PRIHV or
                            // EXPECTED_BY_COORDINATION. With no order or no current row the
                            // previous state is kept.
                            if (_stOrder != null && dGV_Orders.CurrentRowId.Length > 0) {
                                item.Enabled = _List_OrderAction.check_Action(_stOrder.Status, EnumDBAction.ORDER_PRIHV) ||
                                               _List_OrderAction.check_Action(_stOrder.Status,
                                                                              EnumDBAction.ORDER_EXPECTED_BY_COORDINATION);
                            }
                            break;
                        case EnumDBAction.ORDER_CANCEL_BOUGHT: {
                            // Outside OPERATING only the status and selection count. In OPERATING
                            // the buyer organization must also exist and must not be IsAuto.
                            if (_stOrder == null || OrderListType != _ET_OrderListType.OPERATING) {
                                item.Enabled = _stOrder != null && dGV_Orders.CurrentRowId.Length > 0 &&
                                               _List_OrderAction.check_Action(_stOrder.Status, action);
                            } else {
                                Organization stBuyer = ((ListBase<Organization>)ListOrganization.Get()).Find(_stOrder.OrganizationBuyerId);
                                item.Enabled = stBuyer != null && _stOrder != null && dGV_Orders.CurrentRowId.Length > 0 &&
                                               _List_OrderAction.check_Action(_stOrder.Status, action) && !stBuyer.IsAuto;
                            }
                        }
                        break;
                        case EnumDBAction.ORDER_MOVE_TO_OTHER_OFFICES: {
                            // Needs the access right and a current row. For an unassigned order
                            // that has a seller organization, that seller must also be supervised.
                            item.Enabled = _stOrder != null && Access.CheckAction(action) && dGV_Orders.CurrentRowId.Length > 0;
                            if (_stOrder != null && _stOrder.OrganizationSellerId.Length > 0 && !_stOrder.IsSetCallsign
                                && !_stOrder.IsSetDriver) {
                                item.Enabled = item.Enabled && ListOrganization.IsSupervised(_stOrder.OrganizationSellerId);
                            }
                        }
                        break;
                        default:
                            // The generic rule is status permission plus a current row. The
                            // action-specific checks below run only when that rule already passed,
                            // so they narrow it.
                            if (dGV_Orders != null) {
                                item.Enabled = _stOrder != null && _List_OrderAction.check_Action(_stOrder.Status, action)
                                               && dGV_Orders.CurrentRowId.Length > 0;
                                if (dGV_Orders.CurrentRowId.Length > 0 && item.Enabled) {
                                    if (action == EnumDBAction.CHANGE_EXEC_TIME) {
                                        // A seller id that is blank after trimming counts as no
                                        // seller, and a null contractor NoSell counts as false.
                                        item.Enabled = _stOrder != null && !_stOrder.IsNoSell &&
                                                       _stOrder.ServiceParentType == EnumServiceType.Taxi &&
                                                       _stOrder.OrganizationSellerId.Trim().Length == 0 &&
                                                       !_stOrder.Tariff.Contractor.NoSell.GetValueOrDefault() &&
                                                       !_stOrder.IsBadStory;
                                    }
                                    if (action == EnumDBAction.ORDER_COMPLETE) {
                                        item.Enabled = _stOrder != null && _stOrder.Status != EnumOrderStatus.Close &&
                                                       !_stOrder.IsNoSell && _stOrder.ServiceParentType == EnumServiceType.Taxi &&
                                                       !_stOrder.Tariff.Contractor.NoSell.GetValueOrDefault() &&
                                                       !_stOrder.IsBadStory &&
                                                       !_stOrder.IsSpam;
                                        // ORDER_COMPLETE is hidden for ODPS_INCOMPLETED and
                                        // ODPS_CLIENTERROR, while ORDER_COMPLETE_CLOSED below is
                                        // shown only for those two statuses, so the two buttons
                                        // replace each other. If the generic rule failed, both
                                        // keep their previous visibility.
                                        item.Visible = _stOrder != null && _stOrder.Status != EnumOrderStatus.ODPS_INCOMPLETED
                                                       && _stOrder.Status != EnumOrderStatus.ODPS_CLIENTERROR;
                                    }
                                    if (action == EnumDBAction.ORDER_COMPLETE_CLOSED) {
                                        item.Enabled = _stOrder != null && _stOrder.Status != EnumOrderStatus.Close
                                                       && !_stOrder.IsNoSell && _stOrder.ServiceParentType == EnumServiceType.Taxi &&
                                                       !_stOrder.Tariff.Contractor.NoSell.GetValueOrDefault();
                                        if (_stOrder != null) {
                                            item.Visible = _stOrder.Status == EnumOrderStatus.ODPS_INCOMPLETED ||
                                                           _stOrder.Status == EnumOrderStatus.ODPS_CLIENTERROR;
                                        }
                                    }
                                }
                            }
                            break;
                        }
                        // A read-only order disables every button reached here, overriding all the
                        // results above.
                        if (_stOrder != null && _stOrder.ReadOnly) {
                            item.Enabled = false;
                        }
                    }
                }
            }
            catch (Exception ex) {
                // The error is only logged, and the caller gets no sign that the button states may
                // be partly stale.
                Global.Logger.MessageException(EnumLogType.Error, ex);
            }
        }

        // Private
        private bool _set_CMenuState(Order _stOrder) {
            // The context-menu counterpart sets each item's visibility to its computed result and
            // returns true when at least one item is visible. It expects a selected order, because
            // most branches read its fields without a null test, and it has no try/catch. Every
            // item, separators included, must carry an EST_ObjectTag with a _ST_Action, or the
            // cast throws to the caller.
            bool rezult = false;
            bool enabled = false;
            foreach (ToolStripItem item in _contextMenu.Items) {
                EnumDBAction action = ((_ST_Action)((EST_ObjectTag)item.Tag).Tag1).enumDBAction;
                switch (action) {
                case EnumDBAction.ORDER_ACCEPT:
                case EnumDBAction.ORDER_NOACCEPT:
                // The change-service item shares the accept/reject rule here.
                case EnumDBAction.ORDER_CHANGE_SERVISE:
                    enabled = _List_OrderAction.check_Action(_stOrder.Status, action) && _stOrder.OrderSource != EnumOrderSource.CoreMessage;
                    break;
                case EnumDBAction.ORDER_SET_DRIVER:
                    // The reset/assign pair is split as on the toolbar, but neither test here
                    // requires a current grid row.
                    if (((EST_ObjectTag)item.Tag).Tag1 == _T_Options.DB_ACTION_ORDER_RESET_DRIVER) {
                        enabled = (_stOrder.IsSetCallsign || _stOrder.IsSetDriver) &&
                                  _List_OrderAction.check_Action(_stOrder.Status, action);
                    } else {
                        enabled = !_stOrder.IsSetCallsign && !_stOrder.IsSetDriver &&
                                  _List_OrderAction.check_Action(_stOrder.Status, action);
                    }
                    string officeID = "";
                    if (ListOrganization.IsSupervised(_stOrder.OrganizationId)) {
                        officeID = _stOrder.OrganizationId;
                    }
                    if (officeID.Length == 0) {
                        officeID = ListOffice.CurrentOffice.OrganizationId;
                    }
                    enabled = enabled && officeID.Length > 0;

                    var obj = _List_Orders.GetAdvanceOrderDelay(Global.OfficeId, ((int)_stOrder.ServiceType).ToString(), _stOrder) ?? new OfficeDelay();
                    // The item counts as enabled when the delay end is at or before the database
                    // clock. The toolbar uses a strict less-than, so at exact equality the item
                    // shows while the button stays disabled.
                    enabled = enabled && !(_stOrder.TimeAccept.AddMilliseconds(_stOrder.GoldDelay).AddSeconds(obj.OrderDelay) > Clock.DBDateTimeLast);

                    int remainder = _stOrder.getRemainderTime_minut(Clock.DBDateTimeLast);
                    if (!_stOrder.IsSetDriver && _stOrder.IsAdvance) {
                        if (_stOrder.TimeTo.Subtract(_stOrder.TimeAccept) >= TimeSpan.FromMinutes(20)
                            && _stOrder.IsSetCallsign && (remainder > 34 && remainder <= 35)) {
                            string driverId1 = "";
                            Staff stDriver = ListStaff.Get().GetStaffByOfficeCallsign(_stOrder.OfficeId, _stOrder.CallsignName, false);
                            if (stDriver != null) {
                                driverId1 = stDriver.Id;
                            }

                            DriverShift oDriverShift = null;
                            if (driverId1.Length > 0) {
                                oDriverShift = ListDriverShift.get_DriverShiftInfoByDriverId(driverId1);
                            }
                            if (oDriverShift != null && oDriverShift.PDASessionStatusId == "1") {
                                enabled = false;
                            }
                        }
                    }
                    enabled = enabled && _stOrder.OrderSource != EnumOrderSource.CoreMessage;
                    break;
                case EnumDBAction.ORDER_CHANGE_ORDER:
                    // Unlike the toolbar, a None status hides this item even in group lists.
                    enabled = _stOrder.Status != EnumOrderStatus.None && (OrderListType == _ET_OrderListType.GROUP ||
                               OrderListType == _ET_OrderListType.GROUP_ORDER_LINE);
                    break;
                case EnumDBAction.ORDER_CLEAR_CHANGE_FLAG: {
                    // The double-penetration option item is shown when ChangeFlag has the mask bit
                    // set. The other clear-flag item is shown when that bit is clear but the flag
                    // is otherwise set. Both also need the access right.
                    if (((EST_ObjectTag)item.Tag).Tag1 == _T_Options.DB_ACTION_ORDER_CLEAR_DOUBLE_PENETRATION_FLAG) {
                        enabled = (_stOrder.ChangeFlag.Value & 8388608L) == 8388608L && Access.CheckAction(action);
                    } else {
                        enabled = (_stOrder.ChangeFlag.Value & 8388608L) != 8388608L && _stOrder.ChangeFlag.IsSet && Access.CheckAction(action);
                    }
                }
                break;
                case EnumDBAction.ORDER_ACCEPT_CHANGE_EXEC_TIME:
                    // Shown only when ChangeFlag reports the given flag through IsSetFlag and the
                    // user has the access right.
                    enabled = action == EnumDBAction.ORDER_ACCEPT_CHANGE_EXEC_TIME &&
                              _stOrder.ChangeFlag.IsSetFlag(268435456L) && Access.CheckAction(action);
                    break;

                case EnumDBAction.CHANGE_EXEC_TIME:
                    // Here the seller id is tested untrimmed, and the status must also permit the
                    // action, which the toolbar tests in its generic rule.
                    enabled = _stOrder.OrganizationSellerId.Length == 0 && _stOrder.Status != EnumOrderStatus.None && _List_OrderAction.check_Action(_stOrder.Status, action)
                              && _stOrder.ServiceParentType == EnumServiceType.Taxi && !_stOrder.IsNoSell &&
                              !_stOrder.Tariff.Contractor.NoSell.GetValueOrDefault()
                              && !_stOrder.IsBadStory;
                    break;
                case EnumDBAction.ORDER_COMPLETE:
                    // Complete excludes ODPS_CLIENTERROR, while complete-closed below requires it,
                    // so at most one of the two is visible for any order.
                    enabled = _stOrder.Status != EnumOrderStatus.None && _List_OrderAction.check_Action(_stOrder.Status, action)
                              && _stOrder.ServiceParentType == EnumServiceType.Taxi &&
                              !_stOrder.IsNoSell &&
                              _stOrder.Status != EnumOrderStatus.ODPS_CLIENTERROR &&
                              !_stOrder.Tariff.Contractor.NoSell.GetValueOrDefault()
                              && !_stOrder.IsBadStory && !_stOrder.IsSpam;
                    _List_OrderAction.check_Action(_stOrder.Status, action);
                    break;
                case EnumDBAction.ORDER_COMPLETE_CLOSED:
                    enabled = _stOrder.Status != EnumOrderStatus.None && _List_OrderAction.check_Action(_stOrder.Status, action)
                              && _stOrder.ServiceParentType == EnumServiceType.Taxi &&
                              !_stOrder.IsNoSell &&
                              _stOrder.Status == EnumOrderStatus.ODPS_CLIENTERROR &&
                              !_stOrder.Tariff.Contractor.NoSell.GetValueOrDefault();
                    break;

                case EnumDBAction.ORDER_PRIHV:
                    enabled = _stOrder.Status != EnumOrderStatus.None && (_List_OrderAction.check_Action(_stOrder.Status, EnumDBAction.ORDER_PRIHV) ||
                                                             _List_OrderAction.check_Action(_stOrder.Status,
                                                                                            EnumDBAction.ORDER_EXPECTED_BY_COORDINATION));
                    break;
                case EnumDBAction.ORDER_CANCEL_BOUGHT:
                    enabled = _stOrder.Status != EnumOrderStatus.None && _List_OrderAction.check_Action(_stOrder.Status, EnumDBAction.ORDER_CANCEL_BOUGHT);
                    // In OPERATING this result replaces the one above and additionally needs an
                    // existing, non-IsAuto buyer organization.
                    if (OrderListType == _ET_OrderListType.OPERATING && _stOrder.Status != EnumOrderStatus.None) {
                        Organization buyer = ((ListBase<Organization>)ListOrganization.Get()).Find(_stOrder.OrganizationBuyerId);
                        enabled = buyer != null && _List_OrderAction.check_Action(_stOrder.Status, EnumDBAction.ORDER_CANCEL_BOUGHT) && !buyer.IsAuto;
                    } else {
                        enabled = _stOrder.Status != EnumOrderStatus.None && _List_OrderAction.check_Action(_stOrder.Status, EnumDBAction.ORDER_CANCEL_BOUGHT);
                    }
                    break;
                case EnumDBAction.ORDER_MOVE_TO_OTHER_OFFICES:
                    enabled = Access.CheckAction(action);
                    if (_stOrder != null && _stOrder.OrganizationSellerId.Length > 0 && !_stOrder.IsSetCallsign
                        && !_stOrder.IsSetDriver) {
                        enabled = enabled && ListOrganization.IsSupervised(_stOrder.OrganizationSellerId);
                    }
                    break;
                case EnumDBAction.ORDER_BUY: {
                    if (_stOrder != null) {
                        var delay = _List_Orders.GetAdvanceOrderDelay(Global.OfficeId, ((int)_stOrder.ServiceType).ToString(), _stOrder) ?? new OfficeDelay();
                        // The same buy rule as the toolbar, including the current-row check.
                        enabled = _List_OrderAction.check_Action(_stOrder.Status, action) && dGV_Orders.CurrentRowId.Length > 0
                                  && _stOrder.TimeToBuy().AddMilliseconds(_stOrder.GoldDelay).AddSeconds(delay.OrderDelay) < Clock.DBDateTimeLast
                                  && !ListOrganization.SaleIsLocked(_stOrder.CityId, _stOrder.OrganizationSellerId);
                    } else {
                        enabled = false;
                    }
                }
                break;
                case EnumDBAction.ORDER_CANCEL:
                    // For an order in WAIT_REPEAT_BROADCAST_RETURN_TO_WARNING with no buyer and no
                    // seller, IsCashless selects cancel here and move-to-confirm below, so only
                    // one of the two can show.
                    enabled = _stOrder.Status == EnumOrderStatus.WAIT_REPEAT_BROADCAST_RETURN_TO_WARNING && _stOrder.OrganizationBuyerId.Length == 0
                              && _stOrder.OrganizationSellerId.Length == 0 && _stOrder.IsCashless
                              && Access.CheckAction(action);
                    break;
                case EnumDBAction.ORDER_MOVE_TO_CONFIRM:
                    enabled = _stOrder.Status == EnumOrderStatus.WAIT_REPEAT_BROADCAST_RETURN_TO_WARNING && _stOrder.OrganizationBuyerId.Length == 0
                              && _stOrder.OrganizationSellerId.Length == 0 && !_stOrder.IsCashless
                              && Access.CheckAction(action);
                    break;
                case EnumDBAction.ORDER_MOVE_TO_DISTRIBUTION:
                    enabled = (_stOrder.Status == EnumOrderStatus.WAIT_REPEAT_BROADCAST_RETURN_TO_WARNING ||
                               _stOrder.Status == EnumOrderStatus.WAIT_REPEAT_BROADCAST) &&
                              Access.CheckAction(action);
                    // Distribution needs buyer and seller to differ. Supervision is checked on the
                    // seller organization, or on the order's own organization when there is no
                    // seller.
                    enabled = enabled && _stOrder.OrganizationBuyerId != _stOrder.OrganizationSellerId;
                    enabled = enabled && ListOrganization.IsSupervised(
                        (_stOrder.OrganizationSellerId.Length == 0 ? _stOrder.OrganizationId : _stOrder.OrganizationSellerId),
                        true
                    );
                    break;
                case EnumDBAction.ORDER_UPLIST:
                    enabled = _stOrder.Status != EnumOrderStatus.None && _List_OrderAction.check_Action(_stOrder.Status, action);

                    // Moving up the list needs an existing buyer organization that is not IsAuto.
                    Organization buyer1 = ((ListBase<Organization>)ListOrganization.Get()).Find(_stOrder.OrganizationBuyerId);
                    enabled = enabled && buyer1 != null && !buyer1.IsAuto;
                    break;
                default:
                    enabled = _stOrder.Status != EnumOrderStatus.None && _List_OrderAction.check_Action(_stOrder.Status, action);
                    break;
                }
                if (_stOrder != null && _stOrder.ReadOnly) {
                    enabled = false;
                }
                // The result becomes true at the first visible item and never goes back to false.
                if (enabled && !rezult) {
                    rezult = true;
                }
                // Disallowed items are hidden rather than greyed.
                item.Visible = enabled;
            }
            return rezult;
        }

        /// <summary>
        /// Removes each row whose Tag2 differs from iHash, that is, each row not stamped by the
        /// current fill. The loop runs from the bottom so that RemoveAt never shifts rows not yet
        /// visited; with tags 7, 5, 7 and iHash 7, only index 1 goes.
        /// </summary>
        private void delete_OldRows(int iHash) {
            try {
                for (int i = dGV_Orders.RowCount - 1; i >= 0; i--) {
                    if ((int) ((EST_ObjectTag) dGV_Orders.Rows[i].Tag).Tag2 != iHash) {
                        //Принудительно отчищаем все ячейки класса Cell
                        for (int z = 0; z < dGV_Orders.Columns.Count; z++) {
                            // Cell values are disposed and cleared before the row goes; the exact
                            // type test leaves subclasses of Cell untouched.
                            if (dGV_Orders[z, i].Value != null && dGV_Orders[z, i].Value.GetType() == typeof (Cell)) {
                                ((Cell) dGV_Orders[z, i].Value).Dispose();
                                dGV_Orders[z, i].Value = null;
                            }
                        }
                        // In the Accepted, Sold and History lists the order is detached from the
                        // row tag before removal, which get_RowIndexByOrderId then treats as no
                        // match.
                        if (OrderListType == _ET_OrderListType.Accepted || OrderListType == _ET_OrderListType.Sold ||
                            OrderListType == _ET_OrderListType.History) {
                            if (dGV_Orders.Rows[i].Tag != null && ((EST_ObjectTag) dGV_Orders.Rows[i].Tag).Tag1 != null)
                                ((EST_ObjectTag) dGV_Orders.Rows[i].Tag).Tag1 = null;
                        }
                        DataGridViewRow dRow = dGV_Orders.Rows[i];
                        // The flag is raised around the removal so that the selection change
                        // caused by RemoveAt can be told apart from one made by the user.
                        _isAutomaticSelectionChanging = true;
                        dGV_Orders.Rows.RemoveAt(i);
                        dRow.Dispose();
                        _isAutomaticSelectionChanging = false;
                    }
                }
            }
            catch (Exception ex) {
                // The error is rethrown as a plain Exception that keeps only the method name and
                // the original message.
                throw new Exception("delete_OldRows " + ex.Message);
            }
        }

        // Public

        public void _Refresh() {
            // Sets the thread culture, then repaints through Control.Refresh, then reloads through
            // this class's Refresh, which hides the base method.
            CultureManager.SetCurrentThreadCulture();
            base.Refresh();
            Refresh();
        }
        public void Refresh() {
            Debug(5, "_Refresh dGV_Orders.InvokeRequired = " + dGV_Orders.InvokeRequired);
            // A call from a non-UI thread takes the asynchronous path; a call on the UI thread
            // reloads synchronously.
            if (dGV_Orders.InvokeRequired) {
                Refresh_Async();
            } else {
                Refresh_Sync();
            }
        }

        public void SetFocus() {
            this.Focus();
        }

        public event KeyEventHandler KeyDownEventHandler;

        /// <summary>
        /// Поиск реального положения в таблице изменяемого заказа.
        /// </summary>
        /// <param name="_sOrderId">ид заказа</param>
        /// <returns>причем 0 значит верхняя строчка таблицы</returns>
        private int get_RowIndexByOrderId(string _sOrderId) {
            // Linear scan from the top. It returns the first matching index, or -1 when no row
            // holds that order.
            for (int i = 0; i < dGV_Orders.RowCount; i++) {
                // A row whose Tag1 was nulled in delete_OldRows (being removed) is no order's row.
                if ((((EST_ObjectTag) dGV_Orders.Rows[i].Tag).Tag1 as Order)?.Id == _sOrderId) return i;
            }
            return -1;
        }

        public string get_CurrentOrderId() {
            // Needs at least one selected row whose Tag1 is an Order; with an empty selection,
            // SelectedRows[0] throws ArgumentOutOfRangeException.
            return ((Order)((EST_ObjectTag)dGV_Orders.SelectedRows[0].Tag).Tag1).Id;
        }
    }
}
