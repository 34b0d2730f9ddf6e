/*
 * Handles key presses on the orders grid and builds two of the grid's display cells. action_KeyUp
 * blocks re-entry through _isDoingAction, reads CurrentOrder once, and ignores every key for an
 * advance order whose purchase time has not yet passed. It then dispatches on the key: open the
 * context menu, call the client, operator, dispatcher or driver, run the default action, clear
 * flags or cancel, close, set a driver, set idle time or sell. OnEnter and OnLeave keep the
 * toolbar highlight, button state and selected-row painting in step with focus. The static
 * getCell_Service and getCell_Callsign build Cell objects with image or text, colours, blinking
 * and a numeric sort key packed from several order fields.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Gui;
using cyvadex.core.Interfaces;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using CYVADEX.App;
using CYVADEX.Core;
using CYVADEX.Core.Interfaces;
using CYVADEX.CYVADEXControls;
using CYVADEX.Forms;
using LocalizationStrings;
using CYVADEX.ESTControls;

namespace CYVADEX.UserControls
{
    // ==========================================================================================================================================================
    public partial class UC_OrdersList : UserControl, IUserControl, cyvadex.core.Interfaces.IRefreshObject
    {
        // -------------------------------------------------------------------------------------
        public bool action_KeyUp(KeyEventArgs _e)
        {
            // Re-entry guard. A second key-up can arrive while an earlier action is still running,
            // for example while a modal dialog from a previous key is open. In that case the
            // method returns false at once rather than starting a second action on the same order.
            if (_isDoingAction)
            {
                Debug(0, "UC_OrderList::action_KeyUp - exit (double action)");
                return false;
            }
            // An empty current row id means no order is selected. This returns before the flag is
            // set, so the flag can never be left set by this exit.
            if (dGV_Orders.CurrentRowId.Length == 0)
            {
                return false;
            }
            // The flag is set only after the cheap checks have passed. The finally block clears it
            // on every exit from the try, including the early returns inside it.
            _isDoingAction = true;

            try
            {
                // The order is read once, and that one instance is used by every key branch below.
                // A null order rejects the key before any key-specific work.
                var stOrder = CurrentOrder;
                if (stOrder == null)
                {
                    return false;
                }
                // For advance orders the unlock moment is TimeToBuy("") plus GoldDelay
                // milliseconds plus the office OrderDelay in seconds. Example: TimeToBuy 10:00:00,
                // GoldDelay 30000 and OrderDelay 120 give 10:02:30. While that moment is still
                // later than Clock.DBDateTimeLast, every key returns false.
                if (stOrder.Status == EnumOrderStatus.AcceptedAdvance) // Если заказ - это предварительный, то проверим время на возможность работы
                {
                    // When no office delay is found, a fresh OfficeDelay is used instead. This
                    // keeps the sum below from dereferencing null and adds whatever OrderDelay a
                    // new OfficeDelay carries.
                    var stOfficeDelay = _List_Orders.GetAdvanceOrderDelay(Global.OfficeId, ((int)stOrder.ServiceType).ToString(), stOrder)
                                        ??
                                        new OfficeDelay();
                    if (stOrder.TimeToBuy("").AddMilliseconds(stOrder.GoldDelay).AddSeconds(stOfficeDelay.OrderDelay) > Clock.DBDateTimeLast)
                    {
                        Debug(0, "UC_OrderList::action_KeyUp - exit (timeToBuy) " + stOrder.TimeToBuy(""));
                        return false;
                    }
                }

                // Keys that end in break fall through to the final return false even after acting.
                // Only the explicit returns in the Apps, F5, F6, Delete and F9 branches report
                // true.
                switch (_e.KeyCode)
                {
                    // ==========================================================================
                    case Keys.Apps:
                        // The menu is rebuilt on every Apps press and placed at column 2 of the
                        // first selected row. It is shown only when _set_CMenuState accepts the
                        // order taken from that row's tag. The key counts as handled even when no
                        // menu appears.
                        Init_CMenu();
                        if (dGV_Orders.SelectedRows.Count != 0)
                        {
                            Rectangle rect = dGV_Orders.GetCellDisplayRectangle(2, dGV_Orders.SelectedRows[0].Index, true);
                            if (_set_CMenuState((Order)((EST_ObjectTag)dGV_Orders.SelectedRows[0].Tag).Tag1))
                            {
                                _contextMenu.Show(dGV_Orders, rect.Location);
                            }
                        }

                        return true;

                    // ==========================================================================
                    case Keys.F1:
                        // F1 dials the client and does nothing for orders whose source is
                        // Eventcall.
                        if (stOrder.OrderSource != EnumOrderSource.Eventcall)
                        {
                            Debug(0, "UC_OrderList::action_KeyUp::prefix<" + stOrder.PhonePrefix + ">");

                            // The client number is converted through the phone pattern list using
                            // the order's city and organization. The matched pattern returned in
                            // ptrn is not used here.
                            string sPhone = stOrder.PhoneClient.Number;
                            PhoneNumberPattern ptrn;
                            sPhone = ListPhoneNumberPattern.convert_PatternToDB(sPhone, stOrder.CityId, stOrder.Organization, out ptrn);
                            // prefix from officecall 
                            string sPrefix = "";
                            string sOrgId = stOrder.OrganizationId; // организация заказа
                            // The office call's own prefix is the first candidate, but only when
                            // the office call belongs to the order's organization. This comparison
                            // runs before the empty-organization fallback below.
                            if (stOrder.OfficeCall != null && stOrder.OfficeCall.OrganizationId == sOrgId)
                            {
                                sPrefix = stOrder.OfficeCall.PhonePrefix;
                            }
                            // An order with no organization falls back to the current office's
                            // organization for all following lookups.
                            if (string.IsNullOrEmpty(sOrgId))
                            {
                                sOrgId = ListOffice.CurrentOffice.OrganizationId;
                            }
                                
                            // The prefix fallback chain, where the first non-empty value wins: the
                            // order organization's client prefix, then the office organization's
                            // client prefix, then the same two driver prefixes, then a supervised
                            // office call's prefix. Example: with no office call and an empty
                            // client prefix on the order organization, the office organization's
                            // client prefix is used and driver prefixes are never read.
                            if (string.IsNullOrEmpty(sPrefix))
                            {
                                var allowedOrganization = ListOrganization.GetAllowableOrganization(sOrgId);
                                if (allowedOrganization != null)
                                    sPrefix = allowedOrganization.ClientPhonePrefix;
                            }

                            // The inequality test skips repeating an identical lookup when the
                            // order's organization already is the office's organization.
                            if (string.IsNullOrEmpty(sPrefix) && sOrgId != ListOffice.CurrentOffice.OrganizationId)
                            {
                                var allowedOrganization = ListOrganization.GetAllowableOrganization(ListOffice.CurrentOffice.OrganizationId);
                                if (allowedOrganization != null)
                                    sPrefix = allowedOrganization.ClientPhonePrefix;
                            }


                            if (string.IsNullOrEmpty(sPrefix))
                            {
                                var allowedOrganization = ListOrganization.GetAllowableOrganization(sOrgId);
                                if (allowedOrganization != null)
                                    sPrefix = allowedOrganization.DriverPhonePrefix;
                            }

                            if (string.IsNullOrEmpty(sPrefix) && sOrgId != ListOffice.CurrentOffice.OrganizationId)
                            {
                                var allowedOrganization = ListOrganization.GetAllowableOrganization(ListOffice.CurrentOffice.OrganizationId);
                                if (allowedOrganization != null)
                                    sPrefix = allowedOrganization.DriverPhonePrefix;
                            }

                            // The last resort takes the office call prefix whenever the office
                            // call's organization is supervised, even when it differs from the
                            // order's organization.
                            if (string.IsNullOrEmpty(sPrefix) && stOrder.OfficeCall != null && ListOrganization.IsSupervised(stOrder.OfficeCall.OrganizationId))
                            {
                                sPrefix = stOrder.OfficeCall.PhonePrefix;
                            }

                            // The row is marked as modified and repainted so the grid shows it as
                            // being worked on during the call. The mark is removed again below
                            // when no follow-up dialog is opened.
                            dGV_Orders.ModifiedRowId = stOrder.Id;
                            dGV_Orders.InvalidateRow(dGV_Orders.CurrentCell.RowIndex);

                            Debug(0,
                                  "UC_OrderList::action_KeyUp::F1<" + dGV_Orders.CurrentRowId + ", " + stOrder.Id + ", " + sPrefix + ", " + sPhone + ">");

                            // The lock type depends on which action the status allows. ORDER_TAKE
                            // gives SET_PHONE, otherwise ORDER_CHANGE_ORDER gives SET_ACTION, and
                            // otherwise the lock is ACTION.
                            EnumOrderLockType LockType = EnumOrderLockType.None;
                            if (_List_OrderAction.check_Action(stOrder.Status, EnumDBAction.ORDER_TAKE)) // Новый заказ (из закрытого или отмененого)
                            {
                                LockType = EnumOrderLockType.SET_PHONE; // блокируем наборот телефона с поля клиента
                            }
                            else
                            {
                                LockType = (_List_OrderAction.check_Action(stOrder.Status, EnumDBAction.ORDER_CHANGE_ORDER) ? 
                                            EnumOrderLockType.SET_ACTION : EnumOrderLockType.ACTION); // блокируем наборот телефона с поля кого угодно
                            }

                            // Any lock still held by the phone line is stopped and dropped before
                            // a new one can be created. This way this path never leaves two lock
                            // objects running.
                            if (_T_GLOBAL.ucPhoneLine.Lock != null)
                            {
                                _T_GLOBAL.ucPhoneLine.Lock.Stop();     // перестраховка
                                _T_GLOBAL.ucPhoneLine.Lock = null;
                            }
                            // The warning is built only when some user holds the order. It
                            // consists of that user's full name and the action phrase, followed by
                            // the quoted lock description.
                            string sWarning = "";   // предупреждение о том, что заказ блокирован оператором
                            if (stOrder.LockUserId.Length > 0)
                            {
                                var stStaff = ListStaff.Get().Find(stOrder.LockUserId, true);
                                // The name is added only when the found staff record's Id equals
                                // LockUserId exactly. Lock types not listed in the switch add no
                                // description.
                                if (stStaff != null && stStaff.Id == stOrder.LockUserId)
                                    sWarning = stStaff.prpFullName + " " + CommonStrings.FMAIN_USER_ACTION + " ";

                                switch (stOrder.LockType)
                                {
                                    case cyvadex.core.Enums.EnumOrderLockType.ACTION:
                                        sWarning += '\'' + CommonStrings.FMAIN_USER_ACTION_CALL + '\'';
                                        break;
                                    case cyvadex.core.Enums.EnumOrderLockType.Changeing:
                                        sWarning += '\'' + CommonStrings.FMAIN_USER_ACTION_CHANGE_ORDER + '\'';
                                        break;
                                    case cyvadex.core.Enums.EnumOrderLockType.SetDriver:
                                        sWarning += '\'' + CommonStrings.FMAIN_USER_ACTION_SET_DRIVER + '\'';
                                        break;
                                    case cyvadex.core.Enums.EnumOrderLockType.SET_ACTION:
                                        sWarning += '\'' + CommonStrings.FMAIN_USER_ACTION_CALL + '\'';
                                        break;
                                    case cyvadex.core.Enums.EnumOrderLockType.SET_PHONE:
                                        sWarning += '\'' + CommonStrings.FMAIN_USER_ACTION_CALL + '\'';
                                        break;
                                    default:
                                        break;
                                }
                            }
                            // An unlocked order proceeds straight to the call. A locked one asks a
                            // Yes/No question with No as the default button and proceeds only on
                            // Yes.
                            if ((stOrder.LockUserId.Length == 0) ||
                                (DialogResult.Yes == MessageBox.Show(sWarning + ". " + CommonStrings.FMAIN_CHANGE_CONFIRM, CommonStrings.FMAIN_ORDER_LOCKED,
                                                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)))
                            {
                                // The lock is started before dialing so the order is marked as
                                // taken for the whole call. After dialing, the matching dialog is
                                // requested with MakeCall_DialogResult as its callback.
                                _T_GLOBAL.ucPhoneLine.Lock = new _ST_LockOrder(stOrder.Id, LockType);
                                _T_GLOBAL.ucPhoneLine.Lock.Start();

                                _T_GLOBAL.ucPhoneLine.action_MakeCall(sPhone, sPrefix);

                                // ORDER_TAKE is checked before ORDER_CHANGE_ORDER. A status that
                                // allows both therefore opens the take dialog.
                                if (_List_OrderAction.check_Action(stOrder.Status, EnumDBAction.ORDER_TAKE))
                                {
                                    _T_GLOBAL.ucPhoneLine.action_DialogResult(new _ST_Call_DialogResultArgs(stOrder, stOrder.PhoneClient.Number, false,
                                                                                                            EnumDBAction.ORDER_TAKE),
                                                                              MakeCall_DialogResult);
                                }
                                else if (_List_OrderAction.check_Action(stOrder.Status, EnumDBAction.ORDER_CHANGE_ORDER))
                                {
                                    _T_GLOBAL.ucPhoneLine.action_DialogResult(new _ST_Call_DialogResultArgs(stOrder, stOrder.PhoneClient.Number, false,
                                                                                                            EnumDBAction.ORDER_CHANGE_ORDER),
                                                                              MakeCall_DialogResult);
                                }
                                else
                                {
                                    // When the status allows neither action, only the call is
                                    // made. The modified mark is cleared and the row repainted.
                                    dGV_Orders.ModifiedRowId = "";
                                    dGV_Orders.InvalidateRow(dGV_Orders.CurrentCell.RowIndex);
                                }
                            }
                        }
                        break;
                    // ==========================================================================
                    case Keys.F2:
                        // F2, F3 and F4 reject any modifier combination and report the key as not
                        // handled.
                        if (_e.Alt || _e.Control || _e.Shift) return false;
                        // F2 dials the order's operator at UserPhoneNumber with no prefix. A blank
                        // or whitespace operator id does nothing, and an unknown id only logs a
                        // warning.
                        if (stOrder != null && stOrder.OperatorId.Trim().Length > 0)
                        {
                            var stStaff = ListStaff.Get().Find(stOrder.OperatorId, true);
                            if (stStaff == null)
                            {
                                _T_Log._SetLastAction(EnumLogType.Warn, "Operator not found.");
                                break;
                            }
                            if (!string.IsNullOrEmpty(stStaff.UserPhoneNumber))
                                _T_GLOBAL.ucPhoneLine.action_MakeCall(stStaff.UserPhoneNumber, "");
                        }
                        break;
                    // ==========================================================================
                    case Keys.F3:
                        if (_e.Alt || _e.Control || _e.Shift) return false;
                        // F3 follows the same steps as F2, using the dispatcher id and its own
                        // warning text.
                        if (stOrder != null && stOrder.DispatcherId.Trim().Length > 0)
                        {
                            var stStaff = ListStaff.Get().Find(stOrder.DispatcherId, true);
                            if (stStaff == null)
                            {
                                _T_Log._SetLastAction(EnumLogType.Warn, "Dispatcher not found");
                                break;
                            }
                            if (!string.IsNullOrEmpty(stStaff.UserPhoneNumber))
                                _T_GLOBAL.ucPhoneLine.action_MakeCall(stStaff.UserPhoneNumber, "");
                        }
                        break;
                    // ==========================================================================
                    case Keys.F4:
                        if (_e.Alt || _e.Control || _e.Shift) return false;
                        // F4 dials the driver. The chain goes from driver shift to driver id, then
                        // to that staff record's PhoneMobile, and nothing happens when the record
                        // or mobile number is missing.
                        if (stOrder != null && stOrder.DriverShiftId.Trim().Length > 0)
                        {
                            string sPrefix = "";
                            var sDriverId = ListDriverShift.get_DriverIdByDriverShiftId(stOrder.DriverShiftId);
                            var stStaff = ListStaff.Get().Find(sDriverId);
                            if (stStaff != null && !string.IsNullOrEmpty(stStaff.PhoneMobile))
                            {
                                // The driver's organization supplies the prefix only when it is
                                // supervised; otherwise the current office's organization is used.
                                // Since sPrefix starts empty, the first lookup always runs.
                                string sOrgId = stStaff.OrganizationId; // организация водителя
                                if (!ListOrganization.IsSupervised(sOrgId))
                                    sOrgId = ListOffice.CurrentOffice.OrganizationId;

                                if (string.IsNullOrEmpty(sPrefix))
                                {
                                    var allowedOrganization = ListOrganization.GetAllowableOrganization(sOrgId);
                                    if (allowedOrganization != null) sPrefix = allowedOrganization.DriverPhonePrefix;
                                }

                                // The office-organization lookup repeats only when sOrgId still
                                // differs from the office organization and no prefix was found.
                                if (string.IsNullOrEmpty(sPrefix) && sOrgId != ListOffice.CurrentOffice.OrganizationId)
                                {
                                    var allowedOrganization = ListOrganization.GetAllowableOrganization(ListOffice.CurrentOffice.OrganizationId);
                                    if (allowedOrganization != null) sPrefix = allowedOrganization.DriverPhonePrefix;
                                }
                                
                                
                                string sPhone = stStaff.PhoneMobile;
                                PhoneNumberPattern ptrn;
                                // The mobile number is converted with the driver organization's
                                // city. A driver without an organization passes a null city and
                                // null organization.
                                sPhone = ListPhoneNumberPattern.convert_PatternToDB(sPhone,
                                                                                    stStaff.Organization == null ? null : stStaff.Organization.CityId,
                                                                                    stStaff.Organization, out ptrn);
                                _T_GLOBAL.ucPhoneLine.action_MakeCall(sPhone, sPrefix);
                            }
                        }
                        break;
                    // ==========================================================================
                    case Keys.F5:
                        // F5 runs the default action for the order's status after four guards.
                        // Each guard applies only when the status is none of
                        // ORDERED_ACCEPTED_BY_AUTO, Accepted or ORDERED_BY_CORRIDOR, and a
                        // triggered guard shows a warning and stops without acting.
                        if (stOrder != null)
                        {
                            if (stOrder.ChangeFlag.IsSetFlag(_e_Flags.FLAG_BIT_ALARMTIME) &&
                                stOrder.Status != EnumOrderStatus.ORDERED_ACCEPTED_BY_AUTO &&
                                stOrder.Status != EnumOrderStatus.Accepted &&
                                stOrder.Status != EnumOrderStatus.ORDERED_BY_CORRIDOR)
                            {
                                MessageBox.Show(CommonStrings.ORDER_DEFAULT_ACTION_ERROR_1, ErrorList.Error_20102, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                break;
                            }
                            if (stOrder.ChangeFlag.IsSetFlag(_e_Flags.FLAG_BIT_RESERVE) &&
                                stOrder.Status != EnumOrderStatus.ORDERED_ACCEPTED_BY_AUTO &&
                                stOrder.Status != EnumOrderStatus.Accepted &&
                                stOrder.Status != EnumOrderStatus.ORDERED_BY_CORRIDOR)
                            {
                                MessageBox.Show(CommonStrings.ORDER_DEFAULT_ACTION_ERROR_2 + '\n' + CommonStrings.ORDER_DEFAULT_ACTION_ERROR_4,
                                                ErrorList.Error_20102, MessageBoxButtons.OK,
                                                MessageBoxIcon.Warning);
                                break;
                            }
                            if ((stOrder.ChangeFlag.IsSetFlag(_e_Flags.FLAG_BIT_COUNT_PHONE_GIVE_INFO) ||
                                 stOrder.ChangeFlag.IsSetFlag(_e_Flags.FLAG_BIT_COUNT_PHONE_TAKE_FaX)) &&
                                (stOrder.Status != EnumOrderStatus.ORDERED_ACCEPTED_BY_AUTO &&
                                 stOrder.Status != EnumOrderStatus.Accepted &&
                                 stOrder.Status != EnumOrderStatus.ORDERED_BY_CORRIDOR))
                            {
                                // The seller organization's name is looked up by
                                // OrganizationSellerId for the message. An unknown seller shows as
                                // empty quotes.
                                MessageBox.Show(CommonStrings.ORDER_DEFAULT_ACTION_ERROR_3 + " '" + (ListOrganization.Get().Find(stOrder.OrganizationSellerId) == null ? "" : ListOrganization.Get().Find(stOrder.OrganizationSellerId).Name) + "'." + "\r\n" + CommonStrings.ORDER_DEFAULT_ACTION_ERROR_4, 
                                                ErrorList.Error_20102, MessageBoxButtons.OK,
                                                MessageBoxIcon.Warning);
                                break;
                            }

                            // Any set flag whose whole value is not exactly FLAG_BIT_LONG_ORDER
                            // blocks the default action, and the message points the user to F6.
                            if (stOrder.ChangeFlag.IsSet && _e_Flags.FLAG_BIT_LONG_ORDER != stOrder.ChangeFlag.Value &&
                                stOrder.Status != EnumOrderStatus.ORDERED_ACCEPTED_BY_AUTO &&
                                stOrder.Status != EnumOrderStatus.Accepted &&
                                stOrder.Status != EnumOrderStatus.ORDERED_BY_CORRIDOR)
                            {
                                MessageBox.Show(ErrorList.Error_20229 + " [F6]", ErrorList.Error_20102, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                break;
                            }
                            // The default action comes from the order action list for the current
                            // status and is handed to make_Action.
                            make_Action(stOrder, _List_OrderAction.get_DefaultAction(stOrder.Status));
                            return true;
                        }
                        break;
                    // ==========================================================================
                    case Keys.F6:
                        // F6 acts only on orders whose flag value is not exactly
                        // FLAG_BIT_LONG_ORDER.
                        if (stOrder != null && _e_Flags.FLAG_BIT_LONG_ORDER != stOrder.ChangeFlag.Value)
                        {
                            // For any of these four flags, a user with ORDER_CANCEL access and a
                            // role id other than "3" or "9" may cancel or close the order. Every
                            // path inside that branch reports the key as handled.
                            if (stOrder.ChangeFlag.IsSetFlag(_e_Flags.FLAG_BIT_COUNT_PHONE_GIVE_INFO) ||
                                stOrder.ChangeFlag.IsSetFlag(_e_Flags.FLAG_BIT_COUNT_PHONE_TAKE_FaX) ||
                                stOrder.ChangeFlag.IsSetFlag(_e_Flags.FLAG_BIT_RESERVE) ||
                                stOrder.ChangeFlag.IsSetFlag(_e_Flags.FLAG_BIT_ALARMTIME))
                            {
                                if (Access.CheckAction(EnumDBAction.ORDER_CANCEL) && _T_ORACLE_CON.RoleId != "3" && _T_ORACLE_CON.RoleId != "9")
                                {
                                    // When this user is the recorded cancelling user, an
                                    // alarm-time order asks for confirmation and Yes closes it. A
                                    // No answer, or no alarm flag, cancels the order.
                                    if (stOrder.CancelOrderUserId == Global.UserId)
                                    {
                                        if (stOrder.ChangeFlag.IsSetFlag(_e_Flags.FLAG_BIT_ALARMTIME) &&
                                            DialogResult.Yes ==
                                            MessageBox.Show(CommonStrings.ORDER_CANCEL_WAIT_FORFEIT_CONFIRM,
                                                            DBActionAndStatus.DB_ACTION_ORDER_CLEAR_CHANGE_FLAG,
                                                            MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                                        {
                                            make_ActionOrderClose(stOrder);
                                        }
                                        else
                                        {
                                            make_ActionOrderCancel(stOrder);
                                        }
                                    }
                                    else
                                    {
                                        // Any other user sees FormOrderCancel2. Yes cancels, No
                                        // clears the cancel description when that right is held,
                                        // and any other dialog result changes nothing.
                                        var frmCancel = new FormOrderCancel2(stOrder);
                                        switch (frmCancel.ShowDialog())
                                        {
                                            case DialogResult.Yes:
                                                make_ActionOrderCancel(stOrder);
                                                break;
                                            case DialogResult.No:
                                                if (Access.CheckAction(EnumDBAction.ORDER_CLEAR_CANCEL_DESCRIPTION))
                                                {
                                                    make_ActionOrderClearCancelDescription(stOrder);
                                                }
                                                break;
                                        }
                                    }
                                    return true;
                                }
                                // Users without the cancel rights above may still clear the cancel
                                // description. This path also reports the key as handled.
                                if (Access.CheckAction(EnumDBAction.ORDER_CLEAR_CANCEL_DESCRIPTION))
                                {
                                    make_ActionOrderClearCancelDescription(stOrder);
                                    return true;
                                }
                            }
                            // This is the fallback for other flags, or when none of the rights
                            // above applied. It clears the change flag when permitted and reports
                            // the key as handled even when not permitted.
                            if (stOrder.ChangeFlag.IsSet)
                            {
                                if (Access.CheckAction(EnumDBAction.ORDER_CLEAR_CHANGE_FLAG))
                                {
                                    make_ActionOrderClearChangeFlag(stOrder);
                                }
                                return true;
                            }
                        }
                        break;
                    // ==========================================================================
                    case Keys.Delete:
                        if (stOrder != null)
                        {
                            // Delete cancels when the status allows it and the role id is neither
                            // "3" nor "9". Otherwise it sends a cancel signal when the status
                            // allows that, and it reports handled even when neither is possible.
                            if (_List_OrderAction.check_Action(stOrder.Status, EnumDBAction.ORDER_CANCEL) &&
                                _T_ORACLE_CON.RoleId != "3" && _T_ORACLE_CON.RoleId != "9")
                            {
                                make_ActionOrderCancel(stOrder);
                            }
                            else if (_List_OrderAction.check_Action(stOrder.Status, EnumDBAction.ORDER_CANCEL_SIGNAL))
                            {
                                make_ActionOrderCancelSignal(stOrder);
                            }
                            return true;
                        }
                        break;
                    // ==========================================================================
                    case Keys.F9:
                        if (stOrder != null)
                        {
                            // F9 closes the order with no status or permission check at this
                            // level.
                            make_ActionOrderClose(stOrder);
                            return true;
                        }
                        break;
                    // ==========================================================================
                    case Keys.Add:
                        if (stOrder != null)
                        {
                            // The + key on the numeric pad sets a driver when the status allows
                            // ORDER_SET_DRIVER; otherwise an access-denied message is shown.
                            if (_List_OrderAction.check_Action(stOrder.Status, EnumDBAction.ORDER_SET_DRIVER))
                            {
                                make_ActionOrderSetDriver(stOrder, EnumDBAction.ORDER_SET_DRIVER);
                            }
                            else if (_List_OrderAction.check_Action(stOrder.Status, EnumDBAction.ORDER_SET_DRIVER))
                            {
                                make_ActionOrderSetDriver(stOrder, EnumDBAction.ORDER_SET_DRIVER);
                            }
                            else
                            {
                                MessageBox.Show(CommonStrings.ACCESS_DENIED);
                            }
                        }
                        break;
                    // ==========================================================================
                    case Keys.End:
                        // Idle time can be set only from the two main order views (the driver-set and
                        // accepted lists, which show the state column it is typed into). In other list
                        // types, End does nothing.
                        switch (OrderListType)
                        {
                            case _ET_OrderListType.DriverAssign:
                            case _ET_OrderListType.Accepted:
                                if (stOrder != null)
                                {
                                    // Within the two allowed list types, the status must still
                                    // permit ORDER_SET_IDLE_TIME; otherwise an access-denied
                                    // message is shown.
                                    if (_List_OrderAction.check_Action(stOrder.Status, EnumDBAction.ORDER_SET_IDLE_TIME))
                                    {
                                        make_ActionOrderSetIdleTime(stOrder);
                                    }
                                    else
                                    {
                                        MessageBox.Show(CommonStrings.ACCESS_DENIED);
                                    }
                                }
                                break;
                        }
                        break;
                    // ==========================================================================
                    case Keys.Decimal:
                        if (stOrder != null)
                        {
                            // The numeric-pad decimal key sells the order when the status permits
                            // ORDER_SELL and otherwise shows access denied.
                            if (_List_OrderAction.check_Action(stOrder.Status, EnumDBAction.ORDER_SELL))
                            {
                                make_ActionOrderSell(stOrder);
                            }
                            else
                            {
                                MessageBox.Show(CommonStrings.ACCESS_DENIED);
                            }
                        }
                        break;
                }
            }
            finally
            {
                // Clearing here releases the re-entry guard on every exit from the try, including
                // returns and exceptions.
                _isDoingAction = false;
            }
            return false;
        }
        // -------------------------------------------------------------------------------------
        public _ST_OrderFilter _Filter
        {
            // _Filter exposes the stored order filter directly.
            get { return _orderFilter; }
            
            set
            {
                // The setter only stores the filter and logs it at debug level 5. It does not
                // reload or repaint the grid.
                _orderFilter = value;
                Debug(5, "SetFilter _orderFilter = " + _orderFilter);
            }
        }
        // =========================================================================================
        #region IRefreshObject
        // =========================================================================================
        // -------------------------------------------------------------------------------------
        public void _Clear()
        {
            // _Clear empties every grid row and resets both counters to null.
            dGV_Orders.Rows.Clear();
            CountClosedOrder = null;
            CountCanceledOrder = null;
        }
        // -------------------------------------------------------------------------------------
        #endregion
        // =========================================================================================
        #region Events
        // ==========================================================================================================
        protected override void OnEnter(EventArgs e)
        {
            // The base handler runs first, then the toolbar renderer is switched to its selected
            // look.
            base.OnEnter(e);
            ((_Renderer_ToolStrip)tS_Top.Renderer).Selected = true;
            // With no selection, or in the History list even with a selection, listeners receive
            // null. A selected row in the remaining-advance or temporary-drivers lists re-syncs
            // buttons, current row id, painting and listeners to that order. Other list types keep
            // their state.
            if (dGV_Orders.SelectedRows.Count == 0 || OrderListType == _ET_OrderListType.History)
            {
                OnEvSelectedChanged(null);
            }
            else if (OrderListType == _ET_OrderListType.REMAINED_ADVANCE_ORDERS || OrderListType == _ET_OrderListType.TEMPORARY_DRIVERS_ORDERS)
            {
                // Each row's Tag is an EST_ObjectTag whose Tag1 holds the Order; the Apps key
                // reads it the same way.
                var stOrder = (Order)((EST_ObjectTag)dGV_Orders.SelectedRows[0].Tag).Tag1;
                _set_ButtonsState(stOrder);
                dGV_Orders.CurrentRowId = stOrder.Id;
                dGV_Orders.InvalidateRow(dGV_Orders.SelectedRows[0].Index);
                OnEvSelectedChanged(stOrder);
            }
            // Focus is always returned to the grid so the key handling above receives the
            // following keys.
            dGV_Orders.Focus();
        }
        // ==========================================================================================================
        protected override void OnLeave(EventArgs e)
        {
            ((_Renderer_ToolStrip)tS_Top.Renderer).Selected = false;
            // Leaving clears the button state by passing null and repaints the selected row so its
            // highlight follows focus. The base handler runs last.
            if (dGV_Orders != null)
            {
                _set_ButtonsState(null);
                if (dGV_Orders.SelectedRows.Count > 0)
                {
                    dGV_Orders.InvalidateRow(dGV_Orders.SelectedRows[0].Index);
                }
            }
            base.OnLeave(e);
        }
        #endregion
        // =========================================================================================
        #region Common
        // ==========================================================================================================
        private static Cell getCell_Service(Order _stOrder, DateTime _dtNow, _ET_OrderListType _type)
        {
            // Builds the service column cell. The image shows either the lock action or the
            // service type, the alternate image marks a needed close, the background reflects
            // payment attributes, and the packed value drives sorting.
            var stCell = new Cell();
            stCell.DataType = EnumCellDataType.Image;

            // A lock icon is chosen only when both a lock user and a non-None lock type are
            // present. ACTION, SET_ACTION and SET_PHONE share the phone icon and call tooltip.
            if (_stOrder.LockUserId.Length > 0 && _stOrder.LockType != EnumOrderLockType.None)
            {
                switch (_stOrder.LockType)
                {
                    case cyvadex.core.Enums.EnumOrderLockType.ACTION:
                    {
                        stCell.Image = new CellImage
                        {
                            Id = "phone_call",
                            Image = _T_Options.order_action_phone_call
                        };
                        stCell.sToolTip = CommonStrings.FMAIN_USER_ACTION_CALL + "\r\n";
                        break;
                    }
                    case cyvadex.core.Enums.EnumOrderLockType.Changeing:
                    {
                        stCell.Image = new CellImage
                        {
                            Id = "edit_order_small",
                            Image = _T_Options.order_action_edit_order_small
                        };
                        stCell.sToolTip = CommonStrings.FMAIN_USER_ACTION_CHANGE_ORDER + "\r\n";
                        break;
                    }
                    case cyvadex.core.Enums.EnumOrderLockType.SetDriver:
                    {
                        stCell.Image = new CellImage
                        {
                            Id = "set_driver",
                            Image = _T_Options.order_action_set_driver
                        };
                        stCell.sToolTip = CommonStrings.FMAIN_USER_ACTION_SET_DRIVER + "\r\n";
                        break;
                    }
                    case cyvadex.core.Enums.EnumOrderLockType.SET_ACTION:
                    {
                        stCell.Image = new CellImage
                        {
                            Id = "phone_call",
                            Image = _T_Options.order_action_phone_call
                        };
                        stCell.sToolTip = CommonStrings.FMAIN_USER_ACTION_CALL + "\r\n";
                        break;
                    }
                    case cyvadex.core.Enums.EnumOrderLockType.SET_PHONE:
                    {
                        stCell.Image = new CellImage
                        {
                            Id = "phone_call",
                            Image = _T_Options.order_action_phone_call
                        };
                        stCell.sToolTip = CommonStrings.FMAIN_USER_ACTION_CALL + "\r\n";
                        break;
                    }
                    default:
                    {
                        // Lock types outside the listed cases fall back to the service image and
                        // get no action line in the tooltip.
                        var stCellImage = _T_Options.get_ServiceImage(_stOrder.ServiceImageType);
                        stCell.Image = stCellImage;
                        break;
                    }
                }
                // The lock holder's full name is appended after the action line, but only when the
                // found record's Id matches LockUserId exactly.
                var stStaff = ListStaff.Get().Find(_stOrder.LockUserId);
                if (stStaff != null && stStaff.Id == _stOrder.LockUserId)
                    stCell.sToolTip += stStaff.prpFullName;
            }
            else
            {
                var stCellImage = _T_Options.get_ServiceImage(_stOrder.ServiceImageType);
                stCell.Image = stCellImage;
            }

            // With FLAG_BIT_CLOSED set, the alternate image is the close icon and the cell blinks
            // over a white alternate background. Otherwise the alternate image equals the main
            // image.
            if (_stOrder.ChangeFlag.IsSetFlag(_e_Flags.FLAG_BIT_CLOSED)) // если требуеться закрытие заказа
            {
                stCell.ImageAlt = new CellImage
                {
                    Id = "Close",
                    Image = CellContent.order_status_close
                };
                stCell.bBlink = true;
                stCell.backColorAlt = Color.White;
            }
            else
            {
                stCell.ImageAlt = stCell.Image;
            }
            // The background colour is derived from four order properties: cashless, intercity,
            // bad story and women-only.
            stCell.backColor = _T_Options.get_ServicePayType_BackColor(_stOrder.IsCashless,
                                                                       _stOrder.IsInterCity,
                                                                       _stOrder.IsBadStory,
                                                                       _stOrder.OnlyWoman);
            stCell.tfFlag = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
            // The sort key packs fields by decimal position: parent service type times 1e10,
            // service type times 1e8, advance flag times 1e7, plus seconds. Example: parent 2,
            // type 3, advance, 125 s gives 20,000,000,000 + 300,000,000 + 10,000,000 + 125 =
            // 20,310,000,125.
            stCell.iSortValue = Convert.ToInt64(_stOrder.ServiceParentType) * (long)1E10;
            stCell.iSortValue += Convert.ToInt64(_stOrder.ServiceType) * (long)1E8;
            stCell.iSortValue += Convert.ToInt64(_stOrder.IsAdvance) * (long)1E7;
            // History sorts by seconds elapsed since the last status change. The other lists use
            // the order's remaining time at _dtNow.
            if (_type == _ET_OrderListType.History)
            {
                stCell.iSortValue += Convert.ToInt64(_dtNow.Subtract(_stOrder.DateOfStatusLastChange).TotalSeconds);
            }
            else
            {
                stCell.iSortValue += Convert.ToInt64(_stOrder.GetRemainderTime(_dtNow).TotalSeconds);
            }
            return stCell;
        }
        // ==========================================================================================================
        private static Cell getCell_Callsign(Order _stOrder, DateTime _dtNow, _ET_OrderListType _type)
        {
            // Builds the callsign column cell: text and tooltip, a foreground and background
            // colour scheme based on which organization sold the order, blinking for pending flags
            // or alarm, and a packed sort value.
            var stCell = new Cell {DataType = EnumCellDataType.Text};

            try
            {
                // For an order bought by an unsupervised organization, that organization's
                // callsign and name are shown; the text stays unset when the organization is not
                // found. Otherwise the order's own callsign name is shown.
                if (!string.IsNullOrEmpty(_stOrder.OrganizationBuyerId) && !ListOrganization.IsSupervised(_stOrder.OrganizationBuyerId))
                {
                    var o = ListOrganization.Get().Find(_stOrder.OrganizationBuyerId);
                    if (o != null)
                    {
                        stCell.sText = o.Callsign;
                        stCell.sToolTip = o.Name;
                    }
                }
                else
                {
                    stCell.sText = _stOrder.CallsignName;
                }
                // The sort key is the numeric callsign times 1e15, plus seconds times 1e8, plus
                // the numeric order id. Example: callsign "12", 60 s and id "345" give
                // 12,000,006,000,000,345. Text that Convert.ToInt64 cannot parse throws and is
                // caught below.
                stCell.iSortValue = stCell.sText.Trim().Length > 0 ? Convert.ToInt64(stCell.sText) * (long)1E15 : 0;
                if (_type == _ET_OrderListType.History)
                {
                    stCell.iSortValue += Convert.ToInt64(_dtNow.Subtract(_stOrder.DateOfStatusLastChange).TotalSeconds) * (long)1E8 + Convert.ToInt64(_stOrder.Id);
                }
                else
                {
                    stCell.iSortValue += Convert.ToInt64(_stOrder.GetRemainderTime(_dtNow).TotalSeconds) * (long)1E8 + Convert.ToInt64(_stOrder.Id);
                }
            }
            catch (Exception eXc)
            {
                // A failure in this block is logged with the serialized order, and colouring below
                // still runs on whatever the cell holds.
                _T_Log._MessageError("UC_OrderList::getCell_Callsign::<" + eXc.Message + ">\r\n" + ((BaseObject)_stOrder).Serialize());
            }

            //                                ордер уже закрыт                           или        наш ордер        или  продали другой организации    или продали нашей, но не мы
            if (_stOrder.ReadOnly || string.IsNullOrEmpty(_stOrder.OrganizationSellerId) || _stOrder.OrganizationSellerId == _stOrder.OrganizationId ||
               _stOrder.OrganizationSellerId == ListOffice.CurrentOffice.OrganizationId && ! ListOrganization.IsSupervised(_stOrder.OrganizationId))
            {
                // This branch is the order's own or releasable case, as the comment above spells
                // out. Auto-accepted orders get a green background and all others white.
                stCell.backColor = _stOrder.Status == EnumOrderStatus.ORDERED_ACCEPTED_BY_AUTO ? _ST_OL_Color.Green : Color.White;
            }
            else
            {   // не наш!
                // если ещё не ушел (ещё не отпущен)
                if (!_stOrder.IsSetCallsign && !_stOrder.IsSetDriver)
                {
                    // An order sold elsewhere always gets green text. It gets a yellow background
                    // only until a callsign or driver is set.
                    stCell.backColor = Color.Yellow;            //                                  желтый 
                }
                stCell.foreColor = Color.Green;                 // отправлен другой организации   зелёные цифры
            }

            // если ещё не ушел (ещё не отпущен) или уже поставлен (отпущен)
            if (_stOrder.IsSetCallsign || _stOrder.IsSetDriver)
            {
                // Once a callsign or driver is set, any set flag other than FLAG_B_CLOSE makes the
                // cell blink with red as its alternate colour.
                if (_stOrder.ChangeFlag.IsSet && !_stOrder.ChangeFlag.IsSetFlag(_e_Flags.FLAG_B_CLOSE)) // что-то ещё требуеться
                {
                    stCell.bBlink = true;               // меняем фоны местами с морганием    (цвет подходит из следующего if-а)
                    stCell.backColorAlt = Color.Red;
                }
            }

            // если ещё не ушел (ещё не отпущен) или уже поставлен (отпущен)
            if ((_stOrder.IsSetCallsign || _stOrder.IsSetDriver))
            {
                // Once a callsign or driver is set, the background chosen earlier is always
                // replaced. The PDA-derived colour is yellow for ORDERED, ODRERED_TAKEN and
                // WAITED, and white for any other state.
                Color stColorPDAStatus = Color.White;       // ЦВЕТ ФОНА СОСТОЯНИЯ ЗАКАЗА

                switch (_stOrder.PDAStatus)
                {
                    case EnumOrderPDAStatus.ORDERED:        //                                  желтый
                    case EnumOrderPDAStatus.ODRERED_TAKEN:  //                                  желтый         
                    case EnumOrderPDAStatus.WAITED:
                        stColorPDAStatus = Color.Yellow;
                        break;
                }

                // When blinking, red moves into the main background and the PDA colour becomes the
                // alternate. Example: a flagged order in WAITED alternates between red and yellow.
                if (stCell.bBlink)                          // если требуется мигание (мигает на основе:  "если ещё не ушел" - меняем фоны местами с морганием)
                {
                    stCell.backColor = stCell.backColorAlt; 
                    stCell.backColorAlt = stColorPDAStatus;
                }
                else                                        //                                             
                {
                    stCell.backColor = stColorPDAStatus;    // статус заказа
                    stCell.backColorAlt = stColorPDAStatus;
                }
            }

            stCell.tfFlag = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;

            // ALARM always forces blinking and sets only the alternate colour, keeping whichever
            // main background the steps above chose. The 3-minute test uses the time elapsed since
            // the last status change at _dtNow.
            if (_stOrder.Status == EnumOrderStatus.ALARM)   // если он в состоянии ТРЕВОГА
            {
                // если водитель на бирже и время ожидания не более 3-х минут
                if (_List_UserShift.IsCurrentOrNoActive(_stOrder) && _stOrder.GetTimeFromLastStatus(_dtNow).TotalMinutes <= 3)
                {
                    stCell.bBlink = true;
                    stCell.backColorAlt = Color.Red;                        // меняем цвет с морганием           рыжий
                }
                else                                                        // отправлен исходящий заказ или      розовый
                {                                                           // водитель не на бирже               розовый
                    stCell.bBlink = true;
                    stCell.backColorAlt = Color.Magenta;
                }
            }

            return stCell;
        }
        #endregion
    }

}
