/*
 * Handlers and timers for the main form: hover hints, dock-panel closing and registry selections
 * update the status strip and the ucTopInfo panel. Timer ticks blink a double-tariff label, swap
 * the online/offline icon and repeat an order-notice sound at a shortening interval while the
 * orders list reports cancelled orders. State carries across ticks in
 * iCountCheckCountDoubleTariff, bIsDoubleTariff and _isOffline. Init_CheckUpdate arms the update
 * timer. Init_Phone gets a phone number through the _json_PCGetUserPhone_CallBack callback, which
 * fills stUserPhone, then creates and registers the phone, returning true only when registration
 * succeeds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CYVADEX.Core;
using cyvadex.core.Utils;
using cyvadex.core.Data;
using cyvadex.core.Storages;
using cyvadex.core.Enums;
using cyvadex.core.Commands;
using LocalizationStrings;

namespace CYVADEX.Forms
{
    public partial class FMain : Form
    {
        /// <summary>
        /// Выход из модуля
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsItem_MouseLeave(object sender, EventArgs e)
        {
            // Clearing the text when the pointer leaves an item means a hint never outlives the
            // hover.
            tS_Top.Text = "";
            // Invalidate makes the strip repaint at once with the new text.
            tS_Top.Invalidate();
        }

        /// <summary>
        /// Вход в модуль
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsItem_MouseEnter(object sender, EventArgs e)
        {
            // Works for any ToolStripItem this handler is attached to: the status strip shows the
            // hovered item's tooltip as a hint.
            tS_Top.Text = ((ToolStripItem)sender).ToolTipText;
            tS_Top.Invalidate();
        }

        /// <summary>
        /// Вход на форму
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FMain_MouseEnter(object sender, EventArgs e)
        {
            // Only writes an info line to the log, stamped with the time from Clock.DBDateTime.
            CYVADEX.App._T_Log._MessageInfo("FMain_MouseEnter " + Clock.DBDateTime.ToLongTimeString());
        }

        /// <summary>
        /// Вход в панель приема заказа - закрытие открытых боковых панелей
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ucOrderTake_evEnter(object sender, EventArgs e)
        {
            // Entering the order-taking panel hides both side panels, first the right-docked one
            // and then the bottom one, so only visible panels get their _Close call.
            CYVADEX.UserControls.UC_UserControlPW oControl = (CYVADEX.UserControls.UC_UserControlPW)oDockManager.Get(ET_Align.Right);
            if (oControl.Visible)
                oControl._Close(null, EventArgs.Empty);

            // The same variable is reused for the bottom-docked panel.
            oControl = (CYVADEX.UserControls.UC_UserControlPW)oDockManager.Get(ET_Align.Bottom);
            if (oControl.Visible)
                oControl._Close(null, EventArgs.Empty);
        }

        #region Опросники и проверка

        /// <summary>
        /// Поучение сведений о необходимости оказания двойного тарифа
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_check_double_tatiff_Tick(object sender, EventArgs e)
        {
            #region Проверка доступа

            // Заказчик не определен - прерывание занятия запроса
            if (ListOffice.CurrentOffice == null)
            {
                // Each early return here happens before the counter is incremented, so the label
                // and the cached flag stay as they were until all three checks pass.
                return;
            }

            // Проверка наличия доступа к объекту заказчика
            if (!Access.CheckAction(EnumDBAction.ORGANIZATION_GET_LIST))
            {
                return;
            }

            // Проверка наличия доступа к данным о тарифе заказчика
            if (!Access.CheckAction(EnumDBAction.ORGANIZATION_CONFIG_VALUE_GET))
            {
                return;
            }

            #endregion // Проверка доступа
            //***********************************************************************************************************

            #region Запрос о необходимости оказания двойного тарифа

            // Если достигнут предел проверок - сбрасываем в начальное значение и проверяем
            if (iCountCheckCountDoubleTariff >= 30)
            {
                // The counter runs 0..29 and then wraps, so the office setting is re-read on every
                // 30th passing tick (ticks 1, 31, 61, ...), and bIsDoubleTariff holds the cached
                // value in between.
                iCountCheckCountDoubleTariff = 0;
            }

            // Первый запрос - проверяем в любом случае
            if (iCountCheckCountDoubleTariff == 0)
            {
                // Reads the double-tariff flag of the current office's organization. Only this
                // read refreshes the cached value.
                bIsDoubleTariff = ListOffice.CurrentOffice.Organization.IsDoubleTariff;

            }


            // While the flag is set, every tick moves the label colour one step through Black,
            // then Blue, then Red, then back to Black, which makes it blink. Any other starting
            // colour goes to Black.
            if (bIsDoubleTariff)
            {
                tSL_DoubleTariff.Visible = true;
                if (tSL_DoubleTariff.ForeColor == Color.Black)
                {
                    tSL_DoubleTariff.ForeColor = Color.Blue;
                }
                else
                    if (tSL_DoubleTariff.ForeColor == Color.Blue)
                {
                    tSL_DoubleTariff.ForeColor = Color.Red;
                }
                else
                {
                    tSL_DoubleTariff.ForeColor = Color.Black;
                }
            }
            else
            {
                // Hiding the label also leaves its colour where it was, so blinking picks up from
                // that colour if the flag comes back.
                tSL_DoubleTariff.Visible = false;
            }

            // Incremented on every tick that passes the access checks, whether the flag is set or
            // not.
            iCountCheckCountDoubleTariff ++;

            #endregion // Запрос о необходимости оказания двойного тарифа
            //***********************************************************************************************************
        }

        #endregion // Опросники и проверка

        #region Обработчик события закрытия таба

        /// <summary>
        /// Обработчик события закрытия таба
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void oDockManagerBottom_evClose(object sender, EventArgs e)
        {
            // Closing the bottom panel unfreezes both halves of ucTopInfo and puts them back on
            // their default tabs: Addition on the right and Order on the left.
            ucTopInfo.RightFreezPage = false;
            ucTopInfo.RightSelectedTab = CYVADEX.UserControls._ET_OrderInfoPageType_Right.Addition;
            ucTopInfo.Left_FreezPage = false;
            ucTopInfo.LeftSelectedTab = CYVADEX.UserControls.EnumOrderInfoPageTypeLeft.Order;
        }

        /// <summary>
        /// Обработчик события закрытия таба
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void oDockManagerRight_evClose(object sender, EventArgs e)
        {
            // Closing the right panel always resets the right half to Addition.
            ucTopInfo.RightFreezPage = false;
            ucTopInfo.RightSelectedTab = CYVADEX.UserControls._ET_OrderInfoPageType_Right.Addition;

            // In take, edit and copy order modes the left half keeps its current tab and freeze
            // state, so order entry is not disturbed. In other modes it goes back to the Order
            // tab.
            if (Mode != _ET_MainFormMode.TakeOrder && Mode != _ET_MainFormMode.EditOrder && Mode != _ET_MainFormMode.CopyOrder)
            {
                ucTopInfo.LeftSelectedTab = CYVADEX.UserControls.EnumOrderInfoPageTypeLeft.Order;
                ucTopInfo.Left_FreezPage = false;
            }
        }

        #endregion

        #region Обработчик события смены выбранной записи в реестре производственной информации

        /// <summary>
        /// Обработчик события смены выбранной записи в реестре производственной информации
        /// </summary>
        /// <param name="_oObject"> Ссылка на выбранную в реестре запись ист ➡ _ST_UserShift</param>
        void ucUserShift__SelectionChanged(EST_BASE _oObject)
        {
            // A null selection (for example, when the selection is cleared) changes nothing.
            if (_oObject != null)
            {
                // The selected grid object is mapped back to its shift record by Id. If the record
                // is not found in _List_UserShift, nothing is refreshed.
                _ST_UserShift stIst = null;

                if (_oObject != null)
                    stIst = _List_UserShift.Find(((BaseObject)_oObject).Id);

                if (stIst != null)
                {
                    //Обновляем информацию [Правый нижний грид] =============================================================
                    //[x] Об операторе
                    if (!ucTopInfo.RightFreezPage)
                        ucTopInfo.RightSelectedTab = CYVADEX.UserControls._ET_OrderInfoPageType_Right.DriverInfo;
                    // The shift's UserId is resolved to a staff member. The driver-info panel is
                    // refreshed only if one is found, but the message corridor below is refreshed
                    // either way.
                    Staff oStaff = ListStaff.Get().Find(stIst.UserId);
                    if (oStaff != null)
                        ucTopInfo.RefreshDriverInfo(oStaff.Id, false);
                    //[x] Обновляем информацию [Верхний грид — Корридор] =================================================
                    ucTopInfo.RefreshMessage("", "", stIst.UserId, ListOffice.CurrentOffice.CityId, null, "");


                }
            }
        }

        #endregion // Обработчик события смены выбранной записи в реестре производственной информации

        #region Обработчик события смены выбранной записи в реестре водителей

        /// <summary>
        /// Обработчик события смены выбранной записи в реестре водителей
        /// </summary>
        /// <param name="_oObject"> Ссылка на выбранную в реестре запись ➡ _ST_Driver</param>
        void ucDrivers__SelectionChanged(EST_BASE _oObject)
        {
            // For a driver row, the driver's Id goes in the second argument of RefreshMessage,
            // whereas the shift handler passes a user id in the third. Both use the current
            // office's city.
            if (_oObject != null)
            {
                //[x] Обновляем информацию [Верхний грид — Корридор] ==============================================
                ucTopInfo.RefreshMessage("", ((BaseObject)_oObject).Id, "", ListOffice.CurrentOffice.CityId, null, "");


            }
        }

        #endregion Обработчик события смены выбранной записи в реестре водителей
        #region Обработчики событий панели заказов:

        /// <summary>
        /// Обработчик события изменения объекта панели заказов
        /// </summary>
        /// <param name="sender"></param>
        private void ucOrder_Advance_evOrderListChanged(object sender)
        {
            // The exact type is compared, so the notice timer reacts only to a UC_OrdersList
            // sender and not to a subclass or any other sender.
            if (sender != null && sender.GetType() == typeof(CYVADEX.UserControls.UC_OrdersList))
            {
                // Проверяем заказ на не наличие статуса "Отменен оператором"
                if (((CYVADEX.UserControls.UC_OrdersList)sender)._CheckExistOrderStatus(EnumOrderStatus.Cancel, EnumOnListOrderStatus.Attention_Canceled, Global.OfficeId))
                {
                    // While the list reports orders with the Cancel / Attention_Canceled status
                    // for this office, the sound alert runs. Once none remain, it stops.
                    timer_check_order_notice_Start();
                }
                else
                {
                    timer_check_order_notice_Stop();
                }
            }
        }

        /// <summary>
        /// Starts the alert only if the timer exists and is not running, so repeated list changes
        /// while it is running do not reset its interval.
        /// </summary>
        private void timer_check_order_notice_Start()
        {
            if (timer_check_order_notice != null && !timer_check_order_notice.Enabled)
            {
                // Each start begins again at 120000 ms (2 minutes), because the Tick handler
                // halves the interval as it runs.
                timer_check_order_notice.Interval = Convert.ToInt32(120000);
                // Removing the handler before adding it keeps exactly one subscription, however
                // many times the timer is restarted.
                timer_check_order_notice.Tick -= new EventHandler(timer_check_order_notice_Tick);
                timer_check_order_notice.Tick += new EventHandler(timer_check_order_notice_Tick);
                timer_check_order_notice.Start();
                // The immediate manual tick plays the first sound at once and already halves the
                // interval to 60000 ms.
                timer_check_order_notice_Tick(this, new EventArgs());
            }
        }


        /// <summary>
        /// Plays the notice sound on each tick and shortens the interval while it is at least 6000
        /// ms. Traced from a start: 120000 becomes 60000, then 30000, 15000, 7500 and 3750, after
        /// which the sound repeats every 3.75 s until the alert is stopped.
        /// </summary>
        private void timer_check_order_notice_Tick(object sender, EventArgs e)
        {
            // Звуковое оповещение
            CYVADEX.App.CSetPeekSounds.PlaySheme("ShemeOrderNotice");
            if (timer_check_order_notice != null && timer_check_order_notice.Interval >= 6000)
            {
                // The timer is stopped and started again around the new interval, so the next tick
                // is counted from now.
                timer_check_order_notice.Stop();
                timer_check_order_notice.Interval = Convert.ToInt32(timer_check_order_notice.Interval / 2);
                timer_check_order_notice.Start();
            }
        }

        /// <summary>
        /// Only stops a running timer. The shortened interval is left as is, and the next start
        /// overwrites it anyway.
        /// </summary>
        private void timer_check_order_notice_Stop()
        {
            if (timer_check_order_notice != null && timer_check_order_notice.Enabled)
            {
                timer_check_order_notice.Stop();
            }
        }

        /// <summary>
        /// Проверка состояния подключениия
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_check_online_offline_Tick(object sender, EventArgs e)
        {
            // Если состояние имеется и не изменилось - ничего не делаем
            if (_isOffline != null && _isOffline == Global.IsOffline)
            {
                // _isOffline is unset until the icon has been drawn once, so the first tick always
                // draws it. After that, work is done only when Global.IsOffline changes.
                return;
            }

            try
            {
                Bitmap oImage = null;

                // Whichever branch is taken, the cached state is recorded only after the image and
                // tooltip are set, so a failed draw is retried on the next tick.
                if (Global.IsOffline)
                {
                    oImage = Properties.Resources.disconnect;

                    if (oImage != null)
                    {
                        tSB_OnlineOffline.Image = oImage;
                        tSB_OnlineOffline.ToolTipText = CommonStrings.OFFLINE;
                        _isOffline = Global.IsOffline;
                    }
                    else
                    {
                        // A missing resource becomes an exception so it goes through the same
                        // logging path as any drawing error.
                        throw (new Exception("Не найден файл ресурса Resources.disconnect"));
                    }
                }
                else
                {
                    oImage = Properties.Resources.connected;

                    if (oImage != null)
                    {
                        tSB_OnlineOffline.Image = oImage;
                        tSB_OnlineOffline.ToolTipText = CommonStrings.ONLINE;
                        _isOffline = Global.IsOffline;
                    }
                    else
                    {
                        throw (new Exception("Не найден файл ресурса Resources.connected"));
                    }
                }
            }
            // При получении исключения запоминаем его параметры
            catch (Exception ex)
            {

                // The error is sent to the remote server first and then written to the local log
                // with its type, message and stack trace.
                Global.Logger.MessageExceptionToRemoteServer(ex, "<form.FMain :: timer_check_online_offline_Tick> ");
                Global.Logger.MessageError("<form.FMain :: timer_check_online_offline_Tick> " + ex.GetType().ToString() + " " +
                    "Ошибка при отрисовке значка Подключен/Отключен" + "\n" + ex.Message + "\n" + ex.StackTrace);
                MemoryManagement.FlushMemory();  // Исправление ошибки Out of memory в функции Global.GDIPlus.SaveControlImage
                // The sleep runs on the thread that raised the tick, so it blocks that handler for
                // one second.
                System.Threading.Thread.Sleep(1000);  // пауза в 1с. для того, чтобы система смогла освободить ресурсы

            }
        }

        #endregion

        #region Проверка обновлений

        /// <summary>
        /// Инициализация проверки обновлений
        /// </summary>
        private void Init_CheckUpdate()
        {
            Control.CheckForIllegalCrossThreadCalls = false;

            //=========================================================================
            if (CYVADEX.App.Settings.DemoMode == 1)
                return;
            //=========================================================================

            //проверка новой версии
            CYVADEX.App._T_CheckVersion.Init(Application.ProductVersion);

            //задаем обработчики событий
            timer_update.Interval = 60000 * CYVADEX.App._T_Config.Get("UPDATE_TIMEOUT").ValueInteger;
            // The configured UPDATE_TIMEOUT is taken in minutes: for example, a value of 5 gives
            // 60000 * 5 = 300000 ms.
            if (timer_update.Interval == 0) timer_update.Interval = 600000; //10 ыинут - значение по умолчанию
            // The handler is added on every call, so this method must run only once per form, or
            // each tick would run the check several times.
            timer_update.Tick += new EventHandler(timer_update_Tick);
            timer_update.Start();

            // Runs one update check straight away, with null sender and args, instead of waiting a
            // full interval.
            timer_update_Tick(null, null);
        }

        #endregion

        #region Phone

        /// <summary>
        /// Callback for the user-phone request: it clears stUserPhone, then keeps the first element
        /// of a List&lt;Object&gt; result whose exact type is _ST_UserPhone. Any other result shape
        /// leaves it null.
        /// </summary>
        private void _json_PCGetUserPhone_CallBack(Object _obj)
        {
            stUserPhone = null;

            if ((_obj == null) || (_obj.GetType() != typeof(System.Collections.Generic.List<Object>)))
                return;

            foreach (Object o in (System.Collections.Generic.List<Object>)_obj)
            {
                if ((o != null) && (o.GetType() == typeof(_ST_UserPhone)))
                {
                    stUserPhone = (_ST_UserPhone)o;
                    break;
                }
            }
        }

        /// <summary>
        /// Инициализация телефона
        /// </summary>
        /// <returns></returns>
        private Boolean Init_Phone()
        {
            // Any non-zero DisablePhone setting skips phone start-up, and the method reports
            // false.
            if (CYVADEX.App.Settings.DisablePhone != 0)
                return false;

            //получаем последний номер
            String sPhoneNumber = null;

            // stUserPhone is cleared before the request, so a value left over from an earlier call
            // cannot be mistaken for this result.
            stUserPhone = null;
            _JSON_PCGetUserPhone sc = new _JSON_PCGetUserPhone();
            JsonCommandResult res;
            // The number is taken from stUserPhone only when action returns 0 and the callback has
            // already filled it by the time action returns.
            if (Core.Commander.Instance.action(sc, true, _json_PCGetUserPhone_CallBack, out res) == 0)
            {
                if (stUserPhone != null)
                    sPhoneNumber = stUserPhone.PhoneNumber;
            }

            // When the server gives no number, the trimmed local setting is used instead.
            if (String.IsNullOrEmpty(sPhoneNumber))
                sPhoneNumber = CYVADEX.App.Settings.PhoneNumber.Trim();

            CYVADEX.App._T_Log._MessageDebug(1, "FMain::Init_Phone() get_tbl_PhoneNumber = " + sPhoneNumber + " done");

            #region Init

            // Phone start-up happens only with a non-blank number. Otherwise just an error is
            // logged and the method returns false.
            if (sPhoneNumber != null && sPhoneNumber.Trim().Length > 0)
            {
                object oSDK = null;

                #region Try init control
                try
                {
                    // Creating the SDK object is the first probe. If it throws, the catch below
                    // registers the DLL and tries once more.
                    oSDK = new VellaNix.Phone();
                    CYVADEX.App._T_Log._MessageDebug(1, "FMain::Init_Phone() VellaNix.Phone() done");
                }
                catch
                {
                    try
                    {
                        // regsvr32 runs hidden and silent (/s), and the method waits for it to
                        // exit before retrying the constructor.
                        System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo();
                        info.FileName = "regsvr32";
                        info.Arguments = "VellaNix.dll /s";
                        info.UseShellExecute = false;
                        info.CreateNoWindow = true;
                        System.Diagnostics.Process process = new System.Diagnostics.Process();
                        process.StartInfo = info;
                        process.Start();
                        process.WaitForExit();
                        oSDK = new VellaNix.Phone();
                    }
                    catch (Exception e)
                    {
                        // If the second attempt also fails, the error is logged, the startup
                        // splash is closed before the dialog, and phone start-up ends with false.
                        CYVADEX.App._T_Log._MessageError("VellaNix.Phone::[" + e.Message + "]");
                        CYVADEX.App.SplasherStartup.Close();
                        MessageBox.Show
                            (
                                CommonStrings.FMAIN_ERROR_INIT_IP_PHONE_1 + "\n"
                                + CommonStrings.FMAIN_ERROR_INIT_IP_PHONE_2 + "\n: "
                                + e.Message,
                                CommonStrings.ERROR,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error
                            );
                        return false;
                    }
                }

                if (oSDK == null)
                {
                    CYVADEX.App.SplasherStartup.Close();
                    MessageBox.Show
                        (
                            CommonStrings.FMAIN_ERROR_INIT_IP_PHONE_1 + "\n"
                            + CommonStrings.FMAIN_ERROR_INIT_IP_PHONE_2,
                            CommonStrings.ERROR,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error
                        );
                }
                #endregion

                //инициализация
                CYVADEX.App._T_GLOBAL.phone = new CYVADEX.CYVADEX_Phone.MeltaFenPhone();
                // ucPhoneLine is taken from the global object even when the SDK object was not
                // created.
                ucPhoneLine = CYVADEX.App._T_GLOBAL.ucPhoneLine;
                if (oSDK != null && CYVADEX.App._T_GLOBAL.phone != null)
                {
                    // init receives the SDK object. A false result leads to the shutdown and DLL
                    // re-registration below.
                    bool bloaded = CYVADEX.App._T_GLOBAL.phone.init(oSDK);

                    if (!bloaded)
                    {
                        // The phone is shut down, the DLL is unregistered (/u /s) and then
                        // registered again (/s), each step waited on, before the error dialog.
                        CYVADEX.App._T_GLOBAL.phone.shutdown();
                        //значит не правильно загружена DLL библиотека
                        System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo();
                        info.FileName = "regsvr32";
                        info.Arguments = "VellaNix.dll /u /s";
                        info.UseShellExecute = false;
                        info.CreateNoWindow = true;
                        System.Diagnostics.Process process = new System.Diagnostics.Process();
                        process.StartInfo = info;
                        process.Start();
                        process.WaitForExit();

                        info = new System.Diagnostics.ProcessStartInfo();
                        info.FileName = "regsvr32";
                        info.Arguments = "VellaNix.dll /s";
                        info.UseShellExecute = false;
                        info.CreateNoWindow = true;
                        process = new System.Diagnostics.Process();
                        process.StartInfo = info;
                        process.Start();
                        process.WaitForExit();
                        oSDK = null;
                        // Forcing bloaded to false makes sure the registration block is skipped
                        // and the method ends with false.
                        bloaded = false;
                        CYVADEX.App.SplasherStartup.Close();
                        MessageBox.Show
                            (
                                CommonStrings.FMAIN_ERROR_INIT_IP_PHONE_1 + "\n"
                                + CommonStrings.FMAIN_ERROR_INIT_IP_PHONE_3,
                                CommonStrings.ERROR,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error
                            );
                    }

                    if (bloaded)
                    {
                        CYVADEX.App._T_Log._MessageDebug(1, "FMain::Init_Phone() _T_GLOBAL.phone.init() done");

                        // A non-blank PhoneNumber setting is used as the login as is. Only when it
                        // is blank does the looked-up number serve as the login.
                        String sIpPhoneLogin = CYVADEX.App.Settings.PhoneNumber.Trim();
                        if (sIpPhoneLogin.Length == 0)
                        {
                            sIpPhoneLogin = sPhoneNumber;

                            if (Core.Commander.Instance.ServerInfo.NewExtensionEnable == true)
                                sIpPhoneLogin = "0" + ListOffice.CurrentOffice.OrganizationId + "_" + sPhoneNumber;
                        }

                        String sIpPhonePass = CYVADEX.App.Settings.PhonePass.Trim();
                        if (sIpPhonePass.Length == 0)
                            sIpPhonePass = CYVADEX.App._T_Config.Get("PHONE_PASSWORD_PREFIX").ValueChar + sIpPhoneLogin;

                        String sIpPhoneServer = CYVADEX.App.Settings.PhoneServer.Trim();
                        if (sIpPhoneServer.Length == 0)
                            sIpPhoneServer = CYVADEX.App._T_Config.Get("PHONE_SERVER").ValueChar;

                        //подписка на событие изменения состояния учетной записи
                        CYVADEX.App._T_GLOBAL.phone.evAccountStatus += new CYVADEX.CYVADEX_Phone.AccountStatusHandle(phone_evAccountStatus);

                        try
                        {
                            CYVADEX.App._T_Log._MessageDebug(1, "FMain::Init_Phone() _T_GLOBAL.phone.register(" + sIpPhoneLogin + ", ***, " + sIpPhoneServer + ") start");

                            // Subscribing to account status before register lets
                            // phone_evAccountStatus see the registration result. On success the
                            // subscription is kept, evCallAccept is attached, and the method
                            // returns true.
                            if (CYVADEX.App._T_GLOBAL.phone.register(sIpPhoneLogin, sIpPhonePass, sIpPhoneServer))
                            {
                                //Подписка на события телефонного аппарата
                                ucPhoneLine.evCallAccept += new CYVADEX.UserControls.UCPhoneLine.CallAcceptHandle(phone_evCallAccept);
                                return true;
                            }
                            else
                            {
                                // A second try is made only when the settings named their own
                                // server. It falls back to the config server with the prefix-based
                                // password, keeping the same login.
                                if (CYVADEX.App.Settings.PhoneServer.Trim().Length != 0)
                                {
                                    sIpPhoneServer = CYVADEX.App._T_Config.Get("PHONE_SERVER").ValueChar;
                                    sIpPhonePass = CYVADEX.App._T_Config.Get("PHONE_PASSWORD_PREFIX").ValueChar + sIpPhoneLogin;

                                    if (CYVADEX.App._T_GLOBAL.phone.register(sIpPhoneLogin, sIpPhonePass, sIpPhoneServer))
                                    {
                                        CYVADEX.App._T_Log._MessageDebug(1, "FMain::Init_Phone() _T_GLOBAL.phone.register() done");
                                        //Подписка на события телефонного аппарата
                                        ucPhoneLine.evCallAccept += new CYVADEX.UserControls.UCPhoneLine.CallAcceptHandle(phone_evCallAccept);
                                        return true;
                                    }
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            // Any exception during registration is reported in a dialog, and the
                            // method then falls through to the cleanup below.
                            CYVADEX.App.SplasherStartup.Close();
                            MessageBox.Show
                                (
                                CommonStrings.FMAIN_ERROR_INIT_IP_PHONE_1 + "\n"
                                    + CommonStrings.FMAIN_ERROR_INIT_IP_PHONE_2 + "\n"
                                    + e.Message,
                                    CommonStrings.ERROR,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error
                                );
                        }
                        // On every failed path the account-status handler is detached again, so a
                        // failed start leaves no subscription behind.
                        CYVADEX.App._T_GLOBAL.phone.evAccountStatus -= new CYVADEX.CYVADEX_Phone.AccountStatusHandle(phone_evAccountStatus);

                        CYVADEX.App._T_Log._MessageError("VellaNix::register::failed");
                    }
                }
            }
            else
            {
                CYVADEX.App._T_Log._MessageError
                    (
                        CommonStrings.FMAIN_INIT_IP_PHONE
                        + " [" + CommonStrings.FMAIN_ERROR_INIT_IP_PHONE_4 + "]"
                    );
            }
            #endregion

            // Reached on every path that did not register the phone.
            return false;
        }

        /// <summary>
        /// Runs on account status changes. On a Register status, with PHONE_SUBSCRIBE non-zero, it
        /// subscribes to "*100" once. The IsSubscribe check stops repeated registrations from
        /// subscribing again.
        /// </summary>
        private void phone_evAccountStatus(CYVADEX.CYVADEX_Phone.AccountStatus _status)
        {
            //подписка на пропущенные вызовы
            if ((CYVADEX.App._T_GLOBAL.phone != null) && (_status == CYVADEX.CYVADEX_Phone.AccountStatus.Register) && (CYVADEX.App._T_Config.Get("PHONE_SUBSCRIBE").ValueInteger != 0))
            {
                if (!CYVADEX.App._T_GLOBAL.phone.IsSubscribe)
                    CYVADEX.App._T_GLOBAL.phone.subscribe("*100");
            }
        }

        #endregion

        private void Debug(int _iDebugLevel, string _sText)
        {
            // Forwards to the application log at the given level, with the "class TMain: " prefix
            // added to every message.
            CYVADEX.App._T_Log._MessageDebug(_iDebugLevel, "class TMain: " + _sText);
        }
    }
}
