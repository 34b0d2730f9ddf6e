using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using CYVADEX.App;
using CYVADEX.Core;
using CYVADEX.UserControls;
using LocalizationStrings;
using wpf_project.core.mvvm.model;

namespace CYVADEX.Forms
{
    /// <summary>
    /// The menu, tool bar and button handlers that FMain.Designer.cs wires, and the handlers that
    /// Init hangs on the order lists and the top panel.
    /// </summary>
    public partial class FMain : Form
    {
        #region order take buttons

        private void tSB_NewOrder_Click(object sender, EventArgs e)
        {
            if (Mode == _ET_MainFormMode.ViewOrders)
                FMain_KeyUp(this, new KeyEventArgs(Keys.Insert));
        }

        private void b_OrderTake_Click(object sender, EventArgs e)
        {
            dlg_TakeOrder_Ok(false);
        }

        private void b_OrderTakeNoSell_Click(object sender, EventArgs e)
        {
            dlg_TakeOrder_Ok(Mode != _ET_MainFormMode.EditOrder);
        }

        private void b_OrderTakeDublicate_Click(object sender, EventArgs e)
        {
            FMain_KeyUp(this, new KeyEventArgs(Keys.Insert));
        }

        /// <summary>
        /// Saves the order open in the take panel: a new or copied order is taken (pc-take-order),
        /// an edited one is changed. _bNoSell keeps a new order off the sale. On success the window
        /// goes back to the lists; otherwise the field the panel's check or the server's flags point at gets the focus.
        /// Returns the order as it was sent.
        /// </summary>
        private Order dlg_TakeOrder_Ok(bool _bNoSell)
        {
            lock (_takeeditorderslock)
            {
                Order order = ucOrderTake.get_Order();
                ChangeOrderFlag flag;
                if (Mode == _ET_MainFormMode.EditOrder)
                {
                    flag = _List_Orders.action_ChangeOrder(ucOrderTake.get_OrderOrig(), order);
                }
                else
                {
                    if (_bNoSell)
                        order.NoSell = 1;
                    flag = _List_Orders.IsReadyToTake(order, ucOrderTake.get_OrderOrig(), ucOrderTake.Mode);
                    if (flag.IsEmpty)
                        flag = _List_Orders.action_Take(order);
                }

                if (flag == null || flag.IsEmpty) // an edit that changed nothing sends nothing (null)
                {
                    SetMode(_ET_MainFormMode.ViewOrders, DialogResult.OK);
                }
                else if (!ucTopInfo.TrySetFocusToError(flag))
                {
                    ucOrderTake.TrySetFocusToError(flag);
                }
                return order;
            }
        }

        /// <summary>
        /// The top panel's client part is complete: the order's addresses come next.
        /// </summary>
        private void dlg_TakeOrder_ChoiceComplete(object sender, EventArgs e)
        {
            if (Mode == _ET_MainFormMode.TakeOrder || Mode == _ET_MainFormMode.EditOrder || Mode == _ET_MainFormMode.CopyOrder)
                ucOrderTake.setFocus();
        }

        #endregion

        #region order lists and top panel

        private void button_close_Click(object sender, EventArgs e)
        {
            b_CancelFilter_Click(sender, e);
        }

        private void b_CancelFilter_Click(object sender, EventArgs e)
        {
            SetMode(_ET_MainFormMode.ViewOrders, DialogResult.Cancel);
        }

        private void ucOrder_Filter_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape && !e.Handled)
            {
                e.Handled = true;
                b_CancelFilter_Click(sender, e);
            }
        }

        private void ucReport_Close(object sender, EventArgs e)
        {
            SetMode(_ET_MainFormMode.ViewOrders, DialogResult.Cancel);
        }

        /// <summary>
        /// A list asks to set a driver on the order: the top panel takes the callsign.
        /// </summary>
        private void ucOrder_evOrderSetDriver(object sender, Order _stOrder)
        {
            ucTopInfo.setCallsign(_stOrder);
        }

        /// <summary>
        /// A list asks to sell the order: the top panel takes the buyer's callsign.
        /// </summary>
        private void ucOrder_evOrderSell(object sender, Order _stOrder)
        {
            ucTopInfo.sellOrder(_stOrder);
        }

        private void ucTopInfo_evEndSetDriver(object sender, Order _stOrder)
        {
            if (_stOrder != null)
                set_FocusToOrder(_stOrder.Id);
            else
                _SetFocus();
        }

        private void ucTopInfo_evEndSellOrder(object sender, Order _stOrder)
        {
            ucTopInfo_evEndSetDriver(sender, _stOrder);
        }

        /// <summary>
        /// One list switched between the own office's orders and all offices': the other lists
        /// follow.
        /// </summary>
        private void ucOrder_evOrdersOwnOffice(bool _bValue)
        {
            foreach (UC_OrdersList list in new[] { ucOrder_OnSale, ucOrder_Accepted, ucOrder_Advance, ucOrder_SetDriver, ucOrder_Working })
            {
                list.OfficeId = _bValue ? Global.OfficeId : "";
                list._Refresh();
            }
        }

        /// <summary>
        /// Shows the orders of the driver with the callsign in the bottom panel's list; the panel
        /// pops up (with the error text, if any) when _bPopUp is set.
        /// </summary>
        private void _PopupOrdersByDriver(string _sCallsignName, string _sOfficeId, bool _bPopUp, Color _cError, string _sErrorText)
        {
            UC_UserControlPW panel = (UC_UserControlPW)oDockManager.Get(ET_Align.Bottom);
            UC_OrderListByDriverShift uc = panel._Get(ET_UserContolType.OrderListByDriverShift) as UC_OrderListByDriverShift;
            if (uc == null || uc._OrderList == null)
                return;
            uc._OrderList.CallsignName = _sCallsignName;
            uc._OrderList.OfficeId = _sOfficeId;
            uc._OrderList._Refresh();
            if (_bPopUp)
                panel.PopUp(ET_UserContolType.OrderListByDriverShift, _cError, _sErrorText);
        }

        /// <summary>
        /// The same request coming from a dock panel (its driver lists).
        /// </summary>
        private void _PopupOrdersByDriver2(string _sCallsignName, string _sOfficeId, bool _bPopUp, Color _cError, string _sErrorText)
        {
            _PopupOrdersByDriver(_sCallsignName, _sOfficeId, _bPopUp, _cError, _sErrorText);
        }

        private void splitC_Left_SizeChanged(object sender, EventArgs e)
        {
            KeepSplitter(splitC_Left);
        }

        private void splitC_Right_SizeChanged(object sender, EventArgs e)
        {
            KeepSplitter(splitC_Right);
        }

        /// <summary>
        /// Keeps the splitter inside the container after a resize, so neither panel falls under
        /// its minimum size.
        /// </summary>
        private static void KeepSplitter(SplitContainer _split)
        {
            int size = _split.Orientation == Orientation.Horizontal ? _split.Height : _split.Width;
            int max = size - _split.Panel2MinSize - _split.SplitterWidth;
            if (max < _split.Panel1MinSize)
                return;
            if (_split.SplitterDistance > max)
                _split.SplitterDistance = max;
            else if (_split.SplitterDistance < _split.Panel1MinSize)
                _split.SplitterDistance = _split.Panel1MinSize;
        }

        private void tS_Bottom_SizeChanged(object sender, EventArgs e)
        {
            int width = Math.Max(0, tS_Bottom.DisplayRectangle.Width - tS_Bottom.Padding.Horizontal - 2);
            // mono lays the box out at its text box's preferred width, which only the text box's minimum raises
            tSTB_LastAction.TextBox.MinimumSize = new Size(width, 0);
            tSTB_LastAction.Width = width;
        }

        #endregion

        #region directories

        private void TSMI_CallOffice_Click(object sender, EventArgs e)
        {
            Debug(2, "Press button: 'tSB_CallOffice'");
            _dialog_CallOfficeProperty();
        }

        private void TSMI_CallOffice_v2_0_Click(object sender, EventArgs e)
        {
            new FormDictionaryEditor(new DictionaryOfCallOffice()).Show(this);
        }

        private void TSMI_QuickAddress_v2_0_Click(object sender, EventArgs e)
        {
            new FormDictionaryEditor(new DictionaryOfAddressQuick()).Show(this);
        }

        // The 2.0 editors of the directories below are not among 011's dictionaries; the items
        // (hidden in Init) open the directory itself.
        private void TSMI_Office_v2_0_Click(object sender, EventArgs e)
        {
            _dialog_OfficeProperty();
        }

        private void TSMI_Staff_v2_0_Click(object sender, EventArgs e)
        {
            _dialog_StaffProperty();
        }

        private void TSMI_Car_v2_0_Click(object sender, EventArgs e)
        {
            _dialog_CarProperty();
        }

        private void ToolStripMenuItemCarModel_v2_0_Click(object sender, EventArgs e)
        {
            ToolStripMenuItemCarModel_Click(sender, e);
        }

        private void TSMI_Organization_v2_0_Click(object sender, EventArgs e)
        {
            _dialog_OrganizationProperty();
        }

        private void ToolStripMenuItemCarModel_Click(object sender, EventArgs e)
        {
            Debug(2, "Press button: 'tSB_CarModel'");
            if (formCarModelProperty == null || !formCarModelProperty.Visible)
            {
                if (formCarModelProperty != null)
                    formCarModelProperty.Dispose();
                formCarModelProperty = new FObjectProperty(EnumDBObjectType.CarModel);
                formCarModelProperty._PopupOrdersByDriver += _PopupOrdersByDriver;
            }
            formCarModelProperty.Show();
            formCarModelProperty.BringToFront();
        }

        private void ToolStripMenuItem_PDAProfileList_Click(object sender, EventArgs e)
        {
            new FormPDAProfileList().ShowDialog(this);
        }

        private void TSMI_UnfinishedDriverInvite_Click(object sender, EventArgs e)
        {
            new FormUnfinishedRegDriver().Show(this);
        }

        private void TSMI_BadStory_Click(object sender, EventArgs e)
        {
            new FormBadStory().ShowDialog(this);
        }

        #endregion

        #region money

        private void tSMI_ContractorCard_Click(object sender, EventArgs e)
        {
            FormContractorCard frm = new FormContractorCard(this);
            frm.MouseMove += frm_MouseMove;
            frm.KeyPress += frm_KeyPress;
            frm.Show();
        }

        /// <summary>
        /// A new demand without an order is typed in FormDemandCreate (FormDemandAction answers an
        /// existing demand).
        /// </summary>
        private void ToolStripMenuItem_Demand_Click(object sender, EventArgs e)
        {
            new FormDemandCreate(ListOffice.CurrentOffice.CityId, ListOffice.CurrentOffice.OrganizationId, "", "", "", "").ShowDialog(this);
        }

        private void ToolStripMenuItem_DemandOrder_Click(object sender, EventArgs e)
        {
            Order order = ucTopInfo.get_Order();
            new FormDemandCreate(ListOffice.CurrentOffice.CityId, ListOffice.CurrentOffice.OrganizationId,
                order == null ? "" : order.Id, order == null ? "" : order.Caption, "", "").ShowDialog(this);
        }

        private void ToolStripMenuItem_DemandTransfer_Click(object sender, EventArgs e)
        {
            Order order = ucTopInfo.get_Order();
            new FormDemandTransferCreate(ListOffice.CurrentOffice.CityId, ListOffice.CurrentOffice.OrganizationId,
                order == null ? "" : order.Id, order == null ? "" : order.Caption, "", "").ShowDialog(this);
        }

        private readonly List<_ST_Demand> listDemand = new List<_ST_Demand>();

        private void _json_PCGetDemand_CallBack(object _obj)
        {
            listDemand.Clear();
            if (_obj is List<object>)
                listDemand.AddRange(((List<object>)_obj).OfType<_ST_Demand>());
        }

        /// <summary>
        /// Demands delivered to this organization and not yet answered are put before the
        /// dispatcher when the window first shows: Yes confirms one, No declines it (each in
        /// FormDemandAction, whose OK sends the answer), Cancel leaves it for later.
        /// </summary>
        private void DemandAlertCheck()
        {
            if (!Access.CheckAction(EnumDBAction.DEMAND_SET) || ListOffice.CurrentOffice == null)
                return;
            JsonCommandResult res;
            var cmd = new _JSON_PCGetDemand { OrganizationId = ListOffice.CurrentOffice.OrganizationId, DemandState = _ET_DemandState.Delivered };
            if (Commander.Instance.action(cmd, true, _json_PCGetDemand_CallBack, out res) != 0)
                return;
            foreach (_ST_Demand demand in listDemand.ToList())
            {
                DialogResult answer = MessageBox.Show(this, CommonStrings.DEMAND_FROM + " " + demand.OrgSrc + " ("
                    + CommonStrings.DEMAND_SUM + " " + demand.PaySum + ")\n" + CommonStrings.DEMAND_CONFIRM + "?", CommonStrings.DEMAND, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (answer == DialogResult.Cancel)
                    continue;
                bool confirm = answer == DialogResult.Yes;
                using (var form = new FormDemandAction(demand, confirm ? _ET_DemandState.Confirmed : _ET_DemandState.NotConfirmed))
                {
                    if (form.ShowDialog(this) != DialogResult.OK)
                        continue;
                    BaseCommand reply = confirm
                        ? (BaseCommand)new _JSON_PCConfirmDemand { DemandId = demand.Id, Comments = form.Comments, DriverFineSum = form.DriverFineSum, DriverId = form.DriverId, StaffFineSum = form.StaffFineSum, StaffId = form.StaffId }
                        : new _JSON_PCDeclineDemand { DemandId = demand.Id, Comments = form.Comments };
                    int code = Commander.Instance.action(reply, true, out res);
                    if (code != 0)
                        MessageBox.Show(this, Global.get_OracleErrorText(new InternalException(-code, res)), CommonStrings.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Staff changes waiting for confirmation are reported in the last-action line, now and
        /// whenever the staff cache is refreshed.
        /// </summary>
        private void UnconfirmChangesCheck()
        {
            ListStaff.CacheUnconfirmedChangesRefreshed -= UnconfirmChangesReport;
            ListStaff.CacheUnconfirmedChangesRefreshed += UnconfirmChangesReport;
            UnconfirmChangesReport();
        }

        private void UnconfirmChangesReport()
        {
            if (ListStaff.IsHasUnconfirmedStaff(false) || ListStaff.IsHasUnconfirmedStaff(true))
                Global.Logger.SetLastAction(EnumLogType.Info, CommonStrings.STAFF + ": неподтверждённые изменения");
        }

        #endregion

        #region reports, rating, SMS

        /// <summary>
        /// Opens the report panel; it shows the reports the user may see.
        /// </summary>
        private void toolStripButtonReports_Click(object sender, EventArgs e)
        {
            SetMode(_ET_MainFormMode.ViewAnalizer, _ET_AnalizerMode.None);
        }

        private void toolStripButtonRate_Click(object sender, EventArgs e)
        {
            new FormRateItemValue().ShowDialog(this);
        }

        private void toolStripMenuItem_SetDistribution_Click(object sender, EventArgs e)
        {
            new FormSetDistribution().ShowDialog(this);
        }

        private void ToolStripMenuItem_Distribution_Click(object sender, EventArgs e)
        {
            new FormDistribution().ShowDialog(this);
        }

        private void toolStripMenuItem_StopList_Click(object sender, EventArgs e)
        {
            new FormStopList().ShowDialog(this);
        }

        private void toolStripMenuItem_SmsDisabled_Click(object sender, EventArgs e)
        {
            new SmsDisabledForm().ShowDialog(this);
        }

        #endregion

        #region settings

        private void TSMI_OrgConfigParam_Click(object sender, EventArgs e)
        {
            tSMI_Config_Click(sender, e);
        }

        /// <summary>
        /// Client tariffs of the office's city and organization; the window keeps its layout
        /// (SaveParametersForm) when the main window closes.
        /// </summary>
        private void toolStripMenuItem_TariffClient_Click(object sender, EventArgs e)
        {
            if (tariffSettingsForm == null || tariffSettingsForm.IsDisposed)
                tariffSettingsForm = new TariffSettingsForm(ListOffice.CurrentOffice.CityId, ListOffice.CurrentOffice.OrganizationId, null, null, 0);
            tariffSettingsForm.Show();
            tariffSettingsForm.BringToFront();
        }

        private void ToolStripMenuItemClientTariffNew_Click(object sender, EventArgs e)
        {
            new FormClientTariffs().ShowDialog(this);
        }

        private void toolStripMenuItem_TariffQuickAddress_Click(object sender, EventArgs e)
        {
            new FormTariffQuickAddress().ShowDialog(this);
        }

        private void TSMI_AreaTariff_Click(object sender, EventArgs e)
        {
            new AreaTariffSettingsForm().Show(this);
        }

        private void ToolStripMuneItemOrganizationTariffNew_Click(object sender, EventArgs e)
        {
            tSMI_OrganizationTariff_Click(sender, e);
        }

        /// <summary>
        /// A new rent rate of the first cost group (from tomorrow); FormRentCostProperty sends it.
        /// </summary>
        private void TSMI_RentCost_Click(object sender, EventArgs e)
        {
            ListCostGroup.Refresh();
            CostGroup group = ListCostGroup.FindAll().OfType<CostGroup>().FirstOrDefault();
            if (group == null)
                return;
            new FormRentCostProperty(group, new RentCost(), _Form_Manage.REQUEST_ADD).ShowDialog(this);
        }

        private void tSMI_ShiftShedule_Click(object sender, EventArgs e)
        {
            new FormWorkDriverShift(null).Show(this);
        }

        private void tSMI_AccessLog_Click(object sender, EventArgs e)
        {
            new FormAccessLog().Show(this);
        }

        private void ToolStripMenuItemImportOrders_Click(object sender, EventArgs e)
        {
            new FormImportOrders().ShowDialog(this);
        }

        private void ToolStripMenuItemDebug_Click(object sender, EventArgs e)
        {
            if (formDebug == null || formDebug.IsDisposed)
                formDebug = new FormDebug();
            formDebug.SetVisible();
            formDebug.BringToFront();
        }

        private void ToolStripMenuItem_TradeZone_Click(object sender, EventArgs e)
        {
            new FormTradeZone().ShowDialog(this);
        }

        #endregion

        #region tool bar

        private void tSB_ChangePassword_Click(object sender, EventArgs e)
        {
            _dialog_ChangePassword();
        }

        /// <summary>
        /// Redraws the connection indicator at once.
        /// </summary>
        private void tSB_OnlineOffline_Click(object sender, EventArgs e)
        {
            _isOffline = null;
            timer_check_online_offline_Tick(sender, e);
        }

        private void tSB_WhatsNew_Click(object sender, EventArgs e)
        {
            string path = _T_CheckVersion.GetWhatsNewFilePath();
            if (!string.IsNullOrEmpty(path) && File.Exists(path))
                Process.Start(path);
        }

        private void toolStripButtonWebSite_Click(object sender, EventArgs e)
        {
            string url = _T_Config.Get("WEB_SITE").ValueChar;
            if (!string.IsNullOrEmpty(url))
                Process.Start(url);
        }

        private void toolStripButtonMustSee_Click(object sender, EventArgs e)
        {
            Settings.IsActiveAnimationYoutubeButton = false;
            Process.Start(Settings.YoutubeUrl);
        }

        /// <summary>
        /// The loaded new version is installed: the count-down in the caption starts and the
        /// update runs once no order or call is open.
        /// </summary>
        private void toolStripButton_NewVersion_Click(object sender, EventArgs e)
        {
            timer_update_sleep_Count = 10;
            timer_update_sleep.Start();
        }

        /// <summary>
        /// Runs on its own thread (timer_update_Tick): a newer version on the server is loaded and
        /// offered by the tool bar's new-version button; an idle dispatcher gets it at once.
        /// </summary>
        private void CheckUpdate()
        {
            if (!_T_CheckVersion.CheckNewVersion())
                return;
            bIsUpdating = true;
            try
            {
                if (!_T_CheckVersion.LoadNewVersion())
                    return;
                BeginInvoke((MethodInvoker)delegate
                {
                    toolStripButton_NewVersion.Visible = true;
                    if (IsSleep && !timer_update_sleep.Enabled)
                        toolStripButton_NewVersion_Click(this, EventArgs.Empty);
                });
            }
            finally
            {
                bIsUpdating = false;
            }
        }

        #endregion

        #region clock, weather, idle time

        private void tSL_Time_Click(object sender, EventArgs e)
        {
            timer_Clock_Tick(sender, e);
        }

        private void tSL_Time_DoubleClick(object sender, EventArgs e)
        {
            timer_Weather_Tick(sender, e);
        }

        /// <summary>
        /// The clock's tooltip names the city whose time it shows and the local time.
        /// </summary>
        private void tSL_Time_MouseHover(object sender, EventArgs e)
        {
            City city = ListAllowableCity.Get().Find(sCityId);
            tSL_Time.ToolTipText = (city == null ? "" : city.ToString() + ": ") + Clock.DBDateTime.AddHours(TimeZoneOffset).ToString("HH:mm") +
                                   " (" + DateTime.Now.ToString("HH:mm") + ")";
        }

        private void tSL_Time_MouseMove(object sender, MouseEventArgs e)
        {
            timer_check_sleep_Start();
        }

        /// <summary>
        /// Shows today's weather of the clock's city (the office's city by default).
        /// </summary>
        private void timer_Weather_Tick(object sender, EventArgs e)
        {
            string cityId = sCityId.Length != 0 ? sCityId : (ListOffice.CurrentOffice == null ? "" : ListOffice.CurrentOffice.CityId);
            DateTime today = Clock.DBDateTime.Date;
            _ST_Weather weather = new _List_Weather().GetList().OfType<_ST_Weather>()
                .Where(w => w.CityId == cityId && w.Date.Date == today).OrderBy(w => w.Date).FirstOrDefault();
            if (weather == null)
                return;
            tSB_Weather.Text = weather.TemperatureMin == weather.TemperatureMax || weather.TemperatureMax == null
                ? weather.TemperatureMin + "°" : weather.TemperatureMin + ".." + weather.TemperatureMax + "°";
            tSB_Weather.ToolTipText = weather.DateString + ": " + tSB_Weather.Text +
                                      (weather.Wind == null ? "" : ", " + weather.WindDirection + " " + weather.Wind) +
                                      (weather.Pressure == null ? "" : ", " + weather.Pressure) +
                                      (weather.Humid == null ? "" : ", " + weather.Humid + "%");
        }

        /// <summary>
        /// Any key, mouse move or window activity restarts the idle count; after 600 idle
        /// seconds the window counts as asleep (IsSleep).
        /// </summary>
        private void timer_check_sleep_Start()
        {
            iIdleTime = 0;
            if (!timer_check_sleep.Enabled)
                timer_check_sleep.Start();
        }

        private void timer_check_sleep_Tick(object sender, EventArgs e)
        {
            iIdleTime++;
        }

        internal void _OnSplashMouseMove(object sender, MouseEventArgs e)
        {
            timer_check_sleep_Start();
        }

        #endregion
    }
}
