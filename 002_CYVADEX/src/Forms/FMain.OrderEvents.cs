/*
 * Event handlers of the main dispatcher form. They react to the order lists, the top info panel
 * (ucTopInfo), the order-take panel (ucOrderTake), toolbar and menu items, and two update timers.
 * Pressing Home on a list takes an edit lock on the selected order and switches the form into edit
 * mode, asking first if another user holds a lock. Enter and Leave track the current and last
 * active list. Selection changes load a clone of the order into ucTopInfo. Property-change flags
 * are passed between ucTopInfo and ucOrderTake depending on Mode. The update timers start a
 * version-check thread and count down before launching the updater.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using System.Threading;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Diagnostics;
using SysaZa;
using cyvadex.core.Utils;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using cyvadex.core.Events;
using cyvadex.core.Commands;
using CYVADEX.App;
using CYVADEX.Core;
using CYVADEX.CYVADEX_MAP_Dispatcher;
using CYVADEX.ESTControls;
using CYVADEX.UserControls;
using CYVADEX.Forms;
using DevComponents.DotNetBar;
using LocalizationStrings;

namespace CYVADEX.Forms
{
    public partial class FMain : Form
    {
        // Клавиатурный доступ к спискам       
        public void ucOrder_KeyUp(object sender, KeyEventArgs e)
        {

            // The sender must be a UC_OrdersList; any other sender throws InvalidCastException
            // here.
            UC_OrdersList ucOrder = (UC_OrdersList)sender;
            if (e.KeyCode == Keys.Home)
            {
                // Checking and replacing ucOrderTake.Lock happens under _takeeditorderslock, so
                // code that locks the same object cannot interleave with it. The confirmation
                // dialog below is also shown while the lock is held.
                lock (_takeeditorderslock)
                {

                    // The exact type comparison means subclasses of Order are not opened this way.
                    if (ucOrder.CurrentOrder != null && ucOrder.CurrentOrder.GetType() == typeof (cyvadex.core.Data.Order))
                    {

                        // Orders in a LastByPhoneId list and orders that come from a route are
                        // never opened for editing by this key.
                        if (ucOrder.OrderListType != _ET_OrderListType.LastByPhoneId && (ucOrder.CurrentOrder.OrderSource != EnumOrderSource.FromRoute))
                        {
                                // Any lock the order-take panel still holds is stopped and dropped
                                // first, so the panel holds at most one order lock at a time.
                                if (ucOrderTake.Lock != null)
                                {
                                    ucOrderTake.Lock.Stop();
                                    ucOrderTake.Lock = null;
                                }

                                // The message is built only when another user's lock id is
                                // present; with an empty LockUserId no dialog is shown.
                                var msg = "";
                                if (ucOrder.CurrentOrder.LockUserId.Length != 0)
                                {
                                    // The user's full name is added only when the staff entry is
                                    // found and its Id matches exactly; otherwise the message
                                    // starts with the action text alone.
                                    var q = ListStaff.Get().Find(ucOrder.CurrentOrder.LockUserId);
                                    if ((q!=null) && (q.Id == ucOrder.CurrentOrder.LockUserId))
                                    {
                                        msg = q.prpFullName + " " + CommonStrings.FMAIN_USER_ACTION + " ";
                                    }
                                    // Lock types not listed add no action text, so the message can
                                    // be just the name prefix.
                                    switch (ucOrder.CurrentOrder.LockType)
                                    {
                                        case EnumOrderLockType.Changeing:
                                            msg += "'"+CommonStrings.FMAIN_USER_ACTION_CHANGE_ORDER+"'";
                                            break;
                                        case EnumOrderLockType.SetDriver:
                                            msg += "'"+CommonStrings.FMAIN_USER_ACTION_SET_DRIVER+"'";
                                            break;
                                        case EnumOrderLockType.Call_SetDriver:
                                        case EnumOrderLockType.Call_DriverArrive:
                                        case EnumOrderLockType.Call_IdleTime:
                                            msg += "'"+CommonStrings.FMAIN_USER_ACTION_CALL+"'";
                                            break;
                                    }
                                }
                                // Short-circuit: an unlocked order opens at once, while a locked
                                // one needs an explicit Yes. Button2 (No) is the default, so
                                // pressing Enter declines.
                                if (ucOrder.CurrentOrder.LockUserId.Length == 0 || (DialogResult.Yes == MessageBox.Show(msg + ". " + CommonStrings.FMAIN_CHANGE_CONFIRM,
                                                          CommonStrings.FMAIN_ORDER_LOCKED,
                                                          MessageBoxButtons.YesNo,
                                                          MessageBoxIcon.Question,
                                                          MessageBoxDefaultButton.Button2)))
                                {
                                    // Closed and cancelled orders still open in edit mode, but no
                                    // lock is taken for them.
                                    if ((ucOrder.CurrentOrder.Status != EnumOrderStatus.Close) && (ucOrder.CurrentOrder.Status != EnumOrderStatus.Cancel))
                                    {
                                        ucOrderTake.Lock = new _ST_LockOrder(ucOrder.CurrentOrder.Id, EnumOrderLockType.Changeing);
                                        ucOrderTake.Lock.Start();
                                    }
                                    // Marking the key as handled stops the list from also treating
                                    // Home as a move to its first row.
                                    SetMode(_ET_MainFormMode.EditOrder, ucOrder.CurrentOrder);
                                    e.Handled = true;
                                }
                        }
                    }
                }
            }
        }

        //
        void ucOrder_Enter(object sender, EventArgs e)
        {

            // Leave marks the modified row of the list being left; entering any list clears that
            // mark again.
            if (ucLastActiveOrderList != null)
            {
                ucLastActiveOrderList.unselect_ModifiedRow();
            }

            ucCurrentOrderList = (UC_OrdersList) sender;

            // закрываю доп.список заказов, если перешёл в нормальный список
            // (a panel's own list entering does not close that panel)
            if (ucCurrentOrderList.DbObjectType != EnumDBObjectType.Order && ucCurrentOrderList.DbObjectType != EnumDBObjectType.None)
            {

                // Docked panels are closed only for lists whose object type is neither Order nor
                // None. A panel is kept open when the entered list is one of its own children.
                var vFilter = (UC_UserControlPW) oDockManager.Get(ET_Align.Right);
                if (vFilter.Visible && !vFilter.Contains(ucCurrentOrderList))
                {
                    vFilter._Close(sender, e);
                }
                var vBottom = (UC_UserControlPW) oDockManager.Get(ET_Align.Bottom);
                if (vBottom.Visible && !vBottom.Contains(ucCurrentOrderList))
                {
                    vBottom._Close(sender, e);
                }
            }

        }

        //
        void ucOrder_Leave(object sender, EventArgs e)
        {
            // Paired with ucOrder_Enter: focus leaving a list clears the current list and
            // remembers this one so its mark can be removed on the next Enter.
            ucCurrentOrderList = null;

            ucLastActiveOrderList = (UC_OrdersList) sender;
            ucLastActiveOrderList.select_ModifiedRow();

        }
        //
        void ucOrder_Filter_Enter(object sender, EventArgs e)
        {
            ucOrder_Filter.unselect_ModifiedRow();
            ucCurrentOrderList = (UC_OrdersList) sender;

            // Unlike ucOrder_Enter, entering the filter list closes both docked panels whenever
            // they are visible, with no check on where the list lives.
            var vFilter = (UC_UserControlPW) oDockManager.Get(ET_Align.Right);
            if (vFilter.Visible)
            {
                vFilter._Close(sender, e);
            }
            var vBottom = (UC_UserControlPW) oDockManager.Get(ET_Align.Bottom);
            if (vBottom.Visible)
            {
                vBottom._Close(sender, e);
            }
        }
        //
        void ucOrder_Filter_Leave(object sender, EventArgs e)
        {
            // Restores the modified-row mark on the filter list when focus leaves, mirroring
            // ucOrder_Filter_Enter.
            ucOrder_Filter.select_ModifiedRow();
        }
                

        public void ucOrder_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only left-button double-clicks are handled.
            if (e.Button != MouseButtons.Left)
                return;
            // Only the filter list reacts, and CurrentOrder is read without a null check. A
            // double-click on an open order returns the form to order view with an OK result;
            // closed or cancelled orders do nothing.
            if ((sender == ucOrder_Filter) && (ucOrder_Filter.CurrentOrder.Status != EnumOrderStatus.Cancel) && (ucOrder_Filter.CurrentOrder.Status != EnumOrderStatus.Close))
            {
                    SetMode(_ET_MainFormMode.ViewOrders, DialogResult.OK);
                    return;
            }
        }
        //
        public void ucOrder_SelectedChanged(object sender, Order _stOrder)
        {
            // Any exception in the selection update is logged and swallowed, so one failing order
            // does not break list navigation.
            try
            {
                Debug(3, "ucOrder_SelectedChanged");

                // While the callsign box has focus, selection changes are ignored so the text
                // being typed is not replaced.
                if (ucTopInfo.CYVADEX_tb_Callsign.Focused)
                {
                    return;
                }

                // Reference comparison: reselecting the same object does nothing, but an equal
                // order held in a different object reloads the panel.
                if (ucTopInfo.get_Order() == _stOrder)
                    return;

                // The panel gets a clone, so edits there do not change the object held by the
                // list. A null selection clears the panel.
                ucTopInfo.Init(_ET_MainFormMode.ViewOrders, _stOrder == null ? null : _stOrder.Clone());
                if (_stOrder != null)
                {
                    bool bIsFromOrTo = false; 
                    // Messages for this order are fetched with the current user as both sender and
                    // receiver filter. The loop looks only for one addressed to this user, and the
                    // first match is enough.
                    var msgList = ListMessage.FindAll(_stOrder.Id, "", Global.UserId, Global.UserId, EnumMessageStatus.All);
                    foreach (var msg in msgList)
                    {
                        if (msg.UserToId == Global.UserId)
                        {
                            bIsFromOrTo = true;
                            break;
                        }
                    }
                    if (bIsFromOrTo)
                    {
                        // The driver is found through the order's driver shift. If none is found
                        // the title loses its callsign prefix and reads just "from => to".
                        var objDriver = ListStaff.Get().Find(ListDriverShift.get_DriverIdByDriverShiftId(_stOrder.DriverShiftId));
                        var f = new FormMessageList(
                            (objDriver == null ? "" : objDriver.prpCallsignNameFull + ", ") +
                            _stOrder.AddressFrom.get_AddressFrendly_prefix(ListOffice.CurrentOffice.Organization.SettlementId)+" => "+
                            _stOrder.AddressTo.get_AddressFrendly_prefix(ListOffice.CurrentOffice.Organization.SettlementId),
                              _stOrder.Id,
                              "",
                              "");
                        // The modal dialog blocks this handler until it is closed, so the debug
                        // form below is updated afterwards.
                        f.ShowDialog(this);
                    }
                }
                if (_stOrder != null)
                {
                    // The debug form is created once and reused; each selected order only
                    // reinitialises it.
                    if (formDebug == null)
                    {
                        formDebug = new CYVADEX.Forms.FormDebug();
                    }
                    formDebug.Init(_stOrder.Id);
                }
            }
            catch (Exception e)
            {
                Global.Logger.MessageException(EnumLogType.Error, e);
                return;
            }
        }
        //
        public void ucObject_SelectedChanged(object sender, ObjectEventArgs _arg)
        {
            Debug(2, "ucOrder_SelectedChanged");

            if (ucTopInfo.CYVADEX_tb_Callsign.Focused)
            {
                return;
            }

            // A missing argument or object clears the top panel rather than leaving stale data
            // there.
            if (_arg == null || _arg.obj == null)
            {
                ucTopInfo.Init(_ET_MainFormMode.ViewOrders, (Order)null);
                return;
            }

            // Exact type checks: orders go through the order handler, Staff shows driver info, and
            // any other type is ignored.
            if (_arg.obj.GetType() == typeof (Order))
            {
                ucOrder_SelectedChanged(sender, (Order)_arg.obj);
            }
            else if (_arg.obj.GetType() == typeof(Staff))
            {
                var objInfo = (Staff)_arg.obj;
                // The right-hand tab is switched before the refresh, so the driver's data appears
                // on the page being shown.
                ucTopInfo.RightSelectedTab = UserControls._ET_OrderInfoPageType_Right.DriverInfo;
                ucTopInfo.RefreshDriverInfo(objInfo.Id, false);
            }
        }
        //
        void ucOrder_evOrderExecuted(object sender, Order _stOrder)
        {
            // The working list is refreshed before selecting, so an order that has just started
            // executing can be found. Focus moves only if the order is present.
            ucOrder_Working.Refresh();
            if (ucOrder_Working.selectOrderById(_stOrder.Id))
            {
                ucOrder_Working.Focus();
            }
        }
        //
        private void tSB_PhoneOn_Click(object sender, EventArgs e)
        {
            try
            {
                _T_Log._MessageDebug(1, "FMain::tSB_PhoneOn_Click() begin done");
                // Demo mode returns at once, but the finally block still runs and docks any
                // existing phone line control.
                if (Settings.DemoMode == 1)
                {
                    return;
                }
                // The phone starts only when PHONE_ENABLED is an integer parameter equal to 1; any
                // other type or value logs an error instead.
                var vPhoneUse = _T_Config.Get("PHONE_ENABLED");
                _T_Log._MessageDebug(1, "FMain::tSB_PhoneOn_Click() _T_Config.Get done");
                if (vPhoneUse.ParameterType == _ET_ConfigParamType.Integer && vPhoneUse.ValueInteger == 1)
                {
                    _T_Log._MessageDebug(1, "FMain::tSB_PhoneOn_Click() tSB_PhoneOn.Enabled = false done");
                    Cursor.Current = Cursors.WaitCursor;
                    // Both outcomes dock the global phone line control into pList_Phone when it
                    // exists. Only a successful Init_Phone sets up driver-call display and the
                    // call delay.
                    if (!Init_Phone())
                    {
                        _T_Log._MessageDebug(1, "FMain::tSB_PhoneOn_Click() tSB_PhoneOn.Enabled = true done");
                        ucPhoneLine = _T_GLOBAL.ucPhoneLine;
                        if (ucPhoneLine != null)
                        {
                            ucPhoneLine.Parent = pList_Phone;
                            ucPhoneLine.Dock = DockStyle.Fill;

                        }
                    }
                    else
                    {
                        ucPhoneLine = _T_GLOBAL.ucPhoneLine;
                        if (ucPhoneLine != null)
                        {
                            ucPhoneLine.Parent = pList_Phone;
                            ucPhoneLine.Dock = DockStyle.Fill;
                        
                              bool bAcceptCallsFromDriver = false;
                            // Only dispatcher and assistant dispatcher roles see calls from
                            // drivers; if the role is not found, these calls are hidden.
                            var userRole = ListRole.Find(_T_ORACLE_CON.RoleId);
                            if (userRole != null)
                            {
                                if (userRole.prpIsDispatcher || userRole.prpIsAssistantDispatcher)
                                {
                                    bAcceptCallsFromDriver = true;
                                }
                            }
                            if (bAcceptCallsFromDriver)
                                CYVADEX.App._T_Log._MessageDebug(1, "FMain::Init <accept calls from drivers>");
                            else
                                CYVADEX.App._T_Log._MessageDebug(1, "FMain::Init <don't accept calls from drivers>");

                            ucPhoneLine.IsShowCallsFromDriver = bAcceptCallsFromDriver;

                            // The delay is set only for this organization id: 4 for the one user
                            // id compared here and 0 for anyone else. Other organizations keep the
                            // control's current value. Both ids are compared as strings.
                            if (ListOffice.CurrentOffice.OrganizationId == "47")
                            {
                                var shiftInfo = _List_UserShift.getByUserId(Global.UserId);
                                ucPhoneLine.DelayShowCall = shiftInfo != null && shiftInfo.UserId == "11485" ? 4 : 0;
                            }
                        }
                    }
                    Cursor.Current = Cursors.Default;
                }
                else
                {
                    _T_Log._MessageError(CommonStrings.FMAIN_INIT_IP_PHONE + " [" + CommonStrings.FMAIN_ERROR_INIT_IP_PHONE_5 + "]");
                }
                _T_Log._MessageDebug(1, "FMain::tSB_PhoneOn_Click() end done");
            }
            finally
            {
                // Whenever no phone object exists after the attempt, including demo mode and
                // exceptions, the line control is still placed in the phone panel if one is
                // available.
                if (_T_GLOBAL.phone == null)
                {
                    _T_GLOBAL.phone = null;
                    if (ucPhoneLine == null)
                    {
                        ucPhoneLine = _T_GLOBAL.ucPhoneLine;
                    }
                    if (ucPhoneLine != null)
                    {
                        ucPhoneLine.Parent = pList_Phone;
                        ucPhoneLine.Dock = DockStyle.Fill;
                    }
                }
            }
        }
        private void tSB_MapESTShow_Click(object sender, EventArgs e)
        {
            try
            {
                // The flag flips on each click: true brings up the map form, false switches to GPS
                // navigation and then hides the map.
                bIsActivateSelneRio = ! bIsActivateSelneRio;
                if (bIsActivateSelneRio)
                {
                    CESTMapInterface.ActivateFormMap();
                }
                else
                {
                    CESTMapInterface.ActivateGPSNavigations();
                    CESTMapInterface.Hide();
                }
            }
            catch (Exception oEx)
            {
                // Exceptions are reduced to their message in the log and are not rethrown.
                _T_Log._MessageError("FMain::tSB_MapESTShow_Click::" + oEx.Message);
            }

        }
        private void tSB_Map2GISShow_Click(object sender, EventArgs e)
        {
            try
            {
                // Only a value of exactly 1 counts as active. Any other value is treated as
                // disabled and becomes 1, and the icon and tooltip are set to match the new state.
                if (1 == _T_Config.Get("MAP_INTERACTIVE_USE").ValueInteger)
                {//2GIS active -> 2GIS disable 
                    _T_Config.Get("MAP_INTERACTIVE_USE").Value = 0;
                    tSB_Map2GISShow.Image = Properties.Resources.mtp2_2gis_disabled;
                    tSB_Map2GISShow.ToolTipText = CommonStrings.FMAIN_2GIS_ACTIVATE;
                }
                else
                {//2GIS disable -> 2GIS active
                    _T_Config.Get("MAP_INTERACTIVE_USE").Value = 1;
                    tSB_Map2GISShow.Image = Properties.Resources.mtp2_2gis;
                    tSB_Map2GISShow.ToolTipText = CommonStrings.FMAIN_2GIS_DEACTIVATE;
                }
            }
            catch (Exception oEx)
            {
                _T_Log._MessageError("FMain::tSB_Map2GISShow_Click::" + oEx.Message);
            }

        }
        //
        void tSMI_ActionCost_Click(object sender, EventArgs e)
        {
            Debug(2, "exec: tSB_ConfigValue_Click");
            // A visible instance is reused. A hidden one is disposed and replaced, because a
            // closed form cannot be shown again. Either way the form is shown and brought to the
            // front.
            if (formConfigValue == null)
            {
                formConfigValue = new FormConfigValue();
            }
            else if (!formConfigValue.Visible)
            {
                formConfigValue.Dispose();
                formConfigValue = new FormConfigValue();
            }
            formConfigValue.Show();
            formConfigValue.BringToFront();
        }
        //
        void tSMI_Config_Click(object sender, EventArgs e)
        {
            Debug(2, "exec: tSB_ConfigValue_Click");
            // Same reuse-or-recreate pattern as the cost form: the form is kept only while it is
            // visible.
            if (formOrgParameter == null)
            {
                formOrgParameter = new FormOrgParameter();
            }
            else if (!formOrgParameter.Visible)
            {
                formOrgParameter.Dispose();
                formOrgParameter = new FormOrgParameter();
            }
            formOrgParameter.Show();
            formOrgParameter.BringToFront();
        }
        //
        void tSMI_PeriodPayment_Click(object sender, EventArgs e)
        {
            Debug(2, "exec: tSB_PeriodPayment_Click");
            if (formPeriodPaymentProperty == null)
            {
                // The popup handler has to be attached to every new instance, because the
                // recreated form is a new object without subscriptions.
                formPeriodPaymentProperty = new FObjectProperty(EnumDBObjectType.PeriodPayment);
                formPeriodPaymentProperty._PopupOrdersByDriver += _PopupOrdersByDriver;
            }
            else if (!formPeriodPaymentProperty.Visible)
            {
                formPeriodPaymentProperty.Dispose();
                formPeriodPaymentProperty = new FObjectProperty(EnumDBObjectType.PeriodPayment);
                formPeriodPaymentProperty._PopupOrdersByDriver += _PopupOrdersByDriver;
            }
            formPeriodPaymentProperty.Show();
            formPeriodPaymentProperty.BringToFront();
        }
        //
        void tSMI_OrganizationTariff_Click(object sender, EventArgs e)
        {
            Debug(2, "exec: tSB_OrganizationTariff_Click");
            // Same reuse-or-recreate pattern for the organization tariff form.
            if (formOrganizationTariff == null)
            {
                formOrganizationTariff = new FormOrganizationTariff();
            }
            else if (!formOrganizationTariff.Visible)
            {
                formOrganizationTariff.Dispose();
                formOrganizationTariff = new FormOrganizationTariff();
            }
            formOrganizationTariff.Show();
            formOrganizationTariff.BringToFront();
        }
        //
        void выпискаПоСчетамToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Debug(2, "exec: tSB_AccountPay_Click");
            // A new form is created on every click without caching, so several can be open at
            // once. Mouse and key activity in each one feeds the inactivity timer.
            FormAccountPay frm = new FormAccountPay(this);
            frm.MouseMove += frm_MouseMove;
            frm.KeyPress += frm_KeyPress;            
            frm.Show();
        }
        //
        void карточкаСотрудникакассаToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormDriverCard frm = new FormDriverCard(this);
            frm.MouseMove += frm_MouseMove;
            frm.KeyPress += frm_KeyPress;
            frm.Show();
        }
        //
        private void frm_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Activity in child forms restarts the sleep check, just as activity in the main form
            // does, so working in a card window does not count as idle.
            timer_check_sleep_Start();
        }
        //
        private void frm_MouseMove(object sender, MouseEventArgs e)
        {
            timer_check_sleep_Start();
        }
        //
        void карточкаКлиентаToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormClientCard frm = new FormClientCard(this);
            frm.MouseMove += frm_MouseMove;
            frm.KeyPress += frm_KeyPress;
            frm.Show();
        }
        //
        void staffToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Debug(2, "Press button: 'tSB_Staff'");
            // The directory menu items only log the click and delegate to the matching property
            // dialog method.
            _dialog_StaffProperty();
        }
        //
        void officeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Debug(2, "Press button: 'tSB_Office'");
            _dialog_OfficeProperty();
        }
        //
        void carToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Debug(2, "Press button: 'tSB_Car'");
            _dialog_CarProperty();
        }
        //
        void contractorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Debug(2, "Press button: 'tSB_Contractor'");
            _dialog_ContractorProperty();
        }
        //
        void addressQuickToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Debug(2, "Press button: 'tSB_QuickAddress'");
            _dialog_QuickAddressProperty();
        }
        //
        void organizationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Debug(2, "Press button: 'tSB_Contractor'");
            _dialog_OrganizationProperty();
        }

        void orderTake_evComplete(Order _stOrder, ChangeOrderFlag _stOrderFlag)
        {
            // The take, duplicate and no-sell buttons are enabled unless FinalizeOrder is among
            // the set flags. An empty flag set enables them, and a set that includes FinalizeOrder
            // disables all three.
            var b = (_stOrderFlag.IsEmpty || !_stOrderFlag.IsSetFlag(ChangeOrderFlag.FinalizeOrder));
            b_OrderTake.Enabled = b;
            b_OrderTakeDublicate.Enabled = b;
            // The no-sell button is visible only for orders that are still active: Waiting,
            // Accepted, Execute or SetDriver.
            var b2 = ((_stOrder.Status == EnumOrderStatus.Waiting) || (_stOrder.Status == EnumOrderStatus.Accepted) || (_stOrder.Status == EnumOrderStatus.Execute) || (_stOrder.Status == EnumOrderStatus.SetDriver));
            b_OrderTakeNoSell.Enabled = b;
            b_OrderTakeNoSell.Visible = b2;
        }
        //
        void ucOrderTake_evCancel(object sender, EventArgs e)
        {
            // Cancelling from the order-take panel goes through the same path as the form's cancel
            // button.
            b_OrderCancel_Click(sender, e);
        }

        void ucTopInfo_evCancel(object sender, EventArgs e)
        {

            // Cancel from the top panel means different things by mode: edit-type modes drop the
            // order being edited, filter and analyser modes drop the filter, and other modes
            // ignore it.
            switch (Mode)
            {
                case _ET_MainFormMode.TakeOrder:
                case _ET_MainFormMode.EditOrder:
                case _ET_MainFormMode.CopyOrder:
                    b_OrderCancel_Click(sender, e);
                    break;
                case _ET_MainFormMode.ViewFilterOrders:
                case _ET_MainFormMode.ViewExtFilterOrders:
                case _ET_MainFormMode.ViewAnalizer:
                    b_CancelFilter_Click(sender, e);
                    break;
            }
        }
        //
        void ucTopInfo_evOrderFilterInit(_ST_OrderFilter _stFilter)
        {
            // Applying a filter from the top panel switches the whole form into filtered view with
            // that filter.
            SetMode(_ET_MainFormMode.ViewFilterOrders, _stFilter);
        }
        //
        void ucTopInfo_evOrderExtFilterInit(_ST_OrderFilter _stFilter)
        {
            SetMode(_ET_MainFormMode.ViewExtFilterOrders, _stFilter);
        }
        //
        void ucTopInfo_evChangeOrderProperty(Order _stOrder, ChangeOrderFlag _stOrderProp)
        {
            // The switch compares the whole Value, so a flag set acts only when it equals one of
            // these constants.
            switch (_stOrderProp.Value)
            {
                case ChangeOrderFlag.CallsignList:
                case ChangeOrderFlag.TariffList:
                case ChangeOrderFlag.SmsTemplateUpdate:
                case ChangeOrderFlag.TariffId: case ChangeOrderFlag.OfficeCallId: case ChangeOrderFlag.IdleTime:
                    // Tariff, callsign, template, office-call and idle-time changes reach the
                    // order-take panel only while an order is being taken, edited or copied.
                    switch (Mode)
                    {
                        case _ET_MainFormMode.TakeOrder:
                        case _ET_MainFormMode.EditOrder:
                        case _ET_MainFormMode.CopyOrder:
                            ucOrderTake.notify_ChangeOrder(_stOrderProp);
                            break;
                    }
                    break;
                case ChangeOrderFlag.CityId:
                    // A city change is passed on only when taking or copying with a non-null
                    // order; the clock and weather below are updated in every mode.
                    if (Mode == _ET_MainFormMode.CopyOrder || Mode == _ET_MainFormMode.TakeOrder)
                    {
                        if (_stOrder != null)
                        {
                            ucOrderTake.notify_ChangeOrder(_stOrderProp);
                        }
                    }
                    try
                    {
                        // The previous city id is kept so the weather is reloaded only when the
                        // city actually changes.
                        var sOldCityId = sCityId;
                        // With no order, the clock falls back to the current office's city and
                        // time zone, or to an empty city with offset 0 if the office has none.
                        if (_stOrder == null)
                        {
                            if ((ListOffice.CurrentOffice != null) && (ListOffice.CurrentOffice.City != null))
                            {
                                sCity = "";
                                sCityId = ListOffice.CurrentOffice.CityId;
                                TimeZoneOffset = ListOffice.CurrentOffice.City.TimeZoneOffset;
                            }
                            else
                            {
                                sCity = "";
                                sCityId = ""; 
                                TimeZoneOffset = 0;
                            }
                        }
                        else if (_stOrder.City != null)
                        {
                            // The city prefix stays empty for the office's own city and is the
                            // city name plus a space for other cities. An order with a null City
                            // leaves all three values as they were.
                            if (_stOrder.CityId == ListOffice.CurrentOffice.CityId)
                            {
                                sCity = "";
                            }
                            else
                            {
                              sCity = _stOrder.City + " ";
                            }
                            sCityId = _stOrder.CityId;
                            TimeZoneOffset = _stOrder.City.TimeZoneOffset;
                        }
                        // The clock is redrawn straight away with the new offset; the weather is
                        // fetched only when the city id has changed.
                        timer_Clock_Tick(null, EventArgs.Empty);
                        if (sOldCityId != sCityId)
                        {
                            timer_Weather_Tick(null, EventArgs.Empty);
                        }
                    }
                    catch (Exception ex)
                    {
                        _T_Log._MessageError("FMain::ucTopInfo_evChangeOrderProperty::_ST_OrderFlag.CityId<" + ex.Message + ">");
                    }
                    break;

                // SMS phone changes reach the order-take panel only while taking or copying, not
                // while editing.
                case ChangeOrderFlag.SmsPhone:
                    switch (Mode)
                    {
                        case _ET_MainFormMode.TakeOrder:
                        case _ET_MainFormMode.CopyOrder:
                            {
                                ucOrderTake.notify_ChangeOrder(_stOrderProp);
                            }
                            break;
                    }
                    break;
                default:
                    break;
            }
            return;
    
        }
        //
        void ucOrderTake_evChangeOrderProperty(Order _stOrder, ChangeOrderFlag _stOrderFlag)
        {
            // The opposite direction: these order-take changes are forwarded to the top panel so
            // its display follows the order being entered. All other flags are ignored.
            switch (_stOrderFlag.Value)
            {
                case ChangeOrderFlag.OrderSource:
                case ChangeOrderFlag.PaymentType:
                case ChangeOrderFlag.CarType:
                case ChangeOrderFlag.Program: case ChangeOrderFlag.ServiceList:
                case ChangeOrderFlag.OrderClientType:
                case ChangeOrderFlag.Organization:
                case ChangeOrderFlag.CarClass:
                case ChangeOrderFlag.OrderGroup:
                case ChangeOrderFlag.SmsTemplateSet:
                case ChangeOrderFlag.PeriodPaymentId:
                case ChangeOrderFlag.AddressAnalize:
                case ChangeOrderFlag.FlagPropertyStreetFrom: case ChangeOrderFlag.FlagPropertyHouseFrom:
                case ChangeOrderFlag.TariffPayType: case ChangeOrderFlag.FlagPropertyDistance: case ChangeOrderFlag.FlagPropertyCost:
                    ucTopInfo.notify_ChangeOrder(_stOrderFlag);
                    break;
                default:
                    break;
            }
        }
        //
        private void timer_update_Tick(object sender, EventArgs e)
        {
            // At most one check thread runs at a time. A tick is skipped while an update is in
            // progress or while the previous thread is still alive, and a finished thread is
            // replaced.
            if (bIsUpdating)
            {
                return;
            }
            try
            {
                if (thCheckUpdate != null)
                {
                    if (thCheckUpdate.IsAlive)
                    {
                        return;
                    }
                    thCheckUpdate = null;
                }
                thCheckUpdate = new Thread(CheckUpdate);
                // The culture is copied to the new thread before it starts, so localized strings
                // used by CheckUpdate match the UI language.
                CultureManager.SetThreadCulture(thCheckUpdate);
                thCheckUpdate.Start();
            }
            catch (Exception ex)
            {
                // Any failure is swallowed after only setting Source, so a failed start just waits
                // for the next tick.
                ex.Source = "timer_update_Tick";
            }
        }
        //
        public void timer_update_sleep_Tick(object sender, EventArgs e)
        {
            // Countdown: each tick above zero decrements the counter and shows what is left in the
            // caption. For example, a start of 3 shows 2, 1 and 0 on successive ticks. At zero,
            // the updater waits until no order is being edited and no phone line is active, and
            // retries on every later tick.
            if (timer_update_sleep_Count == 0)
            {
                if (Mode != _ET_MainFormMode.CopyOrder && Mode != _ET_MainFormMode.EditOrder && Mode != _ET_MainFormMode.TakeOrder
                    && (_T_GLOBAL.phone == null || _T_GLOBAL.phone.getActiveLine() == null))
                {
                    // Moving the counter below zero and stopping the timer ensures the updater
                    // process is started only once.
                    timer_update_sleep_Count--;
                    timer_update_sleep.Stop();
                    // The updater archive is run with the application folder as its argument,
                    // quoted so paths with spaces stay one argument.
                    Process.Start(_T_CheckVersion.GetArchiveFilePath(), "\"" + Application.StartupPath + "\"");
                    return;
                }
            }
            else
            {
                timer_update_sleep_Count--;
                var sCaption = prpCaption + " [" + CommonStrings.FMAIN_UPDATE_MESSAGE_1 + " " + timer_update_sleep_Count.ToString() + " " + CommonStrings.FMAIN_UPDATE_MESSAGE_2 + ".]";
                // The caption change is queued asynchronously to the form's thread with
                // BeginInvoke rather than set directly.
                BeginInvoke(new app_delegate(main_caption), new object[] { sCaption });
            }
        }
    }
}
