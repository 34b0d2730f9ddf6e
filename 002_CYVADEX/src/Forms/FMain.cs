/*
 * Sets up the shared Commander connection, loads reference lists in a fixed order while showing
 * each step on the splash screen, subscribes several lists with their own TimeSpan periods, and
 * optionally starts the map components. If the main Oracle session is reported killed, the handler
 * tears down the phone line and phone objects, closes the Commander, stops the sleep timer, tells
 * the user about a double login and exits the application. Both methods go through the
 * Commander.Instance singleton, and the handler is attached only in InitMain.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Threading;
using DevComponents.DotNetBar;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Interfaces;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using CYVADEX.Core;
using CYVADEX.Core.Interfaces;
using CYVADEX.UserControls;
using LocalizationStrings;
using SysaZa;

namespace CYVADEX.Forms
{
    public partial class FMain : Form
    {
        public void InitMain()
        {
            Global.Commander = Commander.Instance;
            // The connection is configured only when both a server string and a nonzero port are
            // set; otherwise neither event handler is attached and cmd_evConnected is not called
            // here.
            if (App.Settings.JSONServerTemp.Length != 0 && App.Settings.JSONPortTemp != 0)
            {

                Commander.Instance.IP = App.Settings.JSONServerTemp;
                Commander.Instance.Port = App.Settings.JSONPortTemp;
                Commander.Instance.evConnected += cmd_evConnected;
                Commander.Instance.evOracleMainSessionKilled += cmd_evOracleMainSessionKilled;
                // Calls the connected handler right away instead of waiting for the event.
                cmd_evConnected();
            }
            App._T_Config.Load();

            App.SplasherStartup.Status = CommonStrings.FMAIN_LOAD_LIST + " " + CommonStrings.FMAIN_LOAD_LIST_ORG_NOTIFY_BIT;

            new _List_NotificationBit();

            App.SplasherStartup.Status = CommonStrings.FMAIN_LOAD_LIST + " " + CommonStrings.FMAIN_LOAD_LIST_AREA;
            // Any nonzero return from action counts as a connection failure, and the exception
            // stops the rest of startup.
            if (Commander.Instance.action(new PCGetReference(JsonReferenceType.AreasWithParents), true) != 0)
                throw new Exception(CommonStrings.ERROR_CONNECTION);

            App.SplasherStartup.Status = CommonStrings.FMAIN_LOAD_LIST + " " + CommonStrings.FMAIN_LOAD_LIST_ORDER_CANCEL_TYPE;
            new ListOrderCancelType();
            _List_UnsetDriverType.RefreshList();

            App.SplasherStartup.Status = CommonStrings.FMAIN_LOAD_LIST + " " + CommonStrings.FMAIN_LOAD_LIST_MAIN_OFFICE;
            new ListMainOffice();

            App.SplasherStartup.Status = CommonStrings.FMAIN_LOAD_LIST + " " + CommonStrings.FMAIN_LOAD_LIST_PREIOD_UNIT;
            new ListPeriodUnit();

            App.SplasherStartup.Status = CommonStrings.FMAIN_SUBSCRIBE_1 + " " + CommonStrings.FMAIN_SUBSCRIBE_TARIFF_QUICK_ADDRESS + " " + CommonStrings.FMAIN_SUBSCRIBE_2;
            // new TimeSpan(0, 10, 0) is 10 minutes; the weather list below gets 5 minutes and
            // ListTariffClient 1 minute.
            _T_ORACLE_CON.Subscribe(new ListTariffQuickAddress(), new System.TimeSpan(0, 10, 0));


            App.SplasherStartup.Status = CommonStrings.FMAIN_SUBSCRIBE_1 + " " + CommonStrings.FMAIN_SUBSCRIBE_WEATHER + " " + CommonStrings.FMAIN_SUBSCRIBE_2;
            _T_ORACLE_CON.Subscribe(new _List_Weather(), new System.TimeSpan(0, 5, 0));

            App.SplasherStartup.Status = CommonStrings.FMAIN_SUBSCRIBE_1 + " " + CommonStrings.FMAIN_SUBSCRIBE_TARIFF + " " + CommonStrings.FMAIN_SUBSCRIBE_2;
            _T_ORACLE_CON.Subscribe(new ListTariffClient(), new System.TimeSpan(0, 1, 0));

            // Shows the same tariff status text as the previous subscription.
            App.SplasherStartup.Status = CommonStrings.FMAIN_SUBSCRIBE_1 + " " + CommonStrings.FMAIN_SUBSCRIBE_TARIFF + " " + CommonStrings.FMAIN_SUBSCRIBE_2;
            _T_ORACLE_CON.Subscribe(new ListGlobalClientTariff(), new System.TimeSpan(0, 10, 0));

            if (App.Settings.DisableMaps == 0)
            {
                // Map setup errors are written to the console and the logger, then swallowed, so
                // startup still finishes.
                try
                {
                    App.SplasherStartup.Status = CommonStrings.FMAIN_LOAD_MAP;
                    CYVADEX_MAP_Dispatcher.CESTMapInterface.InitMapForm();
                    MapFileManager.Init(App._T_CheckVersion.TmpFolder, App.Settings.DisableMaps == 1);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("<FMain::InitMain> " + ex.Message);
                    Global.Logger.MessageError("<FMain::InitMain> " + ex.Message);
                    Global.Logger.MessageDebug(ex.StackTrace);
                }

            }
        }

        void cmd_evOracleMainSessionKilled()
        {
            try
            {
                // Phone teardown runs only after initialization has completed.
                if (Initialized)
                {
                    if (App._T_GLOBAL.ucPhoneLine != null)
                    {
                        App._T_GLOBAL.ucPhoneLine.shutdown();
                        // The Lock is aborted and cleared after the phone line is shut down.
                        if (App._T_GLOBAL.ucPhoneLine.Lock != null)
                        {
                            App._T_GLOBAL.ucPhoneLine.Lock.Abort();
                            App._T_GLOBAL.ucPhoneLine.Lock = null;
                        }
                    }
                    if (App._T_GLOBAL.phone != null)
                    {
                        // Unsubscribes only if subscribed and unregisters only if registered, then
                        // shuts the phone down.
                        if (App._T_GLOBAL.phone.IsSubscribe)
                            App._T_GLOBAL.phone.unsubscribe("*101");
                        if (App._T_GLOBAL.phone.IsRegistered)
                            App._T_GLOBAL.phone.unregister();
                        App._T_GLOBAL.phone.shutdown();
                    }
                }
                // Any exception from teardown or close is ignored, so the timer stop, message and
                // exit below still run.
                Commander.Instance.close();
            }
            catch { }


            if (timer_update_sleep != null)
            {
                timer_update_sleep.Stop();
            }
            // The message box is modal and owned by this form, so the exit happens only after the
            // user confirms.
            MessageBox.Show(this, CommonStrings.FMAIN_ERROR_DOUBLE_LOGIN, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            timer_update_sleep_Count = -1;
            Application.Exit();
        }
    }
}
