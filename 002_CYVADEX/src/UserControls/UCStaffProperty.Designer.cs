namespace CYVADEX.UserControls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using App;


    using ESTControls;

    using Core.Interfaces;

    public partial class UCStaffProperty : UserControl, IProperty
    {
        #region InitializeComponent

        /// <summary>
        /// Designer-generated layout; text, sizes and positions come from the resource file, so
        /// edits belong there or in the designer.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CYVADEX.UserControls.UCStaffProperty));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainer1 = new CYVADEX.ESTControls.cSplitContainer();
            this.dateTimePicker_Rent = new System.Windows.Forms.DateTimePicker();
            this.dGV_Rent = new System.Windows.Forms.DataGridView();
            this.toolStrip_Rent = new System.Windows.Forms.ToolStrip();
            this.tSB_Rent_Begin = new System.Windows.Forms.ToolStripButton();
            this.tSB_Rent_End = new System.Windows.Forms.ToolStripButton();
            this.tSB_Rent_Delete = new System.Windows.Forms.ToolStripButton();
            this.splitContainer_PeriodPayment = new CYVADEX.ESTControls.cSplitContainer();
            this.dateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton_Add = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Change = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Close = new System.Windows.Forms.ToolStripButton();
            this.tabC = new System.Windows.Forms.TabControl();
            this.tP_General = new System.Windows.Forms.TabPage();
            this.bSendMessage = new System.Windows.Forms.Button();
            this.pB_StaffPhoto = new System.Windows.Forms.PictureBox();
            this.cMS_Photo = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tSMI_Load = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMI_Reload = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMI_Clear = new System.Windows.Forms.ToolStripMenuItem();
            this.cbAccount = new System.Windows.Forms.ComboBox();
            this.button_CopyLink = new System.Windows.Forms.Button();
            this.button_SendInvite = new System.Windows.Forms.Button();
            this.comboBox_Gender = new System.Windows.Forms.ComboBox();
            this.label30 = new System.Windows.Forms.Label();
            this.buttonOpenOffice = new System.Windows.Forms.Button();
            this.label_Account = new System.Windows.Forms.Label();
            this.EST_MDP_1_BirthDate = new CYVADEX.ESTControls.EST_MaskedDatePicker();
            this.EST_MDP_2_AcceptDate = new CYVADEX.ESTControls.EST_MaskedDatePicker();
            this.tB_LastName = new System.Windows.Forms.TextBox();
            this.label_Balance = new System.Windows.Forms.Label();
            this.label_AcceptDate = new System.Windows.Forms.Label();
            this.EST_cB_AllowLogin = new CYVADEX.ESTControls.EST_CheckBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.est_cbPlaceFactCity = new CYVADEX.ESTControls.BralaFen();
            this.tB_PlaceFact_Apart = new CYVADEX.ESTControls.EST_TextBox();
            this.EST_TB_PlaceFact_House = new CYVADEX.ESTControls.EST_TextBox();
            this.EST_cB_CorrReg = new CYVADEX.ESTControls.EST_CheckBox();
            this.EST_CB_PlaceFact_Street = new CYVADEX.ESTControls.BralaFen();
            this.label27 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.est_cbPlaceResCity = new CYVADEX.ESTControls.BralaFen();
            this.tB_PlaceRes_Apart = new CYVADEX.ESTControls.EST_TextBox();
            this.EST_TB_PlaceRes_House = new CYVADEX.ESTControls.EST_TextBox();
            this.EST_CB_PlaceRes_Street = new CYVADEX.ESTControls.BralaFen();
            this.label33 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label53 = new System.Windows.Forms.Label();
            this.tb_Email = new System.Windows.Forms.TextBox();
            this.EST_TB_PhoneMobileAlternative = new CYVADEX.ESTControls.EST_TextBox();
            this.EST_TB_PhoneMobile = new CYVADEX.ESTControls.EST_TextBox();
            this.EST_TB_PhoneHome = new CYVADEX.ESTControls.EST_TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tB_BirthPlace = new System.Windows.Forms.TextBox();
            this.tB_MiddleName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tB_FirstName = new System.Windows.Forms.TextBox();
            this.tP_Login = new System.Windows.Forms.TabPage();
            this.listBox_Role = new System.Windows.Forms.ListBox();
            this.tB_Login = new System.Windows.Forms.TextBox();
            this.cB_UserPhoneNumber = new System.Windows.Forms.ComboBox();
            this.tB_PasswordReply = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.tB_Password = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.EST_cB_Lock = new CYVADEX.ESTControls.EST_CheckBox();
            this.EST_cB_CorrFIO = new CYVADEX.ESTControls.EST_CheckBox();
            this.tP_Documents = new System.Windows.Forms.TabPage();
            this.button_DocPhoto = new System.Windows.Forms.Button();
            this.mTB_PensionInsurance = new System.Windows.Forms.MaskedTextBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.mTB_OGRN = new System.Windows.Forms.MaskedTextBox();
            this.estMDP_OGRNDate = new CYVADEX.ESTControls.EST_MaskedDatePicker();
            this.label43 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.cB_MedicalCertificateYear = new System.Windows.Forms.ComboBox();
            this.estMDP_MedicalCertificateDate = new CYVADEX.ESTControls.EST_MaskedDatePicker();
            this.tB_MedicalCertificateSerNum = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.gB_DriverLicense = new System.Windows.Forms.GroupBox();
            this.EST_TB_DriverLic_Number = new CYVADEX.ESTControls.EST_TextBox();
            this.EST_MDP_DriverLic_ReallyBefore = new CYVADEX.ESTControls.EST_MaskedDatePicker();
            this.EST_MDP_DriverLic_DateIssued = new CYVADEX.ESTControls.EST_MaskedDatePicker();
            this.tB_DriverLic_Issued = new System.Windows.Forms.TextBox();
            this.EST_TB_DriverLic_Series = new CYVADEX.ESTControls.EST_TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.mTB_DriverLic_Category = new System.Windows.Forms.MaskedTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.EST_TB_PassportNum = new CYVADEX.ESTControls.EST_TextBox();
            this.EST_MDP_Passport_DateIssued = new CYVADEX.ESTControls.EST_MaskedDatePicker();
            this.EST_TB_PassportSer = new CYVADEX.ESTControls.EST_TextBox();
            this.tB_Passport_Issued = new System.Windows.Forms.TextBox();
            this.mTB_Passport_DivCode = new System.Windows.Forms.MaskedTextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.EST_TB_TaxNum = new CYVADEX.ESTControls.EST_TextBox();
            this.tP_Driver = new System.Windows.Forms.TabPage();
            this.label54 = new System.Windows.Forms.Label();
            this.dGV_AdditionalServicesDriver = new System.Windows.Forms.DataGridView();
            this.btnPDA = new System.Windows.Forms.Button();
            this.btnBlocks = new System.Windows.Forms.Button();
            this.cB_City = new System.Windows.Forms.ComboBox();
            this.label_City = new System.Windows.Forms.Label();
            this.textBoxPIN = new System.Windows.Forms.TextBox();
            this.label52 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.estCB_2Callsign = new CYVADEX.ESTControls.BralaFen();
            this.esT_CheckBox_HasRadio = new CYVADEX.ESTControls.EST_CheckBox();
            this.EST_cB_IsWithoutCar = new CYVADEX.ESTControls.EST_CheckBox();
            this.cB_1Office = new System.Windows.Forms.ComboBox();
            this.cB_2Callsign = new System.Windows.Forms.ComboBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.gB_CarList = new System.Windows.Forms.GroupBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tSB_CarCreate = new System.Windows.Forms.ToolStripButton();
            this.tSB_CarAdd = new System.Windows.Forms.ToolStripButton();
            this.tSB_MakeDefault = new System.Windows.Forms.ToolStripButton();
            this.tSB_Change = new System.Windows.Forms.ToolStripButton();
            this.tSB_CarDelete = new System.Windows.Forms.ToolStripButton();
            this.esT_CheckBox_HideYandexOrder = new CYVADEX.ESTControls.EST_CheckBox();
            this.tP_PeriodPayment = new System.Windows.Forms.TabPage();
            this.panel_StaffPeriodPayment = new System.Windows.Forms.Panel();
            this.groupBox_StaffRent = new System.Windows.Forms.GroupBox();
            this.gB_PeriodPayment = new System.Windows.Forms.GroupBox();
            this.tP_Info = new System.Windows.Forms.TabPage();
            this.textBox_Id = new System.Windows.Forms.TextBox();
            this.rTB_StaffInfo = new System.Windows.Forms.RichTextBox();
            this.tP_History = new System.Windows.Forms.TabPage();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.pB_HistoryStaffPhoto = new System.Windows.Forms.PictureBox();
            this.cMS_HistoryPhoto = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tSMI_HistoryPhoto_1 = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.dGV_History = new System.Windows.Forms.DataGridView();
            this.groupBox_StaffHistory = new System.Windows.Forms.GroupBox();
            this.dGV_StaffHistory = new System.Windows.Forms.DataGridView();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton_UpdateStaffHistory = new System.Windows.Forms.ToolStripButton();
            this.labelPensionInsurance = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.labelTaxNum = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.labelDocDate = new System.Windows.Forms.Label();
            this.labelDocNum = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.labelDocSer = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.labelBirthdate = new System.Windows.Forms.Label();
            this.labelMiddleName = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.labelFirstName = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.labelLastName = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.tooltip = new System.Windows.Forms.ToolTip(this.components);
            this.miniToolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStrip_PDA = new System.Windows.Forms.ToolStrip();
            this.tSB_PDA_Delete = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_Rent)).BeginInit();
            this.toolStrip_Rent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer_PeriodPayment)).BeginInit();
            this.splitContainer_PeriodPayment.Panel1.SuspendLayout();
            this.splitContainer_PeriodPayment.Panel2.SuspendLayout();
            this.splitContainer_PeriodPayment.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.tabC.SuspendLayout();
            this.tP_General.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pB_StaffPhoto)).BeginInit();
            this.cMS_Photo.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tP_Login.SuspendLayout();
            this.tP_Documents.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.gB_DriverLicense.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tP_Driver.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_AdditionalServicesDriver)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.gB_CarList.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.tP_PeriodPayment.SuspendLayout();
            this.panel_StaffPeriodPayment.SuspendLayout();
            this.groupBox_StaffRent.SuspendLayout();
            this.gB_PeriodPayment.SuspendLayout();
            this.tP_Info.SuspendLayout();
            this.tP_History.SuspendLayout();
            this.groupBox9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pB_HistoryStaffPhoto)).BeginInit();
            this.cMS_HistoryPhoto.SuspendLayout();
            this.groupBox10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_History)).BeginInit();
            this.groupBox_StaffHistory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_StaffHistory)).BeginInit();
            this.toolStrip3.SuspendLayout();
            this.toolStrip_PDA.SuspendLayout();
            this.SuspendLayout();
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
            this.splitContainer1.Panel2.Controls.Add(this.toolStrip_Rent);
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
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dGV_Rent.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dGV_Rent.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dGV_Rent.DefaultCellStyle = dataGridViewCellStyle6;
            resources.ApplyResources(this.dGV_Rent, "dGV_Rent");
            this.dGV_Rent.MultiSelect = false;
            this.dGV_Rent.Name = "dGV_Rent";
            this.dGV_Rent.ReadOnly = true;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dGV_Rent.RowHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.dGV_Rent.RowHeadersVisible = false;
            this.dGV_Rent.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dGV_Rent.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // toolStrip_Rent
            // 
            this.toolStrip_Rent.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSB_Rent_Begin,
            this.tSB_Rent_End,
            this.tSB_Rent_Delete});
            resources.ApplyResources(this.toolStrip_Rent, "toolStrip_Rent");
            this.toolStrip_Rent.Name = "toolStrip_Rent";
            this.toolStrip_Rent.TabStop = true;
            // 
            // tSB_Rent_Begin
            // 
            this.tSB_Rent_Begin.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tSB_Rent_Begin, "tSB_Rent_Begin");
            this.tSB_Rent_Begin.Name = "tSB_Rent_Begin";
            this.tSB_Rent_Begin.Click += new System.EventHandler(this.tSB_Rent_Begin_Click);
            // 
            // tSB_Rent_End
            // 
            this.tSB_Rent_End.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tSB_Rent_End, "tSB_Rent_End");
            this.tSB_Rent_End.Name = "tSB_Rent_End";
            this.tSB_Rent_End.Click += new System.EventHandler(this.tSB_Rent_End_Click);
            // 
            // tSB_Rent_Delete
            // 
            this.tSB_Rent_Delete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tSB_Rent_Delete, "tSB_Rent_Delete");
            this.tSB_Rent_Delete.Name = "tSB_Rent_Delete";
            this.tSB_Rent_Delete.Click += new System.EventHandler(this.tSB_Rent_Delete_Click);
            // 
            // splitContainer_PeriodPayment
            // 
            resources.ApplyResources(this.splitContainer_PeriodPayment, "splitContainer_PeriodPayment");
            this.splitContainer_PeriodPayment.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer_PeriodPayment.Name = "splitContainer_PeriodPayment";
            // 
            // splitContainer_PeriodPayment.Panel1
            // 
            this.splitContainer_PeriodPayment.Panel1.Controls.Add(this.dateTimePicker);
            // 
            // splitContainer_PeriodPayment.Panel2
            // 
            this.splitContainer_PeriodPayment.Panel2.Controls.Add(this.toolStrip2);
            // 
            // dateTimePicker
            // 
            resources.ApplyResources(this.dateTimePicker, "dateTimePicker");
            this.dateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker.Name = "dateTimePicker";
            this.dateTimePicker.ValueChanged += new System.EventHandler(this.dateTimePicker_ValueChanged);
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton_Add,
            this.toolStripButton_Change,
            this.toolStripButton_Close});
            resources.ApplyResources(this.toolStrip2, "toolStrip2");
            this.toolStrip2.Name = "toolStrip2";
            // 
            // toolStripButton_Add
            // 
            this.toolStripButton_Add.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripButton_Add, "toolStripButton_Add");
            this.toolStripButton_Add.Name = "toolStripButton_Add";
            this.toolStripButton_Add.Click += new System.EventHandler(this.toolStripButton_Add_Click);
            // 
            // toolStripButton_Change
            // 
            this.toolStripButton_Change.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripButton_Change, "toolStripButton_Change");
            this.toolStripButton_Change.Name = "toolStripButton_Change";
            this.toolStripButton_Change.Click += new System.EventHandler(this.toolStripButton_Change_Click);
            // 
            // toolStripButton_Close
            // 
            this.toolStripButton_Close.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripButton_Close, "toolStripButton_Close");
            this.toolStripButton_Close.Name = "toolStripButton_Close";
            this.toolStripButton_Close.Click += new System.EventHandler(this.toolStripButton_Close_Click);
            // 
            // tabC
            // 
            this.tabC.Controls.Add(this.tP_General);
            this.tabC.Controls.Add(this.tP_Login);
            this.tabC.Controls.Add(this.tP_Documents);
            this.tabC.Controls.Add(this.tP_Driver);
            this.tabC.Controls.Add(this.tP_PeriodPayment);
            this.tabC.Controls.Add(this.tP_Info);
            this.tabC.Controls.Add(this.tP_History);
            resources.ApplyResources(this.tabC, "tabC");
            this.tabC.HotTrack = true;
            this.tabC.Name = "tabC";
            this.tabC.SelectedIndex = 0;
            this.tabC.SelectedIndexChanged += new System.EventHandler(this.tabC_SelectedIndexChanged);
            this.tabC.KeyDown += new System.Windows.Forms.KeyEventHandler(this._OnPropertyKeyDown);
            this.tabC.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._OnKeyPress);
            this.tabC.KeyUp += new System.Windows.Forms.KeyEventHandler(this._OnPropertyKeyUp);
            // 
            // tP_General
            // 
            this.tP_General.BackColor = System.Drawing.Color.Transparent;
            this.tP_General.Controls.Add(this.bSendMessage);
            this.tP_General.Controls.Add(this.pB_StaffPhoto);
            this.tP_General.Controls.Add(this.cbAccount);
            this.tP_General.Controls.Add(this.button_CopyLink);
            this.tP_General.Controls.Add(this.button_SendInvite);
            this.tP_General.Controls.Add(this.comboBox_Gender);
            this.tP_General.Controls.Add(this.label30);
            this.tP_General.Controls.Add(this.buttonOpenOffice);
            this.tP_General.Controls.Add(this.label_Account);
            this.tP_General.Controls.Add(this.EST_MDP_1_BirthDate);
            this.tP_General.Controls.Add(this.EST_MDP_2_AcceptDate);
            this.tP_General.Controls.Add(this.tB_LastName);
            this.tP_General.Controls.Add(this.label_Balance);
            this.tP_General.Controls.Add(this.label_AcceptDate);
            this.tP_General.Controls.Add(this.EST_cB_AllowLogin);
            this.tP_General.Controls.Add(this.groupBox6);
            this.tP_General.Controls.Add(this.groupBox5);
            this.tP_General.Controls.Add(this.groupBox4);
            this.tP_General.Controls.Add(this.label4);
            this.tP_General.Controls.Add(this.label42);
            this.tP_General.Controls.Add(this.label3);
            this.tP_General.Controls.Add(this.tB_BirthPlace);
            this.tP_General.Controls.Add(this.tB_MiddleName);
            this.tP_General.Controls.Add(this.label2);
            this.tP_General.Controls.Add(this.label1);
            this.tP_General.Controls.Add(this.tB_FirstName);
            resources.ApplyResources(this.tP_General, "tP_General");
            this.tP_General.Name = "tP_General";
            // 
            // bSendMessage
            // 
            resources.ApplyResources(this.bSendMessage, "bSendMessage");
            this.bSendMessage.Name = "bSendMessage";
            this.bSendMessage.TabStop = false;
            this.tooltip.SetToolTip(this.bSendMessage, global::CYVADEX.App._T_Options.DB_ACTION_SET_MESSAGE.ToString());
            this.bSendMessage.UseVisualStyleBackColor = true;
            this.bSendMessage.Click += new System.EventHandler(this.bSendMessage_Click);
            // 
            // pB_StaffPhoto
            // 
            this.pB_StaffPhoto.BackgroundImage = global::CYVADEX.Properties.Resources.add_photo;
            resources.ApplyResources(this.pB_StaffPhoto, "pB_StaffPhoto");
            this.pB_StaffPhoto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pB_StaffPhoto.ContextMenuStrip = this.cMS_Photo;
            this.pB_StaffPhoto.Name = "pB_StaffPhoto";
            this.pB_StaffPhoto.TabStop = false;
            this.pB_StaffPhoto.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pB_StaffPhoto_MouseClick);
            this.pB_StaffPhoto.MouseHover += new System.EventHandler(this.pB_StaffPhoto_MouseHover);
            // 
            // cMS_Photo
            // 
            this.cMS_Photo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSMI_Load,
            this.tSMI_Reload,
            this.tSMI_Clear});
            this.cMS_Photo.Name = "cMS_Photo";
            resources.ApplyResources(this.cMS_Photo, "cMS_Photo");
            this.cMS_Photo.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.cMS_Photo_ItemClicked);
            // 
            // tSMI_Load
            // 
            resources.ApplyResources(this.tSMI_Load, "tSMI_Load");
            this.tSMI_Load.Name = "tSMI_Load";
            this.tSMI_Load.Tag = "2";
            // 
            // tSMI_Reload
            // 
            this.tSMI_Reload.Name = "tSMI_Reload";
            resources.ApplyResources(this.tSMI_Reload, "tSMI_Reload");
            this.tSMI_Reload.Tag = "1";
            // 
            // tSMI_Clear
            // 
            this.tSMI_Clear.Name = "tSMI_Clear";
            resources.ApplyResources(this.tSMI_Clear, "tSMI_Clear");
            this.tSMI_Clear.Tag = "3";
            // 
            // cbAccount
            // 
            this.cbAccount.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cbAccount.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAccount.FormattingEnabled = true;
            this.cbAccount.Items.AddRange(new object[] {
            resources.GetString("cbAccount.Items"),
            resources.GetString("cbAccount.Items1")});
            resources.ApplyResources(this.cbAccount, "cbAccount");
            this.cbAccount.Name = "cbAccount";
            this.cbAccount.SelectionChangeCommitted += new System.EventHandler(this.cbAccount_SelectionChangeCommitted);
            // 
            // button_CopyLink
            // 
            resources.ApplyResources(this.button_CopyLink, "button_CopyLink");
            this.button_CopyLink.Name = "button_CopyLink";
            this.button_CopyLink.TabStop = false;
            this.button_CopyLink.UseVisualStyleBackColor = true;
            this.button_CopyLink.Click += new System.EventHandler(this.button1_Click);
            // 
            // button_SendInvite
            // 
            this.button_SendInvite.Image = global::CYVADEX.Properties.Resources.SendInvite2;
            resources.ApplyResources(this.button_SendInvite, "button_SendInvite");
            this.button_SendInvite.Name = "button_SendInvite";
            this.button_SendInvite.TabStop = false;
            this.button_SendInvite.UseVisualStyleBackColor = true;
            this.button_SendInvite.Click += new System.EventHandler(this.button_SendInvite_Click);
            // 
            // comboBox_Gender
            // 
            this.comboBox_Gender.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBox_Gender.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBox_Gender.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Gender.FormattingEnabled = true;
            this.comboBox_Gender.Items.AddRange(new object[] {
            resources.GetString("comboBox_Gender.Items"),
            resources.GetString("comboBox_Gender.Items1")});
            resources.ApplyResources(this.comboBox_Gender, "comboBox_Gender");
            this.comboBox_Gender.Name = "comboBox_Gender";
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // buttonOpenOffice
            // 
            this.buttonOpenOffice.Image = global::CYVADEX.Properties.Resources.OOoWriter;
            resources.ApplyResources(this.buttonOpenOffice, "buttonOpenOffice");
            this.buttonOpenOffice.Name = "buttonOpenOffice";
            this.buttonOpenOffice.TabStop = false;
            this.buttonOpenOffice.UseVisualStyleBackColor = true;
            this.buttonOpenOffice.Click += new System.EventHandler(this.buttonOpenOffice_Click);
            // 
            // label_Account
            // 
            resources.ApplyResources(this.label_Account, "label_Account");
            this.label_Account.Name = "label_Account";
            // 
            // EST_MDP_1_BirthDate
            // 
            this.EST_MDP_1_BirthDate.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            resources.ApplyResources(this.EST_MDP_1_BirthDate, "EST_MDP_1_BirthDate");
            this.EST_MDP_1_BirthDate.MaxTextCount = 32767;
            this.EST_MDP_1_BirthDate.Name = "EST_MDP_1_BirthDate";
            this.EST_MDP_1_BirthDate.SelectionStart = 0;
            this.EST_MDP_1_BirthDate.Value = new System.DateTime(((long)(0)));
            // 
            // EST_MDP_2_AcceptDate
            // 
            this.EST_MDP_2_AcceptDate.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            resources.ApplyResources(this.EST_MDP_2_AcceptDate, "EST_MDP_2_AcceptDate");
            this.EST_MDP_2_AcceptDate.MaxTextCount = 32767;
            this.EST_MDP_2_AcceptDate.Name = "EST_MDP_2_AcceptDate";
            this.EST_MDP_2_AcceptDate.SelectionStart = 0;
            this.EST_MDP_2_AcceptDate.Value = new System.DateTime(((long)(0)));
            // 
            // tB_LastName
            // 
            resources.ApplyResources(this.tB_LastName, "tB_LastName");
            this.tB_LastName.Name = "tB_LastName";
            // 
            // label_Balance
            // 
            resources.ApplyResources(this.label_Balance, "label_Balance");
            this.label_Balance.Name = "label_Balance";
            // 
            // label_AcceptDate
            // 
            resources.ApplyResources(this.label_AcceptDate, "label_AcceptDate");
            this.label_AcceptDate.Name = "label_AcceptDate";
            // 
            // EST_cB_AllowLogin
            // 
            resources.ApplyResources(this.EST_cB_AllowLogin, "EST_cB_AllowLogin");
            this.EST_cB_AllowLogin.BackColor = System.Drawing.SystemColors.Control;
            this.EST_cB_AllowLogin.Name = "EST_cB_AllowLogin";
            this.EST_cB_AllowLogin.UseVisualStyleBackColor = true;
            this.EST_cB_AllowLogin.CheckedChanged += new System.EventHandler(this.cB_AllowLogin_CheckedChanged);
            this.EST_cB_AllowLogin.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.EST_cB_PreviewKeyDown);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.est_cbPlaceFactCity);
            this.groupBox6.Controls.Add(this.tB_PlaceFact_Apart);
            this.groupBox6.Controls.Add(this.EST_TB_PlaceFact_House);
            this.groupBox6.Controls.Add(this.EST_cB_CorrReg);
            this.groupBox6.Controls.Add(this.EST_CB_PlaceFact_Street);
            this.groupBox6.Controls.Add(this.label27);
            this.groupBox6.Controls.Add(this.label18);
            this.groupBox6.Controls.Add(this.label20);
            this.groupBox6.Controls.Add(this.label21);
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // est_cbPlaceFactCity
            // 
            this.est_cbPlaceFactCity.AutoShow = true;
            resources.ApplyResources(this.est_cbPlaceFactCity, "est_cbPlaceFactCity");
            this.est_cbPlaceFactCity.BackColor = System.Drawing.SystemColors.Control;
            this.est_cbPlaceFactCity.DataSource = null;
            this.est_cbPlaceFactCity.DroppedDown = false;
            this.est_cbPlaceFactCity.Filter = "";
            this.est_cbPlaceFactCity.IsCompleted = true;
            this.est_cbPlaceFactCity.IsWidthByContent = true;
            this.est_cbPlaceFactCity.MaxTextLength = 100;
            this.est_cbPlaceFactCity.Name = "est_cbPlaceFactCity";
            this.est_cbPlaceFactCity.SelectedIndex = -1;
            // 
            // tB_PlaceFact_Apart
            // 
            this.tB_PlaceFact_Apart.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            resources.ApplyResources(this.tB_PlaceFact_Apart, "tB_PlaceFact_Apart");
            this.tB_PlaceFact_Apart.Name = "tB_PlaceFact_Apart";
            this.tB_PlaceFact_Apart.PhList = null;
            this.tB_PlaceFact_Apart.PhListCurrent = null;
            this.tB_PlaceFact_Apart.RxList = null;
            this.tB_PlaceFact_Apart.TextOrigin = "";
            // 
            // EST_TB_PlaceFact_House
            // 
            this.EST_TB_PlaceFact_House.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            resources.ApplyResources(this.EST_TB_PlaceFact_House, "EST_TB_PlaceFact_House");
            this.EST_TB_PlaceFact_House.Name = "EST_TB_PlaceFact_House";
            this.EST_TB_PlaceFact_House.PhList = null;
            this.EST_TB_PlaceFact_House.PhListCurrent = null;
            this.EST_TB_PlaceFact_House.RxList = null;
            this.EST_TB_PlaceFact_House.TextOrigin = "";
            this.tooltip.SetToolTip(this.EST_TB_PlaceFact_House, resources.GetString("EST_TB_PlaceFact_House.ToolTip"));
            // 
            // EST_cB_CorrReg
            // 
            resources.ApplyResources(this.EST_cB_CorrReg, "EST_cB_CorrReg");
            this.EST_cB_CorrReg.BackColor = System.Drawing.SystemColors.Control;
            this.EST_cB_CorrReg.Name = "EST_cB_CorrReg";
            this.EST_cB_CorrReg.UseVisualStyleBackColor = true;
            this.EST_cB_CorrReg.CheckedChanged += new System.EventHandler(this.cB_CorrRes_CheckedChanged);
            this.EST_cB_CorrReg.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.EST_cB_PreviewKeyDown);
            // 
            // EST_CB_PlaceFact_Street
            // 
            this.EST_CB_PlaceFact_Street.AutoShow = true;
            resources.ApplyResources(this.EST_CB_PlaceFact_Street, "EST_CB_PlaceFact_Street");
            this.EST_CB_PlaceFact_Street.BackColor = System.Drawing.SystemColors.Control;
            this.EST_CB_PlaceFact_Street.DataSource = null;
            this.EST_CB_PlaceFact_Street.DroppedDown = false;
            this.EST_CB_PlaceFact_Street.Filter = "";
            this.EST_CB_PlaceFact_Street.IsCompleted = true;
            this.EST_CB_PlaceFact_Street.IsWidthByContent = true;
            this.EST_CB_PlaceFact_Street.MaxTextLength = 100;
            this.EST_CB_PlaceFact_Street.Name = "EST_CB_PlaceFact_Street";
            this.EST_CB_PlaceFact_Street.SelectedIndex = -1;
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.est_cbPlaceResCity);
            this.groupBox5.Controls.Add(this.tB_PlaceRes_Apart);
            this.groupBox5.Controls.Add(this.EST_TB_PlaceRes_House);
            this.groupBox5.Controls.Add(this.EST_CB_PlaceRes_Street);
            this.groupBox5.Controls.Add(this.label33);
            this.groupBox5.Controls.Add(this.label17);
            this.groupBox5.Controls.Add(this.label19);
            this.groupBox5.Controls.Add(this.label16);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // est_cbPlaceResCity
            // 
            this.est_cbPlaceResCity.AutoShow = true;
            resources.ApplyResources(this.est_cbPlaceResCity, "est_cbPlaceResCity");
            this.est_cbPlaceResCity.BackColor = System.Drawing.SystemColors.Control;
            this.est_cbPlaceResCity.DataSource = null;
            this.est_cbPlaceResCity.DroppedDown = false;
            this.est_cbPlaceResCity.Filter = "";
            this.est_cbPlaceResCity.IsCompleted = true;
            this.est_cbPlaceResCity.IsWidthByContent = true;
            this.est_cbPlaceResCity.MaxTextLength = 100;
            this.est_cbPlaceResCity.Name = "est_cbPlaceResCity";
            this.est_cbPlaceResCity.SelectedIndex = -1;
            // 
            // tB_PlaceRes_Apart
            // 
            this.tB_PlaceRes_Apart.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            resources.ApplyResources(this.tB_PlaceRes_Apart, "tB_PlaceRes_Apart");
            this.tB_PlaceRes_Apart.Name = "tB_PlaceRes_Apart";
            this.tB_PlaceRes_Apart.PhList = null;
            this.tB_PlaceRes_Apart.PhListCurrent = null;
            this.tB_PlaceRes_Apart.RxList = null;
            this.tB_PlaceRes_Apart.TextOrigin = "";
            // 
            // EST_TB_PlaceRes_House
            // 
            this.EST_TB_PlaceRes_House.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            resources.ApplyResources(this.EST_TB_PlaceRes_House, "EST_TB_PlaceRes_House");
            this.EST_TB_PlaceRes_House.Name = "EST_TB_PlaceRes_House";
            this.EST_TB_PlaceRes_House.PhList = null;
            this.EST_TB_PlaceRes_House.PhListCurrent = null;
            this.EST_TB_PlaceRes_House.RxList = null;
            this.EST_TB_PlaceRes_House.TextOrigin = "";
            this.tooltip.SetToolTip(this.EST_TB_PlaceRes_House, resources.GetString("EST_TB_PlaceRes_House.ToolTip"));
            // 
            // EST_CB_PlaceRes_Street
            // 
            this.EST_CB_PlaceRes_Street.AutoShow = true;
            resources.ApplyResources(this.EST_CB_PlaceRes_Street, "EST_CB_PlaceRes_Street");
            this.EST_CB_PlaceRes_Street.BackColor = System.Drawing.SystemColors.Control;
            this.EST_CB_PlaceRes_Street.DataSource = null;
            this.EST_CB_PlaceRes_Street.DroppedDown = false;
            this.EST_CB_PlaceRes_Street.Filter = "";
            this.EST_CB_PlaceRes_Street.IsCompleted = true;
            this.EST_CB_PlaceRes_Street.IsWidthByContent = true;
            this.EST_CB_PlaceRes_Street.MaxTextLength = 100;
            this.EST_CB_PlaceRes_Street.Name = "EST_CB_PlaceRes_Street";
            this.EST_CB_PlaceRes_Street.SelectedIndex = -1;
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label53);
            this.groupBox4.Controls.Add(this.tb_Email);
            this.groupBox4.Controls.Add(this.EST_TB_PhoneMobileAlternative);
            this.groupBox4.Controls.Add(this.EST_TB_PhoneMobile);
            this.groupBox4.Controls.Add(this.EST_TB_PhoneHome);
            this.groupBox4.Controls.Add(this.label34);
            this.groupBox4.Controls.Add(this.label15);
            this.groupBox4.Controls.Add(this.label14);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // label53
            // 
            resources.ApplyResources(this.label53, "label53");
            this.label53.Name = "label53";
            // 
            // tb_Email
            // 
            resources.ApplyResources(this.tb_Email, "tb_Email");
            this.tb_Email.Name = "tb_Email";
            // 
            // EST_TB_PhoneMobileAlternative
            // 
            this.EST_TB_PhoneMobileAlternative.BackColor = System.Drawing.SystemColors.Window;
            this.EST_TB_PhoneMobileAlternative.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.EST_TB_PhoneMobileAlternative.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Insert;
            resources.ApplyResources(this.EST_TB_PhoneMobileAlternative, "EST_TB_PhoneMobileAlternative");
            this.EST_TB_PhoneMobileAlternative.Name = "EST_TB_PhoneMobileAlternative";
            this.EST_TB_PhoneMobileAlternative.PhList = null;
            this.EST_TB_PhoneMobileAlternative.PhListCurrent = null;
            this.EST_TB_PhoneMobileAlternative.RxList = null;
            this.EST_TB_PhoneMobileAlternative.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludePromptAndLiterals;
            this.EST_TB_PhoneMobileAlternative.TextOrigin = "";
            // 
            // EST_TB_PhoneMobile
            // 
            this.EST_TB_PhoneMobile.BackColor = System.Drawing.SystemColors.Window;
            this.EST_TB_PhoneMobile.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.EST_TB_PhoneMobile.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Insert;
            resources.ApplyResources(this.EST_TB_PhoneMobile, "EST_TB_PhoneMobile");
            this.EST_TB_PhoneMobile.Name = "EST_TB_PhoneMobile";
            this.EST_TB_PhoneMobile.PhList = null;
            this.EST_TB_PhoneMobile.PhListCurrent = null;
            this.EST_TB_PhoneMobile.RxList = null;
            this.EST_TB_PhoneMobile.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludePromptAndLiterals;
            this.EST_TB_PhoneMobile.TextOrigin = "";
            this.tooltip.SetToolTip(this.EST_TB_PhoneMobile, resources.GetString("EST_TB_PhoneMobile.ToolTip"));
            // 
            // EST_TB_PhoneHome
            // 
            this.EST_TB_PhoneHome.BackColor = System.Drawing.SystemColors.Window;
            this.EST_TB_PhoneHome.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.EST_TB_PhoneHome.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Insert;
            resources.ApplyResources(this.EST_TB_PhoneHome, "EST_TB_PhoneHome");
            this.EST_TB_PhoneHome.Name = "EST_TB_PhoneHome";
            this.EST_TB_PhoneHome.PhList = null;
            this.EST_TB_PhoneHome.PhListCurrent = null;
            this.EST_TB_PhoneHome.RxList = null;
            this.EST_TB_PhoneHome.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludePromptAndLiterals;
            this.EST_TB_PhoneHome.TextOrigin = "";
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.Name = "label34";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label42
            // 
            resources.ApplyResources(this.label42, "label42");
            this.label42.Name = "label42";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // tB_BirthPlace
            // 
            resources.ApplyResources(this.tB_BirthPlace, "tB_BirthPlace");
            this.tB_BirthPlace.Name = "tB_BirthPlace";
            // 
            // tB_MiddleName
            // 
            resources.ApplyResources(this.tB_MiddleName, "tB_MiddleName");
            this.tB_MiddleName.Name = "tB_MiddleName";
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
            // tB_FirstName
            // 
            this.tB_FirstName.ForeColor = System.Drawing.SystemColors.WindowText;
            resources.ApplyResources(this.tB_FirstName, "tB_FirstName");
            this.tB_FirstName.Name = "tB_FirstName";
            // 
            // tP_Login
            // 
            this.tP_Login.Controls.Add(this.listBox_Role);
            this.tP_Login.Controls.Add(this.tB_Login);
            this.tP_Login.Controls.Add(this.cB_UserPhoneNumber);
            this.tP_Login.Controls.Add(this.tB_PasswordReply);
            this.tP_Login.Controls.Add(this.label38);
            this.tP_Login.Controls.Add(this.label35);
            this.tP_Login.Controls.Add(this.tB_Password);
            this.tP_Login.Controls.Add(this.label26);
            this.tP_Login.Controls.Add(this.label25);
            this.tP_Login.Controls.Add(this.label24);
            this.tP_Login.Controls.Add(this.EST_cB_Lock);
            this.tP_Login.Controls.Add(this.EST_cB_CorrFIO);
            resources.ApplyResources(this.tP_Login, "tP_Login");
            this.tP_Login.Name = "tP_Login";
            this.tP_Login.UseVisualStyleBackColor = true;
            // 
            // listBox_Role
            // 
            this.listBox_Role.FormattingEnabled = true;
            resources.ApplyResources(this.listBox_Role, "listBox_Role");
            this.listBox_Role.Name = "listBox_Role";
            this.listBox_Role.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            // 
            // tB_Login
            // 
            this.tB_Login.ForeColor = System.Drawing.SystemColors.WindowText;
            resources.ApplyResources(this.tB_Login, "tB_Login");
            this.tB_Login.Name = "tB_Login";
            // 
            // cB_UserPhoneNumber
            // 
            this.cB_UserPhoneNumber.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cB_UserPhoneNumber.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cB_UserPhoneNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cB_UserPhoneNumber.FormattingEnabled = true;
            resources.ApplyResources(this.cB_UserPhoneNumber, "cB_UserPhoneNumber");
            this.cB_UserPhoneNumber.Name = "cB_UserPhoneNumber";
            // 
            // tB_PasswordReply
            // 
            resources.ApplyResources(this.tB_PasswordReply, "tB_PasswordReply");
            this.tB_PasswordReply.Name = "tB_PasswordReply";
            this.tB_PasswordReply.UseSystemPasswordChar = true;
            // 
            // label38
            // 
            resources.ApplyResources(this.label38, "label38");
            this.label38.Name = "label38";
            // 
            // label35
            // 
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            // 
            // tB_Password
            // 
            resources.ApplyResources(this.tB_Password, "tB_Password");
            this.tB_Password.Name = "tB_Password";
            this.tB_Password.UseSystemPasswordChar = true;
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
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
            // EST_cB_Lock
            // 
            resources.ApplyResources(this.EST_cB_Lock, "EST_cB_Lock");
            this.EST_cB_Lock.BackColor = System.Drawing.Color.Transparent;
            this.EST_cB_Lock.Name = "EST_cB_Lock";
            this.EST_cB_Lock.UseVisualStyleBackColor = false;
            this.EST_cB_Lock.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.EST_cB_PreviewKeyDown);
            // 
            // EST_cB_CorrFIO
            // 
            resources.ApplyResources(this.EST_cB_CorrFIO, "EST_cB_CorrFIO");
            this.EST_cB_CorrFIO.BackColor = System.Drawing.SystemColors.Control;
            this.EST_cB_CorrFIO.Name = "EST_cB_CorrFIO";
            this.EST_cB_CorrFIO.UseVisualStyleBackColor = true;
            this.EST_cB_CorrFIO.CheckedChanged += new System.EventHandler(this.cB_CorrFIO_CheckedChanged);
            this.EST_cB_CorrFIO.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.EST_cB_PreviewKeyDown);
            // 
            // tP_Documents
            // 
            this.tP_Documents.Controls.Add(this.button_DocPhoto);
            this.tP_Documents.Controls.Add(this.mTB_PensionInsurance);
            this.tP_Documents.Controls.Add(this.groupBox8);
            this.tP_Documents.Controls.Add(this.groupBox7);
            this.tP_Documents.Controls.Add(this.gB_DriverLicense);
            this.tP_Documents.Controls.Add(this.label31);
            this.tP_Documents.Controls.Add(this.label29);
            this.tP_Documents.Controls.Add(this.groupBox1);
            this.tP_Documents.Controls.Add(this.EST_TB_TaxNum);
            resources.ApplyResources(this.tP_Documents, "tP_Documents");
            this.tP_Documents.Name = "tP_Documents";
            this.tP_Documents.UseVisualStyleBackColor = true;
            // 
            // button_DocPhoto
            // 
            resources.ApplyResources(this.button_DocPhoto, "button_DocPhoto");
            this.button_DocPhoto.Name = "button_DocPhoto";
            this.button_DocPhoto.UseVisualStyleBackColor = true;
            this.button_DocPhoto.Click += new System.EventHandler(this.button_DocPhoto_Click);
            // 
            // mTB_PensionInsurance
            // 
            resources.ApplyResources(this.mTB_PensionInsurance, "mTB_PensionInsurance");
            this.mTB_PensionInsurance.Name = "mTB_PensionInsurance";
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.mTB_OGRN);
            this.groupBox8.Controls.Add(this.estMDP_OGRNDate);
            this.groupBox8.Controls.Add(this.label43);
            this.groupBox8.Controls.Add(this.label45);
            resources.ApplyResources(this.groupBox8, "groupBox8");
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.TabStop = false;
            // 
            // mTB_OGRN
            // 
            resources.ApplyResources(this.mTB_OGRN, "mTB_OGRN");
            this.mTB_OGRN.Name = "mTB_OGRN";
            // 
            // estMDP_OGRNDate
            // 
            this.estMDP_OGRNDate.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            resources.ApplyResources(this.estMDP_OGRNDate, "estMDP_OGRNDate");
            this.estMDP_OGRNDate.MaxTextCount = 32767;
            this.estMDP_OGRNDate.Name = "estMDP_OGRNDate";
            this.estMDP_OGRNDate.SelectionStart = 0;
            this.estMDP_OGRNDate.Value = new System.DateTime(((long)(0)));
            // 
            // label43
            // 
            resources.ApplyResources(this.label43, "label43");
            this.label43.Name = "label43";
            // 
            // label45
            // 
            resources.ApplyResources(this.label45, "label45");
            this.label45.Name = "label45";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.cB_MedicalCertificateYear);
            this.groupBox7.Controls.Add(this.estMDP_MedicalCertificateDate);
            this.groupBox7.Controls.Add(this.tB_MedicalCertificateSerNum);
            this.groupBox7.Controls.Add(this.label39);
            this.groupBox7.Controls.Add(this.label40);
            this.groupBox7.Controls.Add(this.label41);
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;
            // 
            // cB_MedicalCertificateYear
            // 
            this.cB_MedicalCertificateYear.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cB_MedicalCertificateYear.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cB_MedicalCertificateYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cB_MedicalCertificateYear.FormattingEnabled = true;
            resources.ApplyResources(this.cB_MedicalCertificateYear, "cB_MedicalCertificateYear");
            this.cB_MedicalCertificateYear.Name = "cB_MedicalCertificateYear";
            // 
            // estMDP_MedicalCertificateDate
            // 
            this.estMDP_MedicalCertificateDate.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            resources.ApplyResources(this.estMDP_MedicalCertificateDate, "estMDP_MedicalCertificateDate");
            this.estMDP_MedicalCertificateDate.MaxTextCount = 32767;
            this.estMDP_MedicalCertificateDate.Name = "estMDP_MedicalCertificateDate";
            this.estMDP_MedicalCertificateDate.SelectionStart = 0;
            this.estMDP_MedicalCertificateDate.Value = new System.DateTime(((long)(0)));
            // 
            // tB_MedicalCertificateSerNum
            // 
            resources.ApplyResources(this.tB_MedicalCertificateSerNum, "tB_MedicalCertificateSerNum");
            this.tB_MedicalCertificateSerNum.Name = "tB_MedicalCertificateSerNum";
            // 
            // label39
            // 
            resources.ApplyResources(this.label39, "label39");
            this.label39.Name = "label39";
            // 
            // label40
            // 
            resources.ApplyResources(this.label40, "label40");
            this.label40.Name = "label40";
            // 
            // label41
            // 
            resources.ApplyResources(this.label41, "label41");
            this.label41.Name = "label41";
            // 
            // gB_DriverLicense
            // 
            this.gB_DriverLicense.Controls.Add(this.EST_TB_DriverLic_Number);
            this.gB_DriverLicense.Controls.Add(this.EST_MDP_DriverLic_ReallyBefore);
            this.gB_DriverLicense.Controls.Add(this.EST_MDP_DriverLic_DateIssued);
            this.gB_DriverLicense.Controls.Add(this.tB_DriverLic_Issued);
            this.gB_DriverLicense.Controls.Add(this.EST_TB_DriverLic_Series);
            this.gB_DriverLicense.Controls.Add(this.label36);
            this.gB_DriverLicense.Controls.Add(this.label9);
            this.gB_DriverLicense.Controls.Add(this.mTB_DriverLic_Category);
            this.gB_DriverLicense.Controls.Add(this.label10);
            this.gB_DriverLicense.Controls.Add(this.label13);
            this.gB_DriverLicense.Controls.Add(this.label11);
            this.gB_DriverLicense.Controls.Add(this.label12);
            resources.ApplyResources(this.gB_DriverLicense, "gB_DriverLicense");
            this.gB_DriverLicense.Name = "gB_DriverLicense";
            this.gB_DriverLicense.TabStop = false;
            // 
            // EST_TB_DriverLic_Number
            // 
            this.EST_TB_DriverLic_Number.CheckRegexOnExit = true;
            this.EST_TB_DriverLic_Number.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            resources.ApplyResources(this.EST_TB_DriverLic_Number, "EST_TB_DriverLic_Number");
            this.EST_TB_DriverLic_Number.Name = "EST_TB_DriverLic_Number";
            this.EST_TB_DriverLic_Number.PhList = null;
            this.EST_TB_DriverLic_Number.PhListCurrent = null;
            this.EST_TB_DriverLic_Number.RxList = null;
            this.EST_TB_DriverLic_Number.TextOrigin = "";
            // 
            // EST_MDP_DriverLic_ReallyBefore
            // 
            this.EST_MDP_DriverLic_ReallyBefore.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            resources.ApplyResources(this.EST_MDP_DriverLic_ReallyBefore, "EST_MDP_DriverLic_ReallyBefore");
            this.EST_MDP_DriverLic_ReallyBefore.MaxTextCount = 32767;
            this.EST_MDP_DriverLic_ReallyBefore.Name = "EST_MDP_DriverLic_ReallyBefore";
            this.EST_MDP_DriverLic_ReallyBefore.SelectionStart = 0;
            this.EST_MDP_DriverLic_ReallyBefore.Value = new System.DateTime(((long)(0)));
            // 
            // EST_MDP_DriverLic_DateIssued
            // 
            this.EST_MDP_DriverLic_DateIssued.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            resources.ApplyResources(this.EST_MDP_DriverLic_DateIssued, "EST_MDP_DriverLic_DateIssued");
            this.EST_MDP_DriverLic_DateIssued.MaxTextCount = 32767;
            this.EST_MDP_DriverLic_DateIssued.Name = "EST_MDP_DriverLic_DateIssued";
            this.EST_MDP_DriverLic_DateIssued.SelectionStart = 0;
            this.EST_MDP_DriverLic_DateIssued.Value = new System.DateTime(((long)(0)));
            // 
            // tB_DriverLic_Issued
            // 
            resources.ApplyResources(this.tB_DriverLic_Issued, "tB_DriverLic_Issued");
            this.tB_DriverLic_Issued.Name = "tB_DriverLic_Issued";
            // 
            // EST_TB_DriverLic_Series
            // 
            this.EST_TB_DriverLic_Series.CheckRegexOnExit = true;
            this.EST_TB_DriverLic_Series.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            resources.ApplyResources(this.EST_TB_DriverLic_Series, "EST_TB_DriverLic_Series");
            this.EST_TB_DriverLic_Series.Name = "EST_TB_DriverLic_Series";
            this.EST_TB_DriverLic_Series.PhList = null;
            this.EST_TB_DriverLic_Series.PhListCurrent = null;
            this.EST_TB_DriverLic_Series.RxList = null;
            this.EST_TB_DriverLic_Series.TextOrigin = "";
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.Name = "label36";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // mTB_DriverLic_Category
            // 
            resources.ApplyResources(this.mTB_DriverLic_Category, "mTB_DriverLic_Category");
            this.mTB_DriverLic_Category.Name = "mTB_DriverLic_Category";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.EST_TB_PassportNum);
            this.groupBox1.Controls.Add(this.EST_MDP_Passport_DateIssued);
            this.groupBox1.Controls.Add(this.EST_TB_PassportSer);
            this.groupBox1.Controls.Add(this.tB_Passport_Issued);
            this.groupBox1.Controls.Add(this.mTB_Passport_DivCode);
            this.groupBox1.Controls.Add(this.label37);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label6);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // EST_TB_PassportNum
            // 
            this.EST_TB_PassportNum.CheckRegexOnExit = true;
            this.EST_TB_PassportNum.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            resources.ApplyResources(this.EST_TB_PassportNum, "EST_TB_PassportNum");
            this.EST_TB_PassportNum.Name = "EST_TB_PassportNum";
            this.EST_TB_PassportNum.PhList = null;
            this.EST_TB_PassportNum.PhListCurrent = null;
            this.EST_TB_PassportNum.RxList = null;
            this.EST_TB_PassportNum.TextOrigin = "";
            // 
            // EST_MDP_Passport_DateIssued
            // 
            this.EST_MDP_Passport_DateIssued.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            resources.ApplyResources(this.EST_MDP_Passport_DateIssued, "EST_MDP_Passport_DateIssued");
            this.EST_MDP_Passport_DateIssued.MaxTextCount = 32767;
            this.EST_MDP_Passport_DateIssued.Name = "EST_MDP_Passport_DateIssued";
            this.EST_MDP_Passport_DateIssued.SelectionStart = 0;
            this.EST_MDP_Passport_DateIssued.Value = new System.DateTime(((long)(0)));
            // 
            // EST_TB_PassportSer
            // 
            this.EST_TB_PassportSer.CheckRegexOnExit = true;
            this.EST_TB_PassportSer.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            resources.ApplyResources(this.EST_TB_PassportSer, "EST_TB_PassportSer");
            this.EST_TB_PassportSer.Name = "EST_TB_PassportSer";
            this.EST_TB_PassportSer.PhList = null;
            this.EST_TB_PassportSer.PhListCurrent = null;
            this.EST_TB_PassportSer.RxList = null;
            this.EST_TB_PassportSer.TextOrigin = "";
            // 
            // tB_Passport_Issued
            // 
            resources.ApplyResources(this.tB_Passport_Issued, "tB_Passport_Issued");
            this.tB_Passport_Issued.Name = "tB_Passport_Issued";
            // 
            // mTB_Passport_DivCode
            // 
            resources.ApplyResources(this.mTB_Passport_DivCode, "mTB_Passport_DivCode");
            this.mTB_Passport_DivCode.Name = "mTB_Passport_DivCode";
            // 
            // label37
            // 
            resources.ApplyResources(this.label37, "label37");
            this.label37.Name = "label37";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // EST_TB_TaxNum
            // 
            this.EST_TB_TaxNum.CheckRegexOnExit = true;
            this.EST_TB_TaxNum.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            resources.ApplyResources(this.EST_TB_TaxNum, "EST_TB_TaxNum");
            this.EST_TB_TaxNum.Name = "EST_TB_TaxNum";
            this.EST_TB_TaxNum.PhList = null;
            this.EST_TB_TaxNum.PhListCurrent = null;
            this.EST_TB_TaxNum.RxList = null;
            this.EST_TB_TaxNum.TextOrigin = "";
            // 
            // tP_Driver
            // 
            this.tP_Driver.Controls.Add(this.label54);
            this.tP_Driver.Controls.Add(this.dGV_AdditionalServicesDriver);
            this.tP_Driver.Controls.Add(this.btnPDA);
            this.tP_Driver.Controls.Add(this.btnBlocks);
            this.tP_Driver.Controls.Add(this.cB_City);
            this.tP_Driver.Controls.Add(this.label_City);
            this.tP_Driver.Controls.Add(this.textBoxPIN);
            this.tP_Driver.Controls.Add(this.label52);
            this.tP_Driver.Controls.Add(this.groupBox3);
            this.tP_Driver.Controls.Add(this.gB_CarList);
            this.tP_Driver.Controls.Add(this.esT_CheckBox_HideYandexOrder);
            resources.ApplyResources(this.tP_Driver, "tP_Driver");
            this.tP_Driver.Name = "tP_Driver";
            this.tP_Driver.UseVisualStyleBackColor = true;
            // 
            // label54
            // 
            resources.ApplyResources(this.label54, "label54");
            this.label54.Name = "label54";
            // 
            // dGV_AdditionalServicesDriver
            // 
            this.dGV_AdditionalServicesDriver.AllowUserToAddRows = false;
            this.dGV_AdditionalServicesDriver.AllowUserToDeleteRows = false;
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle17.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle17.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle17.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle17.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle17.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dGV_AdditionalServicesDriver.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle17;
            this.dGV_AdditionalServicesDriver.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGV_AdditionalServicesDriver.DefaultCellStyle = dataGridViewCellStyle6;
            resources.ApplyResources(this.dGV_AdditionalServicesDriver, "dGV_AdditionalServicesDriver");
            this.dGV_AdditionalServicesDriver.MultiSelect = false;
            this.dGV_AdditionalServicesDriver.Name = "dGV_AdditionalServicesDriver";
            this.dGV_AdditionalServicesDriver.ReadOnly = true;
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle19.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle19.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle19.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle19.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle19.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dGV_AdditionalServicesDriver.RowHeadersDefaultCellStyle = dataGridViewCellStyle19;
            this.dGV_AdditionalServicesDriver.RowHeadersVisible = false;
            this.dGV_AdditionalServicesDriver.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dGV_AdditionalServicesDriver.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // btnPDA
            // 
            resources.ApplyResources(this.btnPDA, "btnPDA");
            this.btnPDA.Name = "btnPDA";
            this.btnPDA.UseVisualStyleBackColor = true;
            this.btnPDA.Click += new System.EventHandler(this.btnPDA_Click);
            // 
            // btnBlocks
            // 
            resources.ApplyResources(this.btnBlocks, "btnBlocks");
            this.btnBlocks.Name = "btnBlocks";
            this.btnBlocks.UseVisualStyleBackColor = true;
            this.btnBlocks.Click += new System.EventHandler(this.btnBlocks_Click);
            // 
            // cB_City
            // 
            this.cB_City.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cB_City.FormattingEnabled = true;
            resources.ApplyResources(this.cB_City, "cB_City");
            this.cB_City.Name = "cB_City";
            // 
            // label_City
            // 
            resources.ApplyResources(this.label_City, "label_City");
            this.label_City.Name = "label_City";
            // 
            // textBoxPIN
            // 
            resources.ApplyResources(this.textBoxPIN, "textBoxPIN");
            this.textBoxPIN.Name = "textBoxPIN";
            // 
            // label52
            // 
            resources.ApplyResources(this.label52, "label52");
            this.label52.Name = "label52";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.estCB_2Callsign);
            this.groupBox3.Controls.Add(this.esT_CheckBox_HasRadio);
            this.groupBox3.Controls.Add(this.EST_cB_IsWithoutCar);
            this.groupBox3.Controls.Add(this.cB_1Office);
            this.groupBox3.Controls.Add(this.cB_2Callsign);
            this.groupBox3.Controls.Add(this.label23);
            this.groupBox3.Controls.Add(this.label22);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // estCB_2Callsign
            // 
            this.estCB_2Callsign.AutoShow = true;
            resources.ApplyResources(this.estCB_2Callsign, "estCB_2Callsign");
            this.estCB_2Callsign.AutoTrimStart = true;
            this.estCB_2Callsign.BackColor = System.Drawing.SystemColors.Control;
            this.estCB_2Callsign.DataSource = null;
            this.estCB_2Callsign.DroppedDown = false;
            this.estCB_2Callsign.Filter = "";
            this.estCB_2Callsign.IsCompleted = true;
            this.estCB_2Callsign.IsWidthByContent = true;
            this.estCB_2Callsign.MaxTextLength = 7;
            this.estCB_2Callsign.Name = "estCB_2Callsign";
            this.estCB_2Callsign.SelectedIndex = -1;
            // 
            // esT_CheckBox_HasRadio
            // 
            resources.ApplyResources(this.esT_CheckBox_HasRadio, "esT_CheckBox_HasRadio");
            this.esT_CheckBox_HasRadio.BackColor = System.Drawing.Color.Transparent;
            this.esT_CheckBox_HasRadio.Name = "esT_CheckBox_HasRadio";
            this.esT_CheckBox_HasRadio.UseVisualStyleBackColor = false;
            // 
            // EST_cB_IsWithoutCar
            // 
            resources.ApplyResources(this.EST_cB_IsWithoutCar, "EST_cB_IsWithoutCar");
            this.EST_cB_IsWithoutCar.BackColor = System.Drawing.Color.Transparent;
            this.EST_cB_IsWithoutCar.Name = "EST_cB_IsWithoutCar";
            this.EST_cB_IsWithoutCar.UseVisualStyleBackColor = true;
            // 
            // cB_1Office
            // 
            this.cB_1Office.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cB_1Office.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cB_1Office.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cB_1Office.FormattingEnabled = true;
            resources.ApplyResources(this.cB_1Office, "cB_1Office");
            this.cB_1Office.Name = "cB_1Office";
            // 
            // cB_2Callsign
            // 
            this.cB_2Callsign.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cB_2Callsign.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cB_2Callsign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cB_2Callsign.FormattingEnabled = true;
            resources.ApplyResources(this.cB_2Callsign, "cB_2Callsign");
            this.cB_2Callsign.Name = "cB_2Callsign";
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
            // gB_CarList
            // 
            this.gB_CarList.Controls.Add(this.toolStrip1);
            resources.ApplyResources(this.gB_CarList, "gB_CarList");
            this.gB_CarList.Name = "gB_CarList";
            this.gB_CarList.TabStop = false;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSB_CarCreate,
            this.tSB_CarAdd,
            this.tSB_MakeDefault,
            this.tSB_Change,
            this.tSB_CarDelete});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.TabStop = true;
            this.toolStrip1.Enter += new System.EventHandler(this.toolStrip1_Enter);
            // 
            // tSB_CarCreate
            // 
            this.tSB_CarCreate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tSB_CarCreate, "tSB_CarCreate");
            this.tSB_CarCreate.Name = "tSB_CarCreate";
            this.tSB_CarCreate.Click += new System.EventHandler(this.tSB_CarCreate_Click);
            // 
            // tSB_CarAdd
            // 
            this.tSB_CarAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tSB_CarAdd, "tSB_CarAdd");
            this.tSB_CarAdd.Name = "tSB_CarAdd";
            this.tSB_CarAdd.Click += new System.EventHandler(this.tSB_CarAdd_Click);
            // 
            // tSB_MakeDefault
            // 
            this.tSB_MakeDefault.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tSB_MakeDefault, "tSB_MakeDefault");
            this.tSB_MakeDefault.Name = "tSB_MakeDefault";
            this.tSB_MakeDefault.Click += new System.EventHandler(this.tSB_MakeDefault_Click);
            // 
            // tSB_Change
            // 
            this.tSB_Change.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tSB_Change, "tSB_Change");
            this.tSB_Change.Name = "tSB_Change";
            this.tSB_Change.Click += new System.EventHandler(this.tSB_Change_Click);
            // 
            // tSB_CarDelete
            // 
            this.tSB_CarDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tSB_CarDelete, "tSB_CarDelete");
            this.tSB_CarDelete.Name = "tSB_CarDelete";
            this.tSB_CarDelete.Click += new System.EventHandler(this.tSB_CarDelete_Click);
            // 
            // esT_CheckBox_HideYandexOrder
            // 
            this.esT_CheckBox_HideYandexOrder.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.esT_CheckBox_HideYandexOrder, "esT_CheckBox_HideYandexOrder");
            this.esT_CheckBox_HideYandexOrder.Name = "esT_CheckBox_HideYandexOrder";
            this.esT_CheckBox_HideYandexOrder.UseVisualStyleBackColor = false;
            // 
            // tP_PeriodPayment
            // 
            this.tP_PeriodPayment.Controls.Add(this.panel_StaffPeriodPayment);
            this.tP_PeriodPayment.Controls.Add(this.gB_PeriodPayment);
            resources.ApplyResources(this.tP_PeriodPayment, "tP_PeriodPayment");
            this.tP_PeriodPayment.Name = "tP_PeriodPayment";
            this.tP_PeriodPayment.UseVisualStyleBackColor = true;
            // 
            // panel_StaffPeriodPayment
            // 
            this.panel_StaffPeriodPayment.Controls.Add(this.groupBox_StaffRent);
            resources.ApplyResources(this.panel_StaffPeriodPayment, "panel_StaffPeriodPayment");
            this.panel_StaffPeriodPayment.Name = "panel_StaffPeriodPayment";
            // 
            // groupBox_StaffRent
            // 
            this.groupBox_StaffRent.Controls.Add(this.splitContainer1);
            resources.ApplyResources(this.groupBox_StaffRent, "groupBox_StaffRent");
            this.groupBox_StaffRent.Name = "groupBox_StaffRent";
            this.groupBox_StaffRent.TabStop = false;
            // 
            // gB_PeriodPayment
            // 
            this.gB_PeriodPayment.Controls.Add(this.splitContainer_PeriodPayment);
            resources.ApplyResources(this.gB_PeriodPayment, "gB_PeriodPayment");
            this.gB_PeriodPayment.Name = "gB_PeriodPayment";
            this.gB_PeriodPayment.TabStop = false;
            // 
            // tP_Info
            // 
            this.tP_Info.Controls.Add(this.textBox_Id);
            this.tP_Info.Controls.Add(this.rTB_StaffInfo);
            resources.ApplyResources(this.tP_Info, "tP_Info");
            this.tP_Info.Name = "tP_Info";
            this.tP_Info.UseVisualStyleBackColor = true;
            // 
            // textBox_Id
            // 
            resources.ApplyResources(this.textBox_Id, "textBox_Id");
            this.textBox_Id.Name = "textBox_Id";
            this.textBox_Id.ReadOnly = true;
            // 
            // rTB_StaffInfo
            // 
            resources.ApplyResources(this.rTB_StaffInfo, "rTB_StaffInfo");
            this.rTB_StaffInfo.Name = "rTB_StaffInfo";
            this.rTB_StaffInfo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rTB_StaffInfo_KeyDown);
            // 
            // tP_History
            // 
            this.tP_History.Controls.Add(this.groupBox9);
            this.tP_History.Controls.Add(this.groupBox10);
            this.tP_History.Controls.Add(this.groupBox_StaffHistory);
            this.tP_History.Controls.Add(this.labelPensionInsurance);
            this.tP_History.Controls.Add(this.label50);
            this.tP_History.Controls.Add(this.labelTaxNum);
            this.tP_History.Controls.Add(this.label51);
            this.tP_History.Controls.Add(this.labelDocDate);
            this.tP_History.Controls.Add(this.labelDocNum);
            this.tP_History.Controls.Add(this.label28);
            this.tP_History.Controls.Add(this.label32);
            this.tP_History.Controls.Add(this.labelDocSer);
            this.tP_History.Controls.Add(this.label44);
            this.tP_History.Controls.Add(this.labelBirthdate);
            this.tP_History.Controls.Add(this.labelMiddleName);
            this.tP_History.Controls.Add(this.label46);
            this.tP_History.Controls.Add(this.label47);
            this.tP_History.Controls.Add(this.labelFirstName);
            this.tP_History.Controls.Add(this.label48);
            this.tP_History.Controls.Add(this.labelLastName);
            this.tP_History.Controls.Add(this.label49);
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
            this.pB_HistoryStaffPhoto.ContextMenuStrip = this.cMS_HistoryPhoto;
            resources.ApplyResources(this.pB_HistoryStaffPhoto, "pB_HistoryStaffPhoto");
            this.pB_HistoryStaffPhoto.Name = "pB_HistoryStaffPhoto";
            this.pB_HistoryStaffPhoto.TabStop = false;
            // 
            // cMS_HistoryPhoto
            // 
            this.cMS_HistoryPhoto.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSMI_HistoryPhoto_1});
            this.cMS_HistoryPhoto.Name = "cMS_Photo";
            resources.ApplyResources(this.cMS_HistoryPhoto, "cMS_HistoryPhoto");
            this.cMS_HistoryPhoto.Opening += new System.ComponentModel.CancelEventHandler(this.cMS_HistoryPhoto_Opening);
            this.cMS_HistoryPhoto.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.cMS_HistoryPhoto_ItemClicked);
            // 
            // tSMI_HistoryPhoto_1
            // 
            resources.ApplyResources(this.tSMI_HistoryPhoto_1, "tSMI_HistoryPhoto_1");
            this.tSMI_HistoryPhoto_1.Name = "tSMI_HistoryPhoto_1";
            this.tSMI_HistoryPhoto_1.Tag = "2";
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.dGV_History);
            resources.ApplyResources(this.groupBox10, "groupBox10");
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.TabStop = false;
            // 
            // dGV_History
            // 
            this.dGV_History.AllowUserToAddRows = false;
            this.dGV_History.AllowUserToDeleteRows = false;
            this.dGV_History.AllowUserToOrderColumns = true;
            this.dGV_History.AllowUserToResizeRows = false;
            this.dGV_History.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dGV_History.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle20.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle20.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle20.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle20.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle20.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dGV_History.DefaultCellStyle = dataGridViewCellStyle20;
            resources.ApplyResources(this.dGV_History, "dGV_History");
            this.dGV_History.MultiSelect = false;
            this.dGV_History.Name = "dGV_History";
            this.dGV_History.ReadOnly = true;
            this.dGV_History.RowHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.dGV_History.RowHeadersVisible = false;
            this.dGV_History.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dGV_History.ShowCellToolTips = false;
            this.dGV_History.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dGV_History_CellMouseEnter);
            this.dGV_History.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dGV_History_CellMouseLeave);
            // 
            // groupBox_StaffHistory
            // 
            this.groupBox_StaffHistory.Controls.Add(this.dGV_StaffHistory);
            this.groupBox_StaffHistory.Controls.Add(this.toolStrip3);
            resources.ApplyResources(this.groupBox_StaffHistory, "groupBox_StaffHistory");
            this.groupBox_StaffHistory.Name = "groupBox_StaffHistory";
            this.groupBox_StaffHistory.TabStop = false;
            // 
            // dGV_StaffHistory
            // 
            this.dGV_StaffHistory.AllowUserToAddRows = false;
            this.dGV_StaffHistory.AllowUserToDeleteRows = false;
            this.dGV_StaffHistory.AllowUserToResizeRows = false;
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle21.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle21.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle21.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle21.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle21.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dGV_StaffHistory.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle21;
            this.dGV_StaffHistory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle22.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle22.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle22.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle22.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle22.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dGV_StaffHistory.DefaultCellStyle = dataGridViewCellStyle22;
            resources.ApplyResources(this.dGV_StaffHistory, "dGV_StaffHistory");
            this.dGV_StaffHistory.MultiSelect = false;
            this.dGV_StaffHistory.Name = "dGV_StaffHistory";
            this.dGV_StaffHistory.ReadOnly = true;
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle23.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle23.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle23.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle23.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle23.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle23.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dGV_StaffHistory.RowHeadersDefaultCellStyle = dataGridViewCellStyle23;
            this.dGV_StaffHistory.RowHeadersVisible = false;
            this.dGV_StaffHistory.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dGV_StaffHistory.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dGV_StaffHistory.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dGV_StaffHistory.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dGV_StaffHistory_CellFormatting);
            this.dGV_StaffHistory.SelectionChanged += new System.EventHandler(this.dGV_StaffHistory_SelectionChanged);
            // 
            // toolStrip3
            // 
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton_UpdateStaffHistory});
            resources.ApplyResources(this.toolStrip3, "toolStrip3");
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.TabStop = true;
            // 
            // toolStripButton_UpdateStaffHistory
            // 
            this.toolStripButton_UpdateStaffHistory.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripButton_UpdateStaffHistory, "toolStripButton_UpdateStaffHistory");
            this.toolStripButton_UpdateStaffHistory.Name = "toolStripButton_UpdateStaffHistory";
            this.toolStripButton_UpdateStaffHistory.Click += new System.EventHandler(this.toolStripButton_UpdateStaffHistory_Click);
            // 
            // labelPensionInsurance
            // 
            resources.ApplyResources(this.labelPensionInsurance, "labelPensionInsurance");
            this.labelPensionInsurance.Name = "labelPensionInsurance";
            // 
            // label50
            // 
            resources.ApplyResources(this.label50, "label50");
            this.label50.Name = "label50";
            // 
            // labelTaxNum
            // 
            resources.ApplyResources(this.labelTaxNum, "labelTaxNum");
            this.labelTaxNum.Name = "labelTaxNum";
            // 
            // label51
            // 
            resources.ApplyResources(this.label51, "label51");
            this.label51.Name = "label51";
            // 
            // labelDocDate
            // 
            resources.ApplyResources(this.labelDocDate, "labelDocDate");
            this.labelDocDate.Name = "labelDocDate";
            // 
            // labelDocNum
            // 
            resources.ApplyResources(this.labelDocNum, "labelDocNum");
            this.labelDocNum.Name = "labelDocNum";
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            // 
            // labelDocSer
            // 
            resources.ApplyResources(this.labelDocSer, "labelDocSer");
            this.labelDocSer.Name = "labelDocSer";
            // 
            // label44
            // 
            resources.ApplyResources(this.label44, "label44");
            this.label44.Name = "label44";
            // 
            // labelBirthdate
            // 
            resources.ApplyResources(this.labelBirthdate, "labelBirthdate");
            this.labelBirthdate.Name = "labelBirthdate";
            // 
            // labelMiddleName
            // 
            resources.ApplyResources(this.labelMiddleName, "labelMiddleName");
            this.labelMiddleName.Name = "labelMiddleName";
            // 
            // label46
            // 
            resources.ApplyResources(this.label46, "label46");
            this.label46.Name = "label46";
            // 
            // label47
            // 
            resources.ApplyResources(this.label47, "label47");
            this.label47.Name = "label47";
            // 
            // labelFirstName
            // 
            resources.ApplyResources(this.labelFirstName, "labelFirstName");
            this.labelFirstName.Name = "labelFirstName";
            // 
            // label48
            // 
            resources.ApplyResources(this.label48, "label48");
            this.label48.Name = "label48";
            // 
            // labelLastName
            // 
            resources.ApplyResources(this.labelLastName, "labelLastName");
            this.labelLastName.Name = "labelLastName";
            // 
            // label49
            // 
            resources.ApplyResources(this.label49, "label49");
            this.label49.Name = "label49";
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
            // miniToolStrip
            // 
            this.miniToolStrip.CanOverflow = false;
            this.miniToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            resources.ApplyResources(this.miniToolStrip, "miniToolStrip");
            this.miniToolStrip.Name = "miniToolStrip";
            this.miniToolStrip.TabStop = true;
            // 
            // toolStrip_PDA
            // 
            this.toolStrip_PDA.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSB_PDA_Delete});
            resources.ApplyResources(this.toolStrip_PDA, "toolStrip_PDA");
            this.toolStrip_PDA.Name = "toolStrip_PDA";
            this.toolStrip_PDA.TabStop = true;
            // 
            // tSB_PDA_Delete
            // 
            this.tSB_PDA_Delete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tSB_PDA_Delete, "tSB_PDA_Delete");
            this.tSB_PDA_Delete.Name = "tSB_PDA_Delete";
            // 
            // UCStaffProperty
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabC);
            this.Name = "UCStaffProperty";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGV_Rent)).EndInit();
            this.toolStrip_Rent.ResumeLayout(false);
            this.toolStrip_Rent.PerformLayout();
            this.splitContainer_PeriodPayment.Panel1.ResumeLayout(false);
            this.splitContainer_PeriodPayment.Panel2.ResumeLayout(false);
            this.splitContainer_PeriodPayment.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer_PeriodPayment)).EndInit();
            this.splitContainer_PeriodPayment.ResumeLayout(false);
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.tabC.ResumeLayout(false);
            this.tP_General.ResumeLayout(false);
            this.tP_General.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pB_StaffPhoto)).EndInit();
            this.cMS_Photo.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.tP_Login.ResumeLayout(false);
            this.tP_Login.PerformLayout();
            this.tP_Documents.ResumeLayout(false);
            this.tP_Documents.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.gB_DriverLicense.ResumeLayout(false);
            this.gB_DriverLicense.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tP_Driver.ResumeLayout(false);
            this.tP_Driver.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_AdditionalServicesDriver)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.gB_CarList.ResumeLayout(false);
            this.gB_CarList.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tP_PeriodPayment.ResumeLayout(false);
            this.panel_StaffPeriodPayment.ResumeLayout(false);
            this.groupBox_StaffRent.ResumeLayout(false);
            this.gB_PeriodPayment.ResumeLayout(false);
            this.tP_Info.ResumeLayout(false);
            this.tP_Info.PerformLayout();
            this.tP_History.ResumeLayout(false);
            this.tP_History.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pB_HistoryStaffPhoto)).EndInit();
            this.cMS_HistoryPhoto.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGV_History)).EndInit();
            this.groupBox_StaffHistory.ResumeLayout(false);
            this.groupBox_StaffHistory.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_StaffHistory)).EndInit();
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.toolStrip_PDA.ResumeLayout(false);
            this.toolStrip_PDA.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
