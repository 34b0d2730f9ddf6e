namespace CYVADEX.Forms
{
	partial class FormCorrectCashlessOrder
	{
		private System.ComponentModel.IContainer components = null;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCorrectCashlessOrder));
			this.bOK = new System.Windows.Forms.Button();
			this.lPhone = new System.Windows.Forms.Label();
			this.lFrom = new System.Windows.Forms.Label();
			this.lTo = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label_ContractorHandsSum = new System.Windows.Forms.Label();
			this.l_Time = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label_ContractorSumComment = new System.Windows.Forms.Label();
			this.lAutoInfo = new System.Windows.Forms.Label();
			this.label_Office = new System.Windows.Forms.Label();
			this.label_Callsign = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.label_DriverHandsSum = new System.Windows.Forms.Label();
			this.label_DriverSumComment = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label12 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.panel_Order = new System.Windows.Forms.Panel();
			this.label_ContractorSumNew = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.radioButton_CorrecrOrderHand = new System.Windows.Forms.RadioButton();
			this.radioButton_CorrectDriver = new System.Windows.Forms.RadioButton();
			this.radioButton_CorrectContractor = new System.Windows.Forms.RadioButton();
			this.radioButton_CorrectOrder = new System.Windows.Forms.RadioButton();
			this.checkBox_CorrectSaldo = new System.Windows.Forms.CheckBox();
			this.label_DriverSumNew = new System.Windows.Forms.Label();
			this.estTB_DistanceOrig = new CYVADEX.ESTControls.EST_TextBox();
			this.estTB_TimeOrig = new CYVADEX.ESTControls.EST_TextBox();
			this.estDP_DateEndOrig = new CYVADEX.ESTControls.EST_DatePicker();
			this.esT_TextBox_DownTimeWayOrig = new CYVADEX.ESTControls.EST_TextBox();
			this.estTB_IdleTimeOrig = new CYVADEX.ESTControls.EST_TextBox();
			this.estDP_DateBeginOrig = new CYVADEX.ESTControls.EST_DatePicker();
			this.estTB_ContractorHandsSumOrig = new CYVADEX.ESTControls.EST_TextBox();
			this.estTB_DriverHandsSumOrig = new CYVADEX.ESTControls.EST_TextBox();
			this.estTB_Distance = new CYVADEX.ESTControls.EST_TextBox();
			this.estTB_Time = new CYVADEX.ESTControls.EST_TextBox();
			this.esT_TextBox_DownTimeWay = new CYVADEX.ESTControls.EST_TextBox();
			this.estTB_IdleTime = new CYVADEX.ESTControls.EST_TextBox();
			this.estDP_DateBegin = new CYVADEX.ESTControls.EST_DatePicker();
			this.estDP_DateEnd = new CYVADEX.ESTControls.EST_DatePicker();
			this.estTB_DriverSumComment = new CYVADEX.ESTControls.EST_TextBox();
			this.estTB_ContractorSumComment = new CYVADEX.ESTControls.EST_TextBox();
			this.estTB_DriverHandsSum = new CYVADEX.ESTControls.EST_TextBox();
			this.estTB_ContractorHandsSum = new CYVADEX.ESTControls.EST_TextBox();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.panel_Order.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.SuspendLayout();
			// 
			// bOK
			// 
			resources.ApplyResources(this.bOK, "bOK");
			this.bOK.Name = "bOK";
			this.bOK.UseVisualStyleBackColor = true;
			this.bOK.Click += new System.EventHandler(this.bYes_Click);
			this.bOK.KeyDown += new System.Windows.Forms.KeyEventHandler(this.bYes_KeyDown);
			// 
			// lPhone
			// 
			resources.ApplyResources(this.lPhone, "lPhone");
			this.lPhone.Name = "lPhone";
			// 
			// lFrom
			// 
			resources.ApplyResources(this.lFrom, "lFrom");
			this.lFrom.Name = "lFrom";
			// 
			// lTo
			// 
			resources.ApplyResources(this.lTo, "lTo");
			this.lTo.Name = "lTo";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// label_ContractorHandsSum
			// 
			resources.ApplyResources(this.label_ContractorHandsSum, "label_ContractorHandsSum");
			this.label_ContractorHandsSum.Name = "label_ContractorHandsSum";
			// 
			// l_Time
			// 
			resources.ApplyResources(this.l_Time, "l_Time");
			this.l_Time.Name = "l_Time";
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// label11
			// 
			resources.ApplyResources(this.label11, "label11");
			this.label11.Name = "label11";
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// label_ContractorSumComment
			// 
			resources.ApplyResources(this.label_ContractorSumComment, "label_ContractorSumComment");
			this.label_ContractorSumComment.Name = "label_ContractorSumComment";
			// 
			// lAutoInfo
			// 
			resources.ApplyResources(this.lAutoInfo, "lAutoInfo");
			this.lAutoInfo.BackColor = System.Drawing.Color.Transparent;
			this.lAutoInfo.DataBindings.Add(new System.Windows.Forms.Binding("ForeColor", global::CYVADEX.Properties.Settings.Default, "fcolor_WindowText", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.lAutoInfo.ForeColor = global::CYVADEX.Properties.Settings.Default.fcolor_WindowText;
			this.lAutoInfo.Name = "lAutoInfo";
			// 
			// label_Office
			// 
			resources.ApplyResources(this.label_Office, "label_Office");
			this.label_Office.BackColor = System.Drawing.Color.Transparent;
			this.label_Office.DataBindings.Add(new System.Windows.Forms.Binding("ForeColor", global::CYVADEX.Properties.Settings.Default, "fcolor_WindowText", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.label_Office.ForeColor = global::CYVADEX.Properties.Settings.Default.fcolor_WindowText;
			this.label_Office.Name = "label_Office";
			// 
			// label_Callsign
			// 
			resources.ApplyResources(this.label_Callsign, "label_Callsign");
			this.label_Callsign.BackColor = System.Drawing.Color.Transparent;
			this.label_Callsign.DataBindings.Add(new System.Windows.Forms.Binding("ForeColor", global::CYVADEX.Properties.Settings.Default, "fcolor_WindowText", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.label_Callsign.ForeColor = global::CYVADEX.Properties.Settings.Default.fcolor_WindowText;
			this.label_Callsign.Name = "label_Callsign";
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
			// label_DriverHandsSum
			// 
			resources.ApplyResources(this.label_DriverHandsSum, "label_DriverHandsSum");
			this.label_DriverHandsSum.Name = "label_DriverHandsSum";
			// 
			// label_DriverSumComment
			// 
			resources.ApplyResources(this.label_DriverSumComment, "label_DriverSumComment");
			this.label_DriverSumComment.Name = "label_DriverSumComment";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.label_Callsign);
			this.groupBox1.Controls.Add(this.lPhone);
			this.groupBox1.Controls.Add(this.label_Office);
			this.groupBox1.Controls.Add(this.lFrom);
			this.groupBox1.Controls.Add(this.lAutoInfo);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.lTo);
			this.groupBox1.Controls.Add(this.label12);
			this.groupBox1.Controls.Add(this.label3);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// label12
			// 
			resources.ApplyResources(this.label12, "label12");
			this.label12.Name = "label12";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label_DriverSumNew);
			this.groupBox2.Controls.Add(this.label_ContractorSumNew);
			this.groupBox2.Controls.Add(this.panel_Order);
			this.groupBox2.Controls.Add(this.estTB_DriverSumComment);
			this.groupBox2.Controls.Add(this.label_ContractorHandsSum);
			this.groupBox2.Controls.Add(this.label_ContractorSumComment);
			this.groupBox2.Controls.Add(this.estTB_ContractorSumComment);
			this.groupBox2.Controls.Add(this.label_DriverHandsSum);
			this.groupBox2.Controls.Add(this.label_DriverSumComment);
			this.groupBox2.Controls.Add(this.estTB_DriverHandsSum);
			this.groupBox2.Controls.Add(this.estTB_ContractorHandsSum);
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// panel_Order
			// 
			this.panel_Order.Controls.Add(this.estTB_Distance);
			this.panel_Order.Controls.Add(this.label11);
			this.panel_Order.Controls.Add(this.label10);
			this.panel_Order.Controls.Add(this.estTB_Time);
			this.panel_Order.Controls.Add(this.label4);
			this.panel_Order.Controls.Add(this.label9);
			this.panel_Order.Controls.Add(this.esT_TextBox_DownTimeWay);
			this.panel_Order.Controls.Add(this.estTB_IdleTime);
			this.panel_Order.Controls.Add(this.label7);
			this.panel_Order.Controls.Add(this.estDP_DateBegin);
			this.panel_Order.Controls.Add(this.l_Time);
			this.panel_Order.Controls.Add(this.estDP_DateEnd);
			resources.ApplyResources(this.panel_Order, "panel_Order");
			this.panel_Order.Name = "panel_Order";
			// 
			// label_ContractorSumNew
			// 
			resources.ApplyResources(this.label_ContractorSumNew, "label_ContractorSumNew");
			this.label_ContractorSumNew.Name = "label_ContractorSumNew";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.estTB_DistanceOrig);
			this.groupBox3.Controls.Add(this.estTB_TimeOrig);
			this.groupBox3.Controls.Add(this.estDP_DateEndOrig);
			this.groupBox3.Controls.Add(this.esT_TextBox_DownTimeWayOrig);
			this.groupBox3.Controls.Add(this.estTB_IdleTimeOrig);
			this.groupBox3.Controls.Add(this.estDP_DateBeginOrig);
			this.groupBox3.Controls.Add(this.estTB_ContractorHandsSumOrig);
			this.groupBox3.Controls.Add(this.estTB_DriverHandsSumOrig);
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.radioButton_CorrecrOrderHand);
			this.groupBox4.Controls.Add(this.radioButton_CorrectDriver);
			this.groupBox4.Controls.Add(this.radioButton_CorrectContractor);
			this.groupBox4.Controls.Add(this.radioButton_CorrectOrder);
			resources.ApplyResources(this.groupBox4, "groupBox4");
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.TabStop = false;
			// 
			// radioButton_CorrecrOrderHand
			// 
			resources.ApplyResources(this.radioButton_CorrecrOrderHand, "radioButton_CorrecrOrderHand");
			this.radioButton_CorrecrOrderHand.BackColor = System.Drawing.Color.Transparent;
			this.radioButton_CorrecrOrderHand.Name = "radioButton_CorrecrOrderHand";
			this.radioButton_CorrecrOrderHand.UseVisualStyleBackColor = false;
			this.radioButton_CorrecrOrderHand.CheckedChanged += new System.EventHandler(this.radioButton_CorrecrOrderHand_CheckedChanged);
			// 
			// radioButton_CorrectDriver
			// 
			resources.ApplyResources(this.radioButton_CorrectDriver, "radioButton_CorrectDriver");
			this.radioButton_CorrectDriver.BackColor = System.Drawing.Color.Transparent;
			this.radioButton_CorrectDriver.Name = "radioButton_CorrectDriver";
			this.radioButton_CorrectDriver.UseVisualStyleBackColor = false;
			this.radioButton_CorrectDriver.CheckedChanged += new System.EventHandler(this.radioButton_CorrectDriver_CheckedChanged);
			// 
			// radioButton_CorrectContractor
			// 
			resources.ApplyResources(this.radioButton_CorrectContractor, "radioButton_CorrectContractor");
			this.radioButton_CorrectContractor.BackColor = System.Drawing.Color.Transparent;
			this.radioButton_CorrectContractor.Name = "radioButton_CorrectContractor";
			this.radioButton_CorrectContractor.UseVisualStyleBackColor = false;
			this.radioButton_CorrectContractor.CheckedChanged += new System.EventHandler(this.radioButton_CorrectContractor_CheckedChanged);
			// 
			// radioButton_CorrectOrder
			// 
			resources.ApplyResources(this.radioButton_CorrectOrder, "radioButton_CorrectOrder");
			this.radioButton_CorrectOrder.BackColor = System.Drawing.Color.Transparent;
			this.radioButton_CorrectOrder.Checked = true;
			this.radioButton_CorrectOrder.Name = "radioButton_CorrectOrder";
			this.radioButton_CorrectOrder.TabStop = true;
			this.radioButton_CorrectOrder.UseVisualStyleBackColor = false;
			this.radioButton_CorrectOrder.CheckedChanged += new System.EventHandler(this.radioButton_CorrectOrder_CheckedChanged);
			// 
			// checkBox_CorrectSaldo
			// 
			resources.ApplyResources(this.checkBox_CorrectSaldo, "checkBox_CorrectSaldo");
			this.checkBox_CorrectSaldo.Name = "checkBox_CorrectSaldo";
			this.checkBox_CorrectSaldo.UseVisualStyleBackColor = true;
			// 
			// label_DriverSumNew
			// 
			resources.ApplyResources(this.label_DriverSumNew, "label_DriverSumNew");
			this.label_DriverSumNew.Name = "label_DriverSumNew";
			// 
			// estTB_DistanceOrig
			// 
			this.estTB_DistanceOrig.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
			resources.ApplyResources(this.estTB_DistanceOrig, "estTB_DistanceOrig");
			this.estTB_DistanceOrig.Name = "estTB_DistanceOrig";
			this.estTB_DistanceOrig.PhList = null;
			this.estTB_DistanceOrig.PhListCurrent = null;
			this.estTB_DistanceOrig.ReadOnly = true;
			this.estTB_DistanceOrig.RxList = null;
			this.estTB_DistanceOrig.TabStop = false;
			this.estTB_DistanceOrig.TextOrigin = "";
			this.estTB_DistanceOrig.Validated += new System.EventHandler(this._Validated);
			// 
			// estTB_TimeOrig
			// 
			this.estTB_TimeOrig.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
			resources.ApplyResources(this.estTB_TimeOrig, "estTB_TimeOrig");
			this.estTB_TimeOrig.Name = "estTB_TimeOrig";
			this.estTB_TimeOrig.PhList = null;
			this.estTB_TimeOrig.PhListCurrent = null;
			this.estTB_TimeOrig.ReadOnly = true;
			this.estTB_TimeOrig.RxList = null;
			this.estTB_TimeOrig.TabStop = false;
			this.estTB_TimeOrig.TextOrigin = "";
			// 
			// estDP_DateEndOrig
			// 
			resources.ApplyResources(this.estDP_DateEndOrig, "estDP_DateEndOrig");
			this.estDP_DateEndOrig.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.estDP_DateEndOrig.Name = "estDP_DateEndOrig";
			this.estDP_DateEndOrig.TabStop = false;
			this.estDP_DateEndOrig.Validated += new System.EventHandler(this._Validated);
			// 
			// esT_TextBox_DownTimeWayOrig
			// 
			this.esT_TextBox_DownTimeWayOrig.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
			resources.ApplyResources(this.esT_TextBox_DownTimeWayOrig, "esT_TextBox_DownTimeWayOrig");
			this.esT_TextBox_DownTimeWayOrig.Name = "esT_TextBox_DownTimeWayOrig";
			this.esT_TextBox_DownTimeWayOrig.PhList = null;
			this.esT_TextBox_DownTimeWayOrig.PhListCurrent = null;
			this.esT_TextBox_DownTimeWayOrig.ReadOnly = true;
			this.esT_TextBox_DownTimeWayOrig.RxList = null;
			this.esT_TextBox_DownTimeWayOrig.TabStop = false;
			this.esT_TextBox_DownTimeWayOrig.TextOrigin = "";
			this.esT_TextBox_DownTimeWayOrig.Validated += new System.EventHandler(this._Validated);
			// 
			// estTB_IdleTimeOrig
			// 
			this.estTB_IdleTimeOrig.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
			resources.ApplyResources(this.estTB_IdleTimeOrig, "estTB_IdleTimeOrig");
			this.estTB_IdleTimeOrig.Name = "estTB_IdleTimeOrig";
			this.estTB_IdleTimeOrig.PhList = null;
			this.estTB_IdleTimeOrig.PhListCurrent = null;
			this.estTB_IdleTimeOrig.ReadOnly = true;
			this.estTB_IdleTimeOrig.RxList = null;
			this.estTB_IdleTimeOrig.TabStop = false;
			this.estTB_IdleTimeOrig.TextOrigin = "";
			this.estTB_IdleTimeOrig.Validated += new System.EventHandler(this._Validated);
			// 
			// estDP_DateBeginOrig
			// 
			this.estDP_DateBeginOrig.Checked = false;
			resources.ApplyResources(this.estDP_DateBeginOrig, "estDP_DateBeginOrig");
			this.estDP_DateBeginOrig.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.estDP_DateBeginOrig.Name = "estDP_DateBeginOrig";
			this.estDP_DateBeginOrig.TabStop = false;
			this.estDP_DateBeginOrig.Validated += new System.EventHandler(this._Validated);
			// 
			// estTB_ContractorHandsSumOrig
			// 
			this.estTB_ContractorHandsSumOrig.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
			resources.ApplyResources(this.estTB_ContractorHandsSumOrig, "estTB_ContractorHandsSumOrig");
			this.estTB_ContractorHandsSumOrig.Name = "estTB_ContractorHandsSumOrig";
			this.estTB_ContractorHandsSumOrig.PhList = null;
			this.estTB_ContractorHandsSumOrig.PhListCurrent = null;
			this.estTB_ContractorHandsSumOrig.ReadOnly = true;
			this.estTB_ContractorHandsSumOrig.RxList = null;
			this.estTB_ContractorHandsSumOrig.TabStop = false;
			this.estTB_ContractorHandsSumOrig.TextOrigin = "";
			// 
			// estTB_DriverHandsSumOrig
			// 
			this.estTB_DriverHandsSumOrig.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
			resources.ApplyResources(this.estTB_DriverHandsSumOrig, "estTB_DriverHandsSumOrig");
			this.estTB_DriverHandsSumOrig.Name = "estTB_DriverHandsSumOrig";
			this.estTB_DriverHandsSumOrig.PhList = null;
			this.estTB_DriverHandsSumOrig.PhListCurrent = null;
			this.estTB_DriverHandsSumOrig.ReadOnly = true;
			this.estTB_DriverHandsSumOrig.RxList = null;
			this.estTB_DriverHandsSumOrig.TabStop = false;
			this.estTB_DriverHandsSumOrig.TextOrigin = "";
			// 
			// estTB_Distance
			// 
			this.estTB_Distance.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
			resources.ApplyResources(this.estTB_Distance, "estTB_Distance");
			this.estTB_Distance.Name = "estTB_Distance";
			this.estTB_Distance.PhList = null;
			this.estTB_Distance.PhListCurrent = null;
			this.estTB_Distance.RxList = null;
			this.estTB_Distance.TextOrigin = "";
			this.estTB_Distance.Validated += new System.EventHandler(this._Validated);
			// 
			// estTB_Time
			// 
			this.estTB_Time.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
			resources.ApplyResources(this.estTB_Time, "estTB_Time");
			this.estTB_Time.Name = "estTB_Time";
			this.estTB_Time.PhList = null;
			this.estTB_Time.PhListCurrent = null;
			this.estTB_Time.ReadOnly = true;
			this.estTB_Time.RxList = null;
			this.estTB_Time.TabStop = false;
			this.estTB_Time.TextOrigin = "";
			// 
			// esT_TextBox_DownTimeWay
			// 
			this.esT_TextBox_DownTimeWay.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
			resources.ApplyResources(this.esT_TextBox_DownTimeWay, "esT_TextBox_DownTimeWay");
			this.esT_TextBox_DownTimeWay.Name = "esT_TextBox_DownTimeWay";
			this.esT_TextBox_DownTimeWay.PhList = null;
			this.esT_TextBox_DownTimeWay.PhListCurrent = null;
			this.esT_TextBox_DownTimeWay.RxList = null;
			this.esT_TextBox_DownTimeWay.TextOrigin = "";
			this.esT_TextBox_DownTimeWay.Validated += new System.EventHandler(this._Validated);
			// 
			// estTB_IdleTime
			// 
			this.estTB_IdleTime.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
			resources.ApplyResources(this.estTB_IdleTime, "estTB_IdleTime");
			this.estTB_IdleTime.Name = "estTB_IdleTime";
			this.estTB_IdleTime.PhList = null;
			this.estTB_IdleTime.PhListCurrent = null;
			this.estTB_IdleTime.RxList = null;
			this.estTB_IdleTime.TextOrigin = "";
			this.estTB_IdleTime.Validated += new System.EventHandler(this._Validated);
			// 
			// estDP_DateBegin
			// 
			this.estDP_DateBegin.Checked = false;
			resources.ApplyResources(this.estDP_DateBegin, "estDP_DateBegin");
			this.estDP_DateBegin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.estDP_DateBegin.Name = "estDP_DateBegin";
			this.estDP_DateBegin.Validated += new System.EventHandler(this._Validated);
			// 
			// estDP_DateEnd
			// 
			resources.ApplyResources(this.estDP_DateEnd, "estDP_DateEnd");
			this.estDP_DateEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.estDP_DateEnd.Name = "estDP_DateEnd";
			this.estDP_DateEnd.Validated += new System.EventHandler(this._Validated);
			// 
			// estTB_DriverSumComment
			// 
			this.estTB_DriverSumComment.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
			resources.ApplyResources(this.estTB_DriverSumComment, "estTB_DriverSumComment");
			this.estTB_DriverSumComment.Name = "estTB_DriverSumComment";
			this.estTB_DriverSumComment.PhList = null;
			this.estTB_DriverSumComment.PhListCurrent = null;
			this.estTB_DriverSumComment.RxList = null;
			this.estTB_DriverSumComment.TextOrigin = "";
			// 
			// estTB_ContractorSumComment
			// 
			this.estTB_ContractorSumComment.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
			resources.ApplyResources(this.estTB_ContractorSumComment, "estTB_ContractorSumComment");
			this.estTB_ContractorSumComment.Name = "estTB_ContractorSumComment";
			this.estTB_ContractorSumComment.PhList = null;
			this.estTB_ContractorSumComment.PhListCurrent = null;
			this.estTB_ContractorSumComment.RxList = null;
			this.estTB_ContractorSumComment.TextOrigin = "";
			// 
			// estTB_DriverHandsSum
			// 
			this.estTB_DriverHandsSum.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
			resources.ApplyResources(this.estTB_DriverHandsSum, "estTB_DriverHandsSum");
			this.estTB_DriverHandsSum.Name = "estTB_DriverHandsSum";
			this.estTB_DriverHandsSum.PhList = null;
			this.estTB_DriverHandsSum.PhListCurrent = null;
			this.estTB_DriverHandsSum.RxList = null;
			this.estTB_DriverHandsSum.TextOrigin = "";
			this.estTB_DriverHandsSum.TextChanged += new System.EventHandler(this.estTB_DriverHandsSum_TextChanged);
			// 
			// estTB_ContractorHandsSum
			// 
			this.estTB_ContractorHandsSum.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
			resources.ApplyResources(this.estTB_ContractorHandsSum, "estTB_ContractorHandsSum");
			this.estTB_ContractorHandsSum.Name = "estTB_ContractorHandsSum";
			this.estTB_ContractorHandsSum.PhList = null;
			this.estTB_ContractorHandsSum.PhListCurrent = null;
			this.estTB_ContractorHandsSum.RxList = null;
			this.estTB_ContractorHandsSum.TextOrigin = "";
			this.estTB_ContractorHandsSum.TextChanged += new System.EventHandler(this.estTB_ContractorHandsSum_TextChanged);
			// 
			// FormCorrectCashlessOrder
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.checkBox_CorrectSaldo);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.bOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormCorrectCashlessOrder";
			this.ShowInTaskbar = false;
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormCorrectCashlessOrder_KeyDown);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.panel_Order.ResumeLayout(false);
			this.panel_Order.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Button bOK;
		private System.Windows.Forms.Label lPhone;
		private System.Windows.Forms.Label lFrom;
		private System.Windows.Forms.Label lTo;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label_ContractorHandsSum;
		public CYVADEX.ESTControls.EST_TextBox estTB_Time;
		private System.Windows.Forms.Label l_Time;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label9;
		private CYVADEX.ESTControls.EST_TextBox estTB_Distance;
		private CYVADEX.ESTControls.EST_TextBox estTB_ContractorHandsSum;
		private CYVADEX.ESTControls.EST_TextBox estTB_IdleTime;
		private CYVADEX.ESTControls.EST_DatePicker estDP_DateBegin;
		private CYVADEX.ESTControls.EST_DatePicker estDP_DateEnd;
		private System.Windows.Forms.Label label_ContractorSumComment;
		private CYVADEX.ESTControls.EST_TextBox estTB_ContractorSumComment;
		public System.Windows.Forms.Label lAutoInfo;
		public System.Windows.Forms.Label label_Office;
		public System.Windows.Forms.Label label_Callsign;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Label label_DriverHandsSum;
		private System.Windows.Forms.Label label_DriverSumComment;
		private CYVADEX.ESTControls.EST_TextBox estTB_DriverHandsSum;
		private CYVADEX.ESTControls.EST_TextBox estTB_DriverSumComment;
		private CYVADEX.ESTControls.EST_TextBox estTB_DistanceOrig;
		private CYVADEX.ESTControls.EST_TextBox estTB_IdleTimeOrig;
		private CYVADEX.ESTControls.EST_TextBox estTB_ContractorHandsSumOrig;
		private CYVADEX.ESTControls.EST_TextBox estTB_DriverHandsSumOrig;
		private CYVADEX.ESTControls.EST_DatePicker estDP_DateBeginOrig;
		private CYVADEX.ESTControls.EST_DatePicker estDP_DateEndOrig;
		public CYVADEX.ESTControls.EST_TextBox estTB_TimeOrig;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.RadioButton radioButton_CorrectDriver;
		private System.Windows.Forms.RadioButton radioButton_CorrectContractor;
		private System.Windows.Forms.RadioButton radioButton_CorrectOrder;
		private System.Windows.Forms.Panel panel_Order;
		private System.Windows.Forms.Label label_ContractorSumNew;
		private System.Windows.Forms.CheckBox checkBox_CorrectSaldo;
		private System.Windows.Forms.RadioButton radioButton_CorrecrOrderHand;
		private System.Windows.Forms.Label label4;
		private CYVADEX.ESTControls.EST_TextBox esT_TextBox_DownTimeWay;
		private CYVADEX.ESTControls.EST_TextBox esT_TextBox_DownTimeWayOrig;
		private System.Windows.Forms.Label label_DriverSumNew;
	}
}
