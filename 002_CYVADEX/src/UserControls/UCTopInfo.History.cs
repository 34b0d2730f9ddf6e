/*
 * Manages the top order panel's driver shift start, callsign lookup, left and right tab pages,
 * field highlighting, order list, order history and bad-story grid. Starting a shift first checks
 * the car's current and future rentals and asks the operator before handing off to the staff list,
 * and every outcome is reported through OnEvEndSetDriver. Order history comes either from a
 * synchronous command or from an asynchronous main-history request whose callback converts the
 * rows and then redraws the grid on the UI thread. Left tab pages are shown or hidden by flag bits
 * and reinserted in the order given by their integer Tags, so a page's place does not depend on
 * when it is shown.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Drawing.Imaging;

using System.ComponentModel;
using System.Threading;

using DevComponents.DotNetBar.Controls;

using cyvadex.core.Interfaces;
using cyvadex.core.Events;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using cyvadex.core.Commands;
using cyvadex.core.Gui;

using CYVADEX.Forms;
using CYVADEX.Core;
using CYVADEX.ESTControls;


namespace CYVADEX.UserControls
{
    public partial class UCTopInfo : UserControl
    {

    /// <summary>
    /// Starts a shift for the driver on the car, reporting through OnEvEndSetDriver with true on
    /// each give-up or error path and false after a successful start. When _bForce is false and the
    /// car is public, today's rentals for the car are checked first: an active rental held by
    /// another driver stops the shift. If only future rentals exist, the operator may confirm and
    /// the shift is then forced. If no rental covers the driver, the operator must answer Yes to go
    /// on.
    /// </summary>
    private void BeginDriverShift(string _sDriverId, string _sCarId, bool _bForce)
    {
        try
        {
            Car car = ListCar.Get().Find(_sCarId);
            if (car != null && car.Id == _sCarId && car.IsPublic_() && !_bForce)
            {
                // The rent list is reloaded for this car and today's date before scanning, so the
                // flags below reflect current data and not an earlier query.
                _List_Rent.RefreshList("", _sCarId, Clock.DBDateTime.Date);
                bool calc = false;
                bool other = false;
                bool future = false;
                foreach (_ST_StaffRent sstaffrent in _List_Rent.FindAll("", _sCarId))
                {
                    // A rental is active when it has no begin date or began at or before now, and
                    // has no end date or ends after now.
                    if (!sstaffrent.BeginDate.HasValue || sstaffrent.BeginDate <= Clock.DBDateTime)
                    {
                        if (!sstaffrent.EndDate.HasValue || sstaffrent.EndDate > Clock.DBDateTime)
                        {
                            if (sstaffrent.StaffId == _sDriverId)
                            {
                                calc = true;
                            }
                            else
                            {
                                // An active rental held by a different staff member blocks the
                                // shift, and the rental is logged for debugging.
                                other = true;
                                App._T_Log._MessageDebug(0, LocalizationStrings.CommonStrings.BEGIN_DRIVER_SHIFT_E1 + " " + (sstaffrent as BaseObject).Serialize());
                            }
                        }
                    }
                    // Future rentals are counted whatever their staff id, so another driver's
                    // upcoming rental also sets this flag.
                    if (sstaffrent.BeginDate.HasValue)
                    {
                        if (sstaffrent.BeginDate > Clock.DBDateTime)
                        {
                            future = true;
                        }
                    }
                }
                if (other)
                {
                    MessageBox.Show(TopLevelControl, LocalizationStrings.CommonStrings.BEGIN_DRIVER_SHIFT_E1 + " " + LocalizationStrings.CommonStrings.BEGIN_DRIVER_SHIFT_E2, LocalizationStrings.CommonStrings.BEGIN_DRIVER_SHIFT, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    OnEvEndSetDriver(stOrder, true);
                    return;
                }
                else if (!calc & future)
                {
                    if (DialogResult.OK == MessageBox.Show(TopLevelControl, LocalizationStrings.CommonStrings.BEGIN_DRIVER_SHIFT_Q1, LocalizationStrings.CommonStrings.BEGIN_DRIVER_SHIFT, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2))
                    {
                        _bForce = true;
                    }
                    else
                    {
                        OnEvEndSetDriver(stOrder, true);
                        return;
                    }
                }
                else if (!calc && !future)
                {
                    if (DialogResult.Yes != MessageBox.Show(TopLevelControl, LocalizationStrings.CommonStrings.BEGIN_DRIVER_SHIFT_Q2, LocalizationStrings.CommonStrings.BEGIN_DRIVER_SHIFT, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                    {
                        OnEvEndSetDriver(stOrder, true);
                        return;
                    }
                }
            }
            // A non-empty result is kept in the callsign box's Tag, which marks the callsign as
            // resolved for the Validating handler, before the driver is applied and success is
            // reported.
            string ret = ListStaff.Get().BeginDriverShift(_sDriverId, _sCarId, _bForce);
            if (!string.IsNullOrEmpty(ret))
            {
                CYVADEX_tb_Callsign.Tag = ret;
                action_SetDriver();
                OnEvEndSetDriver(stOrder, false);
            }
        }
        catch (InternalException e)
        {
            // This numbered error on an unforced attempt offers the same confirmation as the
            // future-rental case. On OK the method calls itself with force set and returns,
            // leaving the reporting to that inner call. On Cancel it falls through to the failure
            // report below.
            if (e.Number == 20526 && !_bForce)
            {
                if (DialogResult.OK == MessageBox.Show(TopLevelControl, LocalizationStrings.CommonStrings.BEGIN_DRIVER_SHIFT_Q1, LocalizationStrings.CommonStrings.BEGIN_DRIVER_SHIFT, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2))
                {
                    BeginDriverShift(_sDriverId, _sCarId, true);
                    return;
                }
            }
            else if (e.Number >= 20000)
            {
                EnumLogType type = default(EnumLogType);
                string info = "";
                App._T_Log.GetLastAction(ref type, ref info);
                MessageBox.Show(this, info, LocalizationStrings.CommonStrings.BEGIN_DRIVER_SHIFT, MessageBoxButtons.OK, MessageBoxIcon.Hand);

            }
            else
            {
                App._T_Log._SetLastAction(EnumLogType.Error, "UC_TopInfo::BeginDriverShift::ORACLE ERROR::<" + e.Message + ">");
            }
            // Every InternalException path that does not retry ends by reporting failure.
            OnEvEndSetDriver(stOrder, true);
        }
        catch (Exception e)
        {
            OnEvEndSetDriver(stOrder, true);
            App._T_Log._SetLastAction(EnumLogType.Error, "UC_TopInfo::BeginDriverShift::ERROR::<" + e.Message + ">");
        }

    }

    /// <summary>
    /// Keeps focus in the callsign box while a driver is being set and the callsign has not yet
    /// been resolved into a Tag.
    /// </summary>
    private void estTB_Callsign_Validating(object sender, CancelEventArgs e)
    {
        if (bSetDriverWorking && CYVADEX_tb_Callsign.Tag == null)
        {
            e.Cancel = true;
        }
    }

    /// <summary>
    /// Any edit invalidates the resolved callsign by clearing its Tag. The office is also cleared
    /// unless bInitCallsign is set, so a programmatic fill keeps the office that was chosen.
    /// </summary>
    private void estTB_Callsign_TextChanged(object sender, EventArgs e)
    {
        if (!bInitCallsign)
        {
            CYVADEX_tb_Office.Text          = "";
            CYVADEX_tb_Office.Tag           = null;     
        }
        CYVADEX_tb_Callsign.Tag         = null;

        switch (Mode)
        {
            case _ET_MainFormMode.SellOrder:

                // In sell mode the callsign is matched against organizations in the order's city,
                // and the label shows the organization name or stays empty.
                Organization org = ListOrganization.getOrganizationByCallsign(CYVADEX_tb_Callsign.Text, stOrder.CityId);
                if (org == null)
                {
                    label_AutoInfo.Text = "";
                }
                else
                {
                    label_AutoInfo.Text = org.Name;
                }
                break;
          
           
            case _ET_MainFormMode.SetCallsign:

                // Label, status image and tooltip are reset first, so every early return below
                // leaves them empty and not showing a previous driver.
                label_AutoInfo.Text = "";
                pB_DriverStatus.Image = null;
                toolTipMgr.SetToolTip(pB_DriverStatus, "");

                string sDriverCall = CYVADEX_tb_Callsign.Text;
                // The office filter is used only when the office box's Tag holds an Office.
                // Otherwise an empty id is passed.
                string sOfficeId = CYVADEX_tb_Office.Tag != null && CYVADEX_tb_Office.Tag is Office ? ((CYVADEX_tb_Office.Tag as Office).Id) : "";
                if (sDriverCall == null || sDriverCall.Trim().Length == 0)
                    return;

                int errCode;
                // Only drivers in the Working state are searched, and when several match only the
                // first id is used.
                List<string> aDriverId = ListStaff.Get().GetDriverIdByCallsignName(sDriverCall, sOfficeId, EnumDriverState.Working, stOrder, out errCode);
                if (aDriverId.Count == 0)
                    return;

                // The car comes from the driver's current shift if one exists, and a shift without
                // a car stops here. With no shift, the car assigned to the staff record is used
                // instead.
                string sDriverShiftId = ListDriverShift.get_DriverShiftIdByDriverId(aDriverId[0]);
                string sCarId = "";
                if (sDriverShiftId != null && sDriverShiftId.Trim().Length > 0)
                {
                    sCarId = ListDriverShift.Get().Find(sDriverShiftId).CarId;
                    if (sCarId == null || sCarId.Trim().Length == 0)
                        return;
                }
                else
                {
                    sCarId = ListStaff.Get().Find(aDriverId[0]).sCarId;
                }
                if (sCarId == null || sCarId.Length == 0)
                    return;

                Car car = ListCar.Get().Find(sCarId);
                if (car == null || car.Model == null)
                    return;

                // Label text is the model short name, the car color short name and the simple
                // registration number, separated by spaces.
                label_AutoInfo.Text = "" + (car.Model == null ? "" : car.Model.ShortName) + " " + car.CarColorShortName + " № " + car.RegnumSimple;

                SetDriverStatusImage(ListStaff.Get().Find(aDriverId[0]));

              

                // The popup is raised only when a handler is attached and the same callsign
                // matches a driver in the Closed state with no office filter. The popup itself
                // receives Global.OfficeId.
                if (_PopupOrdersByDriver != null)
                {
                    aDriverId = ListStaff.Get().GetDriverIdByCallsignName(sDriverCall, "", EnumDriverState.Closed, stOrder, out errCode);
                    if (aDriverId.Count != 0)
                    {
                        _PopupOrdersByDriver(sDriverCall, Global.OfficeId, false, SystemColors.ActiveCaption, "");
                    }
                }

                break;

        }
    }

    /// <summary>
    /// Returns the index at which a page should be inserted so that pages stay sorted by their
    /// integer Tag. The scan runs from the last tab backward and returns one past the first tab
    /// whose Tag is smaller. With Tags 1, 3, 5 and a new Tag of 4, index 2 holds 5 and is skipped,
    /// index 1 holds 3, so the result is 2. It returns 0 when the page has no Tag or no smaller Tag
    /// exists, and both Tags must be boxed ints.
    /// </summary>
    private int tc_getPosition(TabControl _tc, TabPage _tp)
    {
        for (int i = _tc.TabCount - 1; i >= 0; i--)
        {
            if ((_tp.Tag != null) && (_tc.TabPages[i].Tag != null))
            {
                if ((int)(_tp.Tag) > (int)(_tc.TabPages[i].Tag))
                {
                    return i + 1;
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// Maps a single left-page type to its page. None gives null, and any value not listed,
    /// including a combination of flags, throws.
    /// </summary>
    private TabPage tcLeft_GetTabPage(EnumOrderInfoPageTypeLeft _Type)
    {
        switch (_Type)
        {
            case EnumOrderInfoPageTypeLeft.Order: return tp_Order;
            case EnumOrderInfoPageTypeLeft.ExtFilter: return tp_ExtFilter;
            case EnumOrderInfoPageTypeLeft.BadStory: return tp_BadStory;
            case EnumOrderInfoPageTypeLeft.OrderList: return tp_OrderList;
            case EnumOrderInfoPageTypeLeft.None: return null;
            default: throw new Exception("UC_TopInfo::tcLeft_GetTabPage");
        }
    }

    /// <summary>
    /// Treats the type as a bit mask and inserts each page whose bit is set and which is not
    /// already attached to a parent. Because positions come from Tags, the order of these checks
    /// does not affect the final tab order.
    /// </summary>
    private void tcLeft_Show(EnumOrderInfoPageTypeLeft _type)
    {
        if (tp_Order.Parent == null && ((int)_type & (int)EnumOrderInfoPageTypeLeft.Order) == (int)EnumOrderInfoPageTypeLeft.Order)
        {
            tcLeft_Show_Order();
        }
        if (tp_BadStory.Parent == null && ((int)_type & (int)EnumOrderInfoPageTypeLeft.BadStory) == (int)EnumOrderInfoPageTypeLeft.BadStory)
        {
            tcLeft_Show_BadStory();
        }
        if (tp_OrderList.Parent == null && ((int)_type & (int)EnumOrderInfoPageTypeLeft.OrderList) == (int)EnumOrderInfoPageTypeLeft.OrderList)
        {
            tabControl_Left.TabPages.Insert(tc_getPosition(tabControl_Left, tp_OrderList), tp_OrderList);
        }
        if (tp_ExtFilter.Parent == null && ((int)_type & (int)EnumOrderInfoPageTypeLeft.ExtFilter) == (int)EnumOrderInfoPageTypeLeft.ExtFilter)
        {
            tabControl_Left.TabPages.Insert(tc_getPosition(tabControl_Left, tp_ExtFilter), tp_ExtFilter);
        }
    }

    private void tcLeft_Show_Order()
    {
        int index = tc_getPosition(tabControl_Left, tp_Order);
        tabControl_Left.TabPages.Insert(index, tp_Order);
    }

    private void tcLeft_Show_BadStory()
    {
        int index = tc_getPosition(tabControl_Left, tp_BadStory);
        tabControl_Left.TabPages.Insert(index, tp_BadStory);
    }

    /// <summary>
    /// Detaches each page whose bit is set by clearing its Parent. The page object is kept so
    /// tcLeft_Show can insert it again later.
    /// </summary>
    private void tcLeft_Hide(EnumOrderInfoPageTypeLeft _Type)
    {
        if (tp_Order.Parent != null && ((int)_Type & (int)EnumOrderInfoPageTypeLeft.Order) == (int)EnumOrderInfoPageTypeLeft.Order)
        {
            tp_Order.Parent = null;
        }
        if (tp_ExtFilter.Parent != null && ((int)_Type & (int)EnumOrderInfoPageTypeLeft.ExtFilter) == (int)EnumOrderInfoPageTypeLeft.ExtFilter)
        {
            tp_ExtFilter.Parent = null;
        }
        if (tp_BadStory.Parent != null && ((int)_Type & (int)EnumOrderInfoPageTypeLeft.BadStory) == (int)EnumOrderInfoPageTypeLeft.BadStory)
        {
            tp_BadStory.Parent = null;
        }
        if (tp_OrderList.Parent != null && ((int)_Type & (int)EnumOrderInfoPageTypeLeft.OrderList) == (int)EnumOrderInfoPageTypeLeft.OrderList)
        {
            tp_OrderList.Parent = null;
        }
    }

    /// <summary>
    /// Routes preview key presses from the combo boxes to the tab control's KeyDown logic, so
    /// Return on the filter page is suppressed there too.
    /// </summary>
    private void EST_cB_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
        tabControl_Left_KeyDown(tabControl_Left, new KeyEventArgs(e.KeyData));
    }

    /// <summary>
    /// Moves focus forward from the focused control, or backward when Shift is held, and does
    /// nothing while Ctrl is held. Nested children and wrap-around are included.
    /// </summary>
    private void SelectNextControl(object sender, KeyEventArgs e)
    {
        if (!e.Control)
        {
            Control f = App._T_Options.FindFocused(this.ActiveControl);
            ((Control)sender).SelectNextControl(f, !e.Shift, true, true, false);
        }
    }

    /// <summary>
    /// On the extended filter page, Return acts as a field-advance key. It first opens the dropdown
    /// of a date picker, or of an empty or unselected combo box, and only moves to the next control
    /// when no dropdown was opened. The checks compare exact types, so subclasses of these controls
    /// take the general path.
    /// </summary>
    private void tabControl_Left_KeyUp(object sender, KeyEventArgs e)
    {
        if (tabControl_Left.SelectedTab == tp_ExtFilter && e.KeyCode == Keys.Return)
        {
            Control f = App._T_Options.FindFocused(this.ActiveControl);
            if (f.GetType() == typeof(EST_MaskedDatePicker))
            {
                e.Handled = true;
                ((EST_MaskedDatePicker)f)._DropDown();
                return;
            }
            else if (f.GetType() == typeof(ComboBox) && !((ComboBox)f).DroppedDown)
            {
                if (((ComboBox)f).SelectedIndex == -1 || f.Text.Length == 0)
                {
                    ((ComboBox)f).DroppedDown = true;
                    e.Handled = true;
                    return;
                }
            }
            else if (f.GetType() == typeof(BralaFen) && !((BralaFen)f).DroppedDown)
            {
                if (((BralaFen)f).SelectedIndex == -1 || ((BralaFen)f).Text.Length == 0)
                {
                    ((BralaFen)f).DroppedDown = true;
                    e.Handled = true;
                    return;
                }
            }
            // For BralaFen and EST_MaskedDatePicker the key is left unhandled, so those
            // controls still receive it after focus moves.
            if (f.GetType() != typeof(BralaFen) && f.GetType() != typeof(EST_MaskedDatePicker))
            {
                e.Handled = true;
            }
            SelectNextControl(sender, e);
        }
    }

    /// <summary>
    /// Marks Return as handled on the extended filter page at key-down, so the focused control does
    /// not act on it before the KeyUp handler decides what to do.
    /// </summary>
    private void tabControl_Left_KeyDown(object sender, KeyEventArgs e)
    {
        if (tabControl_Left.SelectedTab == tp_ExtFilter && e.KeyCode == Keys.Return)
        {
            e.Handled = true;
        }
    }

    /// <summary>
    /// Maps a right-page type to its page. None gives null, and any other unlisted value throws.
    /// </summary>
    private TabPage tcRight_GetTabPage(_ET_OrderInfoPageType_Right _Type)
    {

        switch (_Type)
        {

            case _ET_OrderInfoPageType_Right.Addition: return tp_Addition;
            case _ET_OrderInfoPageType_Right.Payment: return tp_Payment;
            case _ET_OrderInfoPageType_Right.History: return tp_History;
            case _ET_OrderInfoPageType_Right.DriverInfo: return tp_DriverInfo;
            case _ET_OrderInfoPageType_Right.Message: return tp_Message;
            case _ET_OrderInfoPageType_Right.Auto: return tp_Auto;
            case _ET_OrderInfoPageType_Right.None: return null;
            default: throw new Exception("UC_TopInfo::tcRight_GetTabPage");
        }
    }

    /// <summary>
    /// Paints each order field with colorLight when its bits are set in the change flag. Fields
    /// whose bits are absent keep their current color and are never reset here. The
    /// additional-service property, by contrast, is set to true or false on every call.
    /// </summary>
    private void set_LightFields(ChangeOrderFlag _stFlag)
    {
        if (_stFlag.IsSetFlag(4194399L))
        {
            CYVADEX_tb_From.BackColor = colorLight;
        }
        if (_stFlag.IsSetFlag(32L))
        {
            CYVADEX_tb_AddressInfo.BackColor = colorLight;
        }
        if (_stFlag.IsSetFlag(384L))
        {
            CYVADEX_tb_To.BackColor = colorLight;
        }
        if (_stFlag.IsSetFlag(512L))
        {
            CYVADEX_tb_OrderInfo.BackColor = colorLight;
        }
        if (_stFlag.IsSetFlag(1024L))
        {
            CYVADEX_tb_PhoneNum.BackColor = colorLight;
        }
        if (_stFlag.IsSetFlag(8192L))
        {
            CYVADEX_tb_PhoneIncome.BackColor = colorLight;
        }
        if (_stFlag.IsSetFlag(32768L))
        {
            CYVADEX_tb_OrderTimeOn.BackColor = colorLight;
        }
        if (_stFlag.IsSetFlag(2305843009213693952L))
        {
            CYVADEX_tb_CarClass.BackColor = colorLight;
        }
        if (_stFlag.IsSetFlag(288230376151711744L))
        {
            CYVADEX_tb_CarKind.BackColor = colorLight;
        }
        if (_stFlag.IsSetFlag(68719476736L))
        {
            this.AddServiceFlagIsSet = true;
        }
        else
        {
            this.AddServiceFlagIsSet = false;
        }
    }

    /// <summary>
    /// Reloads the order list only when the phone id or office call differs from the last load.
    /// When both match, the list is cleared only if either value is empty.
    /// </summary>
    private void RefreshOrderList(string _sPhoneNumber, string _sPhoneId, string _sOfficeCall)
    {
        if (sOrderListPhoneId == _sPhoneId && sOrderListOfficeCallId == _sOfficeCall)
        {
            if (string.IsNullOrEmpty(_sPhoneId) || string.IsNullOrEmpty(_sOfficeCall))
            {
                tb_Closed.Text = "";
                tb_Canceled.Text = "";
                ucOrderList._Clear();
            }
        }
        else
        {
            tb_Closed.Text = "";
            tb_Canceled.Text = "";
            ucOrderList._Clear();
            // For a calculated order the list stays cleared and the ids are not stored, so the
            // next call with the same ids takes this branch again.
            if (stOrder != null && stOrder.Status == EnumOrderStatus.ORDER_CALCULATED)
            {
                return;
            }
            sOrderListPhoneId = _sPhoneId;
            sOrderListOfficeCallId = _sOfficeCall;
            _ST_OrderFilter filter = null;
            // A filter is built only when both ids are present and the order list tab is selected.
            // Otherwise a null filter is assigned before the refresh.
            if (!string.IsNullOrEmpty(_sPhoneId) && !string.IsNullOrEmpty(_sOfficeCall) && tabControl_Left.SelectedTab == tp_OrderList)
            {
                filter = new _ST_OrderFilter();
                filter.sPhoneId = _sPhoneId;
                filter.sOfficeCallId = _sOfficeCall;
            }
            ucOrderList._Filter = filter;
            _T_ORACLE_CON.ObjectRefreshNow(ucOrderList);
        }
    }

    /// <summary>
    /// Loads history only while the history tab is selected and the user has the order-history
    /// right. The order id is stored before loading.
    /// </summary>
    private void RefreshOrderHistory(Order _stOrder)
    {
        if (tabControl_Right.SelectedTab != tp_History)
        {
            return;
        }
        if (!Access.CheckAction(EnumDBAction.ORDER_HISTORY))
        {
            return;
        }
        sHistoryOrderId = _stOrder.Id;
        try
        {
            listOrderHistory.Clear();
            // An uncalculated order whose buyer or seller organization is set and not supervised
            // skips the local command. The organization column is shown and the main history is
            // requested asynchronously.
            if (_stOrder.Status != EnumOrderStatus.ORDER_CALCULATED &&
                (_stOrder.OrganizationBuyerId.Length != 0 && !ListOrganization.IsSupervised(_stOrder.OrganizationBuyerId) ||
                _stOrder.OrganizationSellerId.Length != 0 && !ListOrganization.IsSupervised(_stOrder.OrganizationSellerId)))
            {
                dGV_OrderHistory.Columns[App._T_Options.CN_ORDER_HISTORY_ORGANIZATION.Name].Visible = true;
                get_MainOrderHistory(_stOrder.Id);
                return;
            }

            _JSON_PCGetOrderHistory cmd = new _JSON_PCGetOrderHistory();
            cmd.OrderId = _stOrder.Id;
            Commander.Instance.action(cmd, true);
            // After the synchronous command, the list is read from _List_OrderHistory. Any
            // OPERATOR_LOGIN action switches to the main history request and makes the
            // organization column visible.
            listOrderHistory = _List_OrderHistory.FindAll();
            bool isExistsMainOrderAction = false;
            foreach (OrderHistory oh in listOrderHistory)
            {
                if (oh.Action == EnumDBAction.OPERATOR_LOGIN.ToString())
                {
                    isExistsMainOrderAction = true;
                    break;
                }
            }

            dGV_OrderHistory.Columns[App._T_Options.CN_ORDER_HISTORY_ORGANIZATION.Name].Visible = isExistsMainOrderAction;
            if (isExistsMainOrderAction)
            {
                get_MainOrderHistory(_stOrder.Id);
            }
            else
            {
                RefreshOrderHistoryDataGrid();
            }
        }
        catch (Exception e)
        {
            Global.Logger.MessageException(EnumLogType.Error, e);
        }
    }

    /// <summary>
    /// Handles the asynchronous main-history reply: it keeps the rows only if the reply belongs to
    /// the current order, converts them to OrderHistory and redraws the grid.
    /// </summary>
    private void _json_PCGetMainOrderHistory_Callback(object _obj)
    {
        // The buffer is cleared before any check, so a rejected reply still leaves it empty, or
        // partly filled when the order id check fails midway through the list.
        listMainOrderHistory.Clear();
        if (stOrder == null)
        {
            return;
        }
        // Only an object whose exact type is List<object> is accepted. Anything else, including
        // null, leaves the displayed history untouched.
        if (_obj == null || _obj.GetType() != typeof(List<object>))
        {
            return;
        }
        foreach (object o in _obj as List<object>)
        {
            if (o == null)
                continue;

            if (o.GetType() == typeof(_ST_MainOrderHistory))
            {
                listMainOrderHistory.Add(o as _ST_MainOrderHistory);
            }
            // The echoed command inside the reply carries the order id, and a mismatch with the
            // current order means the reply is stale, so the method returns without touching the
            // grid.
            if (o.GetType() == typeof(PCGetMainOrderHistory))
            {
                if ((o as PCGetMainOrderHistory).OrderId != stOrder.Id)
                {
                    return;
                }
            }
        }

        listOrderHistory.Clear();
        foreach (_ST_MainOrderHistory mh in listMainOrderHistory)
        {
            // Only the listed fields are copied, so UserId stays unset on these rows and the grid
            // relies on StaffName for the user column.
            OrderHistory oh = new OrderHistory();
            oh.OrganizationId = mh.OrganizationId;
            oh.StatusBegin = mh.StatusBegin;
            oh.StatusEnd = mh.StatusEnd;
            oh.Action = mh.Action;
            oh.ActionName = mh.ActionName;
            oh.StaffName = mh.StaffName;
            oh.DateTime = mh.DateTime;
            oh.ActionInfo = mh.ActionInfo;
            oh.IsSuccess = mh.IsSuccess;
            listOrderHistory.Add(oh);
        }

        // The callback may run off the UI thread. The grid refresh is then posted to the grid's
        // thread, and EndInvoke blocks until it finishes.
        if (dGV_OrderHistory.InvokeRequired)
        {
            Global.Logger.MessageDebug("_json_PCGetMainOrderHistory_Callback->dGV_OrderHistory.InvokeRequired");
            IAsyncResult result = dGV_OrderHistory.BeginInvoke(new MethodInvoker(RefreshOrderHistoryDataGrid));
            Thread.Sleep(0);
            dGV_OrderHistory.EndInvoke(result);
        }
        else
        {
            RefreshOrderHistoryDataGrid();
        }
    }

    public async void get_MainOrderHistory(string _sOrderId)
    {
            PCGetMainOrderHistory cmd = new PCGetMainOrderHistory();
            cmd.OrderId = _sOrderId;
            // The reply carries the order id, and the callback checks it against the current order.
            await cmd.SendAsync((delegate_JSON_ActionResult)_json_PCGetMainOrderHistory_Callback);
      
    }

    /// <summary>
    /// Rebuilds the history grid from listOrderHistory with one row per entry, using the current
    /// order's city to shift times. Any exception is logged, and the rows added so far stay in the
    /// grid.
    /// </summary>
    public void RefreshOrderHistoryDataGrid()
    {
        try
        {
            if (stOrder == null)
            {
                return;
            }
            City city = stOrder.City;

            int ir = 0;
            int iCountUnsuccess = 0;
            int iCountSuccess = 0;
            // A single scratch Order carries each row's end status and the running call counters
            // into get_OrderStatusImage, which picks the row's status icon.
            Order order = new Order();
            dGV_OrderHistory.Rows.Clear();
            foreach (OrderHistory oh in listOrderHistory)
            {
                ir = dGV_OrderHistory.Rows.Add();
                dGV_OrderHistory[App._T_Options.CN_ORDER_HISTORY_ORGANIZATION.Name, ir].Value = oh.Organization;
                // Times are shifted by the city's TimeZoneOffset in hours, with no shift when the
                // order has no city. A null time stays null.
                dGV_OrderHistory[App._T_Options.CN_ORDER_HISTORY_DATE_TIME.Name, ir].Value = oh.DateTime?.AddHours((city == null ? 0 : city.TimeZoneOffset));

                Cell cellStateEnd = new Cell();
                cellStateEnd.DataType = EnumCellDataType.Image;
                order.Status = oh.StatusEnd;
                // A status change resets the counters to one success and no failures.
                // Driver-assign and set-driver actions without a status change add to them. For
                // example, a status change followed by two failed assigns gives success 1 and
                // unsuccess 2, and a later successful assign gives success 2 and unsuccess 0.
                if (oh.StatusBegin != oh.StatusEnd)
                {
                    iCountSuccess = 1;
                    iCountUnsuccess = 0;
                }
                else if (oh.Action == EnumDBAction.ORDER_CALL_DRIVER_ASSIGN.ToString() || oh.Action == EnumDBAction.ORDER_SET_DRIVER.ToString())
                {
                    if (oh.IsSuccess)
                    {
                        iCountSuccess++;
                        iCountUnsuccess = 0;
                    }
                    else
                    {
                        iCountUnsuccess++;
                    }
                }
                order.CallCountUnsuccess = iCountUnsuccess;
                order.CallCountSuccess = iCountSuccess;
                cellStateEnd.Image = CellContent.get_OrderStatusImage(order);

                // When no image is produced, the cell value is left empty, but the action name
                // still goes into its tooltip.
                if (cellStateEnd.Image == null || cellStateEnd.Image.Image == null)
                {
                    cellStateEnd.DataType = EnumCellDataType.Text;
                }
                else
                {
                    dGV_OrderHistory[App._T_Options.CN_ORDER_HISTORY_STATE_END.Name, ir].Value = cellStateEnd.Image.Image;
                }
                dGV_OrderHistory[App._T_Options.CN_ORDER_HISTORY_STATE_END.Name, ir].ToolTipText = oh.ActionName;

                Cell cell = new Cell();
                cell.DataType = EnumCellDataType.Text;
                cell.sText = oh.ActionName;
                dGV_OrderHistory[App._T_Options.CN_ORDER_HISTORY_ACTION_NAME.Name, ir].Value = cell.sText;

                cell = new Cell();
                cell.DataType = EnumCellDataType.Text;
                // A blank staff name falls back to looking up the staff record by UserId. A
                // missing record shows the id in angle brackets, and a lookup exception shows
                // "<???>".
                if (oh.StaffName.Length != 0)
                {
                    cell.sText = oh.StaffName;
                }
                else
                {
                    try
                    {
                        string sId = oh.UserId;
                        Staff staff = ListStaff.Get().Find(sId, true);
                        cell.sText = staff == null ? "<id:" + sId + ">" : staff.prpFullName;
                    }
                    catch
                    {
                        cell.sText = "<???>";
                    }
                }
                dGV_OrderHistory[App._T_Options.CN_ORDER_HISTORY_USER_NAME.Name, ir].Value = cell.sText;

                cell = new Cell();
                cell.DataType = EnumCellDataType.Text;
                cell.sText = oh.ActionInfo;
                dGV_OrderHistory[App._T_Options.CN_ORDER_HISTORY_INFO.Name, ir].Value = cell.sText;
            }
        }
        catch (Exception e)
        {
            Global.Logger.MessageException(EnumLogType.Error, e);
        }
    }

    /// <summary>
    /// Rebuilds the bad-story grid from listPhoneBadStory. It shows the bad-story tab when there is
    /// at least one entry and hides it when there is none.
    /// </summary>
    private void RefreshBadStoryAsync()
    {
        try
        {

            int ir = 0;
            bool isExistsItem = false;
            bool isActFlg = false;
            dGV_BadStory.Rows.Clear();
            foreach (PhoneBadStory pbs in listPhoneBadStory)
            {
                isExistsItem = true;
                ir = dGV_BadStory.Rows.Add();
                if (pbs.BeginDate.HasValue)
                {
                    dGV_BadStory[App._T_Options.CN_BAD_STORY_BEGIN_DT.Name, ir].Value = pbs.BeginDate.Value;
                }
                dGV_BadStory[App._T_Options.CN_BAD_STORY_REASON.Name, ir].Value = pbs.Reason;

                // The place is built from the settlement and the city, each written as
                // abbreviation and name and joined by a comma. It is appended to the organization
                // name in parentheses only when non-empty.
                string sOrgPlace = "";
                if (!string.IsNullOrEmpty(pbs.SettlementName))
                {
                    sOrgPlace = sOrgPlace + (sOrgPlace.Length == 0 ? "" : ", ") + pbs.SettlementSocr + " " + pbs.SettlementName;
                }
                if (!string.IsNullOrEmpty(pbs.CityName))
                {
                    sOrgPlace = sOrgPlace + (sOrgPlace.Length == 0 ? "" : ", ") + pbs.CitySocr + " " + pbs.CityName;
                }
                dGV_BadStory[App._T_Options.CN_BAD_STORY_ORGANIZATION.Name, ir].Value = pbs.OrganizationName + (sOrgPlace.Length == 0 ? "" : " (" + sOrgPlace + ")");

                dGV_BadStory[App._T_Options.CN_BAD_STORY_OFFICE_CALL.Name, ir].Value = pbs.OfficeName;
                if (pbs.ExpiationDate.HasValue)
                {
                    dGV_BadStory[App._T_Options.CN_BAD_STORY_EXPIATION_DT.Name, ir].Value = pbs.ExpiationDate.Value;
                }
                if (pbs.OrgExpiationDate.HasValue)
                {
                    dGV_BadStory[App._T_Options.CN_BAD_STORY_ORG_EXPIATION_DT.Name, ir].Value = pbs.OrgExpiationDate.Value;
                }
                if (pbs.DeleteDate.HasValue)
                {
                    dGV_BadStory[App._T_Options.CN_BAD_STORY_DELETE_DT.Name, ir].Value = pbs.DeleteDate.Value;
                }
                dGV_BadStory.Rows[ir].DefaultCellStyle.SelectionForeColor = Color.Black;

                // Row color is chosen in this priority order: light green when ExpiationDate is
                // set, yellow when only OrgExpiationDate is set, and tomato when neither is set.
                if (pbs.ExpiationDate.HasValue)
                {
                    dGV_BadStory.Rows[ir].DefaultCellStyle.BackColor = Color.LightGreen;
                    dGV_BadStory.Rows[ir].DefaultCellStyle.SelectionBackColor = Color.LightGreen;
                }
                else if (pbs.OrgExpiationDate.HasValue)
                {
                    dGV_BadStory.Rows[ir].DefaultCellStyle.BackColor = Color.Yellow;
                    dGV_BadStory.Rows[ir].DefaultCellStyle.SelectionBackColor = Color.Yellow;
                }
                else
                {
                    dGV_BadStory.Rows[ir].DefaultCellStyle.BackColor = Color.Tomato;
                    dGV_BadStory.Rows[ir].DefaultCellStyle.SelectionBackColor = Color.Tomato;

                    // Only a tomato row that also has a BeginDate marks the phone as actively
                    // flagged.
                    if (pbs.BeginDate.HasValue)
                    {
                        isActFlg = true;
                        App._T_Log._MessageDebug(0, "RefreshBadStoryAsync " + (pbs as BaseObject).Serialize());
                    }
                }
            }
            if (isExistsItem)
            {
                tcLeft_Show(EnumOrderInfoPageTypeLeft.BadStory);
                // In take, copy and edit modes the order's IsBadStory is set from the active flag
                // and a property-change event is raised. An order with entries but no active one
                // gets false.
                if (Mode == _ET_MainFormMode.TakeOrder || Mode == _ET_MainFormMode.CopyOrder || Mode == _ET_MainFormMode.EditOrder)
                {
                    stOrder.IsBadStory = isActFlg;
                    OnEvChangeOrderProperty(stOrder, ChangeOrderFlag.FromInt64(1152921504606846976L));
                }
            }
            else
            {
                tcLeft_Hide(EnumOrderInfoPageTypeLeft.BadStory);
            }
        }
        catch (Exception e)
        {
            Global.Logger.MessageException(EnumLogType.Error, e);
                App._T_Log._MessageError("TopInfo::RefreshBadStoryAsync::<" + e.Message + ">");
            
        }
    }

    }

}
