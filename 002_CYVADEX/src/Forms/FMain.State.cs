using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using CYVADEX.App;
using CYVADEX.Core;
using CYVADEX.UserControls;
using LocalizationStrings;

namespace CYVADEX.Forms
{
    /// <summary>
    /// The main window's start, state and end: the constructor builds the designer layout, loads
    /// the references from the server (InitMain) and lays out the order lists and dock panels
    /// (Init); Load starts the phone and the update check and ends the start splash.
    /// </summary>
    public partial class FMain : Form
    {
        public FMain()
        {
            // the designer's controls already load lists (UCTopInfo: phone patterns, user actions)
            Global.Commander = Commander.Instance;
            InitializeComponent();
            _T_ORACLE_CON.parent = this;
            SplasherAction.SetFormMain(this);
            iDebugLevel = Settings.DebugLevel;
            _T_CheckVersion.Init(Application.ProductVersion);
            InitMain();
            Init();
        }

        private void FMain_Load(object sender, EventArgs e)
        {
            // The dock panels made their windows before the main window had one; set into it
            // again now (mono keeps such a window out of its parent until then).
            foreach (var panel in new[] { ET_Align.Right, ET_Align.Bottom, ET_Align.Left }.Select(a => oDockManager.Get(a)).Where(p => p != null && p.Parent != null))
            {
                var parent = panel.Parent;
                panel.Parent = null;
                panel.Parent = parent;
            }
            tSB_PhoneOn_Click(sender, e);
            Init_CheckUpdate();
            timer_check_sleep.Interval = 1000;
            timer_check_sleep.Tick += timer_check_sleep_Tick;
            timer_check_sleep_Start();
            timer_update_sleep.Interval = 1000;
            timer_update_sleep.Tick += timer_update_sleep_Tick;
            timer_Clock_Tick(sender, e);
            Initialized = true;
            SplasherStartup.Close();
        }

        /// <summary>
        /// A user's close is refused while an order is being taken, edited or copied, so it is not
        /// lost; otherwise the phone line is released before the window goes.
        /// </summary>
        private void FMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing &&
                (Mode == _ET_MainFormMode.TakeOrder || Mode == _ET_MainFormMode.EditOrder || Mode == _ET_MainFormMode.CopyOrder))
            {
                e.Cancel = true;
                return;
            }
            try
            {
                if (_T_GLOBAL.phone != null)
                {
                    if (_T_GLOBAL.phone.IsRegistered)
                        _T_GLOBAL.phone.unregister();
                    _T_GLOBAL.phone.shutdown();
                }
            }
            catch (Exception ex)
            {
                _T_Log._MessageError("FMain::FMain_FormClosing::" + ex.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (var timer in new[] { timer_check_online_offline, timer_check_double_tatiff, timer_check_order_notice, timer_check_sleep, timer_update, timer_update_sleep })
                    if (timer != null)
                        timer.Dispose();
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// True once the first start is done; cmd_evConnected then treats a new connection as a
        /// reconnect, and the refresh scheduler hands its lists to the window.
        /// </summary>
        public bool Initialized { get; private set; }

        /// <summary>
        /// True while the map window (fSelneRio) is shown by tSB_MapESTShow.
        /// </summary>
        public static bool bIsActivateSelneRio;

        private delegate void app_delegate(string _sText);

        private void main_caption(string _sText)
        {
            Text = _sText;
        }

        #region state
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.SuperTooltip superTooltip2 = new DevComponents.DotNetBar.SuperTooltip();

        private System.Windows.Forms.Timer timer_check_online_offline = new System.Windows.Forms.Timer();
        private System.Windows.Forms.Timer timer_check_double_tatiff = new System.Windows.Forms.Timer();
        private System.Windows.Forms.Timer timer_check_order_notice = new System.Windows.Forms.Timer();
        private System.Windows.Forms.Timer timer_check_sleep = new System.Windows.Forms.Timer();
        private System.Windows.Forms.Timer timer_update = new System.Windows.Forms.Timer();
        private System.Windows.Forms.Timer timer_update_sleep = new System.Windows.Forms.Timer();
        private System.Windows.Forms.Timer pTimerRefreshCar;
        private int timer_update_sleep_Count;
        private Thread thCheckUpdate;
        private bool bIsUpdating;
        private Thread EmulateTakeOrderThread;
        private Thread EmulateEditOrderThread;

        internal T_DockManager oDockManager;
        private UCOrderTake ucOrderTake;
        private UCPhoneLine ucPhoneLine;
        private UC_Analizer ucAnalizer;
        private UC_OrdersList ucOrder_SetDriver;
        private UC_OrdersList ucOrder_OnSale;
        private UC_OrdersList ucOrder_Accepted;
        private UC_OrdersList ucOrder_Working;
        private UC_OrdersList ucOrder_Advance;
        private UC_OrdersList ucOrder_Filter;
        private UC_OrdersList ucCurrentOrderList;
        internal UC_OrdersList ucLastActiveOrderList;
        private Control ucLastActiveControl;

        private FObjectProperty formStaffProperty;
        private FObjectProperty formOfficeProperty;
        private FObjectProperty formCallOfficeProperty;
        private FObjectProperty formCarProperty;
        private FObjectProperty formCarModelProperty;
        private FObjectProperty formContractorProperty;
        private FObjectProperty formOrganizationProperty;
        private FObjectProperty formAddressQuickProperty;
        private FObjectProperty formPeriodPaymentProperty;
        private FormChangePassword formChangePassword;
        private FormConfigValue formConfigValue;
        private FormOrgParameter formOrgParameter;
        private FormOrganizationTariff formOrganizationTariff;
        private FormDebug formDebug;
        private TariffSettingsForm tariffSettingsForm;

        private _ET_MainFormMode etMainFormMode = _ET_MainFormMode.None;
        private _ET_MainFormMode etMainFormModePrev = _ET_MainFormMode.None;
        private object oMainFormObject;
        private object oMainFormObjectPrev;
        private EnumOrderInfoPageTypeLeft etLastActiveOrderInfoPageType_Left = EnumOrderInfoPageTypeLeft.Order;
        private readonly object _takeeditorderslock = new object();
        private bool SuppressKeyUp;
        private int iIdleTime;
        private int iDebugLevel;
        private bool? _isOffline;
        private bool bIsDoubleTariff;
        private int iCountCheckCountDoubleTariff;
        private string sCaption = "";
        private string sCity = "";
        private string sCityId = "";
        private int TimeZoneOffset;
        private _ST_UserPhone stUserPhone;
        private readonly List<_ST_AllUserRole> listAllUserRole = new List<_ST_AllUserRole>();
        private readonly List<AccessUserRole> listUserRole = new List<AccessUserRole>();
        #endregion

        #region designer fields
        private CYVADEX.ESTControls.cSplitContainer splitC_Common;
        private CYVADEX.ESTControls.cSplitContainer splitC_Left;
        private CYVADEX.ESTControls.cSplitContainer splitC_LeftTop;
        private CYVADEX.ESTControls.cPanel pList_OrderSale;
        private CYVADEX.ESTControls.cPanel pList_OrderTake;
        private CYVADEX.ESTControls.cPanel pList_OrderAdvance;
        private CYVADEX.ESTControls.cSplitContainer splitC_Right;
        private CYVADEX.ESTControls.cPanel pList_OrderSetDriver;
        private CYVADEX.ESTControls.cSplitContainer splitC_RightBottom;
        private CYVADEX.ESTControls.cPanel pList_OrderWork;
        private CYVADEX.ESTControls.cPanel pList_Phone;
        private System.Windows.Forms.Timer timer_Clock;
        private System.Windows.Forms.Timer timer_Order_DB_Refresh;
        private System.Windows.Forms.Timer timer_Weather;
        private CYVADEX.ESTControls.cPanel panelMain;
        private CYVADEX.ESTControls.cPanel panel3;
        private CYVADEX.ESTControls.cPanel panel_PopWindowRight;
        private CYVADEX.ESTControls.cPanel panelClient;
        private CYVADEX.ESTControls.cPanel panel_OrderListFilter;
        private CYVADEX.ESTControls.cPanel panelOrderListFilterBottom;
        private CYVADEX.ESTControls.cPanel panel7;
        private System.Windows.Forms.Button button_close;
        private CYVADEX.ESTControls.cPanel panel_OrderList;
        private CYVADEX.ESTControls.cPanel panel_OrderTake;
        private CYVADEX.ESTControls.cPanel panel4;
        private CYVADEX.ESTControls.cPanel panel5;
        private System.Windows.Forms.Button b_OrderTakeDublicate;
        private System.Windows.Forms.Button b_OrderTakeNoSell;
        private System.Windows.Forms.Button b_OrderTake;
        private System.Windows.Forms.Button b_OrderCancel;
        private CYVADEX.ESTControls.cPanel panel2;
        private CYVADEX.ESTControls.cPanel panel_PopWindowBottom;
        private System.Windows.Forms.ToolStrip tS_Bottom;
        private System.Windows.Forms.ToolStripTextBox tSTB_LastAction;
        private CYVADEX.ESTControls.cPanel panel_OrderInfo;
        private CYVADEX.UserControls.UCTopInfo ucTopInfo;
        private CYVADEX.ESTControls.cToolStrip tS_Top;
        private System.Windows.Forms.ToolStripButton tSB_MapESTShow;
        private System.Windows.Forms.ToolStripButton tSB_Map2GISShow;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tSB_ChangePassword;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton3;
        private System.Windows.Forms.ToolStripMenuItem TSMI_Office;
        private System.Windows.Forms.ToolStripMenuItem TSMI_Office_v2_0;
        private System.Windows.Forms.ToolStripMenuItem TSMI_CallOffice;
        private System.Windows.Forms.ToolStripMenuItem TSMI_CallOffice_v2_0;
        private System.Windows.Forms.ToolStripMenuItem TSMI_Staff;
        private System.Windows.Forms.ToolStripMenuItem TSMI_Staff_v2_0;
        private System.Windows.Forms.ToolStripMenuItem TSMI_Car;
        private System.Windows.Forms.ToolStripMenuItem TSMI_Car_v2_0;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemCarModel;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemCarModel_v2_0;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_PDAProfileList;
        private System.Windows.Forms.ToolStripMenuItem TSMI_Contractor;
        private System.Windows.Forms.ToolStripMenuItem TSMI_Organization;
        private System.Windows.Forms.ToolStripMenuItem TSMI_Organization_v2_0;
        private System.Windows.Forms.ToolStripMenuItem TSMI_QuickAddress;
        private System.Windows.Forms.ToolStripMenuItem TSMI_QuickAddress_v2_0;
        private System.Windows.Forms.ToolStripMenuItem TSMI_UnfinishedDriverInvite;
        private System.Windows.Forms.ToolStripMenuItem TSMI_BadStory;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton_Money;
        private System.Windows.Forms.ToolStripMenuItem tSMI_AccountPay;
        private System.Windows.Forms.ToolStripMenuItem tSMI_DriverCard;
        private System.Windows.Forms.ToolStripMenuItem tSMI_ClientCard;
        private System.Windows.Forms.ToolStripMenuItem tSMI_ContractorCard;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Demand;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_DemandOrder;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_DemandTransfer;
        private System.Windows.Forms.ToolStripButton toolStripButtonReports;
        private System.Windows.Forms.ToolStripButton toolStripButtonRate;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonSMS;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_SetDistribution;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Distribution;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_StopList;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_SmsDisabled;
        private System.Windows.Forms.ToolStripDropDownButton tSDDB_Settings;
        private System.Windows.Forms.ToolStripMenuItem tSMI_ActionCost;
        private System.Windows.Forms.ToolStripMenuItem tSMI_PeriodPayment;
        private System.Windows.Forms.ToolStripMenuItem TSMI_OrgConfigParam;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_TariffClient;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemClientTariffNew;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_TariffQuickAddress;
        private System.Windows.Forms.ToolStripMenuItem TSMI_AreaTariff;
        private System.Windows.Forms.ToolStripMenuItem tSMI_OrganizationTariff;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMuneItemOrganizationTariffNew;
        private System.Windows.Forms.ToolStripMenuItem TSMI_RentCost;
        private System.Windows.Forms.ToolStripMenuItem tSMI_ShiftShedule;
        private System.Windows.Forms.ToolStripMenuItem tSMI_AccessLog;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemImportOrders;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemDebug;
        private System.Windows.Forms.ToolStripMenuItem tSMI_Config;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_TradeZone;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripLabel tSL_Time;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton tSB_OnlineOffline;
        private System.Windows.Forms.ToolStripButton tSB_NewOrder;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripButton tSB_WhatsNew;
        private System.Windows.Forms.ToolStripLabel tSL_DoubleTariff;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tSB_Weather;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton tSB_Lng;
        private System.Windows.Forms.ToolStripButton toolStripButtonWebSite;
        private System.Windows.Forms.ToolStripButton toolStripButton_NewVersion;
        private System.Windows.Forms.ToolStripButton toolStripButtonMustSee;
        #endregion
    }
}
