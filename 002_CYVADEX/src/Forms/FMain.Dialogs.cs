/*
 * Partial of the main window that opens the object-property dialogs, moves focus between order
 * lists, routes key presses and saves layout on close. The caption is built once from the current
 * shift, office and connection data, then cached. Each property dialog is kept in a field and
 * reused while visible, and disposed and rebuilt once hidden. Key handling first deals with a few
 * global keys and then passes the key on to the control that fits the current mode. Two
 * order-emulation loops drive the interface with synthetic keystrokes from a background thread
 * until that thread is aborted.
 */
using CYVADEX.CYVADEXControls;
using CYVADEX.UserControls;
using System;
using System.Data;
using System.Diagnostics;
using System.Reflection;
using System.Reflection.Emit;
using System.Threading;
using System.Windows.Forms;

namespace CYVADEX.Forms
{
    public partial class FMain : Form
    {
        /// <summary>
        /// Built only while sCaption is empty, then cached, so later changes to office, role or
        /// shift do not appear unless sCaption is cleared elsewhere.
        /// </summary>
        public string prpCaption
        {
            get
            {
                if (sCaption.Length == 0)
                {
                    // The session's IPAddress string is parsed as a Version, and only its fourth
                    // component is used, as a workplace number.
                    cyvadex.core.Data._ST_UserShift stSession = cyvadex.core.Storages._List_UserShift.getByUserId(cyvadex.core.Utils.Global.UserId);

                    Version rStationVersion = null;
                    if (stSession != null && stSession.IPAddress.Length > 0)
                        rStationVersion = new Version(stSession.IPAddress);

                    // The base title comes from the form's own resources, so it follows the
                    // localized designer text.
                    var resources = new System.ComponentModel.ComponentResourceManager(typeof(FMain));
                    sCaption =
                        resources.GetString("$this.Text") +
                        " [" + Application.ProductVersion + "] - " +
                        (cyvadex.core.Storages.ListOffice.CurrentOffice == null || cyvadex.core.Storages.ListOffice.CurrentOffice.Organization == null ? "" : cyvadex.core.Storages.ListOffice.CurrentOffice.Organization.Name) + " - " +
                        (cyvadex.core.Storages.ListOffice.CurrentOffice == null ? "" : cyvadex.core.Storages.ListOffice.CurrentOffice.Name + " - ") +
                        Core._T_ORACLE_CON.get_user_role_name() + " - " +
                        Core._T_ORACLE_CON.get_staff_name() +
                        (rStationVersion == null || rStationVersion.Revision == 0 ? "" : " (" + LocalizationStrings.CommonStrings.FMAIN_WORK_PLACE + " " + rStationVersion.Revision.ToString() + ")");
                    // Only for these two user ids is the JSON server host, port and server
                    // version/revision added. An empty version or revision is left out instead of
                    // printing "v" or " r" with nothing after it.
                    if (cyvadex.core.Utils.Global.UserId == "1" || cyvadex.core.Utils.Global.UserId == "4")
                        sCaption += " - JSON (" + App.Settings.JSONServerTemp + ":" + App.Settings.JSONPortTemp + ") v" + (string.IsNullOrEmpty(Core.Commander.Instance.ServerInfo.Version) ? "" : Core.Commander.Instance.ServerInfo.Version) + (string.IsNullOrEmpty(Core.Commander.Instance.ServerInfo.Revision) ? "" : " r" + Core.Commander.Instance.ServerInfo.Revision);
                }
                return sCaption;
            }
        }


        #region Settings
        /// <summary>
        /// Unlike the other property dialogs, this one is wrapped in a try block that logs the
        /// message and stack trace and then rethrows to the caller.
        /// </summary>
        private void _dialog_StaffProperty()
        {
            Debug(2, "exec: _dialog_StaffProperty");
            try
            {
                // First call: create the dialog and subscribe it to the orders-by-driver popup and
                // to Closing.
                if (formStaffProperty == null)
                {
                    formStaffProperty = new FObjectProperty(cyvadex.core.Enums.EnumDBObjectType.Staff);
                    formStaffProperty._PopupOrdersByDriver += new cyvadex.core.Data.EH_OrdersByDriverHandler_OnPopup(_PopupOrdersByDriver);
                    formStaffProperty.Closing += new System.ComponentModel.CancelEventHandler(formStaffProperty_Closing);
                }
                else if (!formStaffProperty.Visible)
                {
                    // Before disposing the hidden instance, its Closing handler is detached so the
                    // new instance is the only one wired to it.
                    formStaffProperty.Closing -= new System.ComponentModel.CancelEventHandler(formStaffProperty_Closing);
                    formStaffProperty.Dispose();
                    formStaffProperty = new FObjectProperty(cyvadex.core.Enums.EnumDBObjectType.Staff);
                    formStaffProperty._PopupOrdersByDriver += new cyvadex.core.Data.EH_OrdersByDriverHandler_OnPopup(_PopupOrdersByDriver);
                    formStaffProperty.Closing += new System.ComponentModel.CancelEventHandler(formStaffProperty_Closing);
                }
                // A dialog that is already visible is reused as is and only brought to the front.
                formStaffProperty.Show();
                formStaffProperty.BringToFront();
            }
            catch (Exception ex)
            {
                cyvadex.core.Utils.Global.Logger.MessageError(ex.Message);
                cyvadex.core.Utils.Global.Logger.MessageDebug(ex.StackTrace);
                throw ex;
            }
        }

        /// <summary>
        /// Subscribed to every staff dialog, but does nothing with the event, so closing is never
        /// cancelled here.
        /// </summary>
        void formStaffProperty_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        /// <summary>
        /// Same reuse rule as the staff dialog: create on first use, rebuild after it was hidden,
        /// otherwise bring the open one forward.
        /// </summary>
        private void _dialog_OfficeProperty()
        {
            Debug(2, "exec: _dialog_OfficeProperty");
            if (formOfficeProperty == null)
            {
                formOfficeProperty = new FObjectProperty(cyvadex.core.Enums.EnumDBObjectType.Office);
                formOfficeProperty._PopupOrdersByDriver += new cyvadex.core.Data.EH_OrdersByDriverHandler_OnPopup(_PopupOrdersByDriver);
            }
            else if (!formOfficeProperty.Visible)
            {
                formOfficeProperty.Dispose();
                formOfficeProperty = new FObjectProperty(cyvadex.core.Enums.EnumDBObjectType.Office);
                formOfficeProperty._PopupOrdersByDriver += new cyvadex.core.Data.EH_OrdersByDriverHandler_OnPopup(_PopupOrdersByDriver);
            }
            formOfficeProperty.Show();
            formOfficeProperty.BringToFront();
        }

        /// <summary>
        /// Reuses the dialog for call offices the same way, with the popup handler re-attached on
        /// each rebuild.
        /// </summary>
        private void _dialog_CallOfficeProperty()
        {
            Debug(2, "exec: _dialog_CallOfficeProperty");
            if (formCallOfficeProperty == null)
            {
                formCallOfficeProperty = new FObjectProperty(cyvadex.core.Enums.EnumDBObjectType.CallOffice);
                formCallOfficeProperty._PopupOrdersByDriver += new cyvadex.core.Data.EH_OrdersByDriverHandler_OnPopup(_PopupOrdersByDriver);
            }
            else if (!formCallOfficeProperty.Visible)
            {
                formCallOfficeProperty.Dispose();
                formCallOfficeProperty = new FObjectProperty(cyvadex.core.Enums.EnumDBObjectType.CallOffice);
                formCallOfficeProperty._PopupOrdersByDriver += new cyvadex.core.Data.EH_OrdersByDriverHandler_OnPopup(_PopupOrdersByDriver);
            }
            formCallOfficeProperty.Show();
            formCallOfficeProperty.BringToFront();
        }

        /// <summary>
        /// Reuses the car dialog the same way.
        /// </summary>
        private void _dialog_CarProperty()
        {
            Debug(2, "exec: _dialog_CarProperty");
            if (formCarProperty == null)
            {
                formCarProperty = new FObjectProperty(cyvadex.core.Enums.EnumDBObjectType.Car);
                formCarProperty._PopupOrdersByDriver += new cyvadex.core.Data.EH_OrdersByDriverHandler_OnPopup(_PopupOrdersByDriver);
            }
            else if (!formCarProperty.Visible)
            {
                formCarProperty.Dispose();
                formCarProperty = new FObjectProperty(cyvadex.core.Enums.EnumDBObjectType.Car);
                formCarProperty._PopupOrdersByDriver += new cyvadex.core.Data.EH_OrdersByDriverHandler_OnPopup(_PopupOrdersByDriver);
            }
            formCarProperty.Show();
            formCarProperty.BringToFront();
        }
        #endregion


        /// <summary>
        /// Tries the order lists in a fixed order and focuses the first one that can select the id.
        /// An order that is in more than one list is found in the earliest one.
        /// </summary>
        private void set_FocusToOrder(string _sOrderId)
        {
            if (ucOrder_Accepted.selectOrderById(_sOrderId))
            {
                ucOrder_Accepted.Focus();
                return;
            }

            if (ucOrder_Advance.selectOrderById(_sOrderId))
            {
                ucOrder_Advance.Focus();
                return;
            }

            if (ucOrder_SetDriver.selectOrderById(_sOrderId))
            {
                ucOrder_SetDriver.Focus();
                return;
            }

            if (ucOrder_Working.selectOrderById(_sOrderId))
            {
                ucOrder_Working.Focus();
                return;
            }

            if (ucOrder_OnSale.selectOrderById(_sOrderId))
            {
                ucOrder_OnSale.Focus();
                return;
            }
            // No list held the id, so focus falls back to the accepted list, with no order
            // selected by this call.
            ucOrder_Accepted.Focus();
        }

        private void panel_Visible(Panel panel, bool bVisible)
        {
            panel.Visible = bVisible;
        }

        /// <summary>
        /// Raises the client panel above its siblings each time it is resized, so docked panels do
        /// not cover it.
        /// </summary>
        private void panelClient_SizeChanged(object sender, EventArgs e)
        {
            panelClient.BringToFront();
        }

        /// <summary>
        /// Open forms are matched by Name, but the save call goes to the tariffSettingsForm field,
        /// and the search stops after the first match.
        /// </summary>
        private void SaveParametersForms()
        {
            foreach (Form i in Application.OpenForms)
            {
                if (i.Name == "TariffSettingsForm")
                {
                    tariffSettingsForm.SaveParametersForm();
                    return;
                }
            }
        }

        /// <summary>
        /// Stores the splitter positions and the state and page of the bottom and right dock
        /// panels, then writes the config and report settings.
        /// </summary>
        private void FMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Any exception is logged and swallowed so the form still closes. A step that throws
            // skips every later assignment and both saves.
            try
            {
                SaveParametersForms();
                CYVADEX.App._T_Config.Get("SPLITTER_COMMON_DISTANCE").Value = splitC_Common.SplitterDistance;
                CYVADEX.App._T_Config.Get("SPLITTER_LEFT_DISTANCE").Value = splitC_Left.SplitterDistance;
                CYVADEX.App._T_Config.Get("SPLITTER_RIGHT_DISTANCE").Value = splitC_Right.SplitterDistance;
                CYVADEX.App._T_Config.Get("SPLITTER_LEFTTOP_DISTANCE").Value = splitC_LeftTop.SplitterDistance;
                CYVADEX.App._T_Config.Get("SPLITTER_RIGHTBOTTOM_DISTANCE").Value = splitC_RightBottom.SplitterDistance;

                // The car-refresh timer may never have been created, hence the null check.
                if (pTimerRefreshCar != null)
                    pTimerRefreshCar.Stop();

                // The dock manager's panels are cast to UC_UserControlPW. Their state and current
                // page are stored as ints under the config keys.
                CYVADEX.App._T_Config.Get("PwEtPanelBottomState").Value = (int)((UC_UserControlPW)oDockManager.Get(cyvadex.core.Data.ET_Align.Bottom))._State;
                CYVADEX.App._T_Config.Get("PW_PANEL_BOTTOM_INDEX").Value = (int)((UC_UserControlPW)oDockManager.Get(cyvadex.core.Data.ET_Align.Bottom))._CurrentType;
                CYVADEX.App._T_Config.Get("PwEtPanelRightState").Value = (int)((UC_UserControlPW)oDockManager.Get(cyvadex.core.Data.ET_Align.Right))._State;
                CYVADEX.App._T_Config.Get("PW_PANEL_RIGHT_INDEX").Value = (int)((UC_UserControlPW)oDockManager.Get(cyvadex.core.Data.ET_Align.Right))._CurrentType;

                CYVADEX.App._T_Config.Save();
                CYVADEX.App.Settings.SaveReports();
            }
            catch (Exception ex)
            {
                cyvadex.core.Utils.Global.Logger.MessageException(cyvadex.core.Enums.EnumLogType.Debug, ex);
                App._T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Error, "FMain::FMain_FormClosed[" + ex.Message + "]");
            }
        }

        /// <summary>
        /// True once iIdleTime reaches 600 or more (599 itself is not sleep).
        /// </summary>
        public bool IsSleep
        {
            get { return this.iIdleTime > 599; }
        }

        public UCTopInfo TopInfo
        {
            get { return this.ucTopInfo; }
        }

        public UCOrderTake OrderTake
        {
            get { return this.ucOrderTake; }
        }

        /// <summary>
        /// Each key press first calls timer_check_sleep_Start, then a first switch handles global
        /// keys. If that switch marks the key handled, the mode-specific routing below is skipped.
        /// </summary>
        private void FMain_KeyDown(object sender, KeyEventArgs e)
        {
            timer_check_sleep_Start();
            Console.WriteLine("Press " + e.KeyCode);
            switch (e.KeyCode)
            {
                // запрет отображения комбобокса со списком при нажатом Ctrl+Del и Alt+Del т.к. это стандартное сочетание клавиш
                case Keys.Delete:
                    // SuppressKeyUp only affects the key-up handling; the key-down still goes on
                    // to the routing below.
                    if (e.Control && e.Alt)
                        SuppressKeyUp = true;
                    break;
                case Keys.Insert:
                case Keys.C:
                    if (e.Control)
                        SuppressKeyUp = true;
                    break;
                // при нажатии на таб переключение фокуса между формами
                case Keys.Tab:
                    // Tab moves between order lists only in ViewOrders with no modifier held. It
                    // is marked handled in every mode, so child controls never get a Tab through
                    // this handler.
                    if (Mode == _ET_MainFormMode.ViewOrders && (int)e.Modifiers == (int)Keys.None)
                        changeFocused_ucOrder();
                    e.Handled = true;
                    break;

                case Keys.Escape:
                    // In either filter mode, Escape returns to the normal order view, but only if
                    // the filter list has a current order.
                    if (Mode == _ET_MainFormMode.ViewFilterOrders || Mode == _ET_MainFormMode.ViewExtFilterOrders)
                    {
                        if (ucOrder_Filter.CurrentOrder != null
                            && Mode != _ET_MainFormMode.ViewOrders
                            )
                        {
                            e.Handled = true;

                            // The switch back to ViewOrders runs under the same lock used for
                            // taking and editing orders, so it cannot overlap those mode changes.
                            lock (_takeeditorderslock)
                            {
                                SetMode(_ET_MainFormMode.ViewOrders, DialogResult.OK, null);
                            }
                        }
                    }
                    else
                        // Not while the top panel takes a callsign: its box refuses the focus (mono then keeps
                        // the list as active control and the next Focus throws); its own Escape ends that.
                        if (Mode == _ET_MainFormMode.ViewOrders && !ucTopInfo.SetDriverWorking)
                            _SetFocus();

                    break;
            }

            // Если хоть одно условие сработало, выходим
            if (e.Handled)
                return;

            // Unhandled keys are routed by mode: order views send them to the phone line unless
            // the extended-filter tab is showing. The order-editing modes send them to whichever
            // of the top panel or the order form holds focus.
            switch (Mode)
            {
                case _ET_MainFormMode.ViewOrders:
                case _ET_MainFormMode.ViewFilterOrders:
                case _ET_MainFormMode.ViewExtFilterOrders:
                    if (ucTopInfo.LeftSelectedTab != UserControls.EnumOrderInfoPageTypeLeft.ExtFilter)
                        e.Handled = ucPhoneLine.action_KeyDown(e.KeyCode);
                    break;
                case _ET_MainFormMode.TakeOrder:
                case _ET_MainFormMode.EditOrder:
                case _ET_MainFormMode.CopyOrder:
                    if (ucTopInfo.ContainsFocus)
                        e.Handled = ucTopInfo.action_KeyDown(e);
                    else if (ucOrderTake.ContainsFocus)
                        e.Handled = ucOrderTake.action_KeyDown(e);
                    break;
            }
        }

        #region Emulate Orders
        // Эмуляция создания заявки
        private void EmulateTakeOrder(object oIsCallOrder)
        {
            try
            {
                bool IsCallOrder = (bool)oIsCallOrder;

                // Does nothing unless the product version string contains this marker.
                if (!Application.ProductVersion.Contains("199."))
                    return;

                Random rnd = new Random();
                // Call mode: each pass fakes a ringing incoming line and accepts it on the UI
                // thread, then picks an entry with the arrow keys and closes the order form again.
                if (IsCallOrder)
                {
                    /// Popup TakeOrder and set Source, Phone
                    while (true)
                    {
                        // При подаче с Телефона
                        while (Core.Commander.Instance.AuthenticationState != ConnectionState.Open)
                        {
                            Thread.Sleep(1000);
                        }
                        CYVADEX_Phone.Line line = new CYVADEX_Phone.Line("142", "sip:" + InputPhoneForm.prefix + "*" + InputPhoneForm.phone + "@10.10.30.1", CYVADEX_Phone.CallDirection.Incoming, false, "") { State = CYVADEX_Phone.LineState.Ringing };
                        UserControls.UCPhoneLine.PhoneLine pline = new UserControls.UCPhoneLine.PhoneLine(line);
                        // phone_evCallAccept touches controls, so from this worker thread it is
                        // marshalled with BeginInvoke and does not wait for the result.
                        if (InvokeRequired)
                            BeginInvoke((MethodInvoker)delegate { phone_evCallAccept(pline); });
                        else
                            phone_evCallAccept(pline);

                        Thread.Sleep(2500);

                        // SendKeys goes to whatever window has focus, so the sleeps give the UI
                        // time to open the form before the next key arrives.
                        SendKeys.SendWait("{DOWN}");
                        Thread.Sleep(100);
                        // rnd.Next(10) is drawn again on every check, so the number of extra DOWN
                        // presses varies. For example, draws of 5 then 1 stop after one extra
                        // press.
                        for (int i = 0; i < rnd.Next(10); i++)
                        {
                            SendKeys.SendWait("{DOWN}");
                            Thread.Sleep(100);
                        }

                        SendKeys.SendWait("{ENTER}");
                        Thread.Sleep(1500);
                        SendKeys.SendWait("{ESC}");
                        Thread.Sleep(1800);
                    }
                }
                else
                    while (true)
                    {
                        // При ручном создании заявки
                        // Генерируем нажатие клавиш
                        SendKeys.SendWait("{ENTER}");
                        Thread.Sleep(500);
                        // Clipboard access needs an STA thread. Otherwise the exception is caught
                        // below and logged, and that ends the loop.
                        Clipboard.SetText("+70000000000");
                        SendKeys.SendWait("^{v}");
                        Thread.Sleep(500);
                        SendKeys.SendWait("{DOWN}");
                        Thread.Sleep(100);
                        for (int i = 0; i < rnd.Next(10); i++)
                        {
                            SendKeys.SendWait("{DOWN}");
                            Thread.Sleep(100);
                        }
                        Thread.Sleep(500);
                        SendKeys.SendWait("{ENTER}");
                        Thread.Sleep(2000);
                        SendKeys.SendWait("{ESC}");
                        Thread.Sleep(1500);
                        SendKeys.SendWait("{INSERT}");
                        Thread.Sleep(500);
                    }

            }
            catch (ThreadAbortException) { return; }
            catch (Exception ex) { cyvadex.core.Utils.Global.Logger.MessageError("<ImulateTakeOrder> " + ex.GetType() + " " + ex.Message + "\n" + ex.StackTrace); }
        }

        /// <summary>
        /// Repeatedly opens a random order near the top of the focused list and closes it again,
        /// pausing while the connection is not authenticated.
        /// </summary>
        private void EmulateEditOrder()
        {
            try
            {
                if (!Application.ProductVersion.Contains("199."))
                    return;

                Random rnd = new Random();
                while (true)
                {
                    while (Core.Commander.Instance.AuthenticationState != ConnectionState.Open)
                    {
                        Thread.Sleep(1000);
                    }
                    Thread.Sleep(1800);

                    // HOME resets the selection to the first row, so each pass counts its random
                    // DOWN presses from the same start.
                    SendKeys.SendWait("{HOME}");
                    Thread.Sleep(100);
                    for (int i = 0; i < rnd.Next(10); i++)
                    {
                        SendKeys.SendWait("{DOWN}");
                        Thread.Sleep(100);
                    }

                    SendKeys.SendWait("{ENTER}");
                    Thread.Sleep(1500);
                    SendKeys.SendWait("{ESC}");
                    Thread.Sleep(1800);
                }
            }
            catch (ThreadAbortException) { return; }
            catch (Exception ex) { cyvadex.core.Utils.Global.Logger.MessageError("<ImulateTakeOrder> " + ex.GetType() + " " + ex.Message + "\n" + ex.StackTrace); }
        }
        #endregion
    }
}
