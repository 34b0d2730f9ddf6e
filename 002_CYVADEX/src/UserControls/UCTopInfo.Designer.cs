namespace CYVADEX.UserControls
{
    partial class UCTopInfo
    {
        /// <summary> 
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;



        #region Component Designer generated code

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCTopInfo));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.sC_OrderInfo = new CYVADEX.ESTControls.cSplitContainer();
            this.panel_OILeft = new System.Windows.Forms.Panel();
            this.tabControl_Left = new System.Windows.Forms.TabControl();
            this.tp_Order = new System.Windows.Forms.TabPage();
            this.button_OrderId = new System.Windows.Forms.Button();
            this.CYVADEX_tb_From = new CYVADEX.ESTControls.EST_TextBox();
            this.CYVADEX_tb_CarKind = new CYVADEX.ESTControls.EST_TextBox();
            this.CYVADEX_tb_CarClass = new CYVADEX.ESTControls.EST_TextBox();
            this.CYVADEX_tb_OrderInfo = new CYVADEX.ESTControls.EST_TextBox();
            this.CYVADEX_tb_AddressInfo = new CYVADEX.ESTControls.EST_TextBox();
            this.CYVADEX_tb_To = new CYVADEX.ESTControls.EST_TextBox();
            this.label_AddressFromArea = new System.Windows.Forms.Label();
            this.tp_OrderList = new System.Windows.Forms.TabPage();
            this.panel_orders = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.tb_Canceled = new System.Windows.Forms.TextBox();
            this.label_Cancelled = new System.Windows.Forms.Label();
            this.tb_Closed = new System.Windows.Forms.TextBox();
            this.label_Closed = new System.Windows.Forms.Label();
            this.tp_BadStory = new System.Windows.Forms.TabPage();
            this.dGV_BadStory = new System.Windows.Forms.DataGridView();
            this.tp_ExtFilter = new System.Windows.Forms.TabPage();
            this.ExtFilter_Operator = new System.Windows.Forms.ComboBox();
            this.ExtFilter_Dispatcher = new System.Windows.Forms.ComboBox();
            this.ExtFilter_Service = new System.Windows.Forms.ComboBox();
            this.ExtFilter_OfficeCall = new System.Windows.Forms.ComboBox();
            this.ExtFilter_Office = new System.Windows.Forms.ComboBox();
            this.ApplyExtFilter = new System.Windows.Forms.Button();
            this.ExtFilter_OrderId = new CYVADEX.ESTControls.EST_TextBox();
            this.ExtFilter_MaxCount = new CYVADEX.ESTControls.EST_TextBox();
            this.ExtFilter_HouseFrom = new CYVADEX.ESTControls.BralaFen();
            this.ExtFilter_HouseTo = new CYVADEX.ESTControls.BralaFen();
            this.ExtFilter_Tarif = new CYVADEX.ESTControls.BralaFen();
            this.ExtFilter_StreetTo = new CYVADEX.ESTControls.BralaFen();
            this.ExtFilter_StreetFrom = new CYVADEX.ESTControls.BralaFen();
            this.ExtFilter_CancelOrders = new CYVADEX.ESTControls.EST_CheckBox();
            this.ExtFilter_CloseOrders = new CYVADEX.ESTControls.EST_CheckBox();
            this.ExtFilter_CurrentOrders = new CYVADEX.ESTControls.EST_CheckBox();
            this.ExtFilter_CallsignName = new CYVADEX.ESTControls.EST_TextBox();
            this.ExtFilter_TimeEnd = new CYVADEX.ESTControls.EST_TextBox();
            this.ExtFilter_TimeBegin = new CYVADEX.ESTControls.EST_TextBox();
            this.ExtFilter_PhoneNumber = new CYVADEX.ESTControls.EST_TextBox();
            this.cyvaDex_MaskedDatePicker1 = new CYVADEX.ESTControls.EST_MaskedDatePicker();
            this.ExtFilter_DateEnd = new CYVADEX.ESTControls.EST_MaskedDatePicker();
            this.ExtFilter_DateBegin = new CYVADEX.ESTControls.EST_MaskedDatePicker();
            this.label_ExtFilterBegin = new System.Windows.Forms.Label();
            this.label_ExtFilterEnd = new System.Windows.Forms.Label();
            this.panel_OIRight = new System.Windows.Forms.Panel();
            this.cB_FreezPage_Right = new System.Windows.Forms.CheckBox();
            this.tabControl_Right = new System.Windows.Forms.TabControl();
            this.tp_Addition = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button_FilterDrivers = new System.Windows.Forms.Button();
            this.buttonX_ShowOrderOnMap = new DevComponents.DotNetBar.ButtonX();
            this.label_DriverParking5 = new System.Windows.Forms.Label();
            this.label_OfficeCall_F10 = new System.Windows.Forms.Label();
            this.label_DriverParking4 = new System.Windows.Forms.Label();
            this.label_OfficeCall = new System.Windows.Forms.Label();
            this.label_OfficeCall_Tip = new System.Windows.Forms.Label();
            this.comboBox_OfficeCall = new System.Windows.Forms.ComboBox();
            this.label_DriverParking3 = new System.Windows.Forms.Label();
            this.label_DriverParking2 = new System.Windows.Forms.Label();
            this.label_DriverParking1 = new System.Windows.Forms.Label();
            this.tb_TradeInfo = new System.Windows.Forms.TextBox();
            this.CYVADEX_tb_WayTime = new CYVADEX.ESTControls.EST_TextBox();
            this.CYVADEX_tb_OrderStatus = new CYVADEX.ESTControls.EST_TextBox();
            this.tb_OrderStatus = new System.Windows.Forms.TextBox();
            this.CYVADEX_tb_PhoneIncome = new CYVADEX.ESTControls.EST_TextBox();
            this.pB_DriverStatus = new System.Windows.Forms.PictureBox();
            this.cyvadex_tb_ClientBalanceWithOrders = new CYVADEX.ESTControls.EST_TextBox();
            this.cyvadex_tb_ClientTransferSum = new CYVADEX.ESTControls.EST_TextBox();
            this.CYVADEX_tb_DownTime = new CYVADEX.ESTControls.EST_TextBox();
            this.CYVADEX_tb_Price = new CYVADEX.ESTControls.EST_TextBox();
            this.CYVADEX_tb_Distance = new CYVADEX.ESTControls.EST_TextBox();
            this.CYVADEX_tb_OrderTimeOn = new CYVADEX.ESTControls.EST_TextBox();
            this.tb_OrderId = new System.Windows.Forms.TextBox();
            this.CYVADEX_tb_Office = new CYVADEX.ESTControls.EST_TextBox();
            this.CYVADEX_tb_Callsign = new CYVADEX.ESTControls.EST_TextBox();
            this.CYVADEX_tb_OrderAccept = new CYVADEX.ESTControls.EST_TextBox();
            this.label_AutoInfo = new System.Windows.Forms.Label();
            this.tp_AdditionalServices = new System.Windows.Forms.TabPage();
            this.dGV_AdditionalServices = new System.Windows.Forms.DataGridView();
            this.tp_Payment = new System.Windows.Forms.TabPage();
            this.dGV_OrderPay = new System.Windows.Forms.DataGridView();
            this.tp_History = new System.Windows.Forms.TabPage();
            this.dGV_OrderHistory = new System.Windows.Forms.DataGridView();
            this.tp_DriverInfo = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.button_PhoneMobile = new System.Windows.Forms.Button();
            this.bShowDriverOnMap = new DevComponents.DotNetBar.ButtonX();
            this.button_PhoneMobileAltenative = new System.Windows.Forms.Button();
            this.button_PhoneHome = new System.Windows.Forms.Button();
            this.label_DriverCity = new System.Windows.Forms.Label();
            this.buttonWorkDriverShift = new System.Windows.Forms.Button();
            this.label_StaffInfo = new System.Windows.Forms.Label();
            this.label_Account = new System.Windows.Forms.Label();
            this.label_Rate = new System.Windows.Forms.Label();
            this.label_Balance = new System.Windows.Forms.Label();
            this.label_Auto = new System.Windows.Forms.Label();
            this.label_PDA = new System.Windows.Forms.Label();
            this.label_FIO = new System.Windows.Forms.Label();
            this.pB_Radio = new System.Windows.Forms.PictureBox();
            this.pB_StaffPhoto = new System.Windows.Forms.PictureBox();
            this.tp_Auto = new System.Windows.Forms.TabPage();
            this.pB_CarPhoto = new System.Windows.Forms.PictureBox();
            this.label_CarYear = new System.Windows.Forms.Label();
            this.label_CarRegnum = new System.Windows.Forms.Label();
            this.label_CarColor = new System.Windows.Forms.Label();
            this.label_CarModel = new System.Windows.Forms.Label();
            this.label_CarName = new System.Windows.Forms.Label();
            this.label_CarBrand = new System.Windows.Forms.Label();
            this.tp_Message = new System.Windows.Forms.TabPage();
            this.dGV_Message = new System.Windows.Forms.DataGridView();
            this.toolStripMessage = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonMessageRead = new System.Windows.Forms.ToolStripButton();
            this.CYVADEX_tb_Email = new CYVADEX.ESTControls.EST_TextBox();
            this.CYVADEX_cb_City = new CYVADEX.ESTControls.BralaFen();
            this.CYVADEX_cb_Gender = new CYVADEX.ESTControls.BralaFen();
            this.CYVADEX_cb_Organization = new CYVADEX.ESTControls.BralaFen();
            this.CYVADEX_tb_PhoneNum = new CYVADEX.ESTControls.EST_TextBox();
            this.CYVADEX_tb_CustomerLastName = new CYVADEX.ESTControls.EST_TextBox();
            this.CYVADEX_tb_CustomerMiddleName = new CYVADEX.ESTControls.EST_TextBox();
            this.CYVADEX_tb_CustomerFirstName = new CYVADEX.ESTControls.EST_TextBox();
            this.toolTipMgr = new System.Windows.Forms.ToolTip(this.components);
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.pB_Service = new System.Windows.Forms.PictureBox();
            this.tlp_client_properties = new System.Windows.Forms.TableLayoutPanel();
            this.CYVADEX_dp_ClientBirthDate = new CYVADEX.ESTControls.EST_MaskedDatePicker();
            ((System.ComponentModel.ISupportInitialize)(this.sC_OrderInfo)).BeginInit();
            this.sC_OrderInfo.Panel1.SuspendLayout();
            this.sC_OrderInfo.Panel2.SuspendLayout();
            this.sC_OrderInfo.SuspendLayout();
            this.panel_OILeft.SuspendLayout();
            this.tabControl_Left.SuspendLayout();
            this.tp_Order.SuspendLayout();
            this.tp_OrderList.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tp_BadStory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_BadStory)).BeginInit();
            this.tp_ExtFilter.SuspendLayout();
            this.panel_OIRight.SuspendLayout();
            this.tabControl_Right.SuspendLayout();
            this.tp_Addition.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pB_DriverStatus)).BeginInit();
            this.tp_AdditionalServices.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_AdditionalServices)).BeginInit();
            this.tp_Payment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_OrderPay)).BeginInit();
            this.tp_History.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_OrderHistory)).BeginInit();
            this.tp_DriverInfo.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pB_Radio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pB_StaffPhoto)).BeginInit();
            this.tp_Auto.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pB_CarPhoto)).BeginInit();
            this.tp_Message.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_Message)).BeginInit();
            this.toolStripMessage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pB_Service)).BeginInit();
            this.tlp_client_properties.SuspendLayout();
            this.SuspendLayout();
            // 
            // sC_OrderInfo
            // 
            this.sC_OrderInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(205)))), ((int)(((byte)(211)))));
            resources.ApplyResources(this.sC_OrderInfo, "sC_OrderInfo");
            this.sC_OrderInfo.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.sC_OrderInfo.Name = "sC_OrderInfo";
            // 
            // sC_OrderInfo.Panel1
            // 
            this.sC_OrderInfo.Panel1.Controls.Add(this.panel_OILeft);
            resources.ApplyResources(this.sC_OrderInfo.Panel1, "sC_OrderInfo.Panel1");
            // 
            // sC_OrderInfo.Panel2
            // 
            this.sC_OrderInfo.Panel2.Controls.Add(this.panel_OIRight);
            resources.ApplyResources(this.sC_OrderInfo.Panel2, "sC_OrderInfo.Panel2");
            // 
            // panel_OILeft
            // 
            this.panel_OILeft.BackColor = System.Drawing.Color.SkyBlue;
            this.panel_OILeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_OILeft.Controls.Add(this.tabControl_Left);
            resources.ApplyResources(this.panel_OILeft, "panel_OILeft");
            this.panel_OILeft.Name = "panel_OILeft";
            // 
            // tabControl_Left
            // 
            this.tabControl_Left.CausesValidation = false;
            this.tabControl_Left.Controls.Add(this.tp_Order);
            this.tabControl_Left.Controls.Add(this.tp_OrderList);
            this.tabControl_Left.Controls.Add(this.tp_BadStory);
            this.tabControl_Left.Controls.Add(this.tp_ExtFilter);
            resources.ApplyResources(this.tabControl_Left, "tabControl_Left");
            this.tabControl_Left.Name = "tabControl_Left";
            this.tabControl_Left.SelectedIndex = 0;
            this.tabControl_Left.TabStop = false;
            this.tabControl_Left.SelectedIndexChanged += new System.EventHandler(this.tabControl_Left_SelectedIndexChanged);
            // 
            // tp_Order
            // 
            this.tp_Order.BackColor = System.Drawing.Color.Transparent;
            this.tp_Order.Controls.Add(this.button_OrderId);
            this.tp_Order.Controls.Add(this.CYVADEX_tb_From);
            this.tp_Order.Controls.Add(this.CYVADEX_tb_CarKind);
            this.tp_Order.Controls.Add(this.CYVADEX_tb_CarClass);
            this.tp_Order.Controls.Add(this.CYVADEX_tb_OrderInfo);
            this.tp_Order.Controls.Add(this.CYVADEX_tb_AddressInfo);
            this.tp_Order.Controls.Add(this.CYVADEX_tb_To);
            this.tp_Order.Controls.Add(this.label_AddressFromArea);
            resources.ApplyResources(this.tp_Order, "tp_Order");
            this.tp_Order.Name = "tp_Order";
            this.tp_Order.UseVisualStyleBackColor = true;
            // 
            // button_OrderId
            // 
            resources.ApplyResources(this.button_OrderId, "button_OrderId");
            this.button_OrderId.FlatAppearance.BorderSize = 0;
            this.button_OrderId.Name = "button_OrderId";
            this.button_OrderId.UseVisualStyleBackColor = true;
            this.button_OrderId.Click += new System.EventHandler(this.button_OrderId_Click);
            // 
            // CYVADEX_tb_From
            // 
            this.CYVADEX_tb_From.BackColor = System.Drawing.Color.White;
            this.CYVADEX_tb_From.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            resources.ApplyResources(this.CYVADEX_tb_From, "CYVADEX_tb_From");
            this.CYVADEX_tb_From.ForeColor = System.Drawing.SystemColors.ControlText;
            this.CYVADEX_tb_From.Name = "CYVADEX_tb_From";
            this.CYVADEX_tb_From.PhList = null;
            this.CYVADEX_tb_From.PhListCurrent = null;
            this.CYVADEX_tb_From.ReadOnly = true;
            this.CYVADEX_tb_From.RxList = null;
            this.CYVADEX_tb_From.TextOrigin = "";
            this.toolTipMgr.SetToolTip(this.CYVADEX_tb_From, resources.GetString("CYVADEX_tb_From.ToolTip"));
            // 
            // CYVADEX_tb_CarKind
            // 
            this.CYVADEX_tb_CarKind.BackColor = System.Drawing.Color.White;
            this.CYVADEX_tb_CarKind.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            resources.ApplyResources(this.CYVADEX_tb_CarKind, "CYVADEX_tb_CarKind");
            this.CYVADEX_tb_CarKind.ForeColor = System.Drawing.SystemColors.ControlText;
            this.CYVADEX_tb_CarKind.Name = "CYVADEX_tb_CarKind";
            this.CYVADEX_tb_CarKind.PhList = null;
            this.CYVADEX_tb_CarKind.PhListCurrent = null;
            this.CYVADEX_tb_CarKind.ReadOnly = true;
            this.CYVADEX_tb_CarKind.RxList = null;
            this.CYVADEX_tb_CarKind.TextOrigin = "";
            // 
            // CYVADEX_tb_CarClass
            // 
            this.CYVADEX_tb_CarClass.BackColor = System.Drawing.Color.White;
            this.CYVADEX_tb_CarClass.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            resources.ApplyResources(this.CYVADEX_tb_CarClass, "CYVADEX_tb_CarClass");
            this.CYVADEX_tb_CarClass.ForeColor = System.Drawing.SystemColors.ControlText;
            this.CYVADEX_tb_CarClass.Name = "CYVADEX_tb_CarClass";
            this.CYVADEX_tb_CarClass.PhList = null;
            this.CYVADEX_tb_CarClass.PhListCurrent = null;
            this.CYVADEX_tb_CarClass.ReadOnly = true;
            this.CYVADEX_tb_CarClass.RxList = null;
            this.CYVADEX_tb_CarClass.TextOrigin = "";
            // 
            // CYVADEX_tb_OrderInfo
            // 
            this.CYVADEX_tb_OrderInfo.BackColor = System.Drawing.Color.White;
            this.CYVADEX_tb_OrderInfo.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            resources.ApplyResources(this.CYVADEX_tb_OrderInfo, "CYVADEX_tb_OrderInfo");
            this.CYVADEX_tb_OrderInfo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.CYVADEX_tb_OrderInfo.Name = "CYVADEX_tb_OrderInfo";
            this.CYVADEX_tb_OrderInfo.PhList = null;
            this.CYVADEX_tb_OrderInfo.PhListCurrent = null;
            this.CYVADEX_tb_OrderInfo.ReadOnly = true;
            this.CYVADEX_tb_OrderInfo.RxList = null;
            this.CYVADEX_tb_OrderInfo.TextOrigin = "";
            this.toolTipMgr.SetToolTip(this.CYVADEX_tb_OrderInfo, resources.GetString("CYVADEX_tb_OrderInfo.ToolTip"));
            // 
            // CYVADEX_tb_AddressInfo
            // 
            this.CYVADEX_tb_AddressInfo.BackColor = System.Drawing.Color.White;
            this.CYVADEX_tb_AddressInfo.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            resources.ApplyResources(this.CYVADEX_tb_AddressInfo, "CYVADEX_tb_AddressInfo");
            this.CYVADEX_tb_AddressInfo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.CYVADEX_tb_AddressInfo.Name = "CYVADEX_tb_AddressInfo";
            this.CYVADEX_tb_AddressInfo.PhList = null;
            this.CYVADEX_tb_AddressInfo.PhListCurrent = null;
            this.CYVADEX_tb_AddressInfo.RxList = null;
            this.CYVADEX_tb_AddressInfo.TextOrigin = "";
            this.toolTipMgr.SetToolTip(this.CYVADEX_tb_AddressInfo, resources.GetString("CYVADEX_tb_AddressInfo.ToolTip"));
            // 
            // CYVADEX_tb_To
            // 
            this.CYVADEX_tb_To.BackColor = System.Drawing.Color.White;
            this.CYVADEX_tb_To.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            resources.ApplyResources(this.CYVADEX_tb_To, "CYVADEX_tb_To");
            this.CYVADEX_tb_To.ForeColor = System.Drawing.SystemColors.ControlText;
            this.CYVADEX_tb_To.Name = "CYVADEX_tb_To";
            this.CYVADEX_tb_To.PhList = null;
            this.CYVADEX_tb_To.PhListCurrent = null;
            this.CYVADEX_tb_To.ReadOnly = true;
            this.CYVADEX_tb_To.RxList = null;
            this.CYVADEX_tb_To.TextOrigin = "";
            this.toolTipMgr.SetToolTip(this.CYVADEX_tb_To, resources.GetString("CYVADEX_tb_To.ToolTip"));
            // 
            // label_AddressFromArea
            // 
            resources.ApplyResources(this.label_AddressFromArea, "label_AddressFromArea");
            this.label_AddressFromArea.BackColor = System.Drawing.Color.Transparent;
            this.label_AddressFromArea.DataBindings.Add(new System.Windows.Forms.Binding("ForeColor", global::CYVADEX.Properties.Settings.Default, "fcolor_WindowText", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.label_AddressFromArea.ForeColor = global::CYVADEX.Properties.Settings.Default.fcolor_WindowText;
            this.label_AddressFromArea.Name = "label_AddressFromArea";
            // 
            // tp_OrderList
            // 
            this.tp_OrderList.Controls.Add(this.panel_orders);
            this.tp_OrderList.Controls.Add(this.panel3);
            resources.ApplyResources(this.tp_OrderList, "tp_OrderList");
            this.tp_OrderList.Name = "tp_OrderList";
            this.tp_OrderList.UseVisualStyleBackColor = true;
            // 
            // panel_orders
            // 
            resources.ApplyResources(this.panel_orders, "panel_orders");
            this.panel_orders.Name = "panel_orders";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.tb_Canceled);
            this.panel3.Controls.Add(this.label_Cancelled);
            this.panel3.Controls.Add(this.tb_Closed);
            this.panel3.Controls.Add(this.label_Closed);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // tb_Canceled
            // 
            this.tb_Canceled.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.tb_Canceled, "tb_Canceled");
            this.tb_Canceled.Name = "tb_Canceled";
            this.tb_Canceled.ReadOnly = true;
            // 
            // label_Cancelled
            // 
            resources.ApplyResources(this.label_Cancelled, "label_Cancelled");
            this.label_Cancelled.Name = "label_Cancelled";
            // 
            // tb_Closed
            // 
            this.tb_Closed.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.tb_Closed, "tb_Closed");
            this.tb_Closed.Name = "tb_Closed";
            this.tb_Closed.ReadOnly = true;
            // 
            // label_Closed
            // 
            resources.ApplyResources(this.label_Closed, "label_Closed");
            this.label_Closed.Name = "label_Closed";
            // 
            // tp_BadStory
            // 
            this.tp_BadStory.Controls.Add(this.dGV_BadStory);
            resources.ApplyResources(this.tp_BadStory, "tp_BadStory");
            this.tp_BadStory.Name = "tp_BadStory";
            this.tp_BadStory.UseVisualStyleBackColor = true;
            // 
            // dGV_BadStory
            // 
            this.dGV_BadStory.AllowUserToAddRows = false;
            this.dGV_BadStory.AllowUserToDeleteRows = false;
            this.dGV_BadStory.AllowUserToResizeRows = false;
            this.dGV_BadStory.BackgroundColor = System.Drawing.Color.White;
            this.dGV_BadStory.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dGV_BadStory.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dGV_BadStory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dGV_BadStory.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.dGV_BadStory, "dGV_BadStory");
            this.dGV_BadStory.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dGV_BadStory.MultiSelect = false;
            this.dGV_BadStory.Name = "dGV_BadStory";
            this.dGV_BadStory.ReadOnly = true;
            this.dGV_BadStory.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dGV_BadStory.RowHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dGV_BadStory.RowHeadersVisible = false;
            this.dGV_BadStory.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dGV_BadStory.ShowCellErrors = false;
            this.dGV_BadStory.ShowEditingIcon = false;
            this.dGV_BadStory.ShowRowErrors = false;
            // 
            // tp_ExtFilter
            // 
            resources.ApplyResources(this.tp_ExtFilter, "tp_ExtFilter");
            this.tp_ExtFilter.BackColor = System.Drawing.Color.SkyBlue;
            this.tp_ExtFilter.Controls.Add(this.ExtFilter_Operator);
            this.tp_ExtFilter.Controls.Add(this.ExtFilter_Dispatcher);
            this.tp_ExtFilter.Controls.Add(this.ExtFilter_Service);
            this.tp_ExtFilter.Controls.Add(this.ExtFilter_OfficeCall);
            this.tp_ExtFilter.Controls.Add(this.ExtFilter_Office);
            this.tp_ExtFilter.Controls.Add(this.ApplyExtFilter);
            this.tp_ExtFilter.Controls.Add(this.ExtFilter_OrderId);
            this.tp_ExtFilter.Controls.Add(this.ExtFilter_MaxCount);
            this.tp_ExtFilter.Controls.Add(this.ExtFilter_HouseFrom);
            this.tp_ExtFilter.Controls.Add(this.ExtFilter_HouseTo);
            this.tp_ExtFilter.Controls.Add(this.ExtFilter_Tarif);
            this.tp_ExtFilter.Controls.Add(this.ExtFilter_StreetTo);
            this.tp_ExtFilter.Controls.Add(this.ExtFilter_StreetFrom);
            this.tp_ExtFilter.Controls.Add(this.ExtFilter_CancelOrders);
            this.tp_ExtFilter.Controls.Add(this.ExtFilter_CloseOrders);
            this.tp_ExtFilter.Controls.Add(this.ExtFilter_CurrentOrders);
            this.tp_ExtFilter.Controls.Add(this.ExtFilter_CallsignName);
            this.tp_ExtFilter.Controls.Add(this.ExtFilter_TimeEnd);
            this.tp_ExtFilter.Controls.Add(this.ExtFilter_TimeBegin);
            this.tp_ExtFilter.Controls.Add(this.ExtFilter_PhoneNumber);
            this.tp_ExtFilter.Controls.Add(this.cyvaDex_MaskedDatePicker1);
            this.tp_ExtFilter.Controls.Add(this.ExtFilter_DateEnd);
            this.tp_ExtFilter.Controls.Add(this.ExtFilter_DateBegin);
            this.tp_ExtFilter.Controls.Add(this.label_ExtFilterBegin);
            this.tp_ExtFilter.Controls.Add(this.label_ExtFilterEnd);
            this.tp_ExtFilter.Name = "tp_ExtFilter";
            this.tp_ExtFilter.UseVisualStyleBackColor = true;
            // 
            // ExtFilter_Operator
            // 
            this.ExtFilter_Operator.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.ExtFilter_Operator.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.ExtFilter_Operator.FormattingEnabled = true;
            resources.ApplyResources(this.ExtFilter_Operator, "ExtFilter_Operator");
            this.ExtFilter_Operator.Name = "ExtFilter_Operator";
            // 
            // ExtFilter_Dispatcher
            // 
            this.ExtFilter_Dispatcher.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.ExtFilter_Dispatcher.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.ExtFilter_Dispatcher.FormattingEnabled = true;
            resources.ApplyResources(this.ExtFilter_Dispatcher, "ExtFilter_Dispatcher");
            this.ExtFilter_Dispatcher.Name = "ExtFilter_Dispatcher";
            // 
            // ExtFilter_Service
            // 
            this.ExtFilter_Service.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.ExtFilter_Service.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.ExtFilter_Service.FormattingEnabled = true;
            resources.ApplyResources(this.ExtFilter_Service, "ExtFilter_Service");
            this.ExtFilter_Service.Name = "ExtFilter_Service";
            // 
            // ExtFilter_OfficeCall
            // 
            this.ExtFilter_OfficeCall.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.ExtFilter_OfficeCall.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.ExtFilter_OfficeCall.FormattingEnabled = true;
            resources.ApplyResources(this.ExtFilter_OfficeCall, "ExtFilter_OfficeCall");
            this.ExtFilter_OfficeCall.Name = "ExtFilter_OfficeCall";
            // 
            // ExtFilter_Office
            // 
            this.ExtFilter_Office.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.ExtFilter_Office.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.ExtFilter_Office.FormattingEnabled = true;
            resources.ApplyResources(this.ExtFilter_Office, "ExtFilter_Office");
            this.ExtFilter_Office.Name = "ExtFilter_Office";
            // 
            // ApplyExtFilter
            // 
            resources.ApplyResources(this.ApplyExtFilter, "ApplyExtFilter");
            this.ApplyExtFilter.Name = "ApplyExtFilter";
            this.ApplyExtFilter.UseVisualStyleBackColor = true;
            this.ApplyExtFilter.Click += new System.EventHandler(this.ApplyExtFilter_Click);
            // 
            // ExtFilter_OrderId
            // 
            this.ExtFilter_OrderId.BackColor = System.Drawing.SystemColors.Window;
            this.ExtFilter_OrderId.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            resources.ApplyResources(this.ExtFilter_OrderId, "ExtFilter_OrderId");
            this.ExtFilter_OrderId.Name = "ExtFilter_OrderId";
            this.ExtFilter_OrderId.PhList = null;
            this.ExtFilter_OrderId.PhListCurrent = null;
            this.ExtFilter_OrderId.RxList = null;
            this.ExtFilter_OrderId.TextOrigin = "";
            this.toolTipMgr.SetToolTip(this.ExtFilter_OrderId, resources.GetString("ExtFilter_OrderId.ToolTip"));
            // 
            // ExtFilter_MaxCount
            // 
            this.ExtFilter_MaxCount.BackColor = System.Drawing.SystemColors.Window;
            this.ExtFilter_MaxCount.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            resources.ApplyResources(this.ExtFilter_MaxCount, "ExtFilter_MaxCount");
            this.ExtFilter_MaxCount.Name = "ExtFilter_MaxCount";
            this.ExtFilter_MaxCount.PhList = null;
            this.ExtFilter_MaxCount.PhListCurrent = null;
            this.ExtFilter_MaxCount.ReadOnly = true;
            this.ExtFilter_MaxCount.RxList = null;
            this.ExtFilter_MaxCount.TextOrigin = "";
            this.toolTipMgr.SetToolTip(this.ExtFilter_MaxCount, resources.GetString("ExtFilter_MaxCount.ToolTip"));
            // 
            // ExtFilter_HouseFrom
            // 
            this.ExtFilter_HouseFrom.AutoShow = true;
            resources.ApplyResources(this.ExtFilter_HouseFrom, "ExtFilter_HouseFrom");
            this.ExtFilter_HouseFrom.BackColor = System.Drawing.SystemColors.Control;
            this.ExtFilter_HouseFrom.ClearItemsOnCommit = false;
            this.ExtFilter_HouseFrom.DataSource = null;
            this.ExtFilter_HouseFrom.DroppedDown = false;
            this.ExtFilter_HouseFrom.Filter = "";
            this.ExtFilter_HouseFrom.IsCompleted = true;
            this.ExtFilter_HouseFrom.MaxTextLength = 20;
            this.ExtFilter_HouseFrom.Name = "ExtFilter_HouseFrom";
            this.ExtFilter_HouseFrom.SelectedIndex = -1;
            this.ExtFilter_HouseFrom.ShowListIcon = false;
            // 
            // ExtFilter_HouseTo
            // 
            this.ExtFilter_HouseTo.AutoShow = true;
            resources.ApplyResources(this.ExtFilter_HouseTo, "ExtFilter_HouseTo");
            this.ExtFilter_HouseTo.BackColor = System.Drawing.SystemColors.Control;
            this.ExtFilter_HouseTo.ClearItemsOnCommit = false;
            this.ExtFilter_HouseTo.DataSource = null;
            this.ExtFilter_HouseTo.DroppedDown = false;
            this.ExtFilter_HouseTo.Filter = "";
            this.ExtFilter_HouseTo.IsCompleted = true;
            this.ExtFilter_HouseTo.MaxTextLength = 20;
            this.ExtFilter_HouseTo.Name = "ExtFilter_HouseTo";
            this.ExtFilter_HouseTo.SelectedIndex = -1;
            this.ExtFilter_HouseTo.ShowListIcon = false;
            // 
            // ExtFilter_Tarif
            // 
            this.ExtFilter_Tarif.AutoShow = true;
            resources.ApplyResources(this.ExtFilter_Tarif, "ExtFilter_Tarif");
            this.ExtFilter_Tarif.BackColor = System.Drawing.SystemColors.Control;
            this.ExtFilter_Tarif.DataSource = null;
            this.ExtFilter_Tarif.DroppedDown = false;
            this.ExtFilter_Tarif.Filter = "";
            this.ExtFilter_Tarif.IsCompleted = true;
            this.ExtFilter_Tarif.MaxTextLength = 100;
            this.ExtFilter_Tarif.Name = "ExtFilter_Tarif";
            this.ExtFilter_Tarif.SelectedIndex = -1;
            // 
            // ExtFilter_StreetTo
            // 
            this.ExtFilter_StreetTo.AutoShow = true;
            resources.ApplyResources(this.ExtFilter_StreetTo, "ExtFilter_StreetTo");
            this.ExtFilter_StreetTo.BackColor = System.Drawing.SystemColors.Control;
            this.ExtFilter_StreetTo.ClearItemsOnCommit = false;
            this.ExtFilter_StreetTo.DataSource = null;
            this.ExtFilter_StreetTo.DroppedDown = false;
            this.ExtFilter_StreetTo.Filter = "";
            this.ExtFilter_StreetTo.IsCompleted = true;
            this.ExtFilter_StreetTo.MaxTextLength = 100;
            this.ExtFilter_StreetTo.Name = "ExtFilter_StreetTo";
            this.ExtFilter_StreetTo.SelectedIndex = -1;
            // 
            // ExtFilter_StreetFrom
            // 
            this.ExtFilter_StreetFrom.AutoShow = true;
            resources.ApplyResources(this.ExtFilter_StreetFrom, "ExtFilter_StreetFrom");
            this.ExtFilter_StreetFrom.BackColor = System.Drawing.SystemColors.Control;
            this.ExtFilter_StreetFrom.ClearItemsOnCommit = false;
            this.ExtFilter_StreetFrom.DataSource = null;
            this.ExtFilter_StreetFrom.DroppedDown = false;
            this.ExtFilter_StreetFrom.Filter = "";
            this.ExtFilter_StreetFrom.IsCompleted = true;
            this.ExtFilter_StreetFrom.MaxTextLength = 100;
            this.ExtFilter_StreetFrom.Name = "ExtFilter_StreetFrom";
            this.ExtFilter_StreetFrom.SelectedIndex = -1;
            // 
            // ExtFilter_CancelOrders
            // 
            resources.ApplyResources(this.ExtFilter_CancelOrders, "ExtFilter_CancelOrders");
            this.ExtFilter_CancelOrders.BackColor = System.Drawing.SystemColors.Control;
            this.ExtFilter_CancelOrders.Name = "ExtFilter_CancelOrders";
            this.ExtFilter_CancelOrders.UseVisualStyleBackColor = true;
            // 
            // ExtFilter_CloseOrders
            // 
            resources.ApplyResources(this.ExtFilter_CloseOrders, "ExtFilter_CloseOrders");
            this.ExtFilter_CloseOrders.BackColor = System.Drawing.SystemColors.Control;
            this.ExtFilter_CloseOrders.Name = "ExtFilter_CloseOrders";
            this.ExtFilter_CloseOrders.UseVisualStyleBackColor = true;
            // 
            // ExtFilter_CurrentOrders
            // 
            resources.ApplyResources(this.ExtFilter_CurrentOrders, "ExtFilter_CurrentOrders");
            this.ExtFilter_CurrentOrders.BackColor = System.Drawing.SystemColors.Control;
            this.ExtFilter_CurrentOrders.Checked = true;
            this.ExtFilter_CurrentOrders.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ExtFilter_CurrentOrders.Name = "ExtFilter_CurrentOrders";
            this.ExtFilter_CurrentOrders.UseVisualStyleBackColor = true;
            // 
            // ExtFilter_CallsignName
            // 
            this.ExtFilter_CallsignName.BackColor = System.Drawing.SystemColors.Window;
            this.ExtFilter_CallsignName.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            resources.ApplyResources(this.ExtFilter_CallsignName, "ExtFilter_CallsignName");
            this.ExtFilter_CallsignName.Name = "ExtFilter_CallsignName";
            this.ExtFilter_CallsignName.PhList = null;
            this.ExtFilter_CallsignName.PhListCurrent = null;
            this.ExtFilter_CallsignName.RxList = null;
            this.ExtFilter_CallsignName.TextOrigin = "";
            // 
            // ExtFilter_TimeEnd
            // 
            this.ExtFilter_TimeEnd.BackColor = System.Drawing.SystemColors.Window;
            this.ExtFilter_TimeEnd.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.ExtFilter_TimeEnd.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            resources.ApplyResources(this.ExtFilter_TimeEnd, "ExtFilter_TimeEnd");
            this.ExtFilter_TimeEnd.Name = "ExtFilter_TimeEnd";
            this.ExtFilter_TimeEnd.PhList = null;
            this.ExtFilter_TimeEnd.PhListCurrent = null;
            this.ExtFilter_TimeEnd.RxList = null;
            this.ExtFilter_TimeEnd.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludePromptAndLiterals;
            this.ExtFilter_TimeEnd.TextOrigin = "";
            // 
            // ExtFilter_TimeBegin
            // 
            this.ExtFilter_TimeBegin.BackColor = System.Drawing.SystemColors.Window;
            this.ExtFilter_TimeBegin.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.ExtFilter_TimeBegin.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            resources.ApplyResources(this.ExtFilter_TimeBegin, "ExtFilter_TimeBegin");
            this.ExtFilter_TimeBegin.Name = "ExtFilter_TimeBegin";
            this.ExtFilter_TimeBegin.PhList = null;
            this.ExtFilter_TimeBegin.PhListCurrent = null;
            this.ExtFilter_TimeBegin.RxList = null;
            this.ExtFilter_TimeBegin.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludePromptAndLiterals;
            this.ExtFilter_TimeBegin.TextOrigin = "";
            this.ExtFilter_TimeBegin.ValidatingType = typeof(System.DateTime);
            // 
            // ExtFilter_PhoneNumber
            // 
            this.ExtFilter_PhoneNumber.BackColor = System.Drawing.SystemColors.Window;
            this.ExtFilter_PhoneNumber.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            resources.ApplyResources(this.ExtFilter_PhoneNumber, "ExtFilter_PhoneNumber");
            this.ExtFilter_PhoneNumber.MaxTextLength = 17;
            this.ExtFilter_PhoneNumber.Name = "ExtFilter_PhoneNumber";
            this.ExtFilter_PhoneNumber.PhList = null;
            this.ExtFilter_PhoneNumber.PhListCurrent = null;
            this.ExtFilter_PhoneNumber.RxList = null;
            this.ExtFilter_PhoneNumber.TextOrigin = "";
            // 
            // cyvaDex_MaskedDatePicker1
            // 
            this.cyvaDex_MaskedDatePicker1.BackColor = System.Drawing.Color.Transparent;
            this.cyvaDex_MaskedDatePicker1.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            resources.ApplyResources(this.cyvaDex_MaskedDatePicker1, "cyvaDex_MaskedDatePicker1");
            this.cyvaDex_MaskedDatePicker1.MaxTextCount = 32767;
            this.cyvaDex_MaskedDatePicker1.Name = "cyvaDex_MaskedDatePicker1";
            this.cyvaDex_MaskedDatePicker1.SelectionStart = 0;
            this.cyvaDex_MaskedDatePicker1.Value = new System.DateTime(0L);
            // 
            // ExtFilter_DateEnd
            // 
            this.ExtFilter_DateEnd.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.ExtFilter_DateEnd, "ExtFilter_DateEnd");
            this.ExtFilter_DateEnd.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.ExtFilter_DateEnd.MaxTextCount = 32767;
            this.ExtFilter_DateEnd.Name = "ExtFilter_DateEnd";
            this.ExtFilter_DateEnd.SelectionStart = 0;
            this.ExtFilter_DateEnd.Value = new System.DateTime(0L);
            // 
            // label_ExtFilterBegin, label_ExtFilterEnd
            // 
            resources.ApplyResources(this.label_ExtFilterBegin, "label_ExtFilterBegin");
            this.label_ExtFilterBegin.Name = "label_ExtFilterBegin";
            resources.ApplyResources(this.label_ExtFilterEnd, "label_ExtFilterEnd");
            this.label_ExtFilterEnd.Name = "label_ExtFilterEnd";
            // 
            // ExtFilter_DateBegin
            // 
            this.ExtFilter_DateBegin.BackColor = System.Drawing.Color.Transparent;
            this.ExtFilter_DateBegin.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            resources.ApplyResources(this.ExtFilter_DateBegin, "ExtFilter_DateBegin");
            this.ExtFilter_DateBegin.MaxTextCount = 32767;
            this.ExtFilter_DateBegin.Name = "ExtFilter_DateBegin";
            this.ExtFilter_DateBegin.SelectionStart = 0;
            this.ExtFilter_DateBegin.Value = new System.DateTime(0L);
            // 
            // panel_OIRight
            // 
            resources.ApplyResources(this.panel_OIRight, "panel_OIRight");
            this.panel_OIRight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_OIRight.Controls.Add(this.cB_FreezPage_Right);
            this.panel_OIRight.Controls.Add(this.tabControl_Right);
            this.panel_OIRight.Name = "panel_OIRight";
            // 
            // cB_FreezPage_Right
            // 
            resources.ApplyResources(this.cB_FreezPage_Right, "cB_FreezPage_Right");
            this.cB_FreezPage_Right.Name = "cB_FreezPage_Right";
            this.cB_FreezPage_Right.UseVisualStyleBackColor = true;
            // 
            // tabControl_Right
            // 
            this.tabControl_Right.Controls.Add(this.tp_Addition);
            this.tabControl_Right.Controls.Add(this.tp_AdditionalServices);
            this.tabControl_Right.Controls.Add(this.tp_Payment);
            this.tabControl_Right.Controls.Add(this.tp_History);
            this.tabControl_Right.Controls.Add(this.tp_DriverInfo);
            this.tabControl_Right.Controls.Add(this.tp_Auto);
            this.tabControl_Right.Controls.Add(this.tp_Message);
            resources.ApplyResources(this.tabControl_Right, "tabControl_Right");
            this.tabControl_Right.HotTrack = true;
            this.tabControl_Right.Name = "tabControl_Right";
            this.tabControl_Right.SelectedIndex = 0;
            this.tabControl_Right.SelectedIndexChanged += new System.EventHandler(this.tabControl_Right_SelectedIndexChanged);
            // 
            // tp_Addition
            // 
            resources.ApplyResources(this.tp_Addition, "tp_Addition");
            this.tp_Addition.Controls.Add(this.panel1);
            this.tp_Addition.Name = "tp_Addition";
            this.tp_Addition.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.button_FilterDrivers);
            this.panel1.Controls.Add(this.buttonX_ShowOrderOnMap);
            this.panel1.Controls.Add(this.label_DriverParking5);
            this.panel1.Controls.Add(this.label_OfficeCall_F10);
            this.panel1.Controls.Add(this.label_DriverParking4);
            this.panel1.Controls.Add(this.label_OfficeCall);
            this.panel1.Controls.Add(this.label_OfficeCall_Tip);
            this.panel1.Controls.Add(this.comboBox_OfficeCall);
            this.panel1.Controls.Add(this.label_DriverParking3);
            this.panel1.Controls.Add(this.label_DriverParking2);
            this.panel1.Controls.Add(this.label_DriverParking1);
            this.panel1.Controls.Add(this.tb_TradeInfo);
            this.panel1.Controls.Add(this.CYVADEX_tb_WayTime);
            this.panel1.Controls.Add(this.CYVADEX_tb_OrderStatus);
            this.panel1.Controls.Add(this.tb_OrderStatus);
            this.panel1.Controls.Add(this.CYVADEX_tb_PhoneIncome);
            this.panel1.Controls.Add(this.pB_DriverStatus);
            this.panel1.Controls.Add(this.cyvadex_tb_ClientBalanceWithOrders);
            this.panel1.Controls.Add(this.cyvadex_tb_ClientTransferSum);
            this.panel1.Controls.Add(this.CYVADEX_tb_DownTime);
            this.panel1.Controls.Add(this.CYVADEX_tb_Price);
            this.panel1.Controls.Add(this.CYVADEX_tb_Distance);
            this.panel1.Controls.Add(this.CYVADEX_tb_OrderTimeOn);
            this.panel1.Controls.Add(this.tb_OrderId);
            this.panel1.Controls.Add(this.CYVADEX_tb_Office);
            this.panel1.Controls.Add(this.CYVADEX_tb_Callsign);
            this.panel1.Controls.Add(this.CYVADEX_tb_OrderAccept);
            this.panel1.Controls.Add(this.label_AutoInfo);
            this.panel1.Name = "panel1";
            this.panel1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseDoubleClick);
            // 
            // button_FilterDrivers
            // 
            this.button_FilterDrivers.Image = global::CYVADEX.Properties.Resources.filter_drivers_void;
            resources.ApplyResources(this.button_FilterDrivers, "button_FilterDrivers");
            this.button_FilterDrivers.Name = "button_FilterDrivers";
            this.button_FilterDrivers.UseVisualStyleBackColor = true;
            this.button_FilterDrivers.Click += new System.EventHandler(this.button_FilterDrivers_Click);
            // 
            // buttonX_ShowOrderOnMap
            // 
            this.buttonX_ShowOrderOnMap.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_ShowOrderOnMap.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_ShowOrderOnMap.Image = global::CYVADEX.Properties.Resources.gps;
            resources.ApplyResources(this.buttonX_ShowOrderOnMap, "buttonX_ShowOrderOnMap");
            this.buttonX_ShowOrderOnMap.Name = "buttonX_ShowOrderOnMap";
            this.buttonX_ShowOrderOnMap.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_ShowOrderOnMap.Click += new System.EventHandler(this.buttonX_ShowOrderOnMap_Click);
            // 
            // label_DriverParking5
            // 
            this.label_DriverParking5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.label_DriverParking5, "label_DriverParking5");
            this.label_DriverParking5.Name = "label_DriverParking5";
            this.label_DriverParking5.MouseClick += new System.Windows.Forms.MouseEventHandler(this.label_DriverParking_MouseClick);
            // 
            // label_OfficeCall_F10
            // 
            resources.ApplyResources(this.label_OfficeCall_F10, "label_OfficeCall_F10");
            this.label_OfficeCall_F10.BackColor = System.Drawing.Color.Transparent;
            this.label_OfficeCall_F10.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label_OfficeCall_F10.Name = "label_OfficeCall_F10";
            // 
            // label_DriverParking4
            // 
            this.label_DriverParking4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.label_DriverParking4, "label_DriverParking4");
            this.label_DriverParking4.Name = "label_DriverParking4";
            this.label_DriverParking4.MouseClick += new System.Windows.Forms.MouseEventHandler(this.label_DriverParking_MouseClick);
            // 
            // label_OfficeCall
            // 
            resources.ApplyResources(this.label_OfficeCall, "label_OfficeCall");
            this.label_OfficeCall.BackColor = System.Drawing.Color.Transparent;
            this.label_OfficeCall.DataBindings.Add(new System.Windows.Forms.Binding("ForeColor", global::CYVADEX.Properties.Settings.Default, "fcolor_WindowText", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.label_OfficeCall.ForeColor = global::CYVADEX.Properties.Settings.Default.fcolor_WindowText;
            this.label_OfficeCall.Name = "label_OfficeCall";
            // 
            // label_OfficeCall_Tip
            // 
            resources.ApplyResources(this.label_OfficeCall_Tip, "label_OfficeCall_Tip");
            this.label_OfficeCall_Tip.BackColor = System.Drawing.Color.Transparent;
            this.label_OfficeCall_Tip.DataBindings.Add(new System.Windows.Forms.Binding("ForeColor", global::CYVADEX.Properties.Settings.Default, "fcolor_WindowText", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.label_OfficeCall_Tip.ForeColor = global::CYVADEX.Properties.Settings.Default.fcolor_WindowText;
            this.label_OfficeCall_Tip.Name = "label_OfficeCall_Tip";
            // 
            // comboBox_OfficeCall
            // 
            this.comboBox_OfficeCall.DropDownHeight = 50;
            this.comboBox_OfficeCall.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBox_OfficeCall, "comboBox_OfficeCall");
            this.comboBox_OfficeCall.FormattingEnabled = true;
            this.comboBox_OfficeCall.Name = "comboBox_OfficeCall";
            // 
            // label_DriverParking3
            // 
            this.label_DriverParking3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.label_DriverParking3, "label_DriverParking3");
            this.label_DriverParking3.Name = "label_DriverParking3";
            this.label_DriverParking3.MouseClick += new System.Windows.Forms.MouseEventHandler(this.label_DriverParking_MouseClick);
            // 
            // label_DriverParking2
            // 
            this.label_DriverParking2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.label_DriverParking2, "label_DriverParking2");
            this.label_DriverParking2.Name = "label_DriverParking2";
            this.label_DriverParking2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.label_DriverParking_MouseClick);
            // 
            // label_DriverParking1
            // 
            this.label_DriverParking1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.label_DriverParking1, "label_DriverParking1");
            this.label_DriverParking1.Name = "label_DriverParking1";
            this.label_DriverParking1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.label_DriverParking_MouseClick);
            // 
            // tb_TradeInfo
            // 
            this.tb_TradeInfo.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.tb_TradeInfo, "tb_TradeInfo");
            this.tb_TradeInfo.Name = "tb_TradeInfo";
            this.tb_TradeInfo.ReadOnly = true;
            this.tb_TradeInfo.TabStop = false;
            // 
            // CYVADEX_tb_WayTime
            // 
            this.CYVADEX_tb_WayTime.BackColor = System.Drawing.Color.White;
            this.CYVADEX_tb_WayTime.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            resources.ApplyResources(this.CYVADEX_tb_WayTime, "CYVADEX_tb_WayTime");
            this.CYVADEX_tb_WayTime.ForeColor = System.Drawing.SystemColors.ControlText;
            this.CYVADEX_tb_WayTime.Name = "CYVADEX_tb_WayTime";
            this.CYVADEX_tb_WayTime.PhList = null;
            this.CYVADEX_tb_WayTime.PhListCurrent = null;
            this.CYVADEX_tb_WayTime.ReadOnly = true;
            this.CYVADEX_tb_WayTime.RxList = null;
            this.CYVADEX_tb_WayTime.TabStop = false;
            this.CYVADEX_tb_WayTime.TextOrigin = "";
            // 
            // CYVADEX_tb_OrderStatus
            // 
            this.CYVADEX_tb_OrderStatus.BackColor = System.Drawing.Color.White;
            this.CYVADEX_tb_OrderStatus.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            resources.ApplyResources(this.CYVADEX_tb_OrderStatus, "CYVADEX_tb_OrderStatus");
            this.CYVADEX_tb_OrderStatus.ForeColor = System.Drawing.SystemColors.ControlText;
            this.CYVADEX_tb_OrderStatus.Name = "CYVADEX_tb_OrderStatus";
            this.CYVADEX_tb_OrderStatus.PhList = null;
            this.CYVADEX_tb_OrderStatus.PhListCurrent = null;
            this.CYVADEX_tb_OrderStatus.ReadOnly = true;
            this.CYVADEX_tb_OrderStatus.RxList = null;
            this.CYVADEX_tb_OrderStatus.TabStop = false;
            this.CYVADEX_tb_OrderStatus.TextOrigin = "";
            this.toolTipMgr.SetToolTip(this.CYVADEX_tb_OrderStatus, resources.GetString("CYVADEX_tb_OrderStatus.ToolTip"));
            // 
            // tb_OrderStatus
            // 
            this.tb_OrderStatus.BackColor = System.Drawing.Color.White;
            this.tb_OrderStatus.DataBindings.Add(new System.Windows.Forms.Binding("Font", global::CYVADEX.Properties.Settings.Default, "Font_S12B_TimesNewRoman", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tb_OrderStatus.Font = global::CYVADEX.Properties.Settings.Default.Font_S12B_TimesNewRoman;
            resources.ApplyResources(this.tb_OrderStatus, "tb_OrderStatus");
            this.tb_OrderStatus.Name = "tb_OrderStatus";
            this.tb_OrderStatus.TabStop = false;
            // 
            // CYVADEX_tb_PhoneIncome
            // 
            this.CYVADEX_tb_PhoneIncome.BackColor = System.Drawing.Color.White;
            this.CYVADEX_tb_PhoneIncome.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            resources.ApplyResources(this.CYVADEX_tb_PhoneIncome, "CYVADEX_tb_PhoneIncome");
            this.CYVADEX_tb_PhoneIncome.ForeColor = System.Drawing.SystemColors.ControlText;
            this.CYVADEX_tb_PhoneIncome.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.CYVADEX_tb_PhoneIncome.Name = "CYVADEX_tb_PhoneIncome";
            this.CYVADEX_tb_PhoneIncome.PhList = null;
            this.CYVADEX_tb_PhoneIncome.PhListCurrent = null;
            this.CYVADEX_tb_PhoneIncome.ReadOnly = true;
            this.CYVADEX_tb_PhoneIncome.RxList = null;
            this.CYVADEX_tb_PhoneIncome.TabStop = false;
            this.CYVADEX_tb_PhoneIncome.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludePromptAndLiterals;
            this.CYVADEX_tb_PhoneIncome.TextOrigin = "";
            this.toolTipMgr.SetToolTip(this.CYVADEX_tb_PhoneIncome, resources.GetString("CYVADEX_tb_PhoneIncome.ToolTip"));
            // 
            // pB_DriverStatus
            // 
            this.pB_DriverStatus.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pB_DriverStatus, "pB_DriverStatus");
            this.pB_DriverStatus.Name = "pB_DriverStatus";
            this.pB_DriverStatus.TabStop = false;
            // 
            // cyvadex_tb_ClientBalanceWithOrders
            // 
            this.cyvadex_tb_ClientBalanceWithOrders.BackColor = System.Drawing.Color.White;
            this.cyvadex_tb_ClientBalanceWithOrders.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            resources.ApplyResources(this.cyvadex_tb_ClientBalanceWithOrders, "cyvadex_tb_ClientBalanceWithOrders");
            this.cyvadex_tb_ClientBalanceWithOrders.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.cyvadex_tb_ClientBalanceWithOrders.Name = "cyvadex_tb_ClientBalanceWithOrders";
            this.cyvadex_tb_ClientBalanceWithOrders.PhList = null;
            this.cyvadex_tb_ClientBalanceWithOrders.PhListCurrent = null;
            this.cyvadex_tb_ClientBalanceWithOrders.ReadOnly = true;
            this.cyvadex_tb_ClientBalanceWithOrders.RxList = null;
            this.cyvadex_tb_ClientBalanceWithOrders.TabStop = false;
            this.cyvadex_tb_ClientBalanceWithOrders.TextOrigin = "";
            this.toolTipMgr.SetToolTip(this.cyvadex_tb_ClientBalanceWithOrders, resources.GetString("cyvadex_tb_ClientBalanceWithOrders.ToolTip"));
            // 
            // cyvadex_tb_ClientTransferSum
            // 
            this.cyvadex_tb_ClientTransferSum.BackColor = System.Drawing.Color.White;
            this.cyvadex_tb_ClientTransferSum.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            resources.ApplyResources(this.cyvadex_tb_ClientTransferSum, "cyvadex_tb_ClientTransferSum");
            this.cyvadex_tb_ClientTransferSum.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cyvadex_tb_ClientTransferSum.Name = "cyvadex_tb_ClientTransferSum";
            this.cyvadex_tb_ClientTransferSum.PhList = null;
            this.cyvadex_tb_ClientTransferSum.PhListCurrent = null;
            this.cyvadex_tb_ClientTransferSum.ReadOnly = true;
            this.cyvadex_tb_ClientTransferSum.RxList = null;
            this.cyvadex_tb_ClientTransferSum.TabStop = false;
            this.cyvadex_tb_ClientTransferSum.TextOrigin = "";
            this.toolTipMgr.SetToolTip(this.cyvadex_tb_ClientTransferSum, resources.GetString("cyvadex_tb_ClientTransferSum.ToolTip"));
            // 
            // CYVADEX_tb_DownTime
            // 
            this.CYVADEX_tb_DownTime.BackColor = System.Drawing.Color.White;
            this.CYVADEX_tb_DownTime.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            resources.ApplyResources(this.CYVADEX_tb_DownTime, "CYVADEX_tb_DownTime");
            this.CYVADEX_tb_DownTime.ForeColor = System.Drawing.SystemColors.ControlText;
            this.CYVADEX_tb_DownTime.Name = "CYVADEX_tb_DownTime";
            this.CYVADEX_tb_DownTime.PhList = null;
            this.CYVADEX_tb_DownTime.PhListCurrent = null;
            this.CYVADEX_tb_DownTime.ReadOnly = true;
            this.CYVADEX_tb_DownTime.RxList = null;
            this.CYVADEX_tb_DownTime.TabStop = false;
            this.CYVADEX_tb_DownTime.TextOrigin = "";
            this.toolTipMgr.SetToolTip(this.CYVADEX_tb_DownTime, resources.GetString("CYVADEX_tb_DownTime.ToolTip"));
            // 
            // CYVADEX_tb_Price
            // 
            this.CYVADEX_tb_Price.BackColor = System.Drawing.Color.White;
            this.CYVADEX_tb_Price.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            resources.ApplyResources(this.CYVADEX_tb_Price, "CYVADEX_tb_Price");
            this.CYVADEX_tb_Price.ForeColor = System.Drawing.SystemColors.ControlText;
            this.CYVADEX_tb_Price.Name = "CYVADEX_tb_Price";
            this.CYVADEX_tb_Price.PhList = null;
            this.CYVADEX_tb_Price.PhListCurrent = null;
            this.CYVADEX_tb_Price.RxList = null;
            this.CYVADEX_tb_Price.TabStop = false;
            this.CYVADEX_tb_Price.TextOrigin = "";
            // 
            // CYVADEX_tb_Distance
            // 
            this.CYVADEX_tb_Distance.BackColor = System.Drawing.Color.White;
            this.CYVADEX_tb_Distance.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            resources.ApplyResources(this.CYVADEX_tb_Distance, "CYVADEX_tb_Distance");
            this.CYVADEX_tb_Distance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.CYVADEX_tb_Distance.Name = "CYVADEX_tb_Distance";
            this.CYVADEX_tb_Distance.PhList = null;
            this.CYVADEX_tb_Distance.PhListCurrent = null;
            this.CYVADEX_tb_Distance.ReadOnly = true;
            this.CYVADEX_tb_Distance.RxList = null;
            this.CYVADEX_tb_Distance.TabStop = false;
            this.CYVADEX_tb_Distance.TextOrigin = "";
            // 
            // CYVADEX_tb_OrderTimeOn
            // 
            this.CYVADEX_tb_OrderTimeOn.BackColor = System.Drawing.Color.White;
            this.CYVADEX_tb_OrderTimeOn.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            resources.ApplyResources(this.CYVADEX_tb_OrderTimeOn, "CYVADEX_tb_OrderTimeOn");
            this.CYVADEX_tb_OrderTimeOn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.CYVADEX_tb_OrderTimeOn.Name = "CYVADEX_tb_OrderTimeOn";
            this.CYVADEX_tb_OrderTimeOn.PhList = null;
            this.CYVADEX_tb_OrderTimeOn.PhListCurrent = null;
            this.CYVADEX_tb_OrderTimeOn.ReadOnly = true;
            this.CYVADEX_tb_OrderTimeOn.RxList = null;
            this.CYVADEX_tb_OrderTimeOn.TabStop = false;
            this.CYVADEX_tb_OrderTimeOn.TextOrigin = "";
            this.toolTipMgr.SetToolTip(this.CYVADEX_tb_OrderTimeOn, resources.GetString("CYVADEX_tb_OrderTimeOn.ToolTip"));
            // 
            // tb_OrderId
            // 
            this.tb_OrderId.BackColor = System.Drawing.Color.White;
            this.tb_OrderId.DataBindings.Add(new System.Windows.Forms.Binding("Font", global::CYVADEX.Properties.Settings.Default, "Font_S12B_TimesNewRoman", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tb_OrderId.Font = global::CYVADEX.Properties.Settings.Default.Font_S12B_TimesNewRoman;
            resources.ApplyResources(this.tb_OrderId, "tb_OrderId");
            this.tb_OrderId.Name = "tb_OrderId";
            this.tb_OrderId.TabStop = false;
            // 
            // CYVADEX_tb_Office
            // 
            this.CYVADEX_tb_Office.BackColor = System.Drawing.Color.White;
            this.CYVADEX_tb_Office.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            resources.ApplyResources(this.CYVADEX_tb_Office, "CYVADEX_tb_Office");
            this.CYVADEX_tb_Office.ForeColor = System.Drawing.SystemColors.ControlText;
            this.CYVADEX_tb_Office.Name = "CYVADEX_tb_Office";
            this.CYVADEX_tb_Office.PhList = null;
            this.CYVADEX_tb_Office.PhListCurrent = null;
            this.CYVADEX_tb_Office.ReadOnly = true;
            this.CYVADEX_tb_Office.RxList = null;
            this.CYVADEX_tb_Office.TabStop = false;
            this.CYVADEX_tb_Office.TextOrigin = "";
            this.toolTipMgr.SetToolTip(this.CYVADEX_tb_Office, resources.GetString("CYVADEX_tb_Office.ToolTip"));
            // 
            // CYVADEX_tb_Callsign
            // 
            this.CYVADEX_tb_Callsign.BackColor = System.Drawing.Color.White;
            this.CYVADEX_tb_Callsign.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            resources.ApplyResources(this.CYVADEX_tb_Callsign, "CYVADEX_tb_Callsign");
            this.CYVADEX_tb_Callsign.ForeColor = System.Drawing.SystemColors.ControlText;
            this.CYVADEX_tb_Callsign.Name = "CYVADEX_tb_Callsign";
            this.CYVADEX_tb_Callsign.PhList = null;
            this.CYVADEX_tb_Callsign.PhListCurrent = null;
            this.CYVADEX_tb_Callsign.ReadOnly = true;
            this.CYVADEX_tb_Callsign.RxList = null;
            this.CYVADEX_tb_Callsign.TabStop = false;
            this.CYVADEX_tb_Callsign.TextOrigin = "";
            this.toolTipMgr.SetToolTip(this.CYVADEX_tb_Callsign, resources.GetString("CYVADEX_tb_Callsign.ToolTip"));
            // 
            // CYVADEX_tb_OrderAccept
            // 
            this.CYVADEX_tb_OrderAccept.BackColor = System.Drawing.Color.White;
            this.CYVADEX_tb_OrderAccept.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            resources.ApplyResources(this.CYVADEX_tb_OrderAccept, "CYVADEX_tb_OrderAccept");
            this.CYVADEX_tb_OrderAccept.ForeColor = System.Drawing.SystemColors.WindowText;
            this.CYVADEX_tb_OrderAccept.Name = "CYVADEX_tb_OrderAccept";
            this.CYVADEX_tb_OrderAccept.PhList = null;
            this.CYVADEX_tb_OrderAccept.PhListCurrent = null;
            this.CYVADEX_tb_OrderAccept.ReadOnly = true;
            this.CYVADEX_tb_OrderAccept.RxList = null;
            this.CYVADEX_tb_OrderAccept.TabStop = false;
            this.CYVADEX_tb_OrderAccept.TextOrigin = "";
            // 
            // label_AutoInfo
            // 
            resources.ApplyResources(this.label_AutoInfo, "label_AutoInfo");
            this.label_AutoInfo.BackColor = System.Drawing.Color.Transparent;
            this.label_AutoInfo.DataBindings.Add(new System.Windows.Forms.Binding("ForeColor", global::CYVADEX.Properties.Settings.Default, "fcolor_WindowText", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.label_AutoInfo.ForeColor = global::CYVADEX.Properties.Settings.Default.fcolor_WindowText;
            this.label_AutoInfo.Name = "label_AutoInfo";
            // 
            // tp_AdditionalServices
            // 
            this.tp_AdditionalServices.Controls.Add(this.dGV_AdditionalServices);
            resources.ApplyResources(this.tp_AdditionalServices, "tp_AdditionalServices");
            this.tp_AdditionalServices.Name = "tp_AdditionalServices";
            this.tp_AdditionalServices.Tag = "";
            this.tp_AdditionalServices.UseVisualStyleBackColor = true;
            // 
            // dGV_AdditionalServices
            // 
            this.dGV_AdditionalServices.AllowUserToAddRows = false;
            this.dGV_AdditionalServices.AllowUserToDeleteRows = false;
            this.dGV_AdditionalServices.AllowUserToResizeRows = false;
            this.dGV_AdditionalServices.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dGV_AdditionalServices.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dGV_AdditionalServices, "dGV_AdditionalServices");
            this.dGV_AdditionalServices.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dGV_AdditionalServices.MultiSelect = false;
            this.dGV_AdditionalServices.Name = "dGV_AdditionalServices";
            this.dGV_AdditionalServices.ReadOnly = true;
            this.dGV_AdditionalServices.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dGV_AdditionalServices.RowHeadersVisible = false;
            // 
            // tp_Payment
            // 
            this.tp_Payment.Controls.Add(this.dGV_OrderPay);
            resources.ApplyResources(this.tp_Payment, "tp_Payment");
            this.tp_Payment.Name = "tp_Payment";
            this.tp_Payment.UseVisualStyleBackColor = true;
            // 
            // dGV_OrderPay
            // 
            this.dGV_OrderPay.AllowUserToAddRows = false;
            this.dGV_OrderPay.AllowUserToDeleteRows = false;
            this.dGV_OrderPay.AllowUserToResizeRows = false;
            this.dGV_OrderPay.BackgroundColor = System.Drawing.Color.White;
            this.dGV_OrderPay.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dGV_OrderPay.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dGV_OrderPay.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dGV_OrderPay.DefaultCellStyle = dataGridViewCellStyle9;
            resources.ApplyResources(this.dGV_OrderPay, "dGV_OrderPay");
            this.dGV_OrderPay.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dGV_OrderPay.MultiSelect = false;
            this.dGV_OrderPay.Name = "dGV_OrderPay";
            this.dGV_OrderPay.ReadOnly = true;
            this.dGV_OrderPay.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dGV_OrderPay.RowHeadersDefaultCellStyle = dataGridViewCellStyle10;
            this.dGV_OrderPay.RowHeadersVisible = false;
            this.dGV_OrderPay.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dGV_OrderPay.ShowCellErrors = false;
            this.dGV_OrderPay.ShowEditingIcon = false;
            this.dGV_OrderPay.ShowRowErrors = false;
            this.dGV_OrderPay.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dGV_OrderPay_CellFormatting);
            // 
            // tp_History
            // 
            this.tp_History.Controls.Add(this.dGV_OrderHistory);
            resources.ApplyResources(this.tp_History, "tp_History");
            this.tp_History.Name = "tp_History";
            this.tp_History.UseVisualStyleBackColor = true;
            // 
            // dGV_OrderHistory
            // 
            this.dGV_OrderHistory.AllowUserToAddRows = false;
            this.dGV_OrderHistory.AllowUserToDeleteRows = false;
            this.dGV_OrderHistory.AllowUserToResizeRows = false;
            this.dGV_OrderHistory.BackgroundColor = System.Drawing.Color.White;
            this.dGV_OrderHistory.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle13.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dGV_OrderHistory.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle13;
            this.dGV_OrderHistory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dGV_OrderHistory, "dGV_OrderHistory");
            this.dGV_OrderHistory.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dGV_OrderHistory.MultiSelect = false;
            this.dGV_OrderHistory.Name = "dGV_OrderHistory";
            this.dGV_OrderHistory.ReadOnly = true;
            this.dGV_OrderHistory.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dGV_OrderHistory.RowHeadersVisible = false;
            this.dGV_OrderHistory.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dGV_OrderHistory.ShowCellErrors = false;
            this.dGV_OrderHistory.ShowEditingIcon = false;
            this.dGV_OrderHistory.ShowRowErrors = false;
            // 
            // tp_DriverInfo
            // 
            this.tp_DriverInfo.Controls.Add(this.tableLayoutPanel1);
            this.tp_DriverInfo.Controls.Add(this.label_DriverCity);
            this.tp_DriverInfo.Controls.Add(this.buttonWorkDriverShift);
            this.tp_DriverInfo.Controls.Add(this.label_StaffInfo);
            this.tp_DriverInfo.Controls.Add(this.label_Account);
            this.tp_DriverInfo.Controls.Add(this.label_Rate);
            this.tp_DriverInfo.Controls.Add(this.label_Balance);
            this.tp_DriverInfo.Controls.Add(this.label_Auto);
            this.tp_DriverInfo.Controls.Add(this.label_PDA);
            this.tp_DriverInfo.Controls.Add(this.label_FIO);
            this.tp_DriverInfo.Controls.Add(this.pB_Radio);
            this.tp_DriverInfo.Controls.Add(this.pB_StaffPhoto);
            resources.ApplyResources(this.tp_DriverInfo, "tp_DriverInfo");
            this.tp_DriverInfo.Name = "tp_DriverInfo";
            this.tp_DriverInfo.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.button_PhoneMobile, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.bShowDriverOnMap, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.button_PhoneMobileAltenative, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.button_PhoneHome, 2, 0);
            this.tableLayoutPanel1.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // button_PhoneMobile
            // 
            resources.ApplyResources(this.button_PhoneMobile, "button_PhoneMobile");
            this.button_PhoneMobile.Image = global::CYVADEX.Properties.Resources.order_status_call_driver_arrive;
            this.button_PhoneMobile.Name = "button_PhoneMobile";
            this.button_PhoneMobile.UseVisualStyleBackColor = true;
            this.button_PhoneMobile.Click += new System.EventHandler(this.label_Phone_Click);
            // 
            // bShowDriverOnMap
            // 
            this.bShowDriverOnMap.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.bShowDriverOnMap.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.bShowDriverOnMap, "bShowDriverOnMap");
            this.bShowDriverOnMap.Image = global::CYVADEX.Properties.Resources.gps;
            this.bShowDriverOnMap.Name = "bShowDriverOnMap";
            this.bShowDriverOnMap.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bShowDriverOnMap.Click += new System.EventHandler(this.bShowDriverOnMap_Click);
            // 
            // button_PhoneMobileAltenative
            // 
            resources.ApplyResources(this.button_PhoneMobileAltenative, "button_PhoneMobileAltenative");
            this.button_PhoneMobileAltenative.Image = global::CYVADEX.Properties.Resources.order_status_call_driver_arrive;
            this.button_PhoneMobileAltenative.Name = "button_PhoneMobileAltenative";
            this.button_PhoneMobileAltenative.UseVisualStyleBackColor = true;
            this.button_PhoneMobileAltenative.Click += new System.EventHandler(this.label_Phone_Click);
            // 
            // button_PhoneHome
            // 
            resources.ApplyResources(this.button_PhoneHome, "button_PhoneHome");
            this.button_PhoneHome.Image = global::CYVADEX.Properties.Resources.order_status_call_driver_arrive;
            this.button_PhoneHome.Name = "button_PhoneHome";
            this.button_PhoneHome.UseVisualStyleBackColor = true;
            this.button_PhoneHome.Click += new System.EventHandler(this.label_Phone_Click);
            // 
            // label_DriverCity
            // 
            resources.ApplyResources(this.label_DriverCity, "label_DriverCity");
            this.label_DriverCity.Name = "label_DriverCity";
            // 
            // buttonWorkDriverShift
            // 
            resources.ApplyResources(this.buttonWorkDriverShift, "buttonWorkDriverShift");
            this.buttonWorkDriverShift.Name = "buttonWorkDriverShift";
            this.buttonWorkDriverShift.UseVisualStyleBackColor = true;
            this.buttonWorkDriverShift.Click += new System.EventHandler(this.buttonWorkDriverShift_Click);
            // 
            // label_StaffInfo
            // 
            resources.ApplyResources(this.label_StaffInfo, "label_StaffInfo");
            this.label_StaffInfo.Name = "label_StaffInfo";
            // 
            // label_Account
            // 
            resources.ApplyResources(this.label_Account, "label_Account");
            this.label_Account.Name = "label_Account";
            // 
            // label_Rate
            // 
            resources.ApplyResources(this.label_Rate, "label_Rate");
            this.label_Rate.Name = "label_Rate";
            // 
            // label_Balance
            // 
            resources.ApplyResources(this.label_Balance, "label_Balance");
            this.label_Balance.Name = "label_Balance";
            // 
            // label_Auto
            // 
            resources.ApplyResources(this.label_Auto, "label_Auto");
            this.label_Auto.Name = "label_Auto";
            // 
            // label_PDA
            // 
            resources.ApplyResources(this.label_PDA, "label_PDA");
            this.label_PDA.Name = "label_PDA";
            // 
            // label_FIO
            // 
            resources.ApplyResources(this.label_FIO, "label_FIO");
            this.label_FIO.Name = "label_FIO";
            // 
            // pB_Radio
            // 
            resources.ApplyResources(this.pB_Radio, "pB_Radio");
            this.pB_Radio.Image = global::CYVADEX.Properties.Resources.TAIS_RM_43;
            this.pB_Radio.Name = "pB_Radio";
            this.pB_Radio.TabStop = false;
            this.toolTipMgr.SetToolTip(this.pB_Radio, resources.GetString("pB_Radio.ToolTip"));
            // 
            // pB_StaffPhoto
            // 
            resources.ApplyResources(this.pB_StaffPhoto, "pB_StaffPhoto");
            this.pB_StaffPhoto.Name = "pB_StaffPhoto";
            this.pB_StaffPhoto.TabStop = false;
            // 
            // tp_Auto
            // 
            this.tp_Auto.Controls.Add(this.pB_CarPhoto);
            this.tp_Auto.Controls.Add(this.label_CarYear);
            this.tp_Auto.Controls.Add(this.label_CarRegnum);
            this.tp_Auto.Controls.Add(this.label_CarColor);
            this.tp_Auto.Controls.Add(this.label_CarModel);
            this.tp_Auto.Controls.Add(this.label_CarName);
            this.tp_Auto.Controls.Add(this.label_CarBrand);
            resources.ApplyResources(this.tp_Auto, "tp_Auto");
            this.tp_Auto.Name = "tp_Auto";
            this.tp_Auto.UseVisualStyleBackColor = true;
            // 
            // pB_CarPhoto
            // 
            resources.ApplyResources(this.pB_CarPhoto, "pB_CarPhoto");
            this.pB_CarPhoto.Name = "pB_CarPhoto";
            this.pB_CarPhoto.TabStop = false;
            // 
            // label_CarYear
            // 
            resources.ApplyResources(this.label_CarYear, "label_CarYear");
            this.label_CarYear.Name = "label_CarYear";
            // 
            // label_CarRegnum
            // 
            resources.ApplyResources(this.label_CarRegnum, "label_CarRegnum");
            this.label_CarRegnum.Name = "label_CarRegnum";
            // 
            // label_CarColor
            // 
            resources.ApplyResources(this.label_CarColor, "label_CarColor");
            this.label_CarColor.Name = "label_CarColor";
            // 
            // label_CarModel
            // 
            resources.ApplyResources(this.label_CarModel, "label_CarModel");
            this.label_CarModel.Name = "label_CarModel";
            // 
            // label_CarName
            // 
            resources.ApplyResources(this.label_CarName, "label_CarName");
            this.label_CarName.Name = "label_CarName";
            // 
            // label_CarBrand
            // 
            resources.ApplyResources(this.label_CarBrand, "label_CarBrand");
            this.label_CarBrand.Name = "label_CarBrand";
            // 
            // tp_Message
            // 
            this.tp_Message.Controls.Add(this.dGV_Message);
            this.tp_Message.Controls.Add(this.toolStripMessage);
            resources.ApplyResources(this.tp_Message, "tp_Message");
            this.tp_Message.Name = "tp_Message";
            this.tp_Message.UseVisualStyleBackColor = true;
            // 
            // dGV_Message
            // 
            this.dGV_Message.AllowUserToAddRows = false;
            this.dGV_Message.AllowUserToDeleteRows = false;
            this.dGV_Message.AllowUserToResizeRows = false;
            this.dGV_Message.BackgroundColor = System.Drawing.Color.White;
            this.dGV_Message.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle17.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle17.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle17.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle17.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle17.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dGV_Message.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle17;
            this.dGV_Message.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle18.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle18.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle18.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle18.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle18.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dGV_Message.DefaultCellStyle = dataGridViewCellStyle18;
            resources.ApplyResources(this.dGV_Message, "dGV_Message");
            this.dGV_Message.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dGV_Message.MultiSelect = false;
            this.dGV_Message.Name = "dGV_Message";
            this.dGV_Message.ReadOnly = true;
            this.dGV_Message.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dGV_Message.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dGV_Message.RowHeadersVisible = false;
            this.dGV_Message.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dGV_Message.ShowCellErrors = false;
            this.dGV_Message.ShowEditingIcon = false;
            this.dGV_Message.ShowRowErrors = false;
            // 
            // toolStripMessage
            // 
            this.toolStripMessage.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStripMessage.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonMessageRead});
            resources.ApplyResources(this.toolStripMessage, "toolStripMessage");
            this.toolStripMessage.Name = "toolStripMessage";
            // 
            // toolStripButtonMessageRead
            // 
            this.toolStripButtonMessageRead.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonMessageRead.Image = global::CYVADEX.Properties.Resources.order_status_close;
            resources.ApplyResources(this.toolStripButtonMessageRead, "toolStripButtonMessageRead");
            this.toolStripButtonMessageRead.Name = "toolStripButtonMessageRead";
            this.toolStripButtonMessageRead.Click += new System.EventHandler(this.toolStripButtonMessageRead_Click);
            // 
            // CYVADEX_tb_Email
            // 
            this.CYVADEX_tb_Email.BackColor = System.Drawing.Color.White;
            this.CYVADEX_tb_Email.CheckRegexOnExit = true;
            this.CYVADEX_tb_Email.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            resources.ApplyResources(this.CYVADEX_tb_Email, "CYVADEX_tb_Email");
            this.CYVADEX_tb_Email.ForeColor = System.Drawing.SystemColors.ControlText;
            this.CYVADEX_tb_Email.Name = "CYVADEX_tb_Email";
            this.CYVADEX_tb_Email.PhList = null;
            this.CYVADEX_tb_Email.PhListCurrent = null;
            this.CYVADEX_tb_Email.RxList = null;
            this.CYVADEX_tb_Email.TabStop = false;
            this.CYVADEX_tb_Email.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludePromptAndLiterals;
            this.CYVADEX_tb_Email.TextOrigin = "";
            // 
            // CYVADEX_cb_City
            // 
            this.CYVADEX_cb_City.AutoShow = true;
            resources.ApplyResources(this.CYVADEX_cb_City, "CYVADEX_cb_City");
            this.CYVADEX_cb_City.BackColor = System.Drawing.SystemColors.Control;
            this.CYVADEX_cb_City.ClearItemsOnCommit = false;
            this.CYVADEX_cb_City.DataSource = null;
            this.CYVADEX_cb_City.DroppedDown = false;
            this.CYVADEX_cb_City.Filter = "";
            this.CYVADEX_cb_City.IsCompleted = true;
            this.CYVADEX_cb_City.MaxTextLength = 100;
            this.CYVADEX_cb_City.Name = "CYVADEX_cb_City";
            this.CYVADEX_cb_City.SelectedIndex = -1;
            this.CYVADEX_cb_City.ShowListIcon = false;
            this.CYVADEX_cb_City.TabStop = false;
            // 
            // CYVADEX_cb_Gender
            // 
            resources.ApplyResources(this.CYVADEX_cb_Gender, "CYVADEX_cb_Gender");
            this.CYVADEX_cb_Gender.AutoShow = true;
            this.CYVADEX_cb_Gender.BackColor = System.Drawing.SystemColors.Control;
            this.CYVADEX_cb_Gender.ClearItemsOnCommit = false;
            this.CYVADEX_cb_Gender.DataSource = null;
            this.CYVADEX_cb_Gender.DroppedDown = false;
            this.CYVADEX_cb_Gender.Filter = "";
            this.CYVADEX_cb_Gender.IsCompleted = true;
            this.CYVADEX_cb_Gender.MaxTextLength = 100;
            this.CYVADEX_cb_Gender.Name = "CYVADEX_cb_Gender";
            this.CYVADEX_cb_Gender.ReadOnly = true;
            this.CYVADEX_cb_Gender.SelectedIndex = -1;
            this.CYVADEX_cb_Gender.TabStop = false;
            // 
            // CYVADEX_cb_Organization
            // 
            this.CYVADEX_cb_Organization.AutoShow = true;
            resources.ApplyResources(this.CYVADEX_cb_Organization, "CYVADEX_cb_Organization");
            this.CYVADEX_cb_Organization.BackColor = System.Drawing.SystemColors.Control;
            this.CYVADEX_cb_Organization.ClearItemsOnCommit = false;
            this.CYVADEX_cb_Organization.DataSource = null;
            this.CYVADEX_cb_Organization.DroppedDown = false;
            this.CYVADEX_cb_Organization.Filter = "";
            this.CYVADEX_cb_Organization.IsCompleted = true;
            this.CYVADEX_cb_Organization.MaxTextLength = 100;
            this.CYVADEX_cb_Organization.Name = "CYVADEX_cb_Organization";
            this.CYVADEX_cb_Organization.SelectedIndex = -1;
            this.CYVADEX_cb_Organization.TabStop = false;
            // 
            // CYVADEX_tb_PhoneNum
            // 
            this.CYVADEX_tb_PhoneNum.BackColor = System.Drawing.Color.White;
            this.CYVADEX_tb_PhoneNum.CheckRegexOnExit = true;
            this.CYVADEX_tb_PhoneNum.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            resources.ApplyResources(this.CYVADEX_tb_PhoneNum, "CYVADEX_tb_PhoneNum");
            this.CYVADEX_tb_PhoneNum.ForeColor = System.Drawing.SystemColors.ControlText;
            this.CYVADEX_tb_PhoneNum.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.CYVADEX_tb_PhoneNum.Name = "CYVADEX_tb_PhoneNum";
            this.CYVADEX_tb_PhoneNum.PhList = null;
            this.CYVADEX_tb_PhoneNum.PhListCurrent = null;
            this.CYVADEX_tb_PhoneNum.RxList = null;
            this.CYVADEX_tb_PhoneNum.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludePromptAndLiterals;
            this.CYVADEX_tb_PhoneNum.TextOrigin = "";
            // 
            // CYVADEX_tb_CustomerLastName
            // 
            this.CYVADEX_tb_CustomerLastName.BackColor = System.Drawing.Color.White;
            this.CYVADEX_tb_CustomerLastName.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            resources.ApplyResources(this.CYVADEX_tb_CustomerLastName, "CYVADEX_tb_CustomerLastName");
            this.CYVADEX_tb_CustomerLastName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.CYVADEX_tb_CustomerLastName.MaxTextLength = 50;
            this.CYVADEX_tb_CustomerLastName.Name = "CYVADEX_tb_CustomerLastName";
            this.CYVADEX_tb_CustomerLastName.PhList = null;
            this.CYVADEX_tb_CustomerLastName.PhListCurrent = null;
            this.CYVADEX_tb_CustomerLastName.RxList = null;
            this.CYVADEX_tb_CustomerLastName.TabStop = false;
            this.CYVADEX_tb_CustomerLastName.TextOrigin = "";
            // 
            // CYVADEX_tb_CustomerMiddleName
            // 
            this.CYVADEX_tb_CustomerMiddleName.BackColor = System.Drawing.Color.White;
            this.CYVADEX_tb_CustomerMiddleName.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            resources.ApplyResources(this.CYVADEX_tb_CustomerMiddleName, "CYVADEX_tb_CustomerMiddleName");
            this.CYVADEX_tb_CustomerMiddleName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.CYVADEX_tb_CustomerMiddleName.MaxTextLength = 50;
            this.CYVADEX_tb_CustomerMiddleName.Name = "CYVADEX_tb_CustomerMiddleName";
            this.CYVADEX_tb_CustomerMiddleName.PhList = null;
            this.CYVADEX_tb_CustomerMiddleName.PhListCurrent = null;
            this.CYVADEX_tb_CustomerMiddleName.RxList = null;
            this.CYVADEX_tb_CustomerMiddleName.TabStop = false;
            this.CYVADEX_tb_CustomerMiddleName.TextOrigin = "";
            // 
            // CYVADEX_tb_CustomerFirstName
            // 
            this.CYVADEX_tb_CustomerFirstName.BackColor = System.Drawing.Color.White;
            this.CYVADEX_tb_CustomerFirstName.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            resources.ApplyResources(this.CYVADEX_tb_CustomerFirstName, "CYVADEX_tb_CustomerFirstName");
            this.CYVADEX_tb_CustomerFirstName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.CYVADEX_tb_CustomerFirstName.MaxTextLength = 50;
            this.CYVADEX_tb_CustomerFirstName.Name = "CYVADEX_tb_CustomerFirstName";
            this.CYVADEX_tb_CustomerFirstName.PhList = null;
            this.CYVADEX_tb_CustomerFirstName.PhListCurrent = null;
            this.CYVADEX_tb_CustomerFirstName.RxList = null;
            this.CYVADEX_tb_CustomerFirstName.TabStop = false;
            this.CYVADEX_tb_CustomerFirstName.TextOrigin = "";
            // 
            // toolTipMgr
            // 
            this.toolTipMgr.AutomaticDelay = 50;
            this.toolTipMgr.AutoPopDelay = 5000;
            this.toolTipMgr.InitialDelay = 50;
            this.toolTipMgr.ReshowDelay = 10;
            this.toolTipMgr.ShowAlways = true;
            this.toolTipMgr.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // superTooltip1
            // 
            this.superTooltip1.IgnoreFormActiveState = true;
            this.superTooltip1.PositionBelowControl = false;
            this.superTooltip1.ShowTooltipImmediately = true;
            this.superTooltip1.BeforeTooltipDisplay += new DevComponents.DotNetBar.SuperTooltipEventHandler(this.superTooltip1_BeforeTooltipDisplay);
            // 
            // pB_Service
            // 
            this.pB_Service.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pB_Service, "pB_Service");
            this.pB_Service.Name = "pB_Service";
            this.pB_Service.TabStop = false;
            // 
            // tlp_client_properties
            // 
            resources.ApplyResources(this.tlp_client_properties, "tlp_client_properties");
            this.tlp_client_properties.Controls.Add(this.CYVADEX_tb_Email, 8, 0);
            this.tlp_client_properties.Controls.Add(this.CYVADEX_tb_CustomerLastName, 3, 0);
            this.tlp_client_properties.Controls.Add(this.CYVADEX_cb_Gender, 7, 0);
            this.tlp_client_properties.Controls.Add(this.pB_Service, 0, 0);
            this.tlp_client_properties.Controls.Add(this.CYVADEX_tb_PhoneNum, 1, 0);
            this.tlp_client_properties.Controls.Add(this.CYVADEX_cb_Organization, 2, 0);
            this.tlp_client_properties.Controls.Add(this.CYVADEX_tb_CustomerMiddleName, 5, 0);
            this.tlp_client_properties.Controls.Add(this.CYVADEX_tb_CustomerFirstName, 4, 0);
            this.tlp_client_properties.Controls.Add(this.CYVADEX_cb_City, 9, 0);
            this.tlp_client_properties.Controls.Add(this.CYVADEX_dp_ClientBirthDate, 6, 0);
            this.tlp_client_properties.Name = "tlp_client_properties";
            // 
            // CYVADEX_dp_ClientBirthDate
            // 
            this.CYVADEX_dp_ClientBirthDate.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.CYVADEX_dp_ClientBirthDate, "CYVADEX_dp_ClientBirthDate");
            this.CYVADEX_dp_ClientBirthDate.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.CYVADEX_dp_ClientBirthDate.MaxTextCount = 32767;
            this.CYVADEX_dp_ClientBirthDate.Name = "CYVADEX_dp_ClientBirthDate";
            this.CYVADEX_dp_ClientBirthDate.SelectionStart = 0;
            this.CYVADEX_dp_ClientBirthDate.Value = new System.DateTime(0L);
            // 
            // UCTopInfo
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlp_client_properties);
            this.Controls.Add(this.sC_OrderInfo);
            this.Name = "UCTopInfo";
            this.Leave += new System.EventHandler(this.UC_TopInfo_Leave);
            this.sC_OrderInfo.Panel1.ResumeLayout(false);
            this.sC_OrderInfo.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sC_OrderInfo)).EndInit();
            this.sC_OrderInfo.ResumeLayout(false);
            this.panel_OILeft.ResumeLayout(false);
            this.tabControl_Left.ResumeLayout(false);
            this.tp_Order.ResumeLayout(false);
            this.tp_Order.PerformLayout();
            this.tp_OrderList.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.tp_BadStory.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGV_BadStory)).EndInit();
            this.tp_ExtFilter.ResumeLayout(false);
            this.tp_ExtFilter.PerformLayout();
            this.panel_OIRight.ResumeLayout(false);
            this.panel_OIRight.PerformLayout();
            this.tabControl_Right.ResumeLayout(false);
            this.tp_Addition.ResumeLayout(false);
            this.tp_Addition.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pB_DriverStatus)).EndInit();
            this.tp_AdditionalServices.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGV_AdditionalServices)).EndInit();
            this.tp_Payment.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGV_OrderPay)).EndInit();
            this.tp_History.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGV_OrderHistory)).EndInit();
            this.tp_DriverInfo.ResumeLayout(false);
            this.tp_DriverInfo.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pB_Radio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pB_StaffPhoto)).EndInit();
            this.tp_Auto.ResumeLayout(false);
            this.tp_Auto.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pB_CarPhoto)).EndInit();
            this.tp_Message.ResumeLayout(false);
            this.tp_Message.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_Message)).EndInit();
            this.toolStripMessage.ResumeLayout(false);
            this.toolStripMessage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pB_Service)).EndInit();
            this.tlp_client_properties.ResumeLayout(false);
            this.tlp_client_properties.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
