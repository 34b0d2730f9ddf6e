namespace CYVADEX.UserControls
{
    partial class UCOrderTake
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
		// NOTE: The following procedure is required by the Windows Form Designer
		// It can be modified using the Windows Form Designer.  
		// Do not modify it using the code editor.		
		private void InitializeComponent()
		{
		    this.components = new System.ComponentModel.Container();
		    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCOrderTake));
		    this.lPorch = new System.Windows.Forms.Label();
		    this.label_Flat = new System.Windows.Forms.Label();
		    this.label_AddressTo = new System.Windows.Forms.Label();
		    this.label15 = new System.Windows.Forms.Label();
		    this.label_House = new System.Windows.Forms.Label();
		    this.label2 = new System.Windows.Forms.Label();
		    this.label_HintFrom = new System.Windows.Forms.Label();
		    this.label9 = new System.Windows.Forms.Label();
		    this.label4 = new System.Windows.Forms.Label();
		    this.label_HouseTo = new System.Windows.Forms.Label();
		    this.label_HintTo = new System.Windows.Forms.Label();
		    this.chB_Advance = new System.Windows.Forms.CheckBox();
		    this.label23 = new System.Windows.Forms.Label();
		    this.label19 = new System.Windows.Forms.Label();
		    this.l_IdleTime = new System.Windows.Forms.Label();
		    this.label25 = new System.Windows.Forms.Label();
		    this.label6 = new System.Windows.Forms.Label();
		    this.label14 = new System.Windows.Forms.Label();
		    this.groupBoxLastOrder = new System.Windows.Forms.GroupBox();
		    this.textBox1 = new System.Windows.Forms.TextBox();
		    this.panel_Phone = new System.Windows.Forms.Panel();
		    this.label12 = new System.Windows.Forms.Label();
		    this.label13 = new System.Windows.Forms.Label();
		    this.CB_District = new System.Windows.Forms.ComboBox();
		    this.CB_Stand = new System.Windows.Forms.ComboBox();
		    this.label16 = new System.Windows.Forms.Label();
		    this.label21 = new System.Windows.Forms.Label();
		    this.panel_ClientUseTransferSum = new System.Windows.Forms.Panel();
		    this.label_bonusSumm = new System.Windows.Forms.Label();
		    this.EST_tB_Transfer_Summ = new CYVADEX.ESTControls.EST_TextBox();
		    this.button_transfer_sum_1 = new System.Windows.Forms.Button();
		    this.button_transfer_sum_11 = new System.Windows.Forms.Button();
		    this.button_transfer_sum_5 = new System.Windows.Forms.Button();
		    this.button_transfer_sum_4 = new System.Windows.Forms.Button();
		    this.button_transfer_sum_3 = new System.Windows.Forms.Button();
		    this.button_transfer_sum_2 = new System.Windows.Forms.Button();
		    this.est_tb_ClientBalanceWithOrder = new CYVADEX.ESTControls.EST_TextBox();
		    this.button_transfer_sum_6 = new System.Windows.Forms.Button();
		    this.button_transfer_sum_7 = new System.Windows.Forms.Button();
		    this.button_transfer_sum_8 = new System.Windows.Forms.Button();
		    this.button_transfer_sum_9 = new System.Windows.Forms.Button();
		    this.button_transfer_sum_10 = new System.Windows.Forms.Button();
		    this.button_SendInvite = new System.Windows.Forms.Button();
		    this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
		    this.pictureBox_CoordTo = new System.Windows.Forms.PictureBox();
		    this.pictureBox_CoordFrom = new System.Windows.Forms.PictureBox();
		    this.chB_OnlyWoman = new System.Windows.Forms.CheckBox();
		    this.panel_IdleTime = new System.Windows.Forms.Panel();
		    this.EST_tB_IdleTime = new CYVADEX.ESTControls.EST_TextBox();
		    this.chB_InterCity = new System.Windows.Forms.CheckBox();
		    this.label22 = new System.Windows.Forms.Label();
		    this.label24 = new System.Windows.Forms.Label();
		    this.buttonMoreAddressTo = new System.Windows.Forms.Button();
		    this.panelAddressTo = new System.Windows.Forms.Panel();
		    this.checkBox_InterCityTo = new System.Windows.Forms.CheckBox();
		    this.EST_CB_Street_to = new CYVADEX.ESTControls.BralaFen();
		    this.EST_CB_House_to = new CYVADEX.ESTControls.BralaFen();
		    this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
		    this.checkBox_IsSpam = new System.Windows.Forms.CheckBox();
		    this.checkBox_InterCityFrom = new System.Windows.Forms.CheckBox();
		    this.label3 = new System.Windows.Forms.Label();
		    this.panel_MousePark = new System.Windows.Forms.Panel();
		    this.label5 = new System.Windows.Forms.Label();
		    this.panelMain = new System.Windows.Forms.Panel();
		    this.EST_tb_ContractorCard = new CYVADEX.ESTControls.EST_TextBox();
		    this.label28 = new System.Windows.Forms.Label();
		    this.label27 = new System.Windows.Forms.Label();
		    this.label26 = new System.Windows.Forms.Label();
		    this.label20 = new System.Windows.Forms.Label();
		    this.label18 = new System.Windows.Forms.Label();
		    this.buttonMoreAdditionalService = new System.Windows.Forms.Button();
		    this.EST_TB_AdditionalService = new CYVADEX.ESTControls.EST_TextBox();
		    this.label17 = new System.Windows.Forms.Label();
		    this.EST_CB_CarClass = new CYVADEX.ESTControls.BralaFen();
		    this.label11 = new System.Windows.Forms.Label();
		    this.label10 = new System.Windows.Forms.Label();
		    this.bralaFen_ServiceLevel = new CYVADEX.ESTControls.BralaFen();
		    this.EST_tB_AddressInfo = new CYVADEX.ESTControls.EST_TextBox();
		    this.EST_tB_AdditionalPhone = new CYVADEX.ESTControls.EST_TextBox();
		    this.estTB_TimeHint = new CYVADEX.ESTControls.EST_TextBox();
		    this.EST_tB_Flat = new CYVADEX.ESTControls.EST_TextBox();
		    this.EST_CB_Street = new CYVADEX.ESTControls.BralaFen();
		    this.EST_tB_Porch = new CYVADEX.ESTControls.EST_TextBox();
		    this.est_AdvanceTime = new CYVADEX.ESTControls.EST_MaskedDatePicker();
		    this.EST_CB_House = new CYVADEX.ESTControls.BralaFen();
		    this.EST_CB_CarKind = new CYVADEX.ESTControls.BralaFen();
		    this.label1 = new System.Windows.Forms.Label();
		    this.EST_CB_Service = new CYVADEX.ESTControls.BralaFen();
		    this.EST_tB_Info = new CYVADEX.ESTControls.EST_TextBox();
		    this.panelOrderList = new System.Windows.Forms.Panel();
		    this.panelPhoneName = new System.Windows.Forms.Panel();
		    this.comboBoxEx_PhoneName = new CYVADEX.ESTControls.BralaFenEx();
		    this.EST_tB_PhoneNameMiddleName = new CYVADEX.ESTControls.EST_TextBox();
		    this.EST_tB_PhoneNameLastName = new CYVADEX.ESTControls.EST_TextBox();
		    this.EST_tB_PhoneNameFirstName = new CYVADEX.ESTControls.EST_TextBox();
		    this.label7 = new System.Windows.Forms.Label();
		    this.label8 = new System.Windows.Forms.Label();
		    this.groupBoxLastOrder.SuspendLayout();
		    this.panel_ClientUseTransferSum.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.pictureBox_CoordTo)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(this.pictureBox_CoordFrom)).BeginInit();
		    this.panel_IdleTime.SuspendLayout();
		    this.panelAddressTo.SuspendLayout();
		    this.groupPanel1.SuspendLayout();
		    this.panelMain.SuspendLayout();
		    this.panelPhoneName.SuspendLayout();
		    this.SuspendLayout();
		    // 
		    // lPorch
		    // 
		    resources.ApplyResources(this.lPorch, "lPorch");
		    this.lPorch.BackColor = System.Drawing.Color.Transparent;
		    this.lPorch.Name = "lPorch";
		    this.toolTip1.SetToolTip(this.lPorch, resources.GetString("lPorch.ToolTip"));
		    // 
		    // label_Flat
		    // 
		    resources.ApplyResources(this.label_Flat, "label_Flat");
		    this.label_Flat.BackColor = System.Drawing.Color.Transparent;
		    this.label_Flat.Name = "label_Flat";
		    this.toolTip1.SetToolTip(this.label_Flat, resources.GetString("label_Flat.ToolTip"));
		    // 
		    // label_AddressTo
		    // 
		    resources.ApplyResources(this.label_AddressTo, "label_AddressTo");
		    this.label_AddressTo.BackColor = System.Drawing.Color.Transparent;
		    this.label_AddressTo.Name = "label_AddressTo";
		    this.toolTip1.SetToolTip(this.label_AddressTo, resources.GetString("label_AddressTo.ToolTip"));
		    // 
		    // label15
		    // 
		    resources.ApplyResources(this.label15, "label15");
		    this.label15.BackColor = System.Drawing.Color.Transparent;
		    this.label15.Name = "label15";
		    this.toolTip1.SetToolTip(this.label15, resources.GetString("label15.ToolTip"));
		    // 
		    // label_House
		    // 
		    resources.ApplyResources(this.label_House, "label_House");
		    this.label_House.BackColor = System.Drawing.Color.Transparent;
		    this.label_House.Name = "label_House";
		    this.toolTip1.SetToolTip(this.label_House, resources.GetString("label_House.ToolTip"));
		    // 
		    // label2
		    // 
		    resources.ApplyResources(this.label2, "label2");
		    this.label2.BackColor = System.Drawing.Color.Transparent;
		    this.label2.Name = "label2";
		    this.toolTip1.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
		    // 
		    // label_HintFrom
		    // 
		    resources.ApplyResources(this.label_HintFrom, "label_HintFrom");
		    this.label_HintFrom.BackColor = System.Drawing.Color.Transparent;
		    this.label_HintFrom.ForeColor = System.Drawing.Color.DarkRed;
		    this.label_HintFrom.Name = "label_HintFrom";
		    this.toolTip1.SetToolTip(this.label_HintFrom, resources.GetString("label_HintFrom.ToolTip"));
		    // 
		    // label9
		    // 
		    resources.ApplyResources(this.label9, "label9");
		    this.label9.BackColor = System.Drawing.Color.Transparent;
		    this.label9.ForeColor = System.Drawing.Color.RoyalBlue;
		    this.label9.Name = "label9";
		    this.toolTip1.SetToolTip(this.label9, resources.GetString("label9.ToolTip"));
		    // 
		    // label4
		    // 
		    resources.ApplyResources(this.label4, "label4");
		    this.label4.BackColor = System.Drawing.Color.Transparent;
		    this.label4.ForeColor = System.Drawing.Color.RoyalBlue;
		    this.label4.Name = "label4";
		    this.toolTip1.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
		    // 
		    // label_HouseTo
		    // 
		    resources.ApplyResources(this.label_HouseTo, "label_HouseTo");
		    this.label_HouseTo.BackColor = System.Drawing.Color.Transparent;
		    this.label_HouseTo.Name = "label_HouseTo";
		    this.toolTip1.SetToolTip(this.label_HouseTo, resources.GetString("label_HouseTo.ToolTip"));
		    // 
		    // label_HintTo
		    // 
		    resources.ApplyResources(this.label_HintTo, "label_HintTo");
		    this.label_HintTo.BackColor = System.Drawing.Color.Transparent;
		    this.label_HintTo.ForeColor = System.Drawing.Color.DarkRed;
		    this.label_HintTo.Name = "label_HintTo";
		    this.toolTip1.SetToolTip(this.label_HintTo, resources.GetString("label_HintTo.ToolTip"));
		    // 
		    // chB_Advance
		    // 
		    resources.ApplyResources(this.chB_Advance, "chB_Advance");
		    this.chB_Advance.BackColor = System.Drawing.Color.Transparent;
		    this.chB_Advance.Name = "chB_Advance";
		    this.chB_Advance.TabStop = false;
		    this.toolTip1.SetToolTip(this.chB_Advance, resources.GetString("chB_Advance.ToolTip"));
		    this.chB_Advance.UseVisualStyleBackColor = false;
		    this.chB_Advance.CheckedChanged += new System.EventHandler(this.chB_Advance_CheckedChanged);
		    // 
		    // label23
		    // 
		    resources.ApplyResources(this.label23, "label23");
		    this.label23.BackColor = System.Drawing.Color.Transparent;
		    this.label23.ForeColor = System.Drawing.Color.RoyalBlue;
		    this.label23.Name = "label23";
		    this.toolTip1.SetToolTip(this.label23, resources.GetString("label23.ToolTip"));
		    // 
		    // label19
		    // 
		    resources.ApplyResources(this.label19, "label19");
		    this.label19.BackColor = System.Drawing.Color.Transparent;
		    this.label19.Name = "label19";
		    this.toolTip1.SetToolTip(this.label19, resources.GetString("label19.ToolTip"));
		    // 
		    // l_IdleTime
		    // 
		    resources.ApplyResources(this.l_IdleTime, "l_IdleTime");
		    this.l_IdleTime.BackColor = System.Drawing.Color.Transparent;
		    this.l_IdleTime.Name = "l_IdleTime";
		    this.toolTip1.SetToolTip(this.l_IdleTime, resources.GetString("l_IdleTime.ToolTip"));
		    // 
		    // label25
		    // 
		    resources.ApplyResources(this.label25, "label25");
		    this.label25.BackColor = System.Drawing.Color.Transparent;
		    this.label25.Name = "label25";
		    this.toolTip1.SetToolTip(this.label25, resources.GetString("label25.ToolTip"));
		    // 
		    // label6
		    // 
		    resources.ApplyResources(this.label6, "label6");
		    this.label6.BackColor = System.Drawing.Color.Transparent;
		    this.label6.Name = "label6";
		    this.toolTip1.SetToolTip(this.label6, resources.GetString("label6.ToolTip"));
		    // 
		    // label14
		    // 
		    resources.ApplyResources(this.label14, "label14");
		    this.label14.BackColor = System.Drawing.Color.Transparent;
		    this.label14.ForeColor = System.Drawing.Color.RoyalBlue;
		    this.label14.Name = "label14";
		    this.toolTip1.SetToolTip(this.label14, resources.GetString("label14.ToolTip"));
		    // 
		    // groupBoxLastOrder
		    // 
		    resources.ApplyResources(this.groupBoxLastOrder, "groupBoxLastOrder");
		    this.groupBoxLastOrder.Controls.Add(this.textBox1);
		    this.groupBoxLastOrder.Name = "groupBoxLastOrder";
		    this.groupBoxLastOrder.TabStop = false;
		    this.toolTip1.SetToolTip(this.groupBoxLastOrder, resources.GetString("groupBoxLastOrder.ToolTip"));
		    // 
		    // textBox1
		    // 
		    resources.ApplyResources(this.textBox1, "textBox1");
		    this.textBox1.Name = "textBox1";
		    this.textBox1.ReadOnly = true;
		    this.textBox1.TabStop = false;
		    this.toolTip1.SetToolTip(this.textBox1, resources.GetString("textBox1.ToolTip"));
		    // 
		    // panel_Phone
		    // 
		    resources.ApplyResources(this.panel_Phone, "panel_Phone");
		    this.panel_Phone.Name = "panel_Phone";
		    this.toolTip1.SetToolTip(this.panel_Phone, resources.GetString("panel_Phone.ToolTip"));
		    // 
		    // label12
		    // 
		    resources.ApplyResources(this.label12, "label12");
		    this.label12.BackColor = System.Drawing.Color.Transparent;
		    this.label12.Name = "label12";
		    this.toolTip1.SetToolTip(this.label12, resources.GetString("label12.ToolTip"));
		    // 
		    // label13
		    // 
		    resources.ApplyResources(this.label13, "label13");
		    this.label13.BackColor = System.Drawing.Color.Transparent;
		    this.label13.Name = "label13";
		    this.toolTip1.SetToolTip(this.label13, resources.GetString("label13.ToolTip"));
		    // 
		    // CB_District
		    // 
		    resources.ApplyResources(this.CB_District, "CB_District");
		    this.CB_District.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
		    this.CB_District.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
		    this.CB_District.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    this.CB_District.Name = "CB_District";
		    this.toolTip1.SetToolTip(this.CB_District, resources.GetString("CB_District.ToolTip"));
		    // 
		    // CB_Stand
		    // 
		    resources.ApplyResources(this.CB_Stand, "CB_Stand");
		    this.CB_Stand.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
		    this.CB_Stand.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
		    this.CB_Stand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    this.CB_Stand.Name = "CB_Stand";
		    this.toolTip1.SetToolTip(this.CB_Stand, resources.GetString("CB_Stand.ToolTip"));
		    // 
		    // label16
		    // 
		    resources.ApplyResources(this.label16, "label16");
		    this.label16.BackColor = System.Drawing.Color.Transparent;
		    this.label16.Name = "label16";
		    this.toolTip1.SetToolTip(this.label16, resources.GetString("label16.ToolTip"));
		    // 
		    // label21
		    // 
		    resources.ApplyResources(this.label21, "label21");
		    this.label21.BackColor = System.Drawing.Color.Transparent;
		    this.label21.ForeColor = System.Drawing.Color.RoyalBlue;
		    this.label21.Name = "label21";
		    this.toolTip1.SetToolTip(this.label21, resources.GetString("label21.ToolTip"));
		    // 
		    // panel_ClientUseTransferSum
		    // 
		    resources.ApplyResources(this.panel_ClientUseTransferSum, "panel_ClientUseTransferSum");
		    this.panel_ClientUseTransferSum.Controls.Add(this.label_bonusSumm);
		    this.panel_ClientUseTransferSum.Controls.Add(this.EST_tB_Transfer_Summ);
		    this.panel_ClientUseTransferSum.Controls.Add(this.button_transfer_sum_1);
		    this.panel_ClientUseTransferSum.Controls.Add(this.button_transfer_sum_11);
		    this.panel_ClientUseTransferSum.Controls.Add(this.button_transfer_sum_5);
		    this.panel_ClientUseTransferSum.Controls.Add(this.button_transfer_sum_4);
		    this.panel_ClientUseTransferSum.Controls.Add(this.button_transfer_sum_3);
		    this.panel_ClientUseTransferSum.Controls.Add(this.button_transfer_sum_2);
		    this.panel_ClientUseTransferSum.Controls.Add(this.label21);
		    this.panel_ClientUseTransferSum.Controls.Add(this.label16);
		    this.panel_ClientUseTransferSum.Controls.Add(this.est_tb_ClientBalanceWithOrder);
		    this.panel_ClientUseTransferSum.Controls.Add(this.button_transfer_sum_6);
		    this.panel_ClientUseTransferSum.Controls.Add(this.button_transfer_sum_7);
		    this.panel_ClientUseTransferSum.Controls.Add(this.button_transfer_sum_8);
		    this.panel_ClientUseTransferSum.Controls.Add(this.button_transfer_sum_9);
		    this.panel_ClientUseTransferSum.Controls.Add(this.button_transfer_sum_10);
		    this.panel_ClientUseTransferSum.Name = "panel_ClientUseTransferSum";
		    this.toolTip1.SetToolTip(this.panel_ClientUseTransferSum, resources.GetString("panel_ClientUseTransferSum.ToolTip"));
		    // 
		    // label_bonusSumm
		    // 
		    resources.ApplyResources(this.label_bonusSumm, "label_bonusSumm");
		    this.label_bonusSumm.BackColor = System.Drawing.Color.Transparent;
		    this.label_bonusSumm.Name = "label_bonusSumm";
		    this.toolTip1.SetToolTip(this.label_bonusSumm, resources.GetString("label_bonusSumm.ToolTip"));
		    // 
		    // EST_tB_Transfer_Summ
		    // 
		    resources.ApplyResources(this.EST_tB_Transfer_Summ, "EST_tB_Transfer_Summ");
		    this.EST_tB_Transfer_Summ.BackColor = System.Drawing.SystemColors.Window;
		    this.EST_tB_Transfer_Summ.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
		    this.EST_tB_Transfer_Summ.Name = "EST_tB_Transfer_Summ";
		    this.EST_tB_Transfer_Summ.PhList = null;
		    this.EST_tB_Transfer_Summ.PhListCurrent = null;
		    this.EST_tB_Transfer_Summ.RxList = null;
		    this.EST_tB_Transfer_Summ.TabStop = false;
		    this.EST_tB_Transfer_Summ.TextOrigin = "";
		    this.toolTip1.SetToolTip(this.EST_tB_Transfer_Summ, resources.GetString("EST_tB_Transfer_Summ.ToolTip"));
		    this.EST_tB_Transfer_Summ.TextChanged += new System.EventHandler(this.EST_tB_Transfer_Summ_TextChanged);
            this.EST_tB_Transfer_Summ.Enter += new System.EventHandler(this.EST_tB_Transfer_Summ_Enter);
            this.EST_tB_Transfer_Summ.Leave += new System.EventHandler(this.EST_tB_Transfer_Summ_Leave);
		    // 
		    // button_transfer_sum_1
		    // 
		    resources.ApplyResources(this.button_transfer_sum_1, "button_transfer_sum_1");
		    this.button_transfer_sum_1.BackColor = System.Drawing.Color.Transparent;
		    this.button_transfer_sum_1.Cursor = System.Windows.Forms.Cursors.Hand;
		    this.button_transfer_sum_1.FlatAppearance.BorderSize = 0;
		    this.button_transfer_sum_1.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.Control;
		    this.button_transfer_sum_1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
		    this.button_transfer_sum_1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
		    this.button_transfer_sum_1.Name = "button_transfer_sum_1";
		    this.toolTip1.SetToolTip(this.button_transfer_sum_1, resources.GetString("button_transfer_sum_1.ToolTip"));
		    this.button_transfer_sum_1.UseVisualStyleBackColor = false;
		    // 
		    // button_transfer_sum_11
		    // 
		    resources.ApplyResources(this.button_transfer_sum_11, "button_transfer_sum_11");
		    this.button_transfer_sum_11.BackColor = System.Drawing.Color.Transparent;
		    this.button_transfer_sum_11.Cursor = System.Windows.Forms.Cursors.Hand;
		    this.button_transfer_sum_11.FlatAppearance.BorderSize = 0;
		    this.button_transfer_sum_11.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
		    this.button_transfer_sum_11.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
		    this.button_transfer_sum_11.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
		    this.button_transfer_sum_11.Name = "button_transfer_sum_11";
		    this.toolTip1.SetToolTip(this.button_transfer_sum_11, resources.GetString("button_transfer_sum_11.ToolTip"));
		    this.button_transfer_sum_11.UseVisualStyleBackColor = false;
		    // 
		    // button_transfer_sum_5
		    // 
		    resources.ApplyResources(this.button_transfer_sum_5, "button_transfer_sum_5");
		    this.button_transfer_sum_5.BackColor = System.Drawing.Color.Transparent;
		    this.button_transfer_sum_5.Cursor = System.Windows.Forms.Cursors.Hand;
		    this.button_transfer_sum_5.FlatAppearance.BorderSize = 0;
		    this.button_transfer_sum_5.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
		    this.button_transfer_sum_5.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
		    this.button_transfer_sum_5.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
		    this.button_transfer_sum_5.Name = "button_transfer_sum_5";
		    this.toolTip1.SetToolTip(this.button_transfer_sum_5, resources.GetString("button_transfer_sum_5.ToolTip"));
		    this.button_transfer_sum_5.UseVisualStyleBackColor = false;
		    // 
		    // button_transfer_sum_4
		    // 
		    resources.ApplyResources(this.button_transfer_sum_4, "button_transfer_sum_4");
		    this.button_transfer_sum_4.BackColor = System.Drawing.Color.Transparent;
		    this.button_transfer_sum_4.Cursor = System.Windows.Forms.Cursors.Hand;
		    this.button_transfer_sum_4.FlatAppearance.BorderSize = 0;
		    this.button_transfer_sum_4.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
		    this.button_transfer_sum_4.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
		    this.button_transfer_sum_4.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
		    this.button_transfer_sum_4.Name = "button_transfer_sum_4";
		    this.toolTip1.SetToolTip(this.button_transfer_sum_4, resources.GetString("button_transfer_sum_4.ToolTip"));
		    this.button_transfer_sum_4.UseVisualStyleBackColor = false;
		    // 
		    // button_transfer_sum_3
		    // 
		    resources.ApplyResources(this.button_transfer_sum_3, "button_transfer_sum_3");
		    this.button_transfer_sum_3.BackColor = System.Drawing.Color.Transparent;
		    this.button_transfer_sum_3.Cursor = System.Windows.Forms.Cursors.Hand;
		    this.button_transfer_sum_3.FlatAppearance.BorderSize = 0;
		    this.button_transfer_sum_3.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
		    this.button_transfer_sum_3.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
		    this.button_transfer_sum_3.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
		    this.button_transfer_sum_3.Name = "button_transfer_sum_3";
		    this.toolTip1.SetToolTip(this.button_transfer_sum_3, resources.GetString("button_transfer_sum_3.ToolTip"));
		    this.button_transfer_sum_3.UseVisualStyleBackColor = false;
		    // 
		    // button_transfer_sum_2
		    // 
		    resources.ApplyResources(this.button_transfer_sum_2, "button_transfer_sum_2");
		    this.button_transfer_sum_2.BackColor = System.Drawing.Color.Transparent;
		    this.button_transfer_sum_2.Cursor = System.Windows.Forms.Cursors.Hand;
		    this.button_transfer_sum_2.FlatAppearance.BorderSize = 0;
		    this.button_transfer_sum_2.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
		    this.button_transfer_sum_2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
		    this.button_transfer_sum_2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
		    this.button_transfer_sum_2.Name = "button_transfer_sum_2";
		    this.toolTip1.SetToolTip(this.button_transfer_sum_2, resources.GetString("button_transfer_sum_2.ToolTip"));
		    this.button_transfer_sum_2.UseVisualStyleBackColor = false;
		    // 
		    // est_tb_ClientBalanceWithOrder
		    // 
		    resources.ApplyResources(this.est_tb_ClientBalanceWithOrder, "est_tb_ClientBalanceWithOrder");
		    this.est_tb_ClientBalanceWithOrder.BackColor = System.Drawing.SystemColors.Window;
		    this.est_tb_ClientBalanceWithOrder.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
		    this.est_tb_ClientBalanceWithOrder.Name = "est_tb_ClientBalanceWithOrder";
		    this.est_tb_ClientBalanceWithOrder.PhList = null;
		    this.est_tb_ClientBalanceWithOrder.PhListCurrent = null;
		    this.est_tb_ClientBalanceWithOrder.RxList = null;
		    this.est_tb_ClientBalanceWithOrder.TabStop = false;
		    this.est_tb_ClientBalanceWithOrder.TextOrigin = "";
		    this.toolTip1.SetToolTip(this.est_tb_ClientBalanceWithOrder, resources.GetString("est_tb_ClientBalanceWithOrder.ToolTip"));
		    // 
		    // button_transfer_sum_6
		    // 
		    resources.ApplyResources(this.button_transfer_sum_6, "button_transfer_sum_6");
		    this.button_transfer_sum_6.BackColor = System.Drawing.Color.Transparent;
		    this.button_transfer_sum_6.Cursor = System.Windows.Forms.Cursors.Hand;
		    this.button_transfer_sum_6.FlatAppearance.BorderSize = 0;
		    this.button_transfer_sum_6.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
		    this.button_transfer_sum_6.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
		    this.button_transfer_sum_6.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
		    this.button_transfer_sum_6.Name = "button_transfer_sum_6";
		    this.toolTip1.SetToolTip(this.button_transfer_sum_6, resources.GetString("button_transfer_sum_6.ToolTip"));
		    this.button_transfer_sum_6.UseVisualStyleBackColor = false;
		    // 
		    // button_transfer_sum_7
		    // 
		    resources.ApplyResources(this.button_transfer_sum_7, "button_transfer_sum_7");
		    this.button_transfer_sum_7.BackColor = System.Drawing.Color.Transparent;
		    this.button_transfer_sum_7.Cursor = System.Windows.Forms.Cursors.Hand;
		    this.button_transfer_sum_7.FlatAppearance.BorderSize = 0;
		    this.button_transfer_sum_7.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
		    this.button_transfer_sum_7.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
		    this.button_transfer_sum_7.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
		    this.button_transfer_sum_7.Name = "button_transfer_sum_7";
		    this.toolTip1.SetToolTip(this.button_transfer_sum_7, resources.GetString("button_transfer_sum_7.ToolTip"));
		    this.button_transfer_sum_7.UseVisualStyleBackColor = false;
		    // 
		    // button_transfer_sum_8
		    // 
		    resources.ApplyResources(this.button_transfer_sum_8, "button_transfer_sum_8");
		    this.button_transfer_sum_8.BackColor = System.Drawing.Color.Transparent;
		    this.button_transfer_sum_8.Cursor = System.Windows.Forms.Cursors.Hand;
		    this.button_transfer_sum_8.FlatAppearance.BorderSize = 0;
		    this.button_transfer_sum_8.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
		    this.button_transfer_sum_8.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
		    this.button_transfer_sum_8.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
		    this.button_transfer_sum_8.Name = "button_transfer_sum_8";
		    this.toolTip1.SetToolTip(this.button_transfer_sum_8, resources.GetString("button_transfer_sum_8.ToolTip"));
		    this.button_transfer_sum_8.UseVisualStyleBackColor = false;
		    // 
		    // button_transfer_sum_9
		    // 
		    resources.ApplyResources(this.button_transfer_sum_9, "button_transfer_sum_9");
		    this.button_transfer_sum_9.BackColor = System.Drawing.Color.Transparent;
		    this.button_transfer_sum_9.Cursor = System.Windows.Forms.Cursors.Hand;
		    this.button_transfer_sum_9.FlatAppearance.BorderSize = 0;
		    this.button_transfer_sum_9.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
		    this.button_transfer_sum_9.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
		    this.button_transfer_sum_9.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
		    this.button_transfer_sum_9.Name = "button_transfer_sum_9";
		    this.toolTip1.SetToolTip(this.button_transfer_sum_9, resources.GetString("button_transfer_sum_9.ToolTip"));
		    this.button_transfer_sum_9.UseVisualStyleBackColor = false;
		    // 
		    // button_transfer_sum_10
		    // 
		    resources.ApplyResources(this.button_transfer_sum_10, "button_transfer_sum_10");
		    this.button_transfer_sum_10.BackColor = System.Drawing.Color.Transparent;
		    this.button_transfer_sum_10.Cursor = System.Windows.Forms.Cursors.Hand;
		    this.button_transfer_sum_10.FlatAppearance.BorderSize = 0;
		    this.button_transfer_sum_10.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
		    this.button_transfer_sum_10.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
		    this.button_transfer_sum_10.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
		    this.button_transfer_sum_10.Name = "button_transfer_sum_10";
		    this.toolTip1.SetToolTip(this.button_transfer_sum_10, resources.GetString("button_transfer_sum_10.ToolTip"));
		    this.button_transfer_sum_10.UseVisualStyleBackColor = false;
		    // 
		    // button_SendInvite
		    // 
		    resources.ApplyResources(this.button_SendInvite, "button_SendInvite");
		    this.button_SendInvite.Image = global::CYVADEX.Properties.Resources.SendInvite;
		    this.button_SendInvite.Name = "button_SendInvite";
		    this.button_SendInvite.TabStop = false;
		    this.toolTip1.SetToolTip(this.button_SendInvite, resources.GetString("button_SendInvite.ToolTip"));
		    this.button_SendInvite.UseVisualStyleBackColor = true;
		    this.button_SendInvite.Click += new System.EventHandler(this.button_SendInvite_Click);
		    // 
		    // toolTip1
		    // 
		    this.toolTip1.AutomaticDelay = 50;
		    this.toolTip1.AutoPopDelay = 5000;
		    this.toolTip1.InitialDelay = 50;
		    this.toolTip1.ReshowDelay = 10;
		    this.toolTip1.ShowAlways = true;
		    this.toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
		    // 
		    // pictureBox_CoordTo
		    // 
		    resources.ApplyResources(this.pictureBox_CoordTo, "pictureBox_CoordTo");
		    this.pictureBox_CoordTo.Name = "pictureBox_CoordTo";
		    this.pictureBox_CoordTo.TabStop = false;
		    this.toolTip1.SetToolTip(this.pictureBox_CoordTo, resources.GetString("pictureBox_CoordTo.ToolTip"));
		    // 
		    // pictureBox_CoordFrom
		    // 
		    resources.ApplyResources(this.pictureBox_CoordFrom, "pictureBox_CoordFrom");
		    this.pictureBox_CoordFrom.Name = "pictureBox_CoordFrom";
		    this.pictureBox_CoordFrom.TabStop = false;
		    this.toolTip1.SetToolTip(this.pictureBox_CoordFrom, resources.GetString("pictureBox_CoordFrom.ToolTip"));
		    // 
		    // chB_OnlyWoman
		    // 
		    resources.ApplyResources(this.chB_OnlyWoman, "chB_OnlyWoman");
		    this.chB_OnlyWoman.BackColor = System.Drawing.Color.Transparent;
		    this.chB_OnlyWoman.Name = "chB_OnlyWoman";
		    this.chB_OnlyWoman.TabStop = false;
		    this.toolTip1.SetToolTip(this.chB_OnlyWoman, resources.GetString("chB_OnlyWoman.ToolTip"));
		    this.chB_OnlyWoman.UseVisualStyleBackColor = false;
		    // 
		    // panel_IdleTime
		    // 
		    resources.ApplyResources(this.panel_IdleTime, "panel_IdleTime");
		    this.panel_IdleTime.Controls.Add(this.label25);
		    this.panel_IdleTime.Controls.Add(this.EST_tB_IdleTime);
		    this.panel_IdleTime.Name = "panel_IdleTime";
		    this.toolTip1.SetToolTip(this.panel_IdleTime, resources.GetString("panel_IdleTime.ToolTip"));
		    // 
		    // EST_tB_IdleTime
		    // 
		    resources.ApplyResources(this.EST_tB_IdleTime, "EST_tB_IdleTime");
		    this.EST_tB_IdleTime.BackColor = System.Drawing.SystemColors.Window;
		    this.EST_tB_IdleTime.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
		    this.EST_tB_IdleTime.Name = "EST_tB_IdleTime";
		    this.EST_tB_IdleTime.PhList = null;
		    this.EST_tB_IdleTime.PhListCurrent = null;
		    this.EST_tB_IdleTime.RxList = null;
		    this.EST_tB_IdleTime.TabStop = false;
		    this.EST_tB_IdleTime.TextOrigin = "";
		    this.toolTip1.SetToolTip(this.EST_tB_IdleTime, resources.GetString("EST_tB_IdleTime.ToolTip"));
		    // 
		    // chB_InterCity
		    // 
		    resources.ApplyResources(this.chB_InterCity, "chB_InterCity");
		    this.chB_InterCity.BackColor = System.Drawing.Color.Transparent;
		    this.chB_InterCity.Name = "chB_InterCity";
		    this.chB_InterCity.TabStop = false;
		    this.toolTip1.SetToolTip(this.chB_InterCity, resources.GetString("chB_InterCity.ToolTip"));
		    this.chB_InterCity.UseVisualStyleBackColor = false;
		    // 
		    // label22
		    // 
		    resources.ApplyResources(this.label22, "label22");
		    this.label22.BackColor = System.Drawing.Color.Transparent;
		    this.label22.Name = "label22";
		    this.toolTip1.SetToolTip(this.label22, resources.GetString("label22.ToolTip"));
		    // 
		    // label24
		    // 
		    resources.ApplyResources(this.label24, "label24");
		    this.label24.BackColor = System.Drawing.Color.Transparent;
		    this.label24.ForeColor = System.Drawing.Color.RoyalBlue;
		    this.label24.Name = "label24";
		    this.toolTip1.SetToolTip(this.label24, resources.GetString("label24.ToolTip"));
		    // 
		    // buttonMoreAddressTo
		    // 
		    resources.ApplyResources(this.buttonMoreAddressTo, "buttonMoreAddressTo");
		    this.buttonMoreAddressTo.Name = "buttonMoreAddressTo";
		    this.buttonMoreAddressTo.TabStop = false;
		    this.toolTip1.SetToolTip(this.buttonMoreAddressTo, resources.GetString("buttonMoreAddressTo.ToolTip"));
		    this.buttonMoreAddressTo.UseVisualStyleBackColor = true;
		    this.buttonMoreAddressTo.Click += new System.EventHandler(this.buttonMoreAddressTo_Click);
		    // 
		    // panelAddressTo
		    // 
		    resources.ApplyResources(this.panelAddressTo, "panelAddressTo");
		    this.panelAddressTo.Controls.Add(this.checkBox_InterCityTo);
		    this.panelAddressTo.Controls.Add(this.pictureBox_CoordTo);
		    this.panelAddressTo.Controls.Add(this.label_AddressTo);
		    this.panelAddressTo.Controls.Add(this.buttonMoreAddressTo);
		    this.panelAddressTo.Controls.Add(this.label_HintTo);
		    this.panelAddressTo.Controls.Add(this.label_HouseTo);
		    this.panelAddressTo.Controls.Add(this.EST_CB_Street_to);
		    this.panelAddressTo.Controls.Add(this.EST_CB_House_to);
		    this.panelAddressTo.Name = "panelAddressTo";
		    this.toolTip1.SetToolTip(this.panelAddressTo, resources.GetString("panelAddressTo.ToolTip"));
		    // 
		    // checkBox_InterCityTo
		    // 
		    resources.ApplyResources(this.checkBox_InterCityTo, "checkBox_InterCityTo");
		    this.checkBox_InterCityTo.BackColor = System.Drawing.Color.Transparent;
		    this.checkBox_InterCityTo.Name = "checkBox_InterCityTo";
		    this.checkBox_InterCityTo.TabStop = false;
		    this.toolTip1.SetToolTip(this.checkBox_InterCityTo, resources.GetString("checkBox_InterCityTo.ToolTip"));
		    this.checkBox_InterCityTo.UseVisualStyleBackColor = false;
		    // 
		    // EST_CB_Street_to
		    // 
		    resources.ApplyResources(this.EST_CB_Street_to, "EST_CB_Street_to");
		    this.EST_CB_Street_to.AutoShow = true;
		    this.EST_CB_Street_to.AutoTrimStart = true;
		    this.EST_CB_Street_to.BackColor = System.Drawing.SystemColors.Control;
		    this.EST_CB_Street_to.DataSource = null;
		    this.EST_CB_Street_to.DroppedDown = false;
		    this.EST_CB_Street_to.Filter = "";
		    this.EST_CB_Street_to.IsCompleted = true;
		    this.EST_CB_Street_to.MaxTextLength = 100;
		    this.EST_CB_Street_to.Name = "EST_CB_Street_to";
		    this.EST_CB_Street_to.SelectedIndex = -1;
		    this.toolTip1.SetToolTip(this.EST_CB_Street_to, resources.GetString("EST_CB_Street_to.ToolTip"));
		    this.EST_CB_Street_to.Load += new System.EventHandler(this.EST_CB_Street_to_Load);
		    // 
		    // EST_CB_House_to
		    // 
		    resources.ApplyResources(this.EST_CB_House_to, "EST_CB_House_to");
		    this.EST_CB_House_to.AutoShow = true;
		    this.EST_CB_House_to.BackColor = System.Drawing.SystemColors.Control;
		    this.EST_CB_House_to.DataSource = null;
		    this.EST_CB_House_to.DroppedDown = false;
		    this.EST_CB_House_to.Filter = "";
		    this.EST_CB_House_to.IsCompleted = true;
		    this.EST_CB_House_to.MaxTextLength = 20;
		    this.EST_CB_House_to.Name = "EST_CB_House_to";
		    this.EST_CB_House_to.SelectedIndex = -1;
		    this.toolTip1.SetToolTip(this.EST_CB_House_to, resources.GetString("EST_CB_House_to.ToolTip"));
		    // 
		    // groupPanel1
		    // 
		    resources.ApplyResources(this.groupPanel1, "groupPanel1");
		    this.groupPanel1.BackColor = System.Drawing.Color.Transparent;
		    // 
		    // 
		    // 
		    this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
		    this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
		    this.groupPanel1.Controls.Add(this.label_Flat);
		    this.groupPanel1.Name = "groupPanel1";
		    // 
		    // 
		    // 
		    this.groupPanel1.Style.BackColor = System.Drawing.Color.Transparent;
		    this.groupPanel1.Style.BackColor2 = System.Drawing.Color.Transparent;
		    this.groupPanel1.Style.BackColorGradientAngle = 90;
		    this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
		    this.groupPanel1.Style.BorderBottomWidth = 2;
		    this.groupPanel1.Style.BorderColor = System.Drawing.Color.RoyalBlue;
		    this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
		    this.groupPanel1.Style.BorderLeftWidth = 2;
		    this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
		    this.groupPanel1.Style.BorderRightWidth = 2;
		    this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
		    this.groupPanel1.Style.BorderTopWidth = 2;
		    this.groupPanel1.Style.Class = "";
		    this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
		    this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
		    this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
		    this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
		    // 
		    // 
		    // 
		    this.groupPanel1.StyleMouseDown.Class = "";
		    // 
		    // 
		    // 
		    this.groupPanel1.StyleMouseOver.Class = "";
		    this.toolTip1.SetToolTip(this.groupPanel1, resources.GetString("groupPanel1.ToolTip"));
		    // 
		    // checkBox_IsSpam
		    // 
		    resources.ApplyResources(this.checkBox_IsSpam, "checkBox_IsSpam");
		    this.checkBox_IsSpam.BackColor = System.Drawing.Color.Transparent;
		    this.checkBox_IsSpam.ForeColor = System.Drawing.Color.Red;
		    this.checkBox_IsSpam.Name = "checkBox_IsSpam";
		    this.checkBox_IsSpam.TabStop = false;
		    this.toolTip1.SetToolTip(this.checkBox_IsSpam, resources.GetString("checkBox_IsSpam.ToolTip"));
		    this.checkBox_IsSpam.UseVisualStyleBackColor = false;
		    // 
		    // checkBox_InterCityFrom
		    // 
		    resources.ApplyResources(this.checkBox_InterCityFrom, "checkBox_InterCityFrom");
		    this.checkBox_InterCityFrom.BackColor = System.Drawing.Color.Transparent;
		    this.checkBox_InterCityFrom.Name = "checkBox_InterCityFrom";
		    this.checkBox_InterCityFrom.TabStop = false;
		    this.toolTip1.SetToolTip(this.checkBox_InterCityFrom, resources.GetString("checkBox_InterCityFrom.ToolTip"));
		    this.checkBox_InterCityFrom.UseVisualStyleBackColor = false;
		    // 
		    // label3
		    // 
		    resources.ApplyResources(this.label3, "label3");
		    this.label3.BackColor = System.Drawing.Color.Transparent;
		    this.label3.ForeColor = System.Drawing.Color.DarkRed;
		    this.label3.Name = "label3";
		    this.toolTip1.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
		    // 
		    // panel_MousePark
		    // 
		    resources.ApplyResources(this.panel_MousePark, "panel_MousePark");
		    this.panel_MousePark.BackColor = System.Drawing.Color.GhostWhite;
		    this.panel_MousePark.Name = "panel_MousePark";
		    this.toolTip1.SetToolTip(this.panel_MousePark, resources.GetString("panel_MousePark.ToolTip"));
		    // 
		    // label5
		    // 
		    resources.ApplyResources(this.label5, "label5");
		    this.label5.BackColor = System.Drawing.Color.Transparent;
		    this.label5.ForeColor = System.Drawing.Color.DarkRed;
		    this.label5.Name = "label5";
		    this.toolTip1.SetToolTip(this.label5, resources.GetString("label5.ToolTip"));
		    // 
		    // panelMain
		    // 
		    resources.ApplyResources(this.panelMain, "panelMain");
		    this.panelMain.Controls.Add(this.button_SendInvite);
		    this.panelMain.Controls.Add(this.EST_tb_ContractorCard);
		    this.panelMain.Controls.Add(this.label28);
		    this.panelMain.Controls.Add(this.label27);
		    this.panelMain.Controls.Add(this.label26);
		    this.panelMain.Controls.Add(this.label20);
		    this.panelMain.Controls.Add(this.label18);
		    this.panelMain.Controls.Add(this.buttonMoreAdditionalService);
		    this.panelMain.Controls.Add(this.EST_TB_AdditionalService);
		    this.panelMain.Controls.Add(this.label17);
		    this.panelMain.Controls.Add(this.EST_CB_CarClass);
		    this.panelMain.Controls.Add(this.label11);
		    this.panelMain.Controls.Add(this.label10);
		    this.panelMain.Controls.Add(this.bralaFen_ServiceLevel);
		    this.panelMain.Controls.Add(this.checkBox_IsSpam);
		    this.panelMain.Controls.Add(this.checkBox_InterCityFrom);
		    this.panelMain.Controls.Add(this.label_HintFrom);
		    this.panelMain.Controls.Add(this.CB_Stand);
		    this.panelMain.Controls.Add(this.label3);
		    this.panelMain.Controls.Add(this.pictureBox_CoordFrom);
		    this.panelMain.Controls.Add(this.EST_tB_AddressInfo);
		    this.panelMain.Controls.Add(this.EST_tB_AdditionalPhone);
		    this.panelMain.Controls.Add(this.CB_District);
		    this.panelMain.Controls.Add(this.panel_MousePark);
		    this.panelMain.Controls.Add(this.label2);
		    this.panelMain.Controls.Add(this.panel_ClientUseTransferSum);
		    this.panelMain.Controls.Add(this.lPorch);
		    this.panelMain.Controls.Add(this.panel_IdleTime);
		    this.panelMain.Controls.Add(this.panelAddressTo);
		    this.panelMain.Controls.Add(this.estTB_TimeHint);
		    this.panelMain.Controls.Add(this.l_IdleTime);
		    this.panelMain.Controls.Add(this.EST_tB_Flat);
		    this.panelMain.Controls.Add(this.EST_CB_Street);
		    this.panelMain.Controls.Add(this.label5);
		    this.panelMain.Controls.Add(this.label_House);
		    this.panelMain.Controls.Add(this.label6);
		    this.panelMain.Controls.Add(this.label19);
		    this.panelMain.Controls.Add(this.label14);
		    this.panelMain.Controls.Add(this.EST_tB_Porch);
		    this.panelMain.Controls.Add(this.label15);
		    this.panelMain.Controls.Add(this.label13);
		    this.panelMain.Controls.Add(this.est_AdvanceTime);
		    this.panelMain.Controls.Add(this.label9);
		    this.panelMain.Controls.Add(this.label12);
		    this.panelMain.Controls.Add(this.groupBoxLastOrder);
		    this.panelMain.Controls.Add(this.label24);
		    this.panelMain.Controls.Add(this.EST_CB_House);
		    this.panelMain.Controls.Add(this.panel_Phone);
		    this.panelMain.Controls.Add(this.label23);
		    this.panelMain.Controls.Add(this.label4);
		    this.panelMain.Controls.Add(this.EST_CB_CarKind);
		    this.panelMain.Controls.Add(this.label1);
		    this.panelMain.Controls.Add(this.EST_CB_Service);
		    this.panelMain.Controls.Add(this.label22);
		    this.panelMain.Controls.Add(this.EST_tB_Info);
		    this.panelMain.Controls.Add(this.chB_Advance);
		    this.panelMain.Controls.Add(this.chB_OnlyWoman);
		    this.panelMain.Controls.Add(this.chB_InterCity);
		    this.panelMain.Controls.Add(this.groupPanel1);
		    this.panelMain.Name = "panelMain";
		    this.toolTip1.SetToolTip(this.panelMain, resources.GetString("panelMain.ToolTip"));
		    this.panelMain.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseDoubleClick);
		    this.panelMain.Enter += new System.EventHandler(this.panelMain_Enter);
		    // 
		    // EST_tb_ContractorCard
		    // 
		    resources.ApplyResources(this.EST_tb_ContractorCard, "EST_tb_ContractorCard");
		    this.EST_tb_ContractorCard.BackColor = System.Drawing.SystemColors.Window;
		    this.EST_tb_ContractorCard.CheckRegexOnExit = true;
		    this.EST_tb_ContractorCard.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
		    this.EST_tb_ContractorCard.MaxTextLength = 20;
		    this.EST_tb_ContractorCard.Name = "EST_tb_ContractorCard";
		    this.EST_tb_ContractorCard.PhList = null;
		    this.EST_tb_ContractorCard.PhListCurrent = null;
		    this.EST_tb_ContractorCard.RxList = null;
		    this.EST_tb_ContractorCard.TabStop = false;
		    this.EST_tb_ContractorCard.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludePromptAndLiterals;
		    this.EST_tb_ContractorCard.TextOrigin = "";
		    this.toolTip1.SetToolTip(this.EST_tb_ContractorCard, resources.GetString("EST_tb_ContractorCard.ToolTip"));
		    // 
		    // label28
		    // 
		    resources.ApplyResources(this.label28, "label28");
		    this.label28.BackColor = System.Drawing.Color.Transparent;
		    this.label28.Name = "label28";
		    this.toolTip1.SetToolTip(this.label28, resources.GetString("label28.ToolTip"));
		    // 
		    // label27
		    // 
		    resources.ApplyResources(this.label27, "label27");
		    this.label27.BackColor = System.Drawing.Color.Transparent;
		    this.label27.ForeColor = System.Drawing.Color.RoyalBlue;
		    this.label27.Name = "label27";
		    this.toolTip1.SetToolTip(this.label27, resources.GetString("label27.ToolTip"));
		    // 
		    // label26
		    // 
		    resources.ApplyResources(this.label26, "label26");
		    this.label26.BackColor = System.Drawing.Color.Transparent;
		    this.label26.ForeColor = System.Drawing.Color.RoyalBlue;
		    this.label26.Name = "label26";
		    this.toolTip1.SetToolTip(this.label26, resources.GetString("label26.ToolTip"));
		    // 
		    // label20
		    // 
		    resources.ApplyResources(this.label20, "label20");
		    this.label20.BackColor = System.Drawing.Color.Transparent;
		    this.label20.ForeColor = System.Drawing.Color.RoyalBlue;
		    this.label20.Name = "label20";
		    this.toolTip1.SetToolTip(this.label20, resources.GetString("label20.ToolTip"));
		    // 
		    // label18
		    // 
		    resources.ApplyResources(this.label18, "label18");
		    this.label18.BackColor = System.Drawing.Color.Transparent;
		    this.label18.ForeColor = System.Drawing.Color.RoyalBlue;
		    this.label18.Name = "label18";
		    this.toolTip1.SetToolTip(this.label18, resources.GetString("label18.ToolTip"));
		    // 
		    // buttonMoreAdditionalService
		    // 
		    resources.ApplyResources(this.buttonMoreAdditionalService, "buttonMoreAdditionalService");
		    this.buttonMoreAdditionalService.Name = "buttonMoreAdditionalService";
		    this.buttonMoreAdditionalService.TabStop = false;
		    this.toolTip1.SetToolTip(this.buttonMoreAdditionalService, resources.GetString("buttonMoreAdditionalService.ToolTip"));
		    this.buttonMoreAdditionalService.UseVisualStyleBackColor = true;
		    // 
		    // EST_TB_AdditionalService
		    // 
		    resources.ApplyResources(this.EST_TB_AdditionalService, "EST_TB_AdditionalService");
		    this.EST_TB_AdditionalService.BackColor = System.Drawing.SystemColors.Window;
		    this.EST_TB_AdditionalService.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
		    this.EST_TB_AdditionalService.Name = "EST_TB_AdditionalService";
		    this.EST_TB_AdditionalService.PhList = null;
		    this.EST_TB_AdditionalService.PhListCurrent = null;
		    this.EST_TB_AdditionalService.ReadOnly = true;
		    this.EST_TB_AdditionalService.RxList = null;
		    this.EST_TB_AdditionalService.Tag = "";
		    this.EST_TB_AdditionalService.TextOrigin = "";
		    this.toolTip1.SetToolTip(this.EST_TB_AdditionalService, resources.GetString("EST_TB_AdditionalService.ToolTip"));
		    // 
		    // label17
		    // 
		    resources.ApplyResources(this.label17, "label17");
		    this.label17.BackColor = System.Drawing.Color.Transparent;
		    this.label17.Name = "label17";
		    this.toolTip1.SetToolTip(this.label17, resources.GetString("label17.ToolTip"));
		    // 
		    // EST_CB_CarClass
		    // 
		    resources.ApplyResources(this.EST_CB_CarClass, "EST_CB_CarClass");
		    this.EST_CB_CarClass.AutoShow = true;
		    this.EST_CB_CarClass.BackColor = System.Drawing.SystemColors.Control;
		    this.EST_CB_CarClass.ClearItemsOnCommit = false;
                                this.EST_CB_CarClass.DataSource = null;
		    this.EST_CB_CarClass.DroppedDown = false;
		    this.EST_CB_CarClass.Filter = "";
		    this.EST_CB_CarClass.IsCompleted = true;
		    this.EST_CB_CarClass.MaxTextLength = 100;
		    this.EST_CB_CarClass.Name = "EST_CB_CarClass";
		    this.EST_CB_CarClass.ReadOnly = true;
		    this.EST_CB_CarClass.SelectedIndex = -1;
		    this.EST_CB_CarClass.ShowListIcon = false;
		    this.EST_CB_CarClass.TabStop = false;
		    this.toolTip1.SetToolTip(this.EST_CB_CarClass, resources.GetString("EST_CB_CarClass.ToolTip"));
		    // 
		    // label11
		    // 
		    resources.ApplyResources(this.label11, "label11");
		    this.label11.BackColor = System.Drawing.Color.Transparent;
		    this.label11.Name = "label11";
		    this.toolTip1.SetToolTip(this.label11, resources.GetString("label11.ToolTip"));
		    // 
		    // label10
		    // 
		    resources.ApplyResources(this.label10, "label10");
		    this.label10.BackColor = System.Drawing.Color.Transparent;
		    this.label10.Name = "label10";
		    this.toolTip1.SetToolTip(this.label10, resources.GetString("label10.ToolTip"));
		    // 
		    // bralaFen_ServiceLevel
		    // 
		    resources.ApplyResources(this.bralaFen_ServiceLevel, "bralaFen_ServiceLevel");
		    this.bralaFen_ServiceLevel.AutoShow = true;
		    this.bralaFen_ServiceLevel.BackColor = System.Drawing.SystemColors.Control;
		    this.bralaFen_ServiceLevel.ClearItemsOnCommit = false;
                                this.bralaFen_ServiceLevel.DataSource = null;
		    this.bralaFen_ServiceLevel.DroppedDown = false;
		    this.bralaFen_ServiceLevel.Filter = "";
		    this.bralaFen_ServiceLevel.IsCompleted = true;
		    this.bralaFen_ServiceLevel.MaxTextLength = 100;
		    this.bralaFen_ServiceLevel.Name = "bralaFen_ServiceLevel";
		    this.bralaFen_ServiceLevel.ReadOnly = true;
		    this.bralaFen_ServiceLevel.SelectedIndex = -1;
		    this.bralaFen_ServiceLevel.ShowListIcon = false;
		    this.bralaFen_ServiceLevel.TabStop = false;
		    this.toolTip1.SetToolTip(this.bralaFen_ServiceLevel, resources.GetString("bralaFen_ServiceLevel.ToolTip"));
		    // 
		    // EST_tB_AddressInfo
		    // 
		    resources.ApplyResources(this.EST_tB_AddressInfo, "EST_tB_AddressInfo");
		    this.EST_tB_AddressInfo.BackColor = System.Drawing.SystemColors.Window;
		    this.EST_tB_AddressInfo.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
		    this.EST_tB_AddressInfo.Name = "EST_tB_AddressInfo";
		    this.EST_tB_AddressInfo.PhList = null;
		    this.EST_tB_AddressInfo.PhListCurrent = null;
		    this.EST_tB_AddressInfo.RxList = null;
		    this.EST_tB_AddressInfo.Tag = "";
		    this.EST_tB_AddressInfo.TextOrigin = "";
		    this.toolTip1.SetToolTip(this.EST_tB_AddressInfo, resources.GetString("EST_tB_AddressInfo.ToolTip"));
		    // 
		    // EST_tB_AdditionalPhone
		    // 
		    resources.ApplyResources(this.EST_tB_AdditionalPhone, "EST_tB_AdditionalPhone");
		    this.EST_tB_AdditionalPhone.BackColor = System.Drawing.SystemColors.Window;
		    this.EST_tB_AdditionalPhone.CheckRegexOnExit = true;
		    this.EST_tB_AdditionalPhone.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
		    this.EST_tB_AdditionalPhone.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
		    this.EST_tB_AdditionalPhone.Name = "EST_tB_AdditionalPhone";
		    this.EST_tB_AdditionalPhone.PhList = null;
		    this.EST_tB_AdditionalPhone.PhListCurrent = null;
		    this.EST_tB_AdditionalPhone.RxList = null;
		    this.EST_tB_AdditionalPhone.TabStop = false;
		    this.EST_tB_AdditionalPhone.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludePromptAndLiterals;
		    this.EST_tB_AdditionalPhone.TextOrigin = "";
		    this.toolTip1.SetToolTip(this.EST_tB_AdditionalPhone, resources.GetString("EST_tB_AdditionalPhone.ToolTip"));
		    // 
		    // estTB_TimeHint
		    // 
		    resources.ApplyResources(this.estTB_TimeHint, "estTB_TimeHint");
		    this.estTB_TimeHint.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
		    this.estTB_TimeHint.Name = "estTB_TimeHint";
		    this.estTB_TimeHint.PhList = null;
		    this.estTB_TimeHint.PhListCurrent = null;
		    this.estTB_TimeHint.RxList = null;
		    this.estTB_TimeHint.TextOrigin = "";
		    this.toolTip1.SetToolTip(this.estTB_TimeHint, resources.GetString("estTB_TimeHint.ToolTip"));
		    // 
		    // EST_tB_Flat
		    // 
		    resources.ApplyResources(this.EST_tB_Flat, "EST_tB_Flat");
		    this.EST_tB_Flat.BackColor = System.Drawing.SystemColors.Window;
		    this.EST_tB_Flat.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
		    this.EST_tB_Flat.Name = "EST_tB_Flat";
		    this.EST_tB_Flat.PhList = null;
		    this.EST_tB_Flat.PhListCurrent = null;
		    this.EST_tB_Flat.RxList = null;
		    this.EST_tB_Flat.TextOrigin = "";
		    this.toolTip1.SetToolTip(this.EST_tB_Flat, resources.GetString("EST_tB_Flat.ToolTip"));
		    // 
		    // EST_CB_Street
		    // 
		    resources.ApplyResources(this.EST_CB_Street, "EST_CB_Street");
		    this.EST_CB_Street.AutoShow = true;
		    this.EST_CB_Street.AutoTrimStart = true;
		    this.EST_CB_Street.BackColor = System.Drawing.SystemColors.Control;
		    this.EST_CB_Street.DataSource = null;
		    this.EST_CB_Street.DroppedDown = false;
		    this.EST_CB_Street.Filter = "";
		    this.EST_CB_Street.IsCompleted = true;
		    this.EST_CB_Street.MaxTextLength = 100;
		    this.EST_CB_Street.Name = "EST_CB_Street";
		    this.EST_CB_Street.SelectedIndex = -1;
		    this.toolTip1.SetToolTip(this.EST_CB_Street, resources.GetString("EST_CB_Street.ToolTip"));
		    // 
		    // EST_tB_Porch
		    // 
		    resources.ApplyResources(this.EST_tB_Porch, "EST_tB_Porch");
		    this.EST_tB_Porch.BackColor = System.Drawing.SystemColors.Window;
		    this.EST_tB_Porch.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
		    this.EST_tB_Porch.Name = "EST_tB_Porch";
		    this.EST_tB_Porch.PhList = null;
		    this.EST_tB_Porch.PhListCurrent = null;
		    this.EST_tB_Porch.RxList = null;
		    this.EST_tB_Porch.TextOrigin = "";
		    this.toolTip1.SetToolTip(this.EST_tB_Porch, resources.GetString("EST_tB_Porch.ToolTip"));
		    // 
		    // est_AdvanceTime
		    // 
		    resources.ApplyResources(this.est_AdvanceTime, "est_AdvanceTime");
		    this.est_AdvanceTime.BackColor = System.Drawing.SystemColors.Window;
		    this.est_AdvanceTime.CustomFormat = "HH:mm dd.MM.yyyy";
		    this.est_AdvanceTime.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
		    this.est_AdvanceTime.MaxTextCount = 32767;
		    this.est_AdvanceTime.Name = "est_AdvanceTime";
		    this.est_AdvanceTime.SelectionStart = 0;
		    this.toolTip1.SetToolTip(this.est_AdvanceTime, resources.GetString("est_AdvanceTime.ToolTip"));
		    this.est_AdvanceTime.Value = new System.DateTime(2009, 6, 10, 18, 35, 0, 0);
		    // 
		    // EST_CB_House
		    // 
		    resources.ApplyResources(this.EST_CB_House, "EST_CB_House");
		    this.EST_CB_House.AutoShow = true;
		    this.EST_CB_House.AutoTrimStart = true;
		    this.EST_CB_House.BackColor = System.Drawing.SystemColors.Control;
		    this.EST_CB_House.DataSource = null;
		    this.EST_CB_House.DroppedDown = false;
		    this.EST_CB_House.Filter = "";
		    this.EST_CB_House.IsCompleted = true;
		    this.EST_CB_House.MaxTextLength = 20;
		    this.EST_CB_House.Name = "EST_CB_House";
		    this.EST_CB_House.SelectedIndex = -1;
		    this.toolTip1.SetToolTip(this.EST_CB_House, resources.GetString("EST_CB_House.ToolTip"));
		    this.EST_CB_House.Load += new System.EventHandler(this.EST_CB_House_Load);
		    // 
		    // EST_CB_CarKind
		    // 
		    resources.ApplyResources(this.EST_CB_CarKind, "EST_CB_CarKind");
		    this.EST_CB_CarKind.AutoShow = true;
		    this.EST_CB_CarKind.BackColor = System.Drawing.SystemColors.Control;
		    this.EST_CB_CarKind.ClearItemsOnCommit = false;
                                this.EST_CB_CarKind.DataSource = null;
		    this.EST_CB_CarKind.DroppedDown = false;
		    this.EST_CB_CarKind.Filter = "";
		    this.EST_CB_CarKind.IsCompleted = true;
		    this.EST_CB_CarKind.MaxTextLength = 100;
		    this.EST_CB_CarKind.Name = "EST_CB_CarKind";
		    this.EST_CB_CarKind.ReadOnly = true;
		    this.EST_CB_CarKind.SelectedIndex = -1;
		    this.EST_CB_CarKind.ShowListIcon = false;
		    this.EST_CB_CarKind.TabStop = false;
		    this.toolTip1.SetToolTip(this.EST_CB_CarKind, resources.GetString("EST_CB_CarKind.ToolTip"));
		    // 
		    // label1
		    // 
		    resources.ApplyResources(this.label1, "label1");
		    this.label1.BackColor = System.Drawing.Color.Transparent;
		    this.label1.Name = "label1";
		    this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
		    // 
		    // EST_CB_Service
		    // 
		    resources.ApplyResources(this.EST_CB_Service, "EST_CB_Service");
		    this.EST_CB_Service.AutoShow = true;
		    this.EST_CB_Service.BackColor = System.Drawing.SystemColors.Control;
		    this.EST_CB_Service.ClearItemsOnCommit = false;
                                this.EST_CB_Service.DataSource = null;
		    this.EST_CB_Service.DroppedDown = false;
		    this.EST_CB_Service.Filter = "";
		    this.EST_CB_Service.IsCompleted = true;
		    this.EST_CB_Service.MaxTextLength = 100;
		    this.EST_CB_Service.Name = "EST_CB_Service";
		    this.EST_CB_Service.ReadOnly = true;
		    this.EST_CB_Service.SelectedIndex = -1;
		    this.EST_CB_Service.ShowListIcon = false;
		    this.EST_CB_Service.TabStop = false;
		    this.toolTip1.SetToolTip(this.EST_CB_Service, resources.GetString("EST_CB_Service.ToolTip"));
		    // 
		    // EST_tB_Info
		    // 
		    resources.ApplyResources(this.EST_tB_Info, "EST_tB_Info");
		    this.EST_tB_Info.BackColor = System.Drawing.SystemColors.Window;
		    this.EST_tB_Info.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
		    this.EST_tB_Info.Name = "EST_tB_Info";
		    this.EST_tB_Info.PhList = null;
		    this.EST_tB_Info.PhListCurrent = null;
		    this.EST_tB_Info.RxList = null;
		    this.EST_tB_Info.Tag = "";
		    this.EST_tB_Info.TextOrigin = "";
		    this.toolTip1.SetToolTip(this.EST_tB_Info, resources.GetString("EST_tB_Info.ToolTip"));
		    // 
		    // panelOrderList
		    // 
		    resources.ApplyResources(this.panelOrderList, "panelOrderList");
		    this.panelOrderList.Name = "panelOrderList";
		    this.toolTip1.SetToolTip(this.panelOrderList, resources.GetString("panelOrderList.ToolTip"));
		    // 
		    // panelPhoneName
		    // 
		    resources.ApplyResources(this.panelPhoneName, "panelPhoneName");
		    this.panelPhoneName.Controls.Add(this.comboBoxEx_PhoneName);
		    this.panelPhoneName.Controls.Add(this.EST_tB_PhoneNameMiddleName);
		    this.panelPhoneName.Controls.Add(this.EST_tB_PhoneNameLastName);
		    this.panelPhoneName.Controls.Add(this.EST_tB_PhoneNameFirstName);
		    this.panelPhoneName.Controls.Add(this.label7);
		    this.panelPhoneName.Controls.Add(this.label8);
		    this.panelPhoneName.Name = "panelPhoneName";
		    this.toolTip1.SetToolTip(this.panelPhoneName, resources.GetString("panelPhoneName.ToolTip"));
		    // 
		    // comboBoxEx_PhoneName
		    // 
		    resources.ApplyResources(this.comboBoxEx_PhoneName, "comboBoxEx_PhoneName");
		    this.comboBoxEx_PhoneName.DisplayMember = "Text";
		    this.comboBoxEx_PhoneName.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
		    this.comboBoxEx_PhoneName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    this.comboBoxEx_PhoneName.DropDownWidth = 300;
		    this.comboBoxEx_PhoneName.FormattingEnabled = true;
		    this.comboBoxEx_PhoneName.Name = "comboBoxEx_PhoneName";
		    this.comboBoxEx_PhoneName.Sorted = true;
		    this.comboBoxEx_PhoneName.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		    this.comboBoxEx_PhoneName.TabStop = false;
		    this.toolTip1.SetToolTip(this.comboBoxEx_PhoneName, resources.GetString("comboBoxEx_PhoneName.ToolTip"));
		    // 
		    // EST_tB_PhoneNameMiddleName
		    // 
		    resources.ApplyResources(this.EST_tB_PhoneNameMiddleName, "EST_tB_PhoneNameMiddleName");
		    this.EST_tB_PhoneNameMiddleName.BackColor = System.Drawing.Color.White;
		    this.EST_tB_PhoneNameMiddleName.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
		    this.EST_tB_PhoneNameMiddleName.ForeColor = System.Drawing.SystemColors.ControlText;
		    this.EST_tB_PhoneNameMiddleName.Name = "EST_tB_PhoneNameMiddleName";
		    this.EST_tB_PhoneNameMiddleName.PhList = null;
		    this.EST_tB_PhoneNameMiddleName.PhListCurrent = null;
		    this.EST_tB_PhoneNameMiddleName.RxList = null;
		    this.EST_tB_PhoneNameMiddleName.TabStop = false;
		    this.EST_tB_PhoneNameMiddleName.TextOrigin = "";
		    this.toolTip1.SetToolTip(this.EST_tB_PhoneNameMiddleName, resources.GetString("EST_tB_PhoneNameMiddleName.ToolTip"));
		    // 
		    // EST_tB_PhoneNameLastName
		    // 
		    resources.ApplyResources(this.EST_tB_PhoneNameLastName, "EST_tB_PhoneNameLastName");
		    this.EST_tB_PhoneNameLastName.BackColor = System.Drawing.Color.White;
		    this.EST_tB_PhoneNameLastName.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
		    this.EST_tB_PhoneNameLastName.ForeColor = System.Drawing.SystemColors.ControlText;
		    this.EST_tB_PhoneNameLastName.Name = "EST_tB_PhoneNameLastName";
		    this.EST_tB_PhoneNameLastName.PhList = null;
		    this.EST_tB_PhoneNameLastName.PhListCurrent = null;
		    this.EST_tB_PhoneNameLastName.RxList = null;
		    this.EST_tB_PhoneNameLastName.TabStop = false;
		    this.EST_tB_PhoneNameLastName.TextOrigin = "";
		    this.toolTip1.SetToolTip(this.EST_tB_PhoneNameLastName, resources.GetString("EST_tB_PhoneNameLastName.ToolTip"));
		    // 
		    // EST_tB_PhoneNameFirstName
		    // 
		    resources.ApplyResources(this.EST_tB_PhoneNameFirstName, "EST_tB_PhoneNameFirstName");
		    this.EST_tB_PhoneNameFirstName.BackColor = System.Drawing.Color.White;
		    this.EST_tB_PhoneNameFirstName.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
		    this.EST_tB_PhoneNameFirstName.ForeColor = System.Drawing.SystemColors.ControlText;
		    this.EST_tB_PhoneNameFirstName.Name = "EST_tB_PhoneNameFirstName";
		    this.EST_tB_PhoneNameFirstName.PhList = null;
		    this.EST_tB_PhoneNameFirstName.PhListCurrent = null;
		    this.EST_tB_PhoneNameFirstName.RxList = null;
		    this.EST_tB_PhoneNameFirstName.TabStop = false;
		    this.EST_tB_PhoneNameFirstName.TextOrigin = "";
		    this.toolTip1.SetToolTip(this.EST_tB_PhoneNameFirstName, resources.GetString("EST_tB_PhoneNameFirstName.ToolTip"));
		    // 
		    // label7
		    // 
		    resources.ApplyResources(this.label7, "label7");
		    this.label7.BackColor = System.Drawing.Color.Transparent;
		    this.label7.Name = "label7";
		    this.toolTip1.SetToolTip(this.label7, resources.GetString("label7.ToolTip"));
		    // 
		    // label8
		    // 
		    resources.ApplyResources(this.label8, "label8");
		    this.label8.BackColor = System.Drawing.Color.Transparent;
		    this.label8.ForeColor = System.Drawing.Color.RoyalBlue;
		    this.label8.Name = "label8";
		    this.toolTip1.SetToolTip(this.label8, resources.GetString("label8.ToolTip"));
		    // 
		    // UCOrderTake
		    // 
		    resources.ApplyResources(this, "$this");
		    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		    this.BackColor = System.Drawing.Color.LightSteelBlue;
		    this.Controls.Add(this.panelMain);
		    this.Controls.Add(this.panelPhoneName);
		    this.Controls.Add(this.panelOrderList);
		    this.Enter += new System.EventHandler(this.UC_OrderTake_Enter);
		    this.SizeChanged += new System.EventHandler(this.UC_OrderTake_SizeChanged);
		    this.Name = "UCOrderTake";
		    this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
		    this.groupBoxLastOrder.ResumeLayout(false);
		    this.groupBoxLastOrder.PerformLayout();
		    this.panel_ClientUseTransferSum.ResumeLayout(false);
		    this.panel_ClientUseTransferSum.PerformLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.pictureBox_CoordTo)).EndInit();
		    ((System.ComponentModel.ISupportInitialize)(this.pictureBox_CoordFrom)).EndInit();
		    this.panel_IdleTime.ResumeLayout(false);
		    this.panel_IdleTime.PerformLayout();
		    this.panelAddressTo.ResumeLayout(false);
		    this.panelAddressTo.PerformLayout();
		    this.groupPanel1.ResumeLayout(false);
		    this.groupPanel1.PerformLayout();
		    this.panelMain.ResumeLayout(false);
		    this.panelMain.PerformLayout();
		    this.panelPhoneName.ResumeLayout(false);
		    this.panelPhoneName.PerformLayout();
		    this.ResumeLayout(false);
		}
    }
}
