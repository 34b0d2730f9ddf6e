namespace CYVADEX.UserControls
{
	partial class UCCarProperty
	{
		#region Дизайнер компонентов

		/// <summary>
		/// Требуемый метод для поддержки конструктора — не изменяйте 
		/// содержимое этого метода с помощью редактора кода.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCCarProperty));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle28 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle29 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle31 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle35 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle37 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle38 = new System.Windows.Forms.DataGridViewCellStyle();
			this.tC_Main = new System.Windows.Forms.TabControl();
			this.tP_Common = new System.Windows.Forms.TabPage();
			this.pictureBox_RegNum = new System.Windows.Forms.PictureBox();
			this.button_CarClass = new System.Windows.Forms.Button();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.pictureBox_MainPhoto = new System.Windows.Forms.PictureBox();
			this.esT_cB_Model = new CYVADEX.ESTControls.BralaFen();
			this.est_cB_CarKind = new CYVADEX.ESTControls.BralaFen();
			this.est_cB_Color = new CYVADEX.ESTControls.BralaFen();
			this.est_cB_Brand = new CYVADEX.ESTControls.BralaFen();
			this.EST_TB_Regnum = new CYVADEX.ESTControls.EST_TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.EST_TB_Year = new CYVADEX.ESTControls.EST_TextBox();
			this.mTB_VIN = new System.Windows.Forms.MaskedTextBox();
			this.comboBox_Country = new System.Windows.Forms.ComboBox();
			this.cB_Engine = new System.Windows.Forms.ComboBox();
			this.tB_EngineNumber = new System.Windows.Forms.TextBox();
			this.tB_BodyNumber = new System.Windows.Forms.TextBox();
			this.tB_ChassisNumber = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.tB_CarCategory = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.label_Country = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.tB_CarClass = new System.Windows.Forms.TextBox();
			this.tB_CarType = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label40 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label_CarClass = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.tP_Checkup = new System.Windows.Forms.TabPage();
			this.button_DocPhoto = new System.Windows.Forms.Button();
			this.gB_Drivers = new System.Windows.Forms.GroupBox();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.tSB_Add = new System.Windows.Forms.ToolStripButton();
			this.tSB_Change = new System.Windows.Forms.ToolStripButton();
			this.tSB_SetOwner = new System.Windows.Forms.ToolStripButton();
			this.tSB_Delete = new System.Windows.Forms.ToolStripButton();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.comboBox_2_CarLabelType = new System.Windows.Forms.ComboBox();
			this.comboBox_1_CarSize = new System.Windows.Forms.ComboBox();
			this.label39 = new System.Windows.Forms.Label();
			this.esT_CheckBox_HasRadio = new CYVADEX.ESTControls.EST_CheckBox();
			this.label38 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label33 = new System.Windows.Forms.Label();
			this.tB_InsuranceSerNum = new System.Windows.Forms.TextBox();
			this.estMDP_InsuranceEnd = new CYVADEX.ESTControls.EST_MaskedDatePicker();
			this.label34 = new System.Windows.Forms.Label();
			this.label32 = new System.Windows.Forms.Label();
			this.estMDP_InsuranceBegin = new CYVADEX.ESTControls.EST_MaskedDatePicker();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.label30 = new System.Windows.Forms.Label();
			this.label28 = new System.Windows.Forms.Label();
			this.estMDP_CheckupNextDate = new CYVADEX.ESTControls.EST_MaskedDatePicker();
			this.tB_CheckupSerNum = new System.Windows.Forms.TextBox();
			this.label31 = new System.Windows.Forms.Label();
			this.tB_CheckupDescription = new System.Windows.Forms.TextBox();
			this.tP_Rent = new System.Windows.Forms.TabPage();
			this.groupBox_StaffRent = new System.Windows.Forms.GroupBox();
			this.splitContainer1 = new CYVADEX.ESTControls.cSplitContainer();
			this.dateTimePicker_Rent = new System.Windows.Forms.DateTimePicker();
			this.dGV_Rent = new System.Windows.Forms.DataGridView();
			this.panel_IsPublic = new System.Windows.Forms.Panel();
			this.label_DateEnd = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label_DateBegin = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label35 = new System.Windows.Forms.Label();
			this.comboBox_CostGroup = new System.Windows.Forms.ComboBox();
			this.comboBox_RentUnit = new System.Windows.Forms.ComboBox();
			this.label26 = new System.Windows.Forms.Label();
			this.label37 = new System.Windows.Forms.Label();
			this.tB_FleetNumber = new CYVADEX.ESTControls.EST_TextBox();
			this.est_tb_RentUnitCount = new CYVADEX.ESTControls.EST_TextBox();
			this.label36 = new System.Windows.Forms.Label();
			this.est_tb_RentCost = new CYVADEX.ESTControls.EST_TextBox();
			this.esT_CheckBox_IsPublic = new CYVADEX.ESTControls.EST_CheckBox();
			this.tP_OwnerInfo = new System.Windows.Forms.TabPage();
			this.tB_OwnerInfo = new System.Windows.Forms.TextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.gB_OwnerType = new System.Windows.Forms.GroupBox();
			this.rB_3 = new System.Windows.Forms.RadioButton();
			this.rB_2 = new System.Windows.Forms.RadioButton();
			this.rB_1 = new System.Windows.Forms.RadioButton();
			this.gB_Regnum = new System.Windows.Forms.GroupBox();
			this.EST_TB_RegnumNumber = new CYVADEX.ESTControls.EST_TextBox();
			this.EST_TB_RegnumSer = new CYVADEX.ESTControls.EST_TextBox();
			this.label29 = new System.Windows.Forms.Label();
			this.EST_MDP_RegnumDate = new CYVADEX.ESTControls.EST_MaskedDatePicker();
			this.tB_RegnumPlace = new System.Windows.Forms.TextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.gB_OwnerFIO = new System.Windows.Forms.GroupBox();
			this.tB_OwnerLastName = new System.Windows.Forms.TextBox();
			this.tB_OwnerFirstName = new System.Windows.Forms.TextBox();
			this.tB_OwnerMiddleName = new System.Windows.Forms.TextBox();
			this.tB_OwnerEnglishName = new System.Windows.Forms.TextBox();
			this.label19 = new System.Windows.Forms.Label();
			this.gB_OwnerAddress = new System.Windows.Forms.GroupBox();
			this.tB_OwnerFlat = new CYVADEX.ESTControls.EST_TextBox();
			this.EST_TB_Owner_House = new CYVADEX.ESTControls.EST_TextBox();
			this.esT_TB_OwnerPhone = new CYVADEX.ESTControls.EST_TextBox();
			this.EST_CB_OwnerStreet = new CYVADEX.ESTControls.BralaFen();
			this.tB_OwnerRegion = new System.Windows.Forms.TextBox();
			this.tB_OwnerDistrict = new System.Windows.Forms.TextBox();
			this.label27 = new System.Windows.Forms.Label();
			this.label25 = new System.Windows.Forms.Label();
			this.label24 = new System.Windows.Forms.Label();
			this.tB_OwnerSettlement = new System.Windows.Forms.TextBox();
			this.label21 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.tP_Photo = new System.Windows.Forms.TabPage();
			this.panelPhoto = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.button_View = new System.Windows.Forms.Button();
			this.button_Add = new System.Windows.Forms.Button();
			this.button_Refresh = new System.Windows.Forms.Button();
			this.button_Delete = new System.Windows.Forms.Button();
			this.button_Default = new System.Windows.Forms.Button();
			this.tP_Info = new System.Windows.Forms.TabPage();
			this.rTB_Info = new System.Windows.Forms.RichTextBox();
			this.tP_History = new System.Windows.Forms.TabPage();
			this.groupBox9 = new System.Windows.Forms.GroupBox();
			this.pB_HistoryStaffPhoto = new System.Windows.Forms.PictureBox();
			this.dGV_History = new System.Windows.Forms.DataGridView();
			this.label57 = new System.Windows.Forms.Label();
			this.label56 = new System.Windows.Forms.Label();
			this.label55 = new System.Windows.Forms.Label();
			this.label54 = new System.Windows.Forms.Label();
			this.label52 = new System.Windows.Forms.Label();
			this.label45 = new System.Windows.Forms.Label();
			this.label43 = new System.Windows.Forms.Label();
			this.label42 = new System.Windows.Forms.Label();
			this.labelVIN = new System.Windows.Forms.Label();
			this.labelYear = new System.Windows.Forms.Label();
			this.labelBodyNumber = new System.Windows.Forms.Label();
			this.labelChassisNumber = new System.Windows.Forms.Label();
			this.labelEngineNumber = new System.Windows.Forms.Label();
			this.labelModel = new System.Windows.Forms.Label();
			this.labelBrand = new System.Windows.Forms.Label();
			this.labelRegNum = new System.Windows.Forms.Label();
			this.tooltip = new System.Windows.Forms.ToolTip(this.components);
			this.tC_Main.SuspendLayout();
			this.tP_Common.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_RegNum)).BeginInit();
			this.groupBox4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_MainPhoto)).BeginInit();
			this.tP_Checkup.SuspendLayout();
			this.gB_Drivers.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.tP_Rent.SuspendLayout();
			this.groupBox_StaffRent.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dGV_Rent)).BeginInit();
			this.panel_IsPublic.SuspendLayout();
			this.tP_OwnerInfo.SuspendLayout();
			this.gB_OwnerType.SuspendLayout();
			this.gB_Regnum.SuspendLayout();
			this.gB_OwnerFIO.SuspendLayout();
			this.gB_OwnerAddress.SuspendLayout();
			this.tP_Photo.SuspendLayout();
			this.panel1.SuspendLayout();
			this.tP_Info.SuspendLayout();
			this.tP_History.SuspendLayout();
			this.groupBox9.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pB_HistoryStaffPhoto)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dGV_History)).BeginInit();
			this.SuspendLayout();
			// 
			// tC_Main
			// 
			this.tC_Main.Controls.Add(this.tP_Common);
			this.tC_Main.Controls.Add(this.tP_Checkup);
			this.tC_Main.Controls.Add(this.tP_Rent);
			this.tC_Main.Controls.Add(this.tP_OwnerInfo);
			this.tC_Main.Controls.Add(this.tP_Photo);
			this.tC_Main.Controls.Add(this.tP_Info);
			this.tC_Main.Controls.Add(this.tP_History);
			resources.ApplyResources(this.tC_Main, "tC_Main");
			this.tC_Main.Name = "tC_Main";
			this.tC_Main.SelectedIndex = 0;
			this.tC_Main.SelectedIndexChanged += new System.EventHandler(this.tC_Main_SelectedIndexChanged);
			this.tC_Main.KeyDown += new System.Windows.Forms.KeyEventHandler(this._OnPropertyKeyDown);
			this.tC_Main.KeyUp += new System.Windows.Forms.KeyEventHandler(this._OnPropertyKeyUp);
			// 
			// tP_Common
			// 
			this.tP_Common.Controls.Add(this.pictureBox_RegNum);
			this.tP_Common.Controls.Add(this.button_CarClass);
			this.tP_Common.Controls.Add(this.groupBox4);
			this.tP_Common.Controls.Add(this.esT_cB_Model);
			this.tP_Common.Controls.Add(this.est_cB_CarKind);
			this.tP_Common.Controls.Add(this.est_cB_Color);
			this.tP_Common.Controls.Add(this.est_cB_Brand);
			this.tP_Common.Controls.Add(this.EST_TB_Regnum);
			this.tP_Common.Controls.Add(this.label8);
			this.tP_Common.Controls.Add(this.EST_TB_Year);
			this.tP_Common.Controls.Add(this.mTB_VIN);
			this.tP_Common.Controls.Add(this.comboBox_Country);
			this.tP_Common.Controls.Add(this.cB_Engine);
			this.tP_Common.Controls.Add(this.tB_EngineNumber);
			this.tP_Common.Controls.Add(this.tB_BodyNumber);
			this.tP_Common.Controls.Add(this.tB_ChassisNumber);
			this.tP_Common.Controls.Add(this.label12);
			this.tP_Common.Controls.Add(this.label14);
			this.tP_Common.Controls.Add(this.tB_CarCategory);
			this.tP_Common.Controls.Add(this.label13);
			this.tP_Common.Controls.Add(this.label_Country);
			this.tP_Common.Controls.Add(this.label11);
			this.tP_Common.Controls.Add(this.tB_CarClass);
			this.tP_Common.Controls.Add(this.tB_CarType);
			this.tP_Common.Controls.Add(this.label10);
			this.tP_Common.Controls.Add(this.label5);
			this.tP_Common.Controls.Add(this.label4);
			this.tP_Common.Controls.Add(this.label40);
			this.tP_Common.Controls.Add(this.label3);
			this.tP_Common.Controls.Add(this.label_CarClass);
			this.tP_Common.Controls.Add(this.label6);
			this.tP_Common.Controls.Add(this.label7);
			this.tP_Common.Controls.Add(this.label2);
			this.tP_Common.Controls.Add(this.label1);
			resources.ApplyResources(this.tP_Common, "tP_Common");
			this.tP_Common.Name = "tP_Common";
			this.tP_Common.UseVisualStyleBackColor = true;
			// 
			// pictureBox_RegNum
			// 
			this.pictureBox_RegNum.Image = global::CYVADEX.Properties.Resources.numplate_void;
			resources.ApplyResources(this.pictureBox_RegNum, "pictureBox_RegNum");
			this.pictureBox_RegNum.Name = "pictureBox_RegNum";
			this.pictureBox_RegNum.TabStop = false;
			// 
			// button_CarClass
			// 
			resources.ApplyResources(this.button_CarClass, "button_CarClass");
			this.button_CarClass.Name = "button_CarClass";
			this.button_CarClass.UseVisualStyleBackColor = true;
			this.button_CarClass.Click += new System.EventHandler(this.button_CarClass_Click);
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.pictureBox_MainPhoto);
			resources.ApplyResources(this.groupBox4, "groupBox4");
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.TabStop = false;
			// 
			// pictureBox_MainPhoto
			// 
			this.pictureBox_MainPhoto.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox_MainPhoto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.pictureBox_MainPhoto, "pictureBox_MainPhoto");
			this.pictureBox_MainPhoto.Name = "pictureBox_MainPhoto";
			this.pictureBox_MainPhoto.TabStop = false;
			this.pictureBox_MainPhoto.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MainPhoto_MouseClick);
			// 
			// esT_cB_Model
			// 
			this.esT_cB_Model.AutoShow = true;
			resources.ApplyResources(this.esT_cB_Model, "esT_cB_Model");
			this.esT_cB_Model.BackColor = System.Drawing.SystemColors.Control;
			this.esT_cB_Model.DataSource = null;
			this.esT_cB_Model.DroppedDown = false;
			this.esT_cB_Model.Filter = "";
			this.esT_cB_Model.IsCompleted = true;
			this.esT_cB_Model.MaxTextLength = 100;
			this.esT_cB_Model.Name = "esT_cB_Model";
			this.esT_cB_Model.SelectedIndex = -1;
			this.esT_cB_Model.ShowListIcon = false;
			// 
			// est_cB_CarKind
			// 
			this.est_cB_CarKind.AutoShow = true;
			resources.ApplyResources(this.est_cB_CarKind, "est_cB_CarKind");
			this.est_cB_CarKind.BackColor = System.Drawing.SystemColors.Control;
			this.est_cB_CarKind.DataSource = null;
			this.est_cB_CarKind.DroppedDown = false;
			this.est_cB_CarKind.Filter = "";
			this.est_cB_CarKind.IsCompleted = true;
			this.est_cB_CarKind.MaxTextLength = 100;
			this.est_cB_CarKind.Name = "est_cB_CarKind";
			this.est_cB_CarKind.SelectedIndex = -1;
			this.est_cB_CarKind.ShowListIcon = false;
			// 
			// est_cB_Color
			// 
			this.est_cB_Color.AutoShow = true;
			resources.ApplyResources(this.est_cB_Color, "est_cB_Color");
			this.est_cB_Color.BackColor = System.Drawing.SystemColors.Control;
			this.est_cB_Color.DataSource = null;
			this.est_cB_Color.DroppedDown = false;
			this.est_cB_Color.Filter = "";
			this.est_cB_Color.IsCompleted = true;
			this.est_cB_Color.MaxTextLength = 100;
			this.est_cB_Color.Name = "est_cB_Color";
			this.est_cB_Color.SelectedIndex = -1;
			this.est_cB_Color.ShowListIcon = false;
			// 
			// est_cB_Brand
			// 
			this.est_cB_Brand.AutoShow = true;
			resources.ApplyResources(this.est_cB_Brand, "est_cB_Brand");
			this.est_cB_Brand.BackColor = System.Drawing.SystemColors.Control;
			this.est_cB_Brand.DataSource = null;
			this.est_cB_Brand.DroppedDown = false;
			this.est_cB_Brand.Filter = "";
			this.est_cB_Brand.IsCompleted = true;
			this.est_cB_Brand.MaxTextLength = 100;
			this.est_cB_Brand.Name = "est_cB_Brand";
			this.est_cB_Brand.SelectedIndex = -1;
			this.est_cB_Brand.ShowListIcon = false;
			// 
			// EST_TB_Regnum
			// 
			this.EST_TB_Regnum.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
			this.EST_TB_Regnum.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
			resources.ApplyResources(this.EST_TB_Regnum, "EST_TB_Regnum");
			this.EST_TB_Regnum.Name = "EST_TB_Regnum";
			this.EST_TB_Regnum.PhList = null;
			this.EST_TB_Regnum.PhListCurrent = null;
			this.EST_TB_Regnum.RxList = null;
			this.EST_TB_Regnum.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludePromptAndLiterals;
			this.EST_TB_Regnum.TextOrigin = "";
			this.tooltip.SetToolTip(this.EST_TB_Regnum, resources.GetString("EST_TB_Regnum.ToolTip"));
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// EST_TB_Year
			// 
			this.EST_TB_Year.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
			resources.ApplyResources(this.EST_TB_Year, "EST_TB_Year");
			this.EST_TB_Year.Name = "EST_TB_Year";
			this.EST_TB_Year.PhList = null;
			this.EST_TB_Year.PhListCurrent = null;
			this.EST_TB_Year.RxList = null;
			this.EST_TB_Year.TextOrigin = "";
			this.tooltip.SetToolTip(this.EST_TB_Year, resources.GetString("EST_TB_Year.ToolTip"));
			// 
			// mTB_VIN
			// 
			resources.ApplyResources(this.mTB_VIN, "mTB_VIN");
			this.mTB_VIN.Name = "mTB_VIN";
			// 
			// comboBox_Country
			// 
			this.comboBox_Country.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.comboBox_Country.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.comboBox_Country.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Country, "comboBox_Country");
			this.comboBox_Country.FormattingEnabled = true;
			this.comboBox_Country.Name = "comboBox_Country";
			// 
			// cB_Engine
			// 
			this.cB_Engine.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.cB_Engine.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cB_Engine.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cB_Engine, "cB_Engine");
			this.cB_Engine.FormattingEnabled = true;
			this.cB_Engine.Name = "cB_Engine";
			// 
			// tB_EngineNumber
			// 
			this.tB_EngineNumber.BackColor = global::CYVADEX.Properties.Settings.Default.bcolor_ReadOnly;
			this.tB_EngineNumber.ForeColor = global::CYVADEX.Properties.Settings.Default.fcolor_ReadOnly;
			resources.ApplyResources(this.tB_EngineNumber, "tB_EngineNumber");
			this.tB_EngineNumber.Name = "tB_EngineNumber";
			// 
			// tB_BodyNumber
			// 
			this.tB_BodyNumber.BackColor = global::CYVADEX.Properties.Settings.Default.bcolor_ReadOnly;
			this.tB_BodyNumber.ForeColor = global::CYVADEX.Properties.Settings.Default.fcolor_ReadOnly;
			resources.ApplyResources(this.tB_BodyNumber, "tB_BodyNumber");
			this.tB_BodyNumber.Name = "tB_BodyNumber";
			// 
			// tB_ChassisNumber
			// 
			this.tB_ChassisNumber.BackColor = global::CYVADEX.Properties.Settings.Default.bcolor_ReadOnly;
			this.tB_ChassisNumber.ForeColor = global::CYVADEX.Properties.Settings.Default.fcolor_ReadOnly;
			resources.ApplyResources(this.tB_ChassisNumber, "tB_ChassisNumber");
			this.tB_ChassisNumber.Name = "tB_ChassisNumber";
			// 
			// label12
			// 
			resources.ApplyResources(this.label12, "label12");
			this.label12.Name = "label12";
			// 
			// label14
			// 
			resources.ApplyResources(this.label14, "label14");
			this.label14.Name = "label14";
			// 
			// tB_CarCategory
			// 
			this.tB_CarCategory.BackColor = global::CYVADEX.Properties.Settings.Default.bcolor_ReadOnly;
			resources.ApplyResources(this.tB_CarCategory, "tB_CarCategory");
			this.tB_CarCategory.ForeColor = global::CYVADEX.Properties.Settings.Default.fcolor_ReadOnly;
			this.tB_CarCategory.Name = "tB_CarCategory";
			this.tB_CarCategory.ReadOnly = true;
			this.tB_CarCategory.TabStop = false;
			this.tooltip.SetToolTip(this.tB_CarCategory, resources.GetString("tB_CarCategory.ToolTip"));
			// 
			// label13
			// 
			resources.ApplyResources(this.label13, "label13");
			this.label13.Name = "label13";
			// 
			// label_Country
			// 
			resources.ApplyResources(this.label_Country, "label_Country");
			this.label_Country.Name = "label_Country";
			// 
			// label11
			// 
			resources.ApplyResources(this.label11, "label11");
			this.label11.Name = "label11";
			// 
			// tB_CarClass
			// 
			this.tB_CarClass.BackColor = global::CYVADEX.Properties.Settings.Default.bcolor_ReadOnly;
			resources.ApplyResources(this.tB_CarClass, "tB_CarClass");
			this.tB_CarClass.ForeColor = global::CYVADEX.Properties.Settings.Default.fcolor_ReadOnly;
			this.tB_CarClass.Name = "tB_CarClass";
			this.tB_CarClass.ReadOnly = true;
			this.tB_CarClass.TabStop = false;
			// 
			// tB_CarType
			// 
			this.tB_CarType.BackColor = global::CYVADEX.Properties.Settings.Default.bcolor_ReadOnly;
			resources.ApplyResources(this.tB_CarType, "tB_CarType");
			this.tB_CarType.ForeColor = global::CYVADEX.Properties.Settings.Default.fcolor_ReadOnly;
			this.tB_CarType.Name = "tB_CarType";
			this.tB_CarType.ReadOnly = true;
			this.tB_CarType.TabStop = false;
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// label40
			// 
			resources.ApplyResources(this.label40, "label40");
			this.label40.Name = "label40";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// label_CarClass
			// 
			resources.ApplyResources(this.label_CarClass, "label_CarClass");
			this.label_CarClass.Name = "label_CarClass";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// tP_Checkup
			// 
			this.tP_Checkup.Controls.Add(this.button_DocPhoto);
			this.tP_Checkup.Controls.Add(this.gB_Drivers);
			this.tP_Checkup.Controls.Add(this.groupBox2);
			this.tP_Checkup.Controls.Add(this.groupBox1);
			this.tP_Checkup.Controls.Add(this.groupBox3);
			resources.ApplyResources(this.tP_Checkup, "tP_Checkup");
			this.tP_Checkup.Name = "tP_Checkup";
			this.tP_Checkup.UseVisualStyleBackColor = true;
			// 
			// button_DocPhoto
			// 
			resources.ApplyResources(this.button_DocPhoto, "button_DocPhoto");
			this.button_DocPhoto.Name = "button_DocPhoto";
			this.button_DocPhoto.UseVisualStyleBackColor = true;
			this.button_DocPhoto.Click += new System.EventHandler(this.button_DocPhoto_Click);
			// 
			// gB_Drivers
			// 
			this.gB_Drivers.Controls.Add(this.toolStrip1);
			resources.ApplyResources(this.gB_Drivers, "gB_Drivers");
			this.gB_Drivers.Name = "gB_Drivers";
			this.gB_Drivers.TabStop = false;
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSB_Add,
            this.tSB_Change,
            this.tSB_SetOwner,
            this.tSB_Delete});
			resources.ApplyResources(this.toolStrip1, "toolStrip1");
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.TabStop = true;
			this.toolStrip1.Enter += new System.EventHandler(this.toolStrip1_Enter);
			// 
			// tSB_Add
			// 
			this.tSB_Add.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			resources.ApplyResources(this.tSB_Add, "tSB_Add");
			this.tSB_Add.Name = "tSB_Add";
			this.tSB_Add.Click += new System.EventHandler(this.tSB_Add_Click);
			// 
			// tSB_Change
			// 
			this.tSB_Change.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			resources.ApplyResources(this.tSB_Change, "tSB_Change");
			this.tSB_Change.Name = "tSB_Change";
			this.tSB_Change.Click += new System.EventHandler(this.tSB_Change_Click);
			// 
			// tSB_SetOwner
			// 
			this.tSB_SetOwner.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			resources.ApplyResources(this.tSB_SetOwner, "tSB_SetOwner");
			this.tSB_SetOwner.Name = "tSB_SetOwner";
			this.tSB_SetOwner.Click += new System.EventHandler(this.tSB_SetOwner_Click);
			// 
			// tSB_Delete
			// 
			this.tSB_Delete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			resources.ApplyResources(this.tSB_Delete, "tSB_Delete");
			this.tSB_Delete.Name = "tSB_Delete";
			this.tSB_Delete.Click += new System.EventHandler(this.tSB_Delete_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.comboBox_2_CarLabelType);
			this.groupBox2.Controls.Add(this.comboBox_1_CarSize);
			this.groupBox2.Controls.Add(this.label39);
			this.groupBox2.Controls.Add(this.esT_CheckBox_HasRadio);
			this.groupBox2.Controls.Add(this.label38);
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// comboBox_2_CarLabelType
			// 
			this.comboBox_2_CarLabelType.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.comboBox_2_CarLabelType.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.comboBox_2_CarLabelType.FormattingEnabled = true;
			resources.ApplyResources(this.comboBox_2_CarLabelType, "comboBox_2_CarLabelType");
			this.comboBox_2_CarLabelType.Name = "comboBox_2_CarLabelType";
			// 
			// comboBox_1_CarSize
			// 
			this.comboBox_1_CarSize.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.comboBox_1_CarSize.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.comboBox_1_CarSize.FormattingEnabled = true;
			resources.ApplyResources(this.comboBox_1_CarSize, "comboBox_1_CarSize");
			this.comboBox_1_CarSize.Name = "comboBox_1_CarSize";
			// 
			// label39
			// 
			resources.ApplyResources(this.label39, "label39");
			this.label39.Name = "label39";
			// 
			// esT_CheckBox_HasRadio
			// 
			resources.ApplyResources(this.esT_CheckBox_HasRadio, "esT_CheckBox_HasRadio");
			this.esT_CheckBox_HasRadio.BackColor = System.Drawing.Color.Transparent;
			this.esT_CheckBox_HasRadio.Name = "esT_CheckBox_HasRadio";
			this.esT_CheckBox_HasRadio.UseVisualStyleBackColor = false;
			// 
			// label38
			// 
			resources.ApplyResources(this.label38, "label38");
			this.label38.Name = "label38";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label33);
			this.groupBox1.Controls.Add(this.tB_InsuranceSerNum);
			this.groupBox1.Controls.Add(this.estMDP_InsuranceEnd);
			this.groupBox1.Controls.Add(this.label34);
			this.groupBox1.Controls.Add(this.label32);
			this.groupBox1.Controls.Add(this.estMDP_InsuranceBegin);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// label33
			// 
			resources.ApplyResources(this.label33, "label33");
			this.label33.Name = "label33";
			// 
			// tB_InsuranceSerNum
			// 
			this.tB_InsuranceSerNum.BackColor = global::CYVADEX.Properties.Settings.Default.bcolor_ReadOnly;
			this.tB_InsuranceSerNum.ForeColor = global::CYVADEX.Properties.Settings.Default.fcolor_ReadOnly;
			resources.ApplyResources(this.tB_InsuranceSerNum, "tB_InsuranceSerNum");
			this.tB_InsuranceSerNum.Name = "tB_InsuranceSerNum";
			// 
			// estMDP_InsuranceEnd
			// 
			this.estMDP_InsuranceEnd.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
			resources.ApplyResources(this.estMDP_InsuranceEnd, "estMDP_InsuranceEnd");
			this.estMDP_InsuranceEnd.MaxTextCount = 32767;
			this.estMDP_InsuranceEnd.Name = "estMDP_InsuranceEnd";
			this.estMDP_InsuranceEnd.SelectionStart = 0;
			this.estMDP_InsuranceEnd.Value = new System.DateTime(((long)(0)));
			// 
			// label34
			// 
			resources.ApplyResources(this.label34, "label34");
			this.label34.Name = "label34";
			// 
			// label32
			// 
			resources.ApplyResources(this.label32, "label32");
			this.label32.Name = "label32";
			// 
			// estMDP_InsuranceBegin
			// 
			this.estMDP_InsuranceBegin.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
			resources.ApplyResources(this.estMDP_InsuranceBegin, "estMDP_InsuranceBegin");
			this.estMDP_InsuranceBegin.MaxTextCount = 32767;
			this.estMDP_InsuranceBegin.Name = "estMDP_InsuranceBegin";
			this.estMDP_InsuranceBegin.SelectionStart = 0;
			this.estMDP_InsuranceBegin.Value = new System.DateTime(((long)(0)));
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.label30);
			this.groupBox3.Controls.Add(this.label28);
			this.groupBox3.Controls.Add(this.estMDP_CheckupNextDate);
			this.groupBox3.Controls.Add(this.tB_CheckupSerNum);
			this.groupBox3.Controls.Add(this.label31);
			this.groupBox3.Controls.Add(this.tB_CheckupDescription);
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			// 
			// label30
			// 
			resources.ApplyResources(this.label30, "label30");
			this.label30.Name = "label30";
			// 
			// label28
			// 
			resources.ApplyResources(this.label28, "label28");
			this.label28.Name = "label28";
			// 
			// estMDP_CheckupNextDate
			// 
			this.estMDP_CheckupNextDate.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
			resources.ApplyResources(this.estMDP_CheckupNextDate, "estMDP_CheckupNextDate");
			this.estMDP_CheckupNextDate.MaxTextCount = 32767;
			this.estMDP_CheckupNextDate.Name = "estMDP_CheckupNextDate";
			this.estMDP_CheckupNextDate.SelectionStart = 0;
			this.estMDP_CheckupNextDate.Value = new System.DateTime(((long)(0)));
			// 
			// tB_CheckupSerNum
			// 
			this.tB_CheckupSerNum.BackColor = global::CYVADEX.Properties.Settings.Default.bcolor_ReadOnly;
			this.tB_CheckupSerNum.ForeColor = global::CYVADEX.Properties.Settings.Default.fcolor_ReadOnly;
			resources.ApplyResources(this.tB_CheckupSerNum, "tB_CheckupSerNum");
			this.tB_CheckupSerNum.Name = "tB_CheckupSerNum";
			// 
			// label31
			// 
			resources.ApplyResources(this.label31, "label31");
			this.label31.Name = "label31";
			// 
			// tB_CheckupDescription
			// 
			this.tB_CheckupDescription.BackColor = global::CYVADEX.Properties.Settings.Default.bcolor_ReadOnly;
			this.tB_CheckupDescription.ForeColor = global::CYVADEX.Properties.Settings.Default.fcolor_ReadOnly;
			resources.ApplyResources(this.tB_CheckupDescription, "tB_CheckupDescription");
			this.tB_CheckupDescription.Name = "tB_CheckupDescription";
			// 
			// tP_Rent
			// 
			this.tP_Rent.Controls.Add(this.groupBox_StaffRent);
			this.tP_Rent.Controls.Add(this.panel_IsPublic);
			this.tP_Rent.Controls.Add(this.esT_CheckBox_IsPublic);
			resources.ApplyResources(this.tP_Rent, "tP_Rent");
			this.tP_Rent.Name = "tP_Rent";
			this.tP_Rent.UseVisualStyleBackColor = true;
			// 
			// groupBox_StaffRent
			// 
			this.groupBox_StaffRent.Controls.Add(this.splitContainer1);
			resources.ApplyResources(this.groupBox_StaffRent, "groupBox_StaffRent");
			this.groupBox_StaffRent.Name = "groupBox_StaffRent";
			this.groupBox_StaffRent.TabStop = false;
			// 
			// splitContainer1
			// 
			resources.ApplyResources(this.splitContainer1, "splitContainer1");
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.dateTimePicker_Rent);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.dGV_Rent);
			// 
			// dateTimePicker_Rent
			// 
			resources.ApplyResources(this.dateTimePicker_Rent, "dateTimePicker_Rent");
			this.dateTimePicker_Rent.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePicker_Rent.Name = "dateTimePicker_Rent";
			this.dateTimePicker_Rent.ValueChanged += new System.EventHandler(this.dateTimePicker_Rent_ValueChanged);
			// 
			// dGV_Rent
			// 
			this.dGV_Rent.AllowUserToAddRows = false;
			this.dGV_Rent.AllowUserToDeleteRows = false;
			dataGridViewCellStyle28.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle28.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle28.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			dataGridViewCellStyle28.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle28.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle28.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle28.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dGV_Rent.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle28;
			this.dGV_Rent.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle29.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle29.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle29.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			dataGridViewCellStyle29.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle29.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle29.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle29.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dGV_Rent.DefaultCellStyle = dataGridViewCellStyle29;
			resources.ApplyResources(this.dGV_Rent, "dGV_Rent");
			this.dGV_Rent.MultiSelect = false;
			this.dGV_Rent.Name = "dGV_Rent";
			this.dGV_Rent.ReadOnly = true;
			dataGridViewCellStyle31.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle31.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle31.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			dataGridViewCellStyle31.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle31.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle31.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle31.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dGV_Rent.RowHeadersDefaultCellStyle = dataGridViewCellStyle31;
			this.dGV_Rent.RowHeadersVisible = false;
			this.dGV_Rent.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.dGV_Rent.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			// 
			// panel_IsPublic
			// 
			this.panel_IsPublic.Controls.Add(this.label_DateEnd);
			this.panel_IsPublic.Controls.Add(this.label15);
			this.panel_IsPublic.Controls.Add(this.label_DateBegin);
			this.panel_IsPublic.Controls.Add(this.label9);
			this.panel_IsPublic.Controls.Add(this.label35);
			this.panel_IsPublic.Controls.Add(this.comboBox_CostGroup);
			this.panel_IsPublic.Controls.Add(this.comboBox_RentUnit);
			this.panel_IsPublic.Controls.Add(this.label26);
			this.panel_IsPublic.Controls.Add(this.label37);
			this.panel_IsPublic.Controls.Add(this.tB_FleetNumber);
			this.panel_IsPublic.Controls.Add(this.est_tb_RentUnitCount);
			this.panel_IsPublic.Controls.Add(this.label36);
			this.panel_IsPublic.Controls.Add(this.est_tb_RentCost);
			resources.ApplyResources(this.panel_IsPublic, "panel_IsPublic");
			this.panel_IsPublic.Name = "panel_IsPublic";
			// 
			// label_DateEnd
			// 
			resources.ApplyResources(this.label_DateEnd, "label_DateEnd");
			this.label_DateEnd.Name = "label_DateEnd";
			// 
			// label15
			// 
			resources.ApplyResources(this.label15, "label15");
			this.label15.Name = "label15";
			// 
			// label_DateBegin
			// 
			resources.ApplyResources(this.label_DateBegin, "label_DateBegin");
			this.label_DateBegin.Name = "label_DateBegin";
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// label35
			// 
			resources.ApplyResources(this.label35, "label35");
			this.label35.Name = "label35";
			// 
			// comboBox_CostGroup
			// 
			this.comboBox_CostGroup.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.comboBox_CostGroup.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.comboBox_CostGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_CostGroup.FormattingEnabled = true;
			resources.ApplyResources(this.comboBox_CostGroup, "comboBox_CostGroup");
			this.comboBox_CostGroup.Name = "comboBox_CostGroup";
			// 
			// comboBox_RentUnit
			// 
			this.comboBox_RentUnit.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.comboBox_RentUnit.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.comboBox_RentUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_RentUnit.FormattingEnabled = true;
			resources.ApplyResources(this.comboBox_RentUnit, "comboBox_RentUnit");
			this.comboBox_RentUnit.Name = "comboBox_RentUnit";
			// 
			// label26
			// 
			resources.ApplyResources(this.label26, "label26");
			this.label26.Name = "label26";
			// 
			// label37
			// 
			resources.ApplyResources(this.label37, "label37");
			this.label37.Name = "label37";
			// 
			// tB_FleetNumber
			// 
			this.tB_FleetNumber.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
			resources.ApplyResources(this.tB_FleetNumber, "tB_FleetNumber");
			this.tB_FleetNumber.MaxTextLength = 4;
			this.tB_FleetNumber.Name = "tB_FleetNumber";
			this.tB_FleetNumber.PhList = null;
			this.tB_FleetNumber.PhListCurrent = null;
			this.tB_FleetNumber.RxList = null;
			this.tB_FleetNumber.TextOrigin = "";
			// 
			// est_tb_RentUnitCount
			// 
			this.est_tb_RentUnitCount.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
			resources.ApplyResources(this.est_tb_RentUnitCount, "est_tb_RentUnitCount");
			this.est_tb_RentUnitCount.MaxTextLength = 5;
			this.est_tb_RentUnitCount.Name = "est_tb_RentUnitCount";
			this.est_tb_RentUnitCount.PhList = null;
			this.est_tb_RentUnitCount.PhListCurrent = null;
			this.est_tb_RentUnitCount.RxList = null;
			this.est_tb_RentUnitCount.TextOrigin = "";
			// 
			// label36
			// 
			resources.ApplyResources(this.label36, "label36");
			this.label36.Name = "label36";
			// 
			// est_tb_RentCost
			// 
			this.est_tb_RentCost.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
			resources.ApplyResources(this.est_tb_RentCost, "est_tb_RentCost");
			this.est_tb_RentCost.Name = "est_tb_RentCost";
			this.est_tb_RentCost.PhList = null;
			this.est_tb_RentCost.PhListCurrent = null;
			this.est_tb_RentCost.RxList = null;
			this.est_tb_RentCost.TextOrigin = "";
			// 
			// esT_CheckBox_IsPublic
			// 
			resources.ApplyResources(this.esT_CheckBox_IsPublic, "esT_CheckBox_IsPublic");
			this.esT_CheckBox_IsPublic.BackColor = System.Drawing.Color.Transparent;
			this.esT_CheckBox_IsPublic.Name = "esT_CheckBox_IsPublic";
			this.esT_CheckBox_IsPublic.UseVisualStyleBackColor = true;
			// 
			// tP_OwnerInfo
			// 
			this.tP_OwnerInfo.Controls.Add(this.tB_OwnerInfo);
			this.tP_OwnerInfo.Controls.Add(this.label17);
			this.tP_OwnerInfo.Controls.Add(this.gB_OwnerType);
			this.tP_OwnerInfo.Controls.Add(this.gB_Regnum);
			this.tP_OwnerInfo.Controls.Add(this.gB_OwnerFIO);
			this.tP_OwnerInfo.Controls.Add(this.tB_OwnerEnglishName);
			this.tP_OwnerInfo.Controls.Add(this.label19);
			this.tP_OwnerInfo.Controls.Add(this.gB_OwnerAddress);
			resources.ApplyResources(this.tP_OwnerInfo, "tP_OwnerInfo");
			this.tP_OwnerInfo.Name = "tP_OwnerInfo";
			this.tP_OwnerInfo.UseVisualStyleBackColor = true;
			// 
			// tB_OwnerInfo
			// 
			this.tB_OwnerInfo.BackColor = global::CYVADEX.Properties.Settings.Default.bcolor_ReadOnly;
			this.tB_OwnerInfo.ForeColor = global::CYVADEX.Properties.Settings.Default.fcolor_ReadOnly;
			resources.ApplyResources(this.tB_OwnerInfo, "tB_OwnerInfo");
			this.tB_OwnerInfo.Name = "tB_OwnerInfo";
			// 
			// label17
			// 
			resources.ApplyResources(this.label17, "label17");
			this.label17.Name = "label17";
			// 
			// gB_OwnerType
			// 
			this.gB_OwnerType.Controls.Add(this.rB_3);
			this.gB_OwnerType.Controls.Add(this.rB_2);
			this.gB_OwnerType.Controls.Add(this.rB_1);
			resources.ApplyResources(this.gB_OwnerType, "gB_OwnerType");
			this.gB_OwnerType.Name = "gB_OwnerType";
			this.gB_OwnerType.TabStop = false;
			// 
			// rB_3
			// 
			resources.ApplyResources(this.rB_3, "rB_3");
			this.rB_3.Name = "rB_3";
			this.rB_3.TabStop = true;
			this.rB_3.Tag = "3";
			this.rB_3.UseVisualStyleBackColor = true;
			// 
			// rB_2
			// 
			resources.ApplyResources(this.rB_2, "rB_2");
			this.rB_2.Name = "rB_2";
			this.rB_2.TabStop = true;
			this.rB_2.Tag = "2";
			this.rB_2.UseVisualStyleBackColor = true;
			// 
			// rB_1
			// 
			resources.ApplyResources(this.rB_1, "rB_1");
			this.rB_1.Name = "rB_1";
			this.rB_1.TabStop = true;
			this.rB_1.Tag = "1";
			this.rB_1.UseVisualStyleBackColor = true;
			// 
			// gB_Regnum
			// 
			this.gB_Regnum.Controls.Add(this.EST_TB_RegnumNumber);
			this.gB_Regnum.Controls.Add(this.EST_TB_RegnumSer);
			this.gB_Regnum.Controls.Add(this.label29);
			this.gB_Regnum.Controls.Add(this.EST_MDP_RegnumDate);
			this.gB_Regnum.Controls.Add(this.tB_RegnumPlace);
			this.gB_Regnum.Controls.Add(this.label16);
			this.gB_Regnum.Controls.Add(this.label20);
			resources.ApplyResources(this.gB_Regnum, "gB_Regnum");
			this.gB_Regnum.Name = "gB_Regnum";
			this.gB_Regnum.TabStop = false;
			// 
			// EST_TB_RegnumNumber
			// 
			this.EST_TB_RegnumNumber.CheckRegexOnExit = true;
			this.EST_TB_RegnumNumber.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
			resources.ApplyResources(this.EST_TB_RegnumNumber, "EST_TB_RegnumNumber");
			this.EST_TB_RegnumNumber.Name = "EST_TB_RegnumNumber";
			this.EST_TB_RegnumNumber.PhList = null;
			this.EST_TB_RegnumNumber.PhListCurrent = null;
			this.EST_TB_RegnumNumber.RxList = null;
			this.EST_TB_RegnumNumber.TextOrigin = "";
			// 
			// EST_TB_RegnumSer
			// 
			this.EST_TB_RegnumSer.CheckRegexOnExit = true;
			this.EST_TB_RegnumSer.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
			resources.ApplyResources(this.EST_TB_RegnumSer, "EST_TB_RegnumSer");
			this.EST_TB_RegnumSer.Name = "EST_TB_RegnumSer";
			this.EST_TB_RegnumSer.PhList = null;
			this.EST_TB_RegnumSer.PhListCurrent = null;
			this.EST_TB_RegnumSer.RxList = null;
			this.EST_TB_RegnumSer.TextOrigin = "";
			// 
			// label29
			// 
			resources.ApplyResources(this.label29, "label29");
			this.label29.Name = "label29";
			// 
			// EST_MDP_RegnumDate
			// 
			this.EST_MDP_RegnumDate.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
			resources.ApplyResources(this.EST_MDP_RegnumDate, "EST_MDP_RegnumDate");
			this.EST_MDP_RegnumDate.MaxTextCount = 32767;
			this.EST_MDP_RegnumDate.Name = "EST_MDP_RegnumDate";
			this.EST_MDP_RegnumDate.SelectionStart = 0;
			this.EST_MDP_RegnumDate.Value = new System.DateTime(((long)(0)));
			// 
			// tB_RegnumPlace
			// 
			this.tB_RegnumPlace.BackColor = global::CYVADEX.Properties.Settings.Default.bcolor_ReadOnly;
			this.tB_RegnumPlace.ForeColor = global::CYVADEX.Properties.Settings.Default.fcolor_ReadOnly;
			resources.ApplyResources(this.tB_RegnumPlace, "tB_RegnumPlace");
			this.tB_RegnumPlace.Name = "tB_RegnumPlace";
			// 
			// label16
			// 
			resources.ApplyResources(this.label16, "label16");
			this.label16.Name = "label16";
			// 
			// label20
			// 
			resources.ApplyResources(this.label20, "label20");
			this.label20.Name = "label20";
			// 
			// gB_OwnerFIO
			// 
			this.gB_OwnerFIO.Controls.Add(this.tB_OwnerLastName);
			this.gB_OwnerFIO.Controls.Add(this.tB_OwnerFirstName);
			this.gB_OwnerFIO.Controls.Add(this.tB_OwnerMiddleName);
			resources.ApplyResources(this.gB_OwnerFIO, "gB_OwnerFIO");
			this.gB_OwnerFIO.Name = "gB_OwnerFIO";
			this.gB_OwnerFIO.TabStop = false;
			// 
			// tB_OwnerLastName
			// 
			this.tB_OwnerLastName.BackColor = global::CYVADEX.Properties.Settings.Default.bcolor_ReadOnly;
			this.tB_OwnerLastName.ForeColor = global::CYVADEX.Properties.Settings.Default.fcolor_ReadOnly;
			resources.ApplyResources(this.tB_OwnerLastName, "tB_OwnerLastName");
			this.tB_OwnerLastName.Name = "tB_OwnerLastName";
			// 
			// tB_OwnerFirstName
			// 
			this.tB_OwnerFirstName.BackColor = global::CYVADEX.Properties.Settings.Default.bcolor_ReadOnly;
			this.tB_OwnerFirstName.ForeColor = global::CYVADEX.Properties.Settings.Default.fcolor_ReadOnly;
			resources.ApplyResources(this.tB_OwnerFirstName, "tB_OwnerFirstName");
			this.tB_OwnerFirstName.Name = "tB_OwnerFirstName";
			// 
			// tB_OwnerMiddleName
			// 
			this.tB_OwnerMiddleName.BackColor = global::CYVADEX.Properties.Settings.Default.bcolor_ReadOnly;
			this.tB_OwnerMiddleName.ForeColor = global::CYVADEX.Properties.Settings.Default.fcolor_ReadOnly;
			resources.ApplyResources(this.tB_OwnerMiddleName, "tB_OwnerMiddleName");
			this.tB_OwnerMiddleName.Name = "tB_OwnerMiddleName";
			// 
			// tB_OwnerEnglishName
			// 
			this.tB_OwnerEnglishName.BackColor = global::CYVADEX.Properties.Settings.Default.bcolor_ReadOnly;
			this.tB_OwnerEnglishName.ForeColor = global::CYVADEX.Properties.Settings.Default.fcolor_ReadOnly;
			resources.ApplyResources(this.tB_OwnerEnglishName, "tB_OwnerEnglishName");
			this.tB_OwnerEnglishName.Name = "tB_OwnerEnglishName";
			// 
			// label19
			// 
			resources.ApplyResources(this.label19, "label19");
			this.label19.Name = "label19";
			// 
			// gB_OwnerAddress
			// 
			this.gB_OwnerAddress.Controls.Add(this.tB_OwnerFlat);
			this.gB_OwnerAddress.Controls.Add(this.EST_TB_Owner_House);
			this.gB_OwnerAddress.Controls.Add(this.esT_TB_OwnerPhone);
			this.gB_OwnerAddress.Controls.Add(this.EST_CB_OwnerStreet);
			this.gB_OwnerAddress.Controls.Add(this.tB_OwnerRegion);
			this.gB_OwnerAddress.Controls.Add(this.tB_OwnerDistrict);
			this.gB_OwnerAddress.Controls.Add(this.label27);
			this.gB_OwnerAddress.Controls.Add(this.label25);
			this.gB_OwnerAddress.Controls.Add(this.label24);
			this.gB_OwnerAddress.Controls.Add(this.tB_OwnerSettlement);
			this.gB_OwnerAddress.Controls.Add(this.label21);
			this.gB_OwnerAddress.Controls.Add(this.label18);
			this.gB_OwnerAddress.Controls.Add(this.label23);
			this.gB_OwnerAddress.Controls.Add(this.label22);
			resources.ApplyResources(this.gB_OwnerAddress, "gB_OwnerAddress");
			this.gB_OwnerAddress.Name = "gB_OwnerAddress";
			this.gB_OwnerAddress.TabStop = false;
			// 
			// tB_OwnerFlat
			// 
			this.tB_OwnerFlat.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
			resources.ApplyResources(this.tB_OwnerFlat, "tB_OwnerFlat");
			this.tB_OwnerFlat.Name = "tB_OwnerFlat";
			this.tB_OwnerFlat.PhList = null;
			this.tB_OwnerFlat.PhListCurrent = null;
			this.tB_OwnerFlat.RxList = null;
			this.tB_OwnerFlat.TextOrigin = "";
			// 
			// EST_TB_Owner_House
			// 
			this.EST_TB_Owner_House.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
			resources.ApplyResources(this.EST_TB_Owner_House, "EST_TB_Owner_House");
			this.EST_TB_Owner_House.Name = "EST_TB_Owner_House";
			this.EST_TB_Owner_House.PhList = null;
			this.EST_TB_Owner_House.PhListCurrent = null;
			this.EST_TB_Owner_House.RxList = null;
			this.EST_TB_Owner_House.TextOrigin = "";
			this.tooltip.SetToolTip(this.EST_TB_Owner_House, resources.GetString("EST_TB_Owner_House.ToolTip"));
			// 
			// esT_TB_OwnerPhone
			// 
			this.esT_TB_OwnerPhone.BackColor = System.Drawing.SystemColors.Window;
			this.esT_TB_OwnerPhone.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
			this.esT_TB_OwnerPhone.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
			resources.ApplyResources(this.esT_TB_OwnerPhone, "esT_TB_OwnerPhone");
			this.esT_TB_OwnerPhone.Name = "esT_TB_OwnerPhone";
			this.esT_TB_OwnerPhone.PhList = null;
			this.esT_TB_OwnerPhone.PhListCurrent = null;
			this.esT_TB_OwnerPhone.RxList = null;
			this.esT_TB_OwnerPhone.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludePromptAndLiterals;
			this.esT_TB_OwnerPhone.TextOrigin = "";
			// 
			// EST_CB_OwnerStreet
			// 
			this.EST_CB_OwnerStreet.AutoShow = true;
			resources.ApplyResources(this.EST_CB_OwnerStreet, "EST_CB_OwnerStreet");
			this.EST_CB_OwnerStreet.BackColor = System.Drawing.SystemColors.Control;
			this.EST_CB_OwnerStreet.DataSource = null;
			this.EST_CB_OwnerStreet.DroppedDown = false;
			this.EST_CB_OwnerStreet.Filter = "";
			this.EST_CB_OwnerStreet.IsCompleted = true;
			this.EST_CB_OwnerStreet.MaxTextLength = 100;
			this.EST_CB_OwnerStreet.Name = "EST_CB_OwnerStreet";
			this.EST_CB_OwnerStreet.SelectedIndex = -1;
			// 
			// tB_OwnerRegion
			// 
			this.tB_OwnerRegion.BackColor = global::CYVADEX.Properties.Settings.Default.bcolor_ReadOnly;
			this.tB_OwnerRegion.ForeColor = global::CYVADEX.Properties.Settings.Default.fcolor_ReadOnly;
			resources.ApplyResources(this.tB_OwnerRegion, "tB_OwnerRegion");
			this.tB_OwnerRegion.Name = "tB_OwnerRegion";
			// 
			// tB_OwnerDistrict
			// 
			this.tB_OwnerDistrict.BackColor = global::CYVADEX.Properties.Settings.Default.bcolor_ReadOnly;
			this.tB_OwnerDistrict.ForeColor = global::CYVADEX.Properties.Settings.Default.fcolor_ReadOnly;
			resources.ApplyResources(this.tB_OwnerDistrict, "tB_OwnerDistrict");
			this.tB_OwnerDistrict.Name = "tB_OwnerDistrict";
			// 
			// label27
			// 
			resources.ApplyResources(this.label27, "label27");
			this.label27.Name = "label27";
			// 
			// label25
			// 
			resources.ApplyResources(this.label25, "label25");
			this.label25.Name = "label25";
			// 
			// label24
			// 
			resources.ApplyResources(this.label24, "label24");
			this.label24.Name = "label24";
			// 
			// tB_OwnerSettlement
			// 
			this.tB_OwnerSettlement.BackColor = global::CYVADEX.Properties.Settings.Default.bcolor_ReadOnly;
			this.tB_OwnerSettlement.ForeColor = global::CYVADEX.Properties.Settings.Default.fcolor_ReadOnly;
			resources.ApplyResources(this.tB_OwnerSettlement, "tB_OwnerSettlement");
			this.tB_OwnerSettlement.Name = "tB_OwnerSettlement";
			// 
			// label21
			// 
			resources.ApplyResources(this.label21, "label21");
			this.label21.Name = "label21";
			// 
			// label18
			// 
			resources.ApplyResources(this.label18, "label18");
			this.label18.Name = "label18";
			// 
			// label23
			// 
			resources.ApplyResources(this.label23, "label23");
			this.label23.Name = "label23";
			// 
			// label22
			// 
			resources.ApplyResources(this.label22, "label22");
			this.label22.Name = "label22";
			// 
			// tP_Photo
			// 
			this.tP_Photo.Controls.Add(this.panelPhoto);
			this.tP_Photo.Controls.Add(this.panel1);
			resources.ApplyResources(this.tP_Photo, "tP_Photo");
			this.tP_Photo.Name = "tP_Photo";
			this.tP_Photo.UseVisualStyleBackColor = true;
			// 
			// panelPhoto
			// 
			resources.ApplyResources(this.panelPhoto, "panelPhoto");
			this.panelPhoto.Name = "panelPhoto";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.button_View);
			this.panel1.Controls.Add(this.button_Add);
			this.panel1.Controls.Add(this.button_Refresh);
			this.panel1.Controls.Add(this.button_Delete);
			this.panel1.Controls.Add(this.button_Default);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// button_View
			// 
			resources.ApplyResources(this.button_View, "button_View");
			this.button_View.Name = "button_View";
			this.tooltip.SetToolTip(this.button_View, resources.GetString("button_View.ToolTip"));
			this.button_View.UseVisualStyleBackColor = true;
			this.button_View.Click += new System.EventHandler(this.button_View_Click);
			// 
			// button_Add
			// 
			resources.ApplyResources(this.button_Add, "button_Add");
			this.button_Add.Name = "button_Add";
			this.button_Add.UseVisualStyleBackColor = true;
			this.button_Add.Click += new System.EventHandler(this.button_Add_Click);
			// 
			// button_Refresh
			// 
			resources.ApplyResources(this.button_Refresh, "button_Refresh");
			this.button_Refresh.Name = "button_Refresh";
			this.button_Refresh.UseVisualStyleBackColor = true;
			this.button_Refresh.Click += new System.EventHandler(this.button_Refresh_Click);
			// 
			// button_Delete
			// 
			resources.ApplyResources(this.button_Delete, "button_Delete");
			this.button_Delete.Name = "button_Delete";
			this.button_Delete.UseVisualStyleBackColor = true;
			this.button_Delete.Click += new System.EventHandler(this.button_Delete_Click);
			// 
			// button_Default
			// 
			resources.ApplyResources(this.button_Default, "button_Default");
			this.button_Default.Name = "button_Default";
			this.button_Default.UseVisualStyleBackColor = true;
			this.button_Default.Click += new System.EventHandler(this.button_Default_Click);
			// 
			// tP_Info
			// 
			this.tP_Info.Controls.Add(this.rTB_Info);
			resources.ApplyResources(this.tP_Info, "tP_Info");
			this.tP_Info.Name = "tP_Info";
			this.tP_Info.UseVisualStyleBackColor = true;
			// 
			// rTB_Info
			// 
			resources.ApplyResources(this.rTB_Info, "rTB_Info");
			this.rTB_Info.Name = "rTB_Info";
			// 
			// tP_History
			// 
			this.tP_History.Controls.Add(this.groupBox9);
			this.tP_History.Controls.Add(this.dGV_History);
			this.tP_History.Controls.Add(this.label57);
			this.tP_History.Controls.Add(this.label56);
			this.tP_History.Controls.Add(this.label55);
			this.tP_History.Controls.Add(this.label54);
			this.tP_History.Controls.Add(this.label52);
			this.tP_History.Controls.Add(this.label45);
			this.tP_History.Controls.Add(this.label43);
			this.tP_History.Controls.Add(this.label42);
			this.tP_History.Controls.Add(this.labelVIN);
			this.tP_History.Controls.Add(this.labelYear);
			this.tP_History.Controls.Add(this.labelBodyNumber);
			this.tP_History.Controls.Add(this.labelChassisNumber);
			this.tP_History.Controls.Add(this.labelEngineNumber);
			this.tP_History.Controls.Add(this.labelModel);
			this.tP_History.Controls.Add(this.labelBrand);
			this.tP_History.Controls.Add(this.labelRegNum);
			resources.ApplyResources(this.tP_History, "tP_History");
			this.tP_History.Name = "tP_History";
			this.tP_History.UseVisualStyleBackColor = true;
			// 
			// groupBox9
			// 
			this.groupBox9.Controls.Add(this.pB_HistoryStaffPhoto);
			resources.ApplyResources(this.groupBox9, "groupBox9");
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.TabStop = false;
			// 
			// pB_HistoryStaffPhoto
			// 
			this.pB_HistoryStaffPhoto.BackColor = System.Drawing.Color.Transparent;
			this.pB_HistoryStaffPhoto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.pB_HistoryStaffPhoto, "pB_HistoryStaffPhoto");
			this.pB_HistoryStaffPhoto.Name = "pB_HistoryStaffPhoto";
			this.pB_HistoryStaffPhoto.TabStop = false;
			// 
			// dGV_History
			// 
			this.dGV_History.AllowUserToAddRows = false;
			this.dGV_History.AllowUserToDeleteRows = false;
			this.dGV_History.AllowUserToOrderColumns = true;
			this.dGV_History.AllowUserToResizeRows = false;
			dataGridViewCellStyle35.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle35.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle35.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			dataGridViewCellStyle35.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle35.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle35.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle35.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dGV_History.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle35;
			this.dGV_History.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			dataGridViewCellStyle37.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle37.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle37.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			dataGridViewCellStyle37.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle37.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle37.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle37.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dGV_History.DefaultCellStyle = dataGridViewCellStyle37;
			resources.ApplyResources(this.dGV_History, "dGV_History");
			this.dGV_History.MultiSelect = false;
			this.dGV_History.Name = "dGV_History";
			this.dGV_History.ReadOnly = true;
			dataGridViewCellStyle38.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle38.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle38.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			dataGridViewCellStyle38.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle38.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle38.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle38.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dGV_History.RowHeadersDefaultCellStyle = dataGridViewCellStyle38;
			this.dGV_History.RowHeadersVisible = false;
			this.dGV_History.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dGV_History.ShowCellToolTips = false;
			this.dGV_History.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dGV_History_CellMouseEnter);
			this.dGV_History.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dGV_History_CellMouseLeave);
			// 
			// label57
			// 
			resources.ApplyResources(this.label57, "label57");
			this.label57.Name = "label57";
			// 
			// label56
			// 
			resources.ApplyResources(this.label56, "label56");
			this.label56.Name = "label56";
			// 
			// label55
			// 
			resources.ApplyResources(this.label55, "label55");
			this.label55.Name = "label55";
			// 
			// label54
			// 
			resources.ApplyResources(this.label54, "label54");
			this.label54.Name = "label54";
			// 
			// label52
			// 
			resources.ApplyResources(this.label52, "label52");
			this.label52.Name = "label52";
			// 
			// label45
			// 
			resources.ApplyResources(this.label45, "label45");
			this.label45.Name = "label45";
			// 
			// label43
			// 
			resources.ApplyResources(this.label43, "label43");
			this.label43.Name = "label43";
			// 
			// label42
			// 
			resources.ApplyResources(this.label42, "label42");
			this.label42.Name = "label42";
			// 
			// labelVIN
			// 
			resources.ApplyResources(this.labelVIN, "labelVIN");
			this.labelVIN.Name = "labelVIN";
			// 
			// labelYear
			// 
			resources.ApplyResources(this.labelYear, "labelYear");
			this.labelYear.Name = "labelYear";
			// 
			// labelBodyNumber
			// 
			resources.ApplyResources(this.labelBodyNumber, "labelBodyNumber");
			this.labelBodyNumber.Name = "labelBodyNumber";
			// 
			// labelChassisNumber
			// 
			resources.ApplyResources(this.labelChassisNumber, "labelChassisNumber");
			this.labelChassisNumber.Name = "labelChassisNumber";
			// 
			// labelEngineNumber
			// 
			resources.ApplyResources(this.labelEngineNumber, "labelEngineNumber");
			this.labelEngineNumber.Name = "labelEngineNumber";
			// 
			// labelModel
			// 
			resources.ApplyResources(this.labelModel, "labelModel");
			this.labelModel.Name = "labelModel";
			// 
			// labelBrand
			// 
			resources.ApplyResources(this.labelBrand, "labelBrand");
			this.labelBrand.Name = "labelBrand";
			// 
			// labelRegNum
			// 
			resources.ApplyResources(this.labelRegNum, "labelRegNum");
			this.labelRegNum.Name = "labelRegNum";
			// 
			// tooltip
			// 
			this.tooltip.AutomaticDelay = 50;
			this.tooltip.AutoPopDelay = 5000;
			this.tooltip.InitialDelay = 50;
			this.tooltip.ReshowDelay = 10;
			this.tooltip.ShowAlways = true;
			this.tooltip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tC_Main);
			this.Name = "UCCarProperty";
			this.tC_Main.ResumeLayout(false);
			this.tP_Common.ResumeLayout(false);
			this.tP_Common.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_RegNum)).EndInit();
			this.groupBox4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_MainPhoto)).EndInit();
			this.tP_Checkup.ResumeLayout(false);
			this.gB_Drivers.ResumeLayout(false);
			this.gB_Drivers.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.tP_Rent.ResumeLayout(false);
			this.tP_Rent.PerformLayout();
			this.groupBox_StaffRent.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dGV_Rent)).EndInit();
			this.panel_IsPublic.ResumeLayout(false);
			this.panel_IsPublic.PerformLayout();
			this.tP_OwnerInfo.ResumeLayout(false);
			this.tP_OwnerInfo.PerformLayout();
			this.gB_OwnerType.ResumeLayout(false);
			this.gB_OwnerType.PerformLayout();
			this.gB_Regnum.ResumeLayout(false);
			this.gB_Regnum.PerformLayout();
			this.gB_OwnerFIO.ResumeLayout(false);
			this.gB_OwnerFIO.PerformLayout();
			this.gB_OwnerAddress.ResumeLayout(false);
			this.gB_OwnerAddress.PerformLayout();
			this.tP_Photo.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.tP_Info.ResumeLayout(false);
			this.tP_History.ResumeLayout(false);
			this.tP_History.PerformLayout();
			this.groupBox9.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pB_HistoryStaffPhoto)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dGV_History)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
