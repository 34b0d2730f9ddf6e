/*
 * Declares the fields and constructor of a user control, as one part of a partial class, that
 * holds many report tabs, each with a grid and often a ZedGraph chart, and one typed list per
 * report kind. The constructor runs designer setup, then Init, then asks IsAllowedReport about the
 * requested mode and calls SetMode with a null parameter only when that check passes. The report
 * lists, the context menus and the wait handle are created together with the object, before the
 * constructor body runs. Every control field stays null until something assigns it. The state the
 * methods share is the current mode, its parameter, two page indices, a few flags, the selected
 * organization objects and those report lists.
 */
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.Editors.DateTimeAdv;

using cyvadex.core;
using cyvadex.core.Data;


using ZedGraph;

using CYVADEX.App;
using CYVADEX.CYVADEXControls;
using CYVADEX.Reports;
using CYVADEX.UserControls;



namespace CYVADEX.UserControls
{
    public partial class UC_Analizer : UserControl
    {
        /// <summary>
        /// Таймаут запроса, в мсек
        /// </summary>
        private const int DefaultTimeout = 600000; //10 мин.

        /// <summary>
        /// Holds default(_ET_AnalizerMode), the enum member with value zero, until something
        /// assigns it. The constructor never writes this field: it only passes its argument on to
        /// IsAllowedReport and SetMode.
        /// </summary>
        private _ET_AnalizerMode etMode;
        /// <summary>
        /// The explicit null is the same as the default for a reference field. The constructor also
        /// hands SetMode a null second argument, so nothing at construction puts a value here.
        /// </summary>
        private object oParam = null;

        /// <summary>
        /// Both page indices start at 0 as int fields. Nothing in the field declarations or the
        /// constructor changes them, so any other starting page has to be set later.
        /// </summary>
        private int iOrgMultiCashPayStaffPageIndex;
        private int iOrgMultiCashPayPageIndex;

        /// <summary>
        /// Starts false for every new control. Because it is an instance field, each UC_Analizer
        /// keeps its own flag rather than sharing one across instances.
        /// </summary>
        private bool bSetMode = false; // Для попыки сформировать список организаций

        /// <summary>
        /// Для простановки отсрочки
        /// </summary>
        private cyvadex.core.Data.Order stGetOrderInfo;

        /// <summary>
        /// Офис сотрудника, запросившего формирование отчета по заказам с учетом его прав
        /// </summary>
        private cyvadex.core.Data.Organization OrderCountOrganization;

        /// <summary>
        /// Офис сотрудника, запросившего формирование отчета по допускам аннулированных заказов с учетом его прав
        /// </summary>
        private cyvadex.core.Data.Organization CanceledOrderCountOrganization;

        /// <summary>
        /// These organization references are written with their full namespace and stay null until
        /// assigned. Code that reads a member of them before assignment throws
        /// NullReferenceException.
        /// </summary>
        private cyvadex.core.Data.Organization stOrganizationSMSReaction;
        private cyvadex.core.Data.Organization stOrganizationCountActiveDriver;

        /// <summary>
        /// Starts false. Like the other flags, it is per instance, and nothing at construction sets
        /// it.
        /// </summary>
        private bool bShowCity = false;

        /// <summary>
        /// Declared without an initializer, so it is null until assigned. No field declaration here
        /// creates the container.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Every control field from here down to label7 has no initializer, so each is null until
        /// assigned. Any method that touches one of them before it is built throws
        /// NullReferenceException.
        /// </summary>
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageDriverOrder;
        private System.Windows.Forms.DataGridView dGV_DriverOrder;
        private System.Windows.Forms.Label lCallsign;
        private System.Windows.Forms.DataGridView dGV_OrgSellOrderCount;
        private System.Windows.Forms.TabPage tabPageOrgSellOrderCount;
        private System.Windows.Forms.TabPage tabPageOrgSellOrder;
        private System.Windows.Forms.DataGridView dGV_OrgSellOrder;
        private System.Windows.Forms.TabPage tabPageDispatcherAction;
        private System.Windows.Forms.DataGridView dGV_DispatcherAction;
        private System.Windows.Forms.TabPage tabPageContractorOrder;
        private System.Windows.Forms.DataGridView dGV_ContractorOrder;
        /// <summary>
        /// A single ToolTip component can show text for any number of controls, because each
        /// control's text is registered on the ToolTip itself rather than on the control.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TabPage tabPageDriverOrderCount;
        private System.Windows.Forms.Button buttonResetFilter;
        private System.Windows.Forms.Label labelCount;
        private System.Windows.Forms.Label labelFilter;
        private System.Windows.Forms.Button button_Make;
        private System.Windows.Forms.DataGridView dGV_DriverOrderCount;
        private CYVADEX.ESTControls.EST_TextBox mTB_TimeEnd;
        private CYVADEX.ESTControls.EST_TextBox mTB_TimeBegin;
        private CYVADEX.ESTControls.EST_MaskedDatePicker mDP_DateEnd;
        private CYVADEX.ESTControls.EST_MaskedDatePicker mDP_DateBegin;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.TabPage tabPageOrgBuyOrderCount;
        private System.Windows.Forms.TabPage tabPageDriverBarterOrderCount;
        private System.Windows.Forms.DataGridView dGV_DriverBarterOrderCount;
        private System.Windows.Forms.TabPage tabPageContractorOrderCount;
        private System.Windows.Forms.DataGridView dGV_ContractorOrderCount;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button buttonExcel2007;
        private System.Windows.Forms.DataGridView dGV_OrgBuyOrderCount;
        private System.Windows.Forms.TabPage tabPageOrgBuyOrder;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.DataGridView dGV_OrgBuyOrder;
        private System.Windows.Forms.TabPage tabPageDriverBarterOrder;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.DataGridView dGV_DriverBarterOrder;
        private System.Windows.Forms.TabPage tabPageOrgBuyUnsetDriver;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.DataGridView dGV_OrgBuyUnsetDriver;
        private System.Windows.Forms.TabPage tabPageOrgBuyCancelOrder;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.DataGridView dGV_OrgBuyCancelOrder;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.DataGridView dataGridView2;
        private System.Windows.Forms.TabPage tabPageOrgMultiCashPayStaff;
        private System.Windows.Forms.DataGridView dGV_OrgMultiCashPayStaff;
        private System.Windows.Forms.TabPage tabPageOrgMultiCashPay;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.DataGridView dGV_OrgMultiCashPay;
        private System.Windows.Forms.CheckBox checkBox_IsTimeOfPay;
        private System.Windows.Forms.ComboBox comboBox_MulticashOrg;
        private System.Windows.Forms.Button button_Close;
        private System.Windows.Forms.TabPage tabPageOrderCount;
        private System.Windows.Forms.DataGridView dGV_OrderCount;
        private CYVADEX.ESTControls.EST_CheckBox cyvaDex_CheckBox_TradeStatus1;
        private CYVADEX.ESTControls.EST_CheckBox cyvaDex_CheckBox_TradeStatus4;
        private CYVADEX.ESTControls.EST_CheckBox cyvaDex_CheckBox_TradeStatus2;
        /// <summary>
        /// WinForms radio buttons exclude each other only within their own parent container. So
        /// which of these four switch one another off depends on the container they are placed in,
        /// not on their names.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButton_PeriodBinWidth_Month;
        private System.Windows.Forms.RadioButton radioButton_PeriodBinWidth_Week;
        private System.Windows.Forms.RadioButton radioButton_PeriodBinWidth_Day;
        private System.Windows.Forms.RadioButton radioButton_PeriodBinWidth_Hour;
        private CYVADEX.ESTControls.EST_CheckBox cyvaDex_CheckBox_PDAStatusNone;
        private CYVADEX.ESTControls.EST_CheckBox cyvaDex_CheckBox_PDAStatus1;
        private CYVADEX.ESTControls.EST_CheckBox cyvaDex_CheckBox_PDAStatus2;
        private CYVADEX.ESTControls.EST_CheckBox cyvaDex_CheckBox_OrderStatus99;
        private CYVADEX.ESTControls.EST_CheckBox cyvaDex_CheckBox_OrderStatus100;
        /// <summary>
        /// ZedGraphControl comes from the ZedGraph library imported above. Each of these chart
        /// fields is a separate control with its own pane, so one chart can be redrawn without
        /// touching the others.
        /// </summary>
        private ZedGraph.ZedGraphControl zedGraph1;
        private System.Windows.Forms.TabControl tabControlOrderCount;
        private System.Windows.Forms.TabPage tabPageOrderCountGraph;
        private System.Windows.Forms.TabPage tabPageOrderCountData;
        private System.Windows.Forms.ComboBox comboBox_OrderCountFilterDate;
        private System.Windows.Forms.TabPage tabPageInexPayCount;
        private System.Windows.Forms.DataGridView dGV_InexPayCount;
        private System.Windows.Forms.TabPage tabPageOrderCountSettings;
        private CYVADEX.ESTControls.EST_CheckBox cyvaDex_CheckBox_NewClient2;
        private CYVADEX.ESTControls.EST_CheckBox cyvaDex_CheckBox_NewClient1;
        /// <summary>
        /// GroupPanel is a DotNetBar container. Radio buttons placed inside one of these panels
        /// exclude only each other, not buttons held in a different panel.
        /// </summary>
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel_PeriodBinWidth;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel_PDAStatus;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel_NewClient;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel_OrderStatus;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel_Service;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel_TradeStatus;
        private System.Windows.Forms.TabControl tabControlInexPayCount;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPageInexPayCountData;
        private System.Windows.Forms.DataGridView dgv_InexPayCount_GroupBy;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel_ExtSetting;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel_InexPay_Service;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel_InexPay_Office;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel_InexPay_OfficeCall;
        private DevComponents.DotNetBar.ButtonX buttonX_ExtSettings;
        /// <summary>
        /// These are column objects, not cells. A DataGridViewCheckBoxColumn cell commits its value
        /// only when the grid commits the edit. A DataGridViewButtonColumn cell does nothing by
        /// itself when clicked: the grid raises CellContentClick, and any action must come from a
        /// handler.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnCheck;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
        private System.Windows.Forms.DataGridViewButtonColumn ColumnUp;
        private System.Windows.Forms.DataGridViewButtonColumn ColumnDown;
        private DevComponents.DotNetBar.LabelX labelX_InexPay_Header;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel_InexPay_Organization;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel_Office;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel_OfficeCall;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel_InexPay_ReportType;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel_Organization;
        private System.Windows.Forms.ComboBox comboBox_Organization;
        private System.Windows.Forms.Label label_Organization;
        private System.Windows.Forms.ComboBox comboBox_OrganizationOwner;
        private System.Windows.Forms.Label label_OrganizationOwner;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel_OrderSource;
        private CYVADEX.ESTControls.EST_CheckBox cyvaDex_CheckBox1;
        private CYVADEX.ESTControls.EST_CheckBox cyvaDex_CheckBox4;
        private CYVADEX.ESTControls.EST_CheckBox cyvaDex_CheckBox2;
        private CYVADEX.ESTControls.EST_CheckBox cyvaDex_CheckBox3;
        private System.Windows.Forms.ComboBox comboBox_Driver;
        private System.Windows.Forms.Label label_Driver;
        private System.Windows.Forms.TabPage tabPageDriverCar;
        /// <summary>
        /// DateTimeInput is the DotNetBar date editor imported through
        /// DevComponents.Editors.DateTimeAdv. It is a different control type from the masked date
        /// pickers declared above.
        /// </summary>
        private DevComponents.Editors.DateTimeAdv.DateTimeInput dateTimeInput1;
        private System.Windows.Forms.DataGridView dGV_DriverCar;
        private System.Windows.Forms.TabPage tabPageInterParamValues;
        private System.Windows.Forms.DataGridView dGV_InterParamValues;
        private System.Windows.Forms.TabPage tabPageDriver;
        private System.Windows.Forms.DataGridView dGV_Driver;
        private System.Windows.Forms.TabPage tabPageStaffPeriodPayment;
        private System.Windows.Forms.DataGridView dGV_StaffPeriodPayment;
        private System.Windows.Forms.TabPage tabPageStaffRent;
        private System.Windows.Forms.DataGridView dGV_StaffRent;
        private System.Windows.Forms.TabPage tabPage_CallStat;
        private System.Windows.Forms.DataGridView dGV_CallStat;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        /// <summary>
        /// This second set of period radio buttons is separate from the first set only if the two
        /// sets sit in different containers. If they share one parent, checking a button in one set
        /// clears the checked button in the other.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButton_InexPayCount_PeriodBinWidth_Month;
        private System.Windows.Forms.RadioButton radioButton_InexPayCount_PeriodBinWidth_Hour;
        private System.Windows.Forms.RadioButton radioButton_InexPayCount_PeriodBinWidth_Week;
        private System.Windows.Forms.RadioButton radioButton_InexPayCount_PeriodBinWidth_Day;
        private System.Windows.Forms.RadioButton radioButton_InexPayCount_PeriodBinWidth_None;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel_InexPayCount_Ordinat;
        /// <summary>
        /// These four ordinate choices share the same rule: at most one stays checked within their
        /// common container, and nothing in these declarations checks one of them at the start.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButton_InexPayCount_KreditCount;
        private System.Windows.Forms.RadioButton radioButton_InexPayCount_Debit;
        private System.Windows.Forms.RadioButton radioButton_InexPayCount_DebitCount;
        private System.Windows.Forms.RadioButton radioButton_InexPayCount_Kredit;
        private System.Windows.Forms.TabPage tabPage_StaffPaying;
        private System.Windows.Forms.DataGridView dGV_StaffPaying;
        private System.Windows.Forms.TabPage tabPageSMSReaction;
        private System.Windows.Forms.TabControl tabControl_SMSReaction;
        private System.Windows.Forms.TabPage tabPage3;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel_SMSReaction_Organization;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel11;
        private System.Windows.Forms.TabPage tabPage_SMSReaction_Graph;
        private ZedGraph.ZedGraphControl zedGraphControl_SMSReaction;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.DataGridView dGV_SMSReaction;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox_SMSReaction_Period;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
        private CYVADEX.ESTControls.EST_CheckBox cyvaDex_CheckBox_SMSReaction_Call1;
        private CYVADEX.ESTControls.EST_CheckBox cyvaDex_CheckBox_SMSReaction_Mix1;
        private CYVADEX.ESTControls.EST_CheckBox cyvaDex_CheckBox_SMSReaction_SMS1;
        private CYVADEX.ESTControls.EST_CheckBox cyvaDex_CheckBox_SMSReaction_Call2;
        private CYVADEX.ESTControls.EST_CheckBox cyvaDex_CheckBox_SMSReaction_Mix2;
        private CYVADEX.ESTControls.EST_CheckBox cyvaDex_CheckBox_SMSReaction_SMS2;
        private System.Windows.Forms.TabPage tabPageCountActiveDriver;
        private System.Windows.Forms.TabControl tabControl_CountActiveDriver;
        private System.Windows.Forms.TabPage tabPage4;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel_CountActiveDriver_Organization;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel_CountActiveDriver_Office;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel_CountActiveDriver_Step;
        /// <summary>
        /// The step buttons are declared in the order 3, 0, 2, 1. Declaration order does not set
        /// their visual order or their tab order; layout and TabIndex decide those.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButton_CountActiveDriver_Step3;
        private System.Windows.Forms.RadioButton radioButton_CountActiveDriver_Step0;
        private System.Windows.Forms.RadioButton radioButton_CountActiveDriver_Step2;
        private System.Windows.Forms.RadioButton radioButton_CountActiveDriver_Step1;
        private System.Windows.Forms.TabPage tabPage_CountActiveDriver_Graph;
        private ZedGraph.ZedGraphControl zedGraphControl_CountActiveDriver;
        private System.Windows.Forms.TabPage tabPage7;
        private System.Windows.Forms.DataGridView dGV_CountActiveDriver;
        private System.Windows.Forms.TabPage tabPageCanceledOrderCount;
        private System.Windows.Forms.TabControl tabControlCanceledOrdedCount;
        private System.Windows.Forms.TabPage tabPage6;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel_CanceledOrderCount_Organization;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel_CanceledOrderCount_Service;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel_CanceledOrderCount_OfficeCall;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel_CanceledOrderCount_CancelClass;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel_CanceledOrderCount_PeriodBinWidth;
        /// <summary>
        /// This is the third set of period-width radio buttons, for the canceled-order report. The
        /// same one-per-container exclusion applies here.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButton_CanceledOrderCount_PeriodBinWidth_Month;
        private System.Windows.Forms.RadioButton radioButton_CanceledOrderCount_PeriodBinWidth_Hour;
        private System.Windows.Forms.RadioButton radioButton_CanceledOrderCount_PeriodBinWidth_Week;
        private System.Windows.Forms.RadioButton radioButton_CanceledOrderCount_PeriodBinWidth_Day;
        private System.Windows.Forms.ComboBox comboBox_CanceledOrderCount_FilterDate;
        private System.Windows.Forms.TabPage tabPageCanceledOrderCountGraph;
        private ZedGraph.ZedGraphControl zedGraphControl_CanceledOrderCount;
        private System.Windows.Forms.TabPage tabPage9;
        private System.Windows.Forms.DataGridView dGV_CanceledOrderCount;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel_CanceledOrderCount_CancelType;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.Label label_InexPayCount_GroupBy_ToolTip;
        private System.Windows.Forms.Label label_InexPayCount_GroupBy_Down;
        private System.Windows.Forms.Label label_InexPayCount_GroupBy_Up;
        private System.Windows.Forms.Label label_InexPayCount_GroupBy_CallOffice;
        private System.Windows.Forms.Label label_InexPayCount_GroupBy_Office;
        private System.Windows.Forms.Label label_InexPayCount_GroupBy_PayType;
        private System.Windows.Forms.Label label_InexPayCount_GroupBy_Service;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel_City;
        private System.Windows.Forms.TabPage tabPageDialPrefix;
        private System.Windows.Forms.DataGridView dGV_DialPrefix;
        /// <summary>
        /// These start and end inputs are separate fields from the mTB_ and mDP_ range controls
        /// above. Filling one pair does not fill the other.
        /// </summary>
        private CYVADEX.ESTControls.EST_TextBox cyvaDex_TextBox_StaffPaying_End;
        private CYVADEX.ESTControls.EST_TextBox cyvaDex_TextBox_StaffPaying_Start;
        private CYVADEX.ESTControls.EST_MaskedDatePicker cyvaDex_MaskedDatePicker_StaffPaying_End;
        private CYVADEX.ESTControls.EST_MaskedDatePicker cyvaDex_MaskedDatePicker_StaffPaying_Start;
        private System.Windows.Forms.TabPage tabPageAutosetDriversCount;
        private System.Windows.Forms.TabControl tabControlAutosetDriversCount;
        private System.Windows.Forms.TabPage tabPage8;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel_AutosetDrivers_Organization;
        private CYVADEX.ESTControls.EST_CheckBox cyvaDex_CheckBox12;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1_AutosetDriver_PeriodBinWidth;
        /// <summary>
        /// The same container rule applies here: only one of radioButton_AutosetDrivers_0 to _3
        /// stays checked if they share a parent.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButton_AutosetDrivers_3;
        private System.Windows.Forms.RadioButton radioButton_AutosetDrivers_0;
        private System.Windows.Forms.RadioButton radioButton_AutosetDrivers_2;
        private System.Windows.Forms.RadioButton radioButton_AutosetDrivers_1;
        private System.Windows.Forms.TabPage tabPageAutosetDriversGraph;
        private ZedGraph.ZedGraphControl zedGraphControl_AutosetDriversCount;
        private System.Windows.Forms.TabPage tabPage11;
        private System.Windows.Forms.DataGridView dGV_AutosetDriversCount;
        private System.Windows.Forms.TabPage tabPageAutosetDriversByOrg;
        private System.Windows.Forms.DataGridView dGV_AutosetDriversByOrg;
        private System.Windows.Forms.TabPage tabPageAutosetDriversByDriver;
        private System.Windows.Forms.DataGridView dGV_AutosetDriversByDriver;
        private System.Windows.Forms.Label labelLoyality;
        private System.Windows.Forms.TabPage tabPageTopActivityClient;
        private System.Windows.Forms.DataGridView dGV_TopActivityClient;
        private System.Windows.Forms.ComboBox cbOffices;
        private System.Windows.Forms.ComboBox cbOrganization;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbTopCountSelect;
        private System.Windows.Forms.TabPage tabPageReportPartnerProgram;
        private System.Windows.Forms.ComboBox cb_GroupingReportPartnerProgram;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DataGridView dGV_ReportPartnerProgram;
        private System.Windows.Forms.TabPage tabPageReportClientPayCount;
        private System.Windows.Forms.DataGridView dGV_ReportClientPayCount;
        private System.Windows.Forms.Label labelCbCountry;
        private System.Windows.Forms.ComboBox cbCountry;
        private System.Windows.Forms.CheckBox checkBoxStorno;
        private System.Windows.Forms.ComboBox cbCityTradeParams;
        private System.Windows.Forms.ComboBox cbCountryTradeParams;
        private System.Windows.Forms.Label labelCity;
        private System.Windows.Forms.Label labelCountry;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cbGroupOrderCount;
        private System.Windows.Forms.Label label7;

        /// <summary>
        /// Each report list from here on is created together with the object, before the
        /// constructor body runs, so none of them is ever null. Because the field is readonly, the
        /// instance cannot be replaced after construction. To refill a list, call Clear and then
        /// Add or AddRange on it rather than assigning a new list.
        /// </summary>
        private readonly List<PartnerProgram> listPartnerProgram = new List<PartnerProgram>();

        private readonly List<TopActivityClient> listTopActivityClient = new List<TopActivityClient>();

        /// <summary>
        /// The element type fixes which rows a list can hold. Putting a row into the wrong report
        /// list is a compile error rather than a runtime one.
        /// </summary>
        private readonly List<_ST_DriverOrderCount> listDriverOrderCount = new List<_ST_DriverOrderCount>();

        /// <summary>
        /// The sell and buy counts are kept in two separate lists with their own element types.
        /// Clearing one leaves the other unchanged.
        /// </summary>
        private readonly List<_ST_SellOrderCount> listOrgSellOrderCount = new List<_ST_SellOrderCount>();
        private readonly List<_ST_BuyOrderCount> listOrgBuyOrderCount = new List<_ST_BuyOrderCount>();

        /// <summary>
        /// A List keeps insertion order and allows duplicates. Adding the same row twice shows it
        /// twice wherever this list is displayed.
        /// </summary>
        private readonly List<_ST_DriverOrder> listDriverOrder = new List<_ST_DriverOrder>();

        private readonly List<_ST_DispatcherAction> listDispatcherAction = new List<_ST_DispatcherAction>();
        private readonly List<_ST_PCReportCallStat> listPCReportCallStat = new List<_ST_PCReportCallStat>();
        
        // аггрегированные данные по звонкам
        private readonly List<CallStatAgg> listReportCallStatAgg = new List<CallStatAgg>();



        /// <summary>
        /// This list is readonly in the same way as the others: its contents may change, but the
        /// list object stays the same for the whole life of the control.
        /// </summary>
        private readonly List<_ST_StaffPaying> listStaffPaying = new List<_ST_StaffPaying>();

        private readonly List<_ST_ContractorOrderCount> listContractorOrderCount = new List<_ST_ContractorOrderCount>();
        private readonly List<_ST_ContractorOrder> listContractorOrder = new List<_ST_ContractorOrder>();

        /// <summary>
        /// The element type ClientPayCount is written without a namespace. It must resolve to
        /// exactly one type among the imported namespaces, or the build fails with an ambiguity
        /// error.
        /// </summary>
        private readonly List<ClientPayCount> listClientPayCount = new List<ClientPayCount>();

        private readonly List<_ST_DriverBarterOrderCount> listDriverBarterOrderCount = new List<_ST_DriverBarterOrderCount>();
        private readonly List<_ST_DriverBarterOrder> listDriverBarterOrder = new List<_ST_DriverBarterOrder>();

        /// <summary>
        /// Holds DataGridViewFilter entries in insertion order. It starts empty and is never null.
        /// </summary>
        private readonly List<DataGridViewFilter> listFilter = new List<DataGridViewFilter>();

        private readonly List<_ST_SellOrder> listOrgSellOrder = new List<_ST_SellOrder>();

        /// <summary>
        /// The three buy lists hold three different element types and are independent. Emptying one
        /// has no effect on the others.
        /// </summary>
        private readonly List<_ST_BuyOrder> listBuyOrder = new List<_ST_BuyOrder>();
        private readonly List<_ST_BuyOrderUnsetDriver> listBuyOrderUnsetDriver = new List<_ST_BuyOrderUnsetDriver>();
        private readonly List<_ST_BuyCancelOrder> listBuyCancelOrder = new List<_ST_BuyCancelOrder>();

        /// <summary>
        /// The two multi-cash lists belong alongside the two page indices declared near the top.
        /// The lists hold the rows, and the int fields start at 0.
        /// </summary>
        private readonly List<_ST_MultiCashPayStaff> listOrgMultiCashPayStaff = new List<_ST_MultiCashPayStaff>();
        private readonly List<_ST_MultiCashPay> listOrgMultiCashPay = new List<_ST_MultiCashPay>();

        /// <summary>
        /// The order-count list and the canceled-order-count list are separate. The order-count one
        /// is paired with the OrderCountOrganization reference declared above.
        /// </summary>
        private readonly List<_ST_OrderCount> listOrderCount = new List<_ST_OrderCount>();

        private readonly List<_ST_CanceledOrderCount> listCanceledOrderCount = new List<_ST_CanceledOrderCount>();

        private readonly List<_ST_SMSReaction> listSMSReaction = new List<_ST_SMSReaction>();

        /// <summary>
        /// The pay-count rows and the report-type entries live in two separate lists. Each starts
        /// empty when the control is created.
        /// </summary>
        private readonly List<_ST_InexPayCount> listInexPayCount = new List<_ST_InexPayCount>();

        private readonly List<_ST_InexReportType> listInexReportType = new List<_ST_InexReportType>();

        /// <summary>
        /// Written with the full namespace, CYVADEX.Reports, even though that namespace is already
        /// imported at the top of the file.
        /// </summary>
        private readonly List<CYVADEX.Reports.AutoassignOffer> listAutosetDriversCount = new List<CYVADEX.Reports.AutoassignOffer>();
        /// <summary>
        /// Writing out CYVADEX.Reports picks that namespace's type even if another imported
        /// namespace, such as cyvadex.core.Data, holds a type with the same short name. With only
        /// the short name, such a clash would stop the build with an ambiguity error.
        /// </summary>
        private readonly List<CYVADEX.Reports.AutoassignOfferByOrganization> listAutosetDriversByOrg = new List<CYVADEX.Reports.AutoassignOfferByOrganization>();
        private readonly List<CYVADEX.Reports.AutoassignOfferByDriver> listAutosetDriversByDriver = new List<CYVADEX.Reports.AutoassignOfferByDriver>();
        

        /// <summary>
        /// Both menus are created empty along with the object and are readonly. Items can be added
        /// or removed, but the menu object attached to controls stays the same instance.
        /// </summary>
        private readonly ContextMenuStrip cm_Column = new ContextMenuStrip();
        private readonly ContextMenuStrip cm_Detail = new ContextMenuStrip();

        /// <summary>
        /// An AutoResetEvent created with false starts unsignaled, so the first WaitOne blocks
        /// until Set is called. Each Set releases exactly one waiting thread and then resets
        /// itself. If Set is called when no thread is waiting, the next WaitOne returns at once.
        /// The field is not readonly, so the handle can be replaced.
        /// </summary>
        private AutoResetEvent jsonAutoResetEvent = new AutoResetEvent(false);

        /// <summary>
        /// The driver-car and driver lists hold different element types. They start empty and are
        /// never null.
        /// </summary>
        private readonly List<_ST_ReportDriverCar> listDriverCar = new List<_ST_ReportDriverCar>();

        private readonly List<_ST_ReportDriver> listDriver = new List<_ST_ReportDriver>();

        /// <summary>
        /// PeriodPaymentInstance is written without a namespace, like ClientPayCount. It must
        /// resolve to one type among the imports.
        /// </summary>
        private readonly List<PeriodPaymentInstance> listStaffPeriodPayment = new List<PeriodPaymentInstance>();

        private readonly List<_ST_StaffRent> listStaffRent = new List<_ST_StaffRent>();

        /// <summary>
        /// The dial-prefix rows start empty. As a readonly field, the list is refilled in place
        /// rather than replaced.
        /// </summary>
        private readonly List<DialPrefix> listDialPrefix = new List<DialPrefix>();

        /// <summary>
        /// Designer code must run first so that every control field above exists before Init works
        /// with them; swapping these two calls would leave those fields null while Init runs.
        /// A mode the user may see is then opened through SetMode, which needs etMode to hold the
        /// mode Init opened; None keeps the one Init opened.
        /// </summary>
        public UC_Analizer(_ET_AnalizerMode _etMode)
        {
            InitializeComponent();
            Init();
            // When IsAllowedReport returns false, the constructor ends normally without calling
            // SetMode and raises no error. The caller still gets a working control, just without
            // the requested mode opened by this constructor.
            if (IsAllowedReport(_etMode))
                SetMode(_etMode, null);
        }
    }
}
