using CYVADEX.CYVADEXControls;
namespace CYVADEX.UserControls
{
    public partial class UC_Analizer : System.Windows.Forms.UserControl
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_Analizer));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageDriverOrderCount = new System.Windows.Forms.TabPage();
            this.comboBox_Driver = new System.Windows.Forms.ComboBox();
            this.comboBox_Organization = new System.Windows.Forms.ComboBox();
            this.comboBox_MulticashOrg = new System.Windows.Forms.ComboBox();
            this.checkBox_IsTimeOfPay = new System.Windows.Forms.CheckBox();
            this.button_Close = new System.Windows.Forms.Button();
            this.buttonExcel2007 = new System.Windows.Forms.Button();
            this.label_Driver = new System.Windows.Forms.Label();
            this.buttonResetFilter = new System.Windows.Forms.Button();
            this.label_Organization = new System.Windows.Forms.Label();
            this.labelCount = new System.Windows.Forms.Label();
            this.labelFilter = new System.Windows.Forms.Label();
            this.button_Make = new System.Windows.Forms.Button();
            this.dGV_DriverOrderCount = new System.Windows.Forms.DataGridView();
            this.mTB_TimeEnd = new CYVADEX.ESTControls.EST_TextBox();
            this.mTB_TimeBegin = new CYVADEX.ESTControls.EST_TextBox();
            this.mDP_DateEnd = new CYVADEX.ESTControls.EST_MaskedDatePicker();
            this.mDP_DateBegin = new CYVADEX.ESTControls.EST_MaskedDatePicker();
            this.tabPageDriverOrder = new System.Windows.Forms.TabPage();
            this.button2 = new System.Windows.Forms.Button();
            this.dGV_DriverOrder = new System.Windows.Forms.DataGridView();
            this.lCallsign = new System.Windows.Forms.Label();
            this.tabPageOrgSellOrderCount = new System.Windows.Forms.TabPage();
            this.dGV_OrgSellOrderCount = new System.Windows.Forms.DataGridView();
            this.tabPageOrgSellOrder = new System.Windows.Forms.TabPage();
            this.button3 = new System.Windows.Forms.Button();
            this.dGV_OrgSellOrder = new System.Windows.Forms.DataGridView();
            this.tabPageOrgBuyOrderCount = new System.Windows.Forms.TabPage();
            this.dGV_OrgBuyOrderCount = new System.Windows.Forms.DataGridView();
            this.tabPageOrgBuyOrder = new System.Windows.Forms.TabPage();
            this.button5 = new System.Windows.Forms.Button();
            this.dGV_OrgBuyOrder = new System.Windows.Forms.DataGridView();
            this.tabPageOrgBuyUnsetDriver = new System.Windows.Forms.TabPage();
            this.button7 = new System.Windows.Forms.Button();
            this.dGV_OrgBuyUnsetDriver = new System.Windows.Forms.DataGridView();
            this.tabPageOrgBuyCancelOrder = new System.Windows.Forms.TabPage();
            this.button9 = new System.Windows.Forms.Button();
            this.dGV_OrgBuyCancelOrder = new System.Windows.Forms.DataGridView();
            this.tabPageDriverBarterOrderCount = new System.Windows.Forms.TabPage();
            this.dGV_DriverBarterOrderCount = new System.Windows.Forms.DataGridView();
            this.tabPageDriverBarterOrder = new System.Windows.Forms.TabPage();
            this.button6 = new System.Windows.Forms.Button();
            this.dGV_DriverBarterOrder = new System.Windows.Forms.DataGridView();
            this.tabPageContractorOrderCount = new System.Windows.Forms.TabPage();
            this.dGV_ContractorOrderCount = new System.Windows.Forms.DataGridView();
            this.tabPageContractorOrder = new System.Windows.Forms.TabPage();
            this.button4 = new System.Windows.Forms.Button();
            this.dGV_ContractorOrder = new System.Windows.Forms.DataGridView();
            this.tabPageDispatcherAction = new System.Windows.Forms.TabPage();
            this.comboBox_OrganizationOwner = new System.Windows.Forms.ComboBox();
            this.label_OrganizationOwner = new System.Windows.Forms.Label();
            this.dGV_DispatcherAction = new System.Windows.Forms.DataGridView();
            this.tabPageOrgMultiCashPayStaff = new System.Windows.Forms.TabPage();
            this.dGV_OrgMultiCashPayStaff = new System.Windows.Forms.DataGridView();
            this.tabPageOrgMultiCashPay = new System.Windows.Forms.TabPage();
            this.button12 = new System.Windows.Forms.Button();
            this.dGV_OrgMultiCashPay = new System.Windows.Forms.DataGridView();
            this.tabPageOrderCount = new System.Windows.Forms.TabPage();
            this.tabControlOrderCount = new System.Windows.Forms.TabControl();
            this.tabPageOrderCountSettings = new System.Windows.Forms.TabPage();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cbGroupOrderCount = new System.Windows.Forms.ComboBox();
            this.groupPanel_Organization = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.groupPanel_OrderSource = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cyvaDex_CheckBox1 = new CYVADEX.ESTControls.EST_CheckBox();
            this.cyvaDex_CheckBox4 = new CYVADEX.ESTControls.EST_CheckBox();
            this.cyvaDex_CheckBox2 = new CYVADEX.ESTControls.EST_CheckBox();
            this.cyvaDex_CheckBox3 = new CYVADEX.ESTControls.EST_CheckBox();
            this.groupPanel_PDAStatus = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cyvaDex_CheckBox_PDAStatusNone = new CYVADEX.ESTControls.EST_CheckBox();
            this.cyvaDex_CheckBox_PDAStatus2 = new CYVADEX.ESTControls.EST_CheckBox();
            this.cyvaDex_CheckBox_PDAStatus1 = new CYVADEX.ESTControls.EST_CheckBox();
            this.groupPanel_NewClient = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cyvaDex_CheckBox_NewClient2 = new CYVADEX.ESTControls.EST_CheckBox();
            this.cyvaDex_CheckBox_NewClient1 = new CYVADEX.ESTControls.EST_CheckBox();
            this.groupPanel_OrderStatus = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cyvaDex_CheckBox_OrderStatus99 = new CYVADEX.ESTControls.EST_CheckBox();
            this.cyvaDex_CheckBox_OrderStatus100 = new CYVADEX.ESTControls.EST_CheckBox();
            this.groupPanel_Service = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.groupPanel_City = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.groupPanel_OfficeCall = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.groupPanel_Office = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.groupPanel_TradeStatus = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cyvaDex_CheckBox_TradeStatus1 = new CYVADEX.ESTControls.EST_CheckBox();
            this.cyvaDex_CheckBox_TradeStatus4 = new CYVADEX.ESTControls.EST_CheckBox();
            this.cyvaDex_CheckBox_TradeStatus2 = new CYVADEX.ESTControls.EST_CheckBox();
            this.groupPanel_PeriodBinWidth = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.radioButton_PeriodBinWidth_Month = new System.Windows.Forms.RadioButton();
            this.radioButton_PeriodBinWidth_Hour = new System.Windows.Forms.RadioButton();
            this.radioButton_PeriodBinWidth_Week = new System.Windows.Forms.RadioButton();
            this.radioButton_PeriodBinWidth_Day = new System.Windows.Forms.RadioButton();
            this.comboBox_OrderCountFilterDate = new System.Windows.Forms.ComboBox();
            this.tabPageOrderCountGraph = new System.Windows.Forms.TabPage();
            this.zedGraph1 = new ZedGraph.ZedGraphControl();
            this.tabPageOrderCountData = new System.Windows.Forms.TabPage();
            this.dGV_OrderCount = new System.Windows.Forms.DataGridView();
            this.tabPageInexPayCount = new System.Windows.Forms.TabPage();
            this.labelX_InexPay_Header = new DevComponents.DotNetBar.LabelX();
            this.tabControlInexPayCount = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.label_InexPayCount_GroupBy_Down = new System.Windows.Forms.Label();
            this.label_InexPayCount_GroupBy_Up = new System.Windows.Forms.Label();
            this.label_InexPayCount_GroupBy_Service = new System.Windows.Forms.Label();
            this.label_InexPayCount_GroupBy_CallOffice = new System.Windows.Forms.Label();
            this.label_InexPayCount_GroupBy_Office = new System.Windows.Forms.Label();
            this.label_InexPayCount_GroupBy_PayType = new System.Windows.Forms.Label();
            this.label_InexPayCount_GroupBy_ToolTip = new System.Windows.Forms.Label();
            this.groupPanel_InexPayCount_Ordinat = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.radioButton_InexPayCount_KreditCount = new System.Windows.Forms.RadioButton();
            this.radioButton_InexPayCount_Debit = new System.Windows.Forms.RadioButton();
            this.radioButton_InexPayCount_DebitCount = new System.Windows.Forms.RadioButton();
            this.radioButton_InexPayCount_Kredit = new System.Windows.Forms.RadioButton();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.radioButton_InexPayCount_PeriodBinWidth_None = new System.Windows.Forms.RadioButton();
            this.radioButton_InexPayCount_PeriodBinWidth_Month = new System.Windows.Forms.RadioButton();
            this.radioButton_InexPayCount_PeriodBinWidth_Hour = new System.Windows.Forms.RadioButton();
            this.radioButton_InexPayCount_PeriodBinWidth_Week = new System.Windows.Forms.RadioButton();
            this.radioButton_InexPayCount_PeriodBinWidth_Day = new System.Windows.Forms.RadioButton();
            this.buttonX_ExtSettings = new DevComponents.DotNetBar.ButtonX();
            this.groupPanel_InexPay_ReportType = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.groupPanel_InexPay_Organization = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.groupPanel_InexPay_Service = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.groupPanel_InexPay_Office = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.groupPanel_InexPay_OfficeCall = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.groupPanel_ExtSetting = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dgv_InexPayCount_GroupBy = new System.Windows.Forms.DataGridView();
            this.ColumnCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnUp = new System.Windows.Forms.DataGridViewButtonColumn();
            this.ColumnDown = new System.Windows.Forms.DataGridViewButtonColumn();
            this.tabPageInexPayCountData = new System.Windows.Forms.TabPage();
            this.dGV_InexPayCount = new System.Windows.Forms.DataGridView();
            this.tabPageDriverCar = new System.Windows.Forms.TabPage();
            this.dateTimeInput1 = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
            this.dGV_DriverCar = new System.Windows.Forms.DataGridView();
            this.tabPageInterParamValues = new System.Windows.Forms.TabPage();
            this.cbCityTradeParams = new System.Windows.Forms.ComboBox();
            this.cbCountryTradeParams = new System.Windows.Forms.ComboBox();
            this.labelCity = new System.Windows.Forms.Label();
            this.labelCountry = new System.Windows.Forms.Label();
            this.dGV_InterParamValues = new System.Windows.Forms.DataGridView();
            this.tabPageDriver = new System.Windows.Forms.TabPage();
            this.dGV_Driver = new System.Windows.Forms.DataGridView();
            this.tabPageStaffPeriodPayment = new System.Windows.Forms.TabPage();
            this.dGV_StaffPeriodPayment = new System.Windows.Forms.DataGridView();
            this.tabPageStaffRent = new System.Windows.Forms.TabPage();
            this.dGV_StaffRent = new System.Windows.Forms.DataGridView();
            this.tabPage_CallStat = new System.Windows.Forms.TabPage();
            this.dGV_CallStat = new System.Windows.Forms.DataGridView();
            this.tabPage_StaffPaying = new System.Windows.Forms.TabPage();
            this.cyvaDex_TextBox_StaffPaying_End = new CYVADEX.ESTControls.EST_TextBox();
            this.cyvaDex_TextBox_StaffPaying_Start = new CYVADEX.ESTControls.EST_TextBox();
            this.cyvaDex_MaskedDatePicker_StaffPaying_End = new CYVADEX.ESTControls.EST_MaskedDatePicker();
            this.cyvaDex_MaskedDatePicker_StaffPaying_Start = new CYVADEX.ESTControls.EST_MaskedDatePicker();
            this.dGV_StaffPaying = new System.Windows.Forms.DataGridView();
            this.tabPageSMSReaction = new System.Windows.Forms.TabPage();
            this.tabControl_SMSReaction = new System.Windows.Forms.TabControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cyvaDex_CheckBox_SMSReaction_Call2 = new CYVADEX.ESTControls.EST_CheckBox();
            this.cyvaDex_CheckBox_SMSReaction_Mix2 = new CYVADEX.ESTControls.EST_CheckBox();
            this.cyvaDex_CheckBox_SMSReaction_Call1 = new CYVADEX.ESTControls.EST_CheckBox();
            this.cyvaDex_CheckBox_SMSReaction_SMS2 = new CYVADEX.ESTControls.EST_CheckBox();
            this.cyvaDex_CheckBox_SMSReaction_Mix1 = new CYVADEX.ESTControls.EST_CheckBox();
            this.cyvaDex_CheckBox_SMSReaction_SMS1 = new CYVADEX.ESTControls.EST_CheckBox();
            this.groupPanel_SMSReaction_Organization = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.groupPanel11 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_SMSReaction_Period = new System.Windows.Forms.TextBox();
            this.tabPage_SMSReaction_Graph = new System.Windows.Forms.TabPage();
            this.zedGraphControl_SMSReaction = new ZedGraph.ZedGraphControl();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.dGV_SMSReaction = new System.Windows.Forms.DataGridView();
            this.tabPageCountActiveDriver = new System.Windows.Forms.TabPage();
            this.tabControl_CountActiveDriver = new System.Windows.Forms.TabControl();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.groupPanel_CountActiveDriver_Organization = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.groupPanel_CountActiveDriver_Office = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.groupPanel_CountActiveDriver_Step = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.radioButton_CountActiveDriver_Step3 = new System.Windows.Forms.RadioButton();
            this.radioButton_CountActiveDriver_Step0 = new System.Windows.Forms.RadioButton();
            this.radioButton_CountActiveDriver_Step2 = new System.Windows.Forms.RadioButton();
            this.radioButton_CountActiveDriver_Step1 = new System.Windows.Forms.RadioButton();
            this.tabPage_CountActiveDriver_Graph = new System.Windows.Forms.TabPage();
            this.zedGraphControl_CountActiveDriver = new ZedGraph.ZedGraphControl();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.dGV_CountActiveDriver = new System.Windows.Forms.DataGridView();
            this.tabPageCanceledOrderCount = new System.Windows.Forms.TabPage();
            this.tabControlCanceledOrdedCount = new System.Windows.Forms.TabControl();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.groupPanel_CanceledOrderCount_Organization = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.groupPanel_CanceledOrderCount_Service = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.groupPanel_CanceledOrderCount_OfficeCall = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.groupPanel_CanceledOrderCount_CancelType = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.groupPanel_CanceledOrderCount_CancelClass = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.groupPanel_CanceledOrderCount_PeriodBinWidth = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.radioButton_CanceledOrderCount_PeriodBinWidth_Month = new System.Windows.Forms.RadioButton();
            this.radioButton_CanceledOrderCount_PeriodBinWidth_Hour = new System.Windows.Forms.RadioButton();
            this.radioButton_CanceledOrderCount_PeriodBinWidth_Week = new System.Windows.Forms.RadioButton();
            this.radioButton_CanceledOrderCount_PeriodBinWidth_Day = new System.Windows.Forms.RadioButton();
            this.comboBox_CanceledOrderCount_FilterDate = new System.Windows.Forms.ComboBox();
            this.tabPageCanceledOrderCountGraph = new System.Windows.Forms.TabPage();
            this.zedGraphControl_CanceledOrderCount = new ZedGraph.ZedGraphControl();
            this.tabPage9 = new System.Windows.Forms.TabPage();
            this.dGV_CanceledOrderCount = new System.Windows.Forms.DataGridView();
            this.tabPageDialPrefix = new System.Windows.Forms.TabPage();
            this.dGV_DialPrefix = new System.Windows.Forms.DataGridView();
            this.tabPageAutosetDriversCount = new System.Windows.Forms.TabPage();
            this.tabControlAutosetDriversCount = new System.Windows.Forms.TabControl();
            this.tabPage8 = new System.Windows.Forms.TabPage();
            this.groupPanel_AutosetDrivers_Organization = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cyvaDex_CheckBox12 = new CYVADEX.ESTControls.EST_CheckBox();
            this.groupPanel1_AutosetDriver_PeriodBinWidth = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.radioButton_AutosetDrivers_3 = new System.Windows.Forms.RadioButton();
            this.radioButton_AutosetDrivers_0 = new System.Windows.Forms.RadioButton();
            this.radioButton_AutosetDrivers_2 = new System.Windows.Forms.RadioButton();
            this.radioButton_AutosetDrivers_1 = new System.Windows.Forms.RadioButton();
            this.tabPageAutosetDriversGraph = new System.Windows.Forms.TabPage();
            this.zedGraphControl_AutosetDriversCount = new ZedGraph.ZedGraphControl();
            this.tabPage11 = new System.Windows.Forms.TabPage();
            this.dGV_AutosetDriversCount = new System.Windows.Forms.DataGridView();
            this.tabPageAutosetDriversByOrg = new System.Windows.Forms.TabPage();
            this.labelLoyality = new System.Windows.Forms.Label();
            this.dGV_AutosetDriversByOrg = new System.Windows.Forms.DataGridView();
            this.tabPageAutosetDriversByDriver = new System.Windows.Forms.TabPage();
            this.dGV_AutosetDriversByDriver = new System.Windows.Forms.DataGridView();
            this.tabPageTopActivityClient = new System.Windows.Forms.TabPage();
            this.cbTopCountSelect = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cbOrganization = new System.Windows.Forms.ComboBox();
            this.cbOffices = new System.Windows.Forms.ComboBox();
            this.dGV_TopActivityClient = new System.Windows.Forms.DataGridView();
            this.tabPageReportPartnerProgram = new System.Windows.Forms.TabPage();
            this.cb_GroupingReportPartnerProgram = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.dGV_ReportPartnerProgram = new System.Windows.Forms.DataGridView();
            this.tabPageReportClientPayCount = new System.Windows.Forms.TabPage();
            this.labelCbCountry = new System.Windows.Forms.Label();
            this.cbCountry = new System.Windows.Forms.ComboBox();
            this.checkBoxStorno = new System.Windows.Forms.CheckBox();
            this.dGV_ReportClientPayCount = new System.Windows.Forms.DataGridView();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.button8 = new System.Windows.Forms.Button();
            this.dataGridView2 = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabControl1.SuspendLayout();
            this.tabPageDriverOrderCount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_DriverOrderCount)).BeginInit();
            this.tabPageDriverOrder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_DriverOrder)).BeginInit();
            this.tabPageOrgSellOrderCount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_OrgSellOrderCount)).BeginInit();
            this.tabPageOrgSellOrder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_OrgSellOrder)).BeginInit();
            this.tabPageOrgBuyOrderCount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_OrgBuyOrderCount)).BeginInit();
            this.tabPageOrgBuyOrder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_OrgBuyOrder)).BeginInit();
            this.tabPageOrgBuyUnsetDriver.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_OrgBuyUnsetDriver)).BeginInit();
            this.tabPageOrgBuyCancelOrder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_OrgBuyCancelOrder)).BeginInit();
            this.tabPageDriverBarterOrderCount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_DriverBarterOrderCount)).BeginInit();
            this.tabPageDriverBarterOrder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_DriverBarterOrder)).BeginInit();
            this.tabPageContractorOrderCount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_ContractorOrderCount)).BeginInit();
            this.tabPageContractorOrder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_ContractorOrder)).BeginInit();
            this.tabPageDispatcherAction.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_DispatcherAction)).BeginInit();
            this.tabPageOrgMultiCashPayStaff.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_OrgMultiCashPayStaff)).BeginInit();
            this.tabPageOrgMultiCashPay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_OrgMultiCashPay)).BeginInit();
            this.tabPageOrderCount.SuspendLayout();
            this.tabControlOrderCount.SuspendLayout();
            this.tabPageOrderCountSettings.SuspendLayout();
            this.groupPanel_OrderSource.SuspendLayout();
            this.groupPanel_PDAStatus.SuspendLayout();
            this.groupPanel_NewClient.SuspendLayout();
            this.groupPanel_OrderStatus.SuspendLayout();
            this.groupPanel_TradeStatus.SuspendLayout();
            this.groupPanel_PeriodBinWidth.SuspendLayout();
            this.tabPageOrderCountGraph.SuspendLayout();
            this.tabPageOrderCountData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_OrderCount)).BeginInit();
            this.tabPageInexPayCount.SuspendLayout();
            this.tabControlInexPayCount.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupPanel_InexPayCount_Ordinat.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            this.groupPanel_ExtSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_InexPayCount_GroupBy)).BeginInit();
            this.tabPageInexPayCountData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_InexPayCount)).BeginInit();
            this.tabPageDriverCar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeInput1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_DriverCar)).BeginInit();
            this.tabPageInterParamValues.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_InterParamValues)).BeginInit();
            this.tabPageDriver.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_Driver)).BeginInit();
            this.tabPageStaffPeriodPayment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_StaffPeriodPayment)).BeginInit();
            this.tabPageStaffRent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_StaffRent)).BeginInit();
            this.tabPage_CallStat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_CallStat)).BeginInit();
            this.tabPage_StaffPaying.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_StaffPaying)).BeginInit();
            this.tabPageSMSReaction.SuspendLayout();
            this.tabControl_SMSReaction.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.groupPanel2.SuspendLayout();
            this.groupPanel11.SuspendLayout();
            this.tabPage_SMSReaction_Graph.SuspendLayout();
            this.tabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_SMSReaction)).BeginInit();
            this.tabPageCountActiveDriver.SuspendLayout();
            this.tabControl_CountActiveDriver.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.groupPanel_CountActiveDriver_Step.SuspendLayout();
            this.tabPage_CountActiveDriver_Graph.SuspendLayout();
            this.tabPage7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_CountActiveDriver)).BeginInit();
            this.tabPageCanceledOrderCount.SuspendLayout();
            this.tabControlCanceledOrdedCount.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.groupPanel_CanceledOrderCount_PeriodBinWidth.SuspendLayout();
            this.tabPageCanceledOrderCountGraph.SuspendLayout();
            this.tabPage9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_CanceledOrderCount)).BeginInit();
            this.tabPageDialPrefix.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_DialPrefix)).BeginInit();
            this.tabPageAutosetDriversCount.SuspendLayout();
            this.tabControlAutosetDriversCount.SuspendLayout();
            this.tabPage8.SuspendLayout();
            this.groupPanel1_AutosetDriver_PeriodBinWidth.SuspendLayout();
            this.tabPageAutosetDriversGraph.SuspendLayout();
            this.tabPage11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_AutosetDriversCount)).BeginInit();
            this.tabPageAutosetDriversByOrg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_AutosetDriversByOrg)).BeginInit();
            this.tabPageAutosetDriversByDriver.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_AutosetDriversByDriver)).BeginInit();
            this.tabPageTopActivityClient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_TopActivityClient)).BeginInit();
            this.tabPageReportPartnerProgram.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_ReportPartnerProgram)).BeginInit();
            this.tabPageReportClientPayCount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_ReportClientPayCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageDriverOrderCount);
            this.tabControl1.Controls.Add(this.tabPageDriverOrder);
            this.tabControl1.Controls.Add(this.tabPageOrgSellOrderCount);
            this.tabControl1.Controls.Add(this.tabPageOrgSellOrder);
            this.tabControl1.Controls.Add(this.tabPageOrgBuyOrderCount);
            this.tabControl1.Controls.Add(this.tabPageOrgBuyOrder);
            this.tabControl1.Controls.Add(this.tabPageOrgBuyUnsetDriver);
            this.tabControl1.Controls.Add(this.tabPageOrgBuyCancelOrder);
            this.tabControl1.Controls.Add(this.tabPageDriverBarterOrderCount);
            this.tabControl1.Controls.Add(this.tabPageDriverBarterOrder);
            this.tabControl1.Controls.Add(this.tabPageContractorOrderCount);
            this.tabControl1.Controls.Add(this.tabPageContractorOrder);
            this.tabControl1.Controls.Add(this.tabPageDispatcherAction);
            this.tabControl1.Controls.Add(this.tabPageOrgMultiCashPayStaff);
            this.tabControl1.Controls.Add(this.tabPageOrgMultiCashPay);
            this.tabControl1.Controls.Add(this.tabPageOrderCount);
            this.tabControl1.Controls.Add(this.tabPageInexPayCount);
            this.tabControl1.Controls.Add(this.tabPageDriverCar);
            this.tabControl1.Controls.Add(this.tabPageInterParamValues);
            this.tabControl1.Controls.Add(this.tabPageDriver);
            this.tabControl1.Controls.Add(this.tabPageStaffPeriodPayment);
            this.tabControl1.Controls.Add(this.tabPageStaffRent);
            this.tabControl1.Controls.Add(this.tabPage_CallStat);
            this.tabControl1.Controls.Add(this.tabPage_StaffPaying);
            this.tabControl1.Controls.Add(this.tabPageSMSReaction);
            this.tabControl1.Controls.Add(this.tabPageCountActiveDriver);
            this.tabControl1.Controls.Add(this.tabPageCanceledOrderCount);
            this.tabControl1.Controls.Add(this.tabPageDialPrefix);
            this.tabControl1.Controls.Add(this.tabPageAutosetDriversCount);
            this.tabControl1.Controls.Add(this.tabPageAutosetDriversByOrg);
            this.tabControl1.Controls.Add(this.tabPageAutosetDriversByDriver);
            this.tabControl1.Controls.Add(this.tabPageTopActivityClient);
            this.tabControl1.Controls.Add(this.tabPageReportPartnerProgram);
            this.tabControl1.Controls.Add(this.tabPageReportClientPayCount);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Multiline = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            this.tabControl1.SizeChanged += new System.EventHandler(this.tabControl1_SizeChanged);
            this.tabControl1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.UC_Analizer_KeyUp);
            // 
            // tabPageDriverOrderCount
            // 
            this.tabPageDriverOrderCount.Controls.Add(this.comboBox_Driver);
            this.tabPageDriverOrderCount.Controls.Add(this.comboBox_Organization);
            this.tabPageDriverOrderCount.Controls.Add(this.comboBox_MulticashOrg);
            this.tabPageDriverOrderCount.Controls.Add(this.checkBox_IsTimeOfPay);
            this.tabPageDriverOrderCount.Controls.Add(this.button_Close);
            this.tabPageDriverOrderCount.Controls.Add(this.buttonExcel2007);
            this.tabPageDriverOrderCount.Controls.Add(this.label_Driver);
            this.tabPageDriverOrderCount.Controls.Add(this.buttonResetFilter);
            this.tabPageDriverOrderCount.Controls.Add(this.label_Organization);
            this.tabPageDriverOrderCount.Controls.Add(this.labelCount);
            this.tabPageDriverOrderCount.Controls.Add(this.labelFilter);
            this.tabPageDriverOrderCount.Controls.Add(this.button_Make);
            this.tabPageDriverOrderCount.Controls.Add(this.dGV_DriverOrderCount);
            this.tabPageDriverOrderCount.Controls.Add(this.mTB_TimeEnd);
            this.tabPageDriverOrderCount.Controls.Add(this.mTB_TimeBegin);
            this.tabPageDriverOrderCount.Controls.Add(this.mDP_DateEnd);
            this.tabPageDriverOrderCount.Controls.Add(this.mDP_DateBegin);
            resources.ApplyResources(this.tabPageDriverOrderCount, "tabPageDriverOrderCount");
            this.tabPageDriverOrderCount.Name = "tabPageDriverOrderCount";
            this.tabPageDriverOrderCount.UseVisualStyleBackColor = true;
            // 
            // comboBox_Driver
            // 
            this.comboBox_Driver.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Driver.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_Driver, "comboBox_Driver");
            this.comboBox_Driver.Name = "comboBox_Driver";
            this.comboBox_Driver.SelectedIndexChanged += new System.EventHandler(this.comboBox_Driver_SelectedIndexChanged);
            this.comboBox_Driver.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.comboBox_Driver_Format);
            // 
            // comboBox_Organization
            // 
            this.comboBox_Organization.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Organization.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_Organization, "comboBox_Organization");
            this.comboBox_Organization.Name = "comboBox_Organization";
            this.comboBox_Organization.SelectedIndexChanged += new System.EventHandler(this.comboBox_Organization_SelectedIndexChanged);
            // 
            // comboBox_MulticashOrg
            // 
            this.comboBox_MulticashOrg.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_MulticashOrg.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_MulticashOrg, "comboBox_MulticashOrg");
            this.comboBox_MulticashOrg.Name = "comboBox_MulticashOrg";
            this.toolTip1.SetToolTip(this.comboBox_MulticashOrg, resources.GetString("comboBox_MulticashOrg.ToolTip"));
            // 
            // checkBox_IsTimeOfPay
            // 
            resources.ApplyResources(this.checkBox_IsTimeOfPay, "checkBox_IsTimeOfPay");
            this.checkBox_IsTimeOfPay.Name = "checkBox_IsTimeOfPay";
            this.checkBox_IsTimeOfPay.UseVisualStyleBackColor = true;
            // 
            // button_Close
            // 
            resources.ApplyResources(this.button_Close, "button_Close");
            this.button_Close.Image = global::CYVADEX.Properties.Resources.order_status_cancel;
            this.button_Close.Name = "button_Close";
            this.toolTip1.SetToolTip(this.button_Close, resources.GetString("button_Close.ToolTip"));
            this.button_Close.UseVisualStyleBackColor = true;
            this.button_Close.Click += new System.EventHandler(this.button_Close_Click);
            // 
            // buttonExcel2007
            // 
            resources.ApplyResources(this.buttonExcel2007, "buttonExcel2007");
            this.buttonExcel2007.Image = global::CYVADEX.Properties.Resources.Excel2007;
            this.buttonExcel2007.Name = "buttonExcel2007";
            this.toolTip1.SetToolTip(this.buttonExcel2007, resources.GetString("buttonExcel2007.ToolTip"));
            this.buttonExcel2007.UseVisualStyleBackColor = true;
            this.buttonExcel2007.Click += new System.EventHandler(this.buttonExcel2007_Click);
            // 
            // label_Driver
            // 
            resources.ApplyResources(this.label_Driver, "label_Driver");
            this.label_Driver.Name = "label_Driver";
            // 
            // buttonResetFilter
            // 
            resources.ApplyResources(this.buttonResetFilter, "buttonResetFilter");
            this.buttonResetFilter.Name = "buttonResetFilter";
            this.toolTip1.SetToolTip(this.buttonResetFilter, resources.GetString("buttonResetFilter.ToolTip"));
            this.buttonResetFilter.UseVisualStyleBackColor = true;
            this.buttonResetFilter.Click += new System.EventHandler(this.buttonResetFilter_Click);
            // 
            // label_Organization
            // 
            resources.ApplyResources(this.label_Organization, "label_Organization");
            this.label_Organization.Name = "label_Organization";
            // 
            // labelCount
            // 
            resources.ApplyResources(this.labelCount, "labelCount");
            this.labelCount.Name = "labelCount";
            this.toolTip1.SetToolTip(this.labelCount, resources.GetString("labelCount.ToolTip"));
            // 
            // labelFilter
            // 
            resources.ApplyResources(this.labelFilter, "labelFilter");
            this.labelFilter.Name = "labelFilter";
            this.toolTip1.SetToolTip(this.labelFilter, resources.GetString("labelFilter.ToolTip"));
            // 
            // button_Make
            // 
            resources.ApplyResources(this.button_Make, "button_Make");
            this.button_Make.Name = "button_Make";
            this.toolTip1.SetToolTip(this.button_Make, resources.GetString("button_Make.ToolTip"));
            this.button_Make.UseVisualStyleBackColor = true;
            this.button_Make.Click += new System.EventHandler(this.button_Make_Click);
            // 
            // dGV_DriverOrderCount
            // 
            this.dGV_DriverOrderCount.AllowUserToAddRows = false;
            this.dGV_DriverOrderCount.AllowUserToDeleteRows = false;
            this.dGV_DriverOrderCount.AllowUserToOrderColumns = true;
            this.dGV_DriverOrderCount.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dGV_DriverOrderCount, "dGV_DriverOrderCount");
            this.dGV_DriverOrderCount.BackgroundColor = System.Drawing.Color.White;
            this.dGV_DriverOrderCount.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dGV_DriverOrderCount.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dGV_DriverOrderCount.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGV_DriverOrderCount.MultiSelect = false;
            this.dGV_DriverOrderCount.Name = "dGV_DriverOrderCount";
            this.dGV_DriverOrderCount.ReadOnly = true;
            this.dGV_DriverOrderCount.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dGV_DriverOrderCount.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dGV_DriverOrderCount.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dGV_DriverOrderCount.RowTemplate.Height = 17;
            this.dGV_DriverOrderCount.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // mTB_TimeEnd
            // 
            this.mTB_TimeEnd.BackColor = System.Drawing.SystemColors.Window;
            this.mTB_TimeEnd.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.mTB_TimeEnd.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            resources.ApplyResources(this.mTB_TimeEnd, "mTB_TimeEnd");
            this.mTB_TimeEnd.Name = "mTB_TimeEnd";
            this.mTB_TimeEnd.PhList = null;
            this.mTB_TimeEnd.PhListCurrent = null;
            this.mTB_TimeEnd.RxList = null;
            this.mTB_TimeEnd.TextOrigin = "";
            // 
            // mTB_TimeBegin
            // 
            this.mTB_TimeBegin.BackColor = System.Drawing.SystemColors.Window;
            this.mTB_TimeBegin.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.mTB_TimeBegin.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            resources.ApplyResources(this.mTB_TimeBegin, "mTB_TimeBegin");
            this.mTB_TimeBegin.Name = "mTB_TimeBegin";
            this.mTB_TimeBegin.PhList = null;
            this.mTB_TimeBegin.PhListCurrent = null;
            this.mTB_TimeBegin.RxList = null;
            this.mTB_TimeBegin.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludePromptAndLiterals;
            this.mTB_TimeBegin.TextOrigin = "";
            this.mTB_TimeBegin.ValidatingType = typeof(System.DateTime);
            // 
            // mDP_DateEnd
            // 
            this.mDP_DateEnd.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mDP_DateEnd, "mDP_DateEnd");
            this.mDP_DateEnd.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.mDP_DateEnd.MaxTextCount = 32767;
            this.mDP_DateEnd.Name = "mDP_DateEnd";
            this.mDP_DateEnd.SelectionStart = 0;
            this.mDP_DateEnd.Value = new System.DateTime(((long)(0)));
            // 
            // mDP_DateBegin
            // 
            this.mDP_DateBegin.BackColor = System.Drawing.Color.Transparent;
            this.mDP_DateBegin.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            resources.ApplyResources(this.mDP_DateBegin, "mDP_DateBegin");
            this.mDP_DateBegin.MaxTextCount = 32767;
            this.mDP_DateBegin.Name = "mDP_DateBegin";
            this.mDP_DateBegin.SelectionStart = 0;
            this.mDP_DateBegin.Value = new System.DateTime(((long)(0)));
            // 
            // tabPageDriverOrder
            // 
            this.tabPageDriverOrder.Controls.Add(this.button2);
            this.tabPageDriverOrder.Controls.Add(this.dGV_DriverOrder);
            this.tabPageDriverOrder.Controls.Add(this.lCallsign);
            resources.ApplyResources(this.tabPageDriverOrder, "tabPageDriverOrder");
            this.tabPageDriverOrder.Name = "tabPageDriverOrder";
            this.tabPageDriverOrder.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // dGV_DriverOrder
            // 
            this.dGV_DriverOrder.AllowUserToAddRows = false;
            this.dGV_DriverOrder.AllowUserToDeleteRows = false;
            this.dGV_DriverOrder.AllowUserToOrderColumns = true;
            this.dGV_DriverOrder.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dGV_DriverOrder, "dGV_DriverOrder");
            this.dGV_DriverOrder.BackgroundColor = System.Drawing.Color.White;
            this.dGV_DriverOrder.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dGV_DriverOrder.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGV_DriverOrder.MultiSelect = false;
            this.dGV_DriverOrder.Name = "dGV_DriverOrder";
            this.dGV_DriverOrder.ReadOnly = true;
            this.dGV_DriverOrder.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dGV_DriverOrder.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dGV_DriverOrder.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dGV_DriverOrder.RowTemplate.Height = 17;
            this.dGV_DriverOrder.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // lCallsign
            // 
            resources.ApplyResources(this.lCallsign, "lCallsign");
            this.lCallsign.Name = "lCallsign";
            // 
            // tabPageOrgSellOrderCount
            // 
            this.tabPageOrgSellOrderCount.Controls.Add(this.dGV_OrgSellOrderCount);
            resources.ApplyResources(this.tabPageOrgSellOrderCount, "tabPageOrgSellOrderCount");
            this.tabPageOrgSellOrderCount.Name = "tabPageOrgSellOrderCount";
            this.tabPageOrgSellOrderCount.UseVisualStyleBackColor = true;
            // 
            // dGV_OrgSellOrderCount
            // 
            this.dGV_OrgSellOrderCount.AllowUserToAddRows = false;
            this.dGV_OrgSellOrderCount.AllowUserToDeleteRows = false;
            this.dGV_OrgSellOrderCount.AllowUserToOrderColumns = true;
            this.dGV_OrgSellOrderCount.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dGV_OrgSellOrderCount, "dGV_OrgSellOrderCount");
            this.dGV_OrgSellOrderCount.BackgroundColor = System.Drawing.Color.White;
            this.dGV_OrgSellOrderCount.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dGV_OrgSellOrderCount.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGV_OrgSellOrderCount.MultiSelect = false;
            this.dGV_OrgSellOrderCount.Name = "dGV_OrgSellOrderCount";
            this.dGV_OrgSellOrderCount.ReadOnly = true;
            this.dGV_OrgSellOrderCount.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dGV_OrgSellOrderCount.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dGV_OrgSellOrderCount.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dGV_OrgSellOrderCount.RowTemplate.Height = 17;
            this.dGV_OrgSellOrderCount.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // tabPageOrgSellOrder
            // 
            this.tabPageOrgSellOrder.Controls.Add(this.button3);
            this.tabPageOrgSellOrder.Controls.Add(this.dGV_OrgSellOrder);
            resources.ApplyResources(this.tabPageOrgSellOrder, "tabPageOrgSellOrder");
            this.tabPageOrgSellOrder.Name = "tabPageOrgSellOrder";
            this.tabPageOrgSellOrder.UseVisualStyleBackColor = true;
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // dGV_OrgSellOrder
            // 
            this.dGV_OrgSellOrder.AllowUserToAddRows = false;
            this.dGV_OrgSellOrder.AllowUserToDeleteRows = false;
            this.dGV_OrgSellOrder.AllowUserToOrderColumns = true;
            this.dGV_OrgSellOrder.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dGV_OrgSellOrder, "dGV_OrgSellOrder");
            this.dGV_OrgSellOrder.BackgroundColor = System.Drawing.Color.White;
            this.dGV_OrgSellOrder.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dGV_OrgSellOrder.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGV_OrgSellOrder.MultiSelect = false;
            this.dGV_OrgSellOrder.Name = "dGV_OrgSellOrder";
            this.dGV_OrgSellOrder.ReadOnly = true;
            this.dGV_OrgSellOrder.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dGV_OrgSellOrder.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dGV_OrgSellOrder.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dGV_OrgSellOrder.RowTemplate.Height = 17;
            this.dGV_OrgSellOrder.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // tabPageOrgBuyOrderCount
            // 
            this.tabPageOrgBuyOrderCount.Controls.Add(this.dGV_OrgBuyOrderCount);
            resources.ApplyResources(this.tabPageOrgBuyOrderCount, "tabPageOrgBuyOrderCount");
            this.tabPageOrgBuyOrderCount.Name = "tabPageOrgBuyOrderCount";
            this.tabPageOrgBuyOrderCount.UseVisualStyleBackColor = true;
            // 
            // dGV_OrgBuyOrderCount
            // 
            this.dGV_OrgBuyOrderCount.AllowUserToAddRows = false;
            this.dGV_OrgBuyOrderCount.AllowUserToDeleteRows = false;
            this.dGV_OrgBuyOrderCount.AllowUserToOrderColumns = true;
            this.dGV_OrgBuyOrderCount.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dGV_OrgBuyOrderCount, "dGV_OrgBuyOrderCount");
            this.dGV_OrgBuyOrderCount.BackgroundColor = System.Drawing.Color.White;
            this.dGV_OrgBuyOrderCount.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dGV_OrgBuyOrderCount.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGV_OrgBuyOrderCount.MultiSelect = false;
            this.dGV_OrgBuyOrderCount.Name = "dGV_OrgBuyOrderCount";
            this.dGV_OrgBuyOrderCount.ReadOnly = true;
            this.dGV_OrgBuyOrderCount.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dGV_OrgBuyOrderCount.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dGV_OrgBuyOrderCount.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dGV_OrgBuyOrderCount.RowTemplate.Height = 17;
            this.dGV_OrgBuyOrderCount.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // tabPageOrgBuyOrder
            // 
            this.tabPageOrgBuyOrder.Controls.Add(this.button5);
            this.tabPageOrgBuyOrder.Controls.Add(this.dGV_OrgBuyOrder);
            resources.ApplyResources(this.tabPageOrgBuyOrder, "tabPageOrgBuyOrder");
            this.tabPageOrgBuyOrder.Name = "tabPageOrgBuyOrder";
            this.tabPageOrgBuyOrder.UseVisualStyleBackColor = true;
            // 
            // button5
            // 
            resources.ApplyResources(this.button5, "button5");
            this.button5.Name = "button5";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // dGV_OrgBuyOrder
            // 
            this.dGV_OrgBuyOrder.AllowUserToAddRows = false;
            this.dGV_OrgBuyOrder.AllowUserToDeleteRows = false;
            this.dGV_OrgBuyOrder.AllowUserToOrderColumns = true;
            this.dGV_OrgBuyOrder.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dGV_OrgBuyOrder, "dGV_OrgBuyOrder");
            this.dGV_OrgBuyOrder.BackgroundColor = System.Drawing.Color.White;
            this.dGV_OrgBuyOrder.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dGV_OrgBuyOrder.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGV_OrgBuyOrder.MultiSelect = false;
            this.dGV_OrgBuyOrder.Name = "dGV_OrgBuyOrder";
            this.dGV_OrgBuyOrder.ReadOnly = true;
            this.dGV_OrgBuyOrder.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dGV_OrgBuyOrder.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dGV_OrgBuyOrder.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dGV_OrgBuyOrder.RowTemplate.Height = 17;
            this.dGV_OrgBuyOrder.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // tabPageOrgBuyUnsetDriver
            // 
            this.tabPageOrgBuyUnsetDriver.Controls.Add(this.button7);
            this.tabPageOrgBuyUnsetDriver.Controls.Add(this.dGV_OrgBuyUnsetDriver);
            resources.ApplyResources(this.tabPageOrgBuyUnsetDriver, "tabPageOrgBuyUnsetDriver");
            this.tabPageOrgBuyUnsetDriver.Name = "tabPageOrgBuyUnsetDriver";
            this.tabPageOrgBuyUnsetDriver.UseVisualStyleBackColor = true;
            // 
            // button7
            // 
            resources.ApplyResources(this.button7, "button7");
            this.button7.Name = "button7";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // dGV_OrgBuyUnsetDriver
            // 
            this.dGV_OrgBuyUnsetDriver.AllowUserToAddRows = false;
            this.dGV_OrgBuyUnsetDriver.AllowUserToDeleteRows = false;
            this.dGV_OrgBuyUnsetDriver.AllowUserToOrderColumns = true;
            this.dGV_OrgBuyUnsetDriver.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dGV_OrgBuyUnsetDriver, "dGV_OrgBuyUnsetDriver");
            this.dGV_OrgBuyUnsetDriver.BackgroundColor = System.Drawing.Color.White;
            this.dGV_OrgBuyUnsetDriver.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dGV_OrgBuyUnsetDriver.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGV_OrgBuyUnsetDriver.MultiSelect = false;
            this.dGV_OrgBuyUnsetDriver.Name = "dGV_OrgBuyUnsetDriver";
            this.dGV_OrgBuyUnsetDriver.ReadOnly = true;
            this.dGV_OrgBuyUnsetDriver.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dGV_OrgBuyUnsetDriver.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dGV_OrgBuyUnsetDriver.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dGV_OrgBuyUnsetDriver.RowTemplate.Height = 17;
            this.dGV_OrgBuyUnsetDriver.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // tabPageOrgBuyCancelOrder
            // 
            this.tabPageOrgBuyCancelOrder.Controls.Add(this.button9);
            this.tabPageOrgBuyCancelOrder.Controls.Add(this.dGV_OrgBuyCancelOrder);
            resources.ApplyResources(this.tabPageOrgBuyCancelOrder, "tabPageOrgBuyCancelOrder");
            this.tabPageOrgBuyCancelOrder.Name = "tabPageOrgBuyCancelOrder";
            this.tabPageOrgBuyCancelOrder.UseVisualStyleBackColor = true;
            // 
            // button9
            // 
            resources.ApplyResources(this.button9, "button9");
            this.button9.Name = "button9";
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // dGV_OrgBuyCancelOrder
            // 
            this.dGV_OrgBuyCancelOrder.AllowUserToAddRows = false;
            this.dGV_OrgBuyCancelOrder.AllowUserToDeleteRows = false;
            this.dGV_OrgBuyCancelOrder.AllowUserToOrderColumns = true;
            this.dGV_OrgBuyCancelOrder.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dGV_OrgBuyCancelOrder, "dGV_OrgBuyCancelOrder");
            this.dGV_OrgBuyCancelOrder.BackgroundColor = System.Drawing.Color.White;
            this.dGV_OrgBuyCancelOrder.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dGV_OrgBuyCancelOrder.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGV_OrgBuyCancelOrder.MultiSelect = false;
            this.dGV_OrgBuyCancelOrder.Name = "dGV_OrgBuyCancelOrder";
            this.dGV_OrgBuyCancelOrder.ReadOnly = true;
            this.dGV_OrgBuyCancelOrder.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dGV_OrgBuyCancelOrder.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dGV_OrgBuyCancelOrder.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dGV_OrgBuyCancelOrder.RowTemplate.Height = 17;
            this.dGV_OrgBuyCancelOrder.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // tabPageDriverBarterOrderCount
            // 
            this.tabPageDriverBarterOrderCount.Controls.Add(this.dGV_DriverBarterOrderCount);
            resources.ApplyResources(this.tabPageDriverBarterOrderCount, "tabPageDriverBarterOrderCount");
            this.tabPageDriverBarterOrderCount.Name = "tabPageDriverBarterOrderCount";
            this.tabPageDriverBarterOrderCount.UseVisualStyleBackColor = true;
            // 
            // dGV_DriverBarterOrderCount
            // 
            this.dGV_DriverBarterOrderCount.AllowUserToAddRows = false;
            this.dGV_DriverBarterOrderCount.AllowUserToDeleteRows = false;
            this.dGV_DriverBarterOrderCount.AllowUserToOrderColumns = true;
            this.dGV_DriverBarterOrderCount.AllowUserToResizeRows = false;
            this.dGV_DriverBarterOrderCount.BackgroundColor = System.Drawing.Color.White;
            this.dGV_DriverBarterOrderCount.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dGV_DriverBarterOrderCount.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dGV_DriverBarterOrderCount, "dGV_DriverBarterOrderCount");
            this.dGV_DriverBarterOrderCount.MultiSelect = false;
            this.dGV_DriverBarterOrderCount.Name = "dGV_DriverBarterOrderCount";
            this.dGV_DriverBarterOrderCount.ReadOnly = true;
            this.dGV_DriverBarterOrderCount.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dGV_DriverBarterOrderCount.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dGV_DriverBarterOrderCount.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dGV_DriverBarterOrderCount.RowTemplate.Height = 17;
            this.dGV_DriverBarterOrderCount.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // tabPageDriverBarterOrder
            // 
            this.tabPageDriverBarterOrder.Controls.Add(this.button6);
            this.tabPageDriverBarterOrder.Controls.Add(this.dGV_DriverBarterOrder);
            resources.ApplyResources(this.tabPageDriverBarterOrder, "tabPageDriverBarterOrder");
            this.tabPageDriverBarterOrder.Name = "tabPageDriverBarterOrder";
            this.tabPageDriverBarterOrder.UseVisualStyleBackColor = true;
            // 
            // button6
            // 
            resources.ApplyResources(this.button6, "button6");
            this.button6.Name = "button6";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // dGV_DriverBarterOrder
            // 
            this.dGV_DriverBarterOrder.AllowUserToAddRows = false;
            this.dGV_DriverBarterOrder.AllowUserToDeleteRows = false;
            this.dGV_DriverBarterOrder.AllowUserToOrderColumns = true;
            this.dGV_DriverBarterOrder.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dGV_DriverBarterOrder, "dGV_DriverBarterOrder");
            this.dGV_DriverBarterOrder.BackgroundColor = System.Drawing.Color.White;
            this.dGV_DriverBarterOrder.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dGV_DriverBarterOrder.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGV_DriverBarterOrder.MultiSelect = false;
            this.dGV_DriverBarterOrder.Name = "dGV_DriverBarterOrder";
            this.dGV_DriverBarterOrder.ReadOnly = true;
            this.dGV_DriverBarterOrder.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dGV_DriverBarterOrder.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dGV_DriverBarterOrder.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dGV_DriverBarterOrder.RowTemplate.Height = 17;
            this.dGV_DriverBarterOrder.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // tabPageContractorOrderCount
            // 
            this.tabPageContractorOrderCount.Controls.Add(this.dGV_ContractorOrderCount);
            resources.ApplyResources(this.tabPageContractorOrderCount, "tabPageContractorOrderCount");
            this.tabPageContractorOrderCount.Name = "tabPageContractorOrderCount";
            this.tabPageContractorOrderCount.UseVisualStyleBackColor = true;
            // 
            // dGV_ContractorOrderCount
            // 
            this.dGV_ContractorOrderCount.AllowUserToAddRows = false;
            this.dGV_ContractorOrderCount.AllowUserToDeleteRows = false;
            this.dGV_ContractorOrderCount.AllowUserToOrderColumns = true;
            this.dGV_ContractorOrderCount.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dGV_ContractorOrderCount, "dGV_ContractorOrderCount");
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
        }

        #endregion
    }
}
