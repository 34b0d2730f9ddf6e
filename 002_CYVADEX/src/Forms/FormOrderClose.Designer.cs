namespace CYVADEX.Forms
{
    partial class FormOrderClose
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOrderClose));
            this.bNo = new System.Windows.Forms.Button();
            this.bYes = new System.Windows.Forms.Button();
            this.lPhone = new System.Windows.Forms.Label();
            this.lFrom = new System.Windows.Forms.Label();
            this.lTo = new System.Windows.Forms.Label();
            this.cB_EndDriverShift = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.costDriverLabel = new System.Windows.Forms.Label();
            this.l_Time = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.pB_DriverStatus = new System.Windows.Forms.PictureBox();
            this.lAutoInfo = new System.Windows.Forms.Label();
            this.label_Office = new System.Windows.Forms.Label();
            this.label_Callsign = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.label_ClientBalanceWithOrder = new System.Windows.Forms.Label();
            this.button_zero = new System.Windows.Forms.Button();
            this.button_sum = new System.Windows.Forms.Button();
            this.textBox_ClientTransferSum = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lblTripStart = new System.Windows.Forms.Label();
            this.grbPreview = new System.Windows.Forms.GroupBox();
            this.detalizationRichBox = new System.Windows.Forms.RichTextBox();
            this.buttonSumLock = new System.Windows.Forms.Button();
            this.imageListLock = new System.Windows.Forms.ImageList(this.components);
            this.label5 = new System.Windows.Forms.Label();
            this.buttonContractorSumLock = new System.Windows.Forms.Button();
            this.grbContractorPreview = new System.Windows.Forms.GroupBox();
            this.detalizationContractorRichBox = new System.Windows.Forms.RichTextBox();
            this.cyvadexDP_DateEnd = new CYVADEX.ESTControls.EST_DatePicker();
            this.cyvadexDP_DateBegin = new CYVADEX.ESTControls.EST_DatePicker();
            this.cyvadexTB_StartFinishInfo = new CYVADEX.ESTControls.EST_TextBox();
            this.cyvadexTB_Price = new CYVADEX.ESTControls.EST_TextBox();
            this.cyvadexTB_Time = new CYVADEX.ESTControls.EST_TextBox();
            this.cyvadexTB_DownTimeDuringTheWay = new CYVADEX.ESTControls.EST_TextBox();
            this.cyvadexTB_IdleTime = new CYVADEX.ESTControls.EST_TextBox();
            this.cyvadexTB_Distance = new CYVADEX.ESTControls.EST_TextBox();
            this.cyvaDex_PriceContractor = new CYVADEX.ESTControls.EST_TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.pB_DriverStatus)).BeginInit();
            this.grbPreview.SuspendLayout();
            this.grbContractorPreview.SuspendLayout();
            this.SuspendLayout();
            // 
            // bNo
            // 
            resources.ApplyResources(this.bNo, "bNo");
            this.bNo.DialogResult = System.Windows.Forms.DialogResult.No;
            this.bNo.Name = "bNo";
            this.bNo.UseVisualStyleBackColor = true;
            this.bNo.Enter += new System.EventHandler(this.Control_Enter);
            this.bNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.bNo_KeyDown);
            this.bNo.Leave += new System.EventHandler(this.Control_Leave);
            // 
            // bYes
            // 
            resources.ApplyResources(this.bYes, "bYes");
            this.bYes.Name = "bYes";
            this.bYes.UseVisualStyleBackColor = true;
            this.bYes.Click += new System.EventHandler(this.bYes_Click);
            this.bYes.Enter += new System.EventHandler(this.Control_Enter);
            this.bYes.KeyDown += new System.Windows.Forms.KeyEventHandler(this.bYes_KeyDown);
            this.bYes.Leave += new System.EventHandler(this.Control_Leave);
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
            // cB_EndDriverShift
            // 
            resources.ApplyResources(this.cB_EndDriverShift, "cB_EndDriverShift");
            this.cB_EndDriverShift.Name = "cB_EndDriverShift";
            this.cB_EndDriverShift.TabStop = false;
            this.cB_EndDriverShift.UseVisualStyleBackColor = true;
            this.cB_EndDriverShift.Enter += new System.EventHandler(this.Control_Enter);
            this.cB_EndDriverShift.Leave += new System.EventHandler(this.Control_Leave);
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
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.BackColor = System.Drawing.Color.OrangeRed;
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // costDriverLabel
            // 
            resources.ApplyResources(this.costDriverLabel, "costDriverLabel");
            this.costDriverLabel.Name = "costDriverLabel";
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
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.BackColor = System.Drawing.SystemColors.Control;
            this.label12.ForeColor = System.Drawing.Color.Blue;
            this.label12.Name = "label12";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.BackColor = System.Drawing.SystemColors.Control;
            this.label13.ForeColor = System.Drawing.Color.Blue;
            this.label13.Name = "label13";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.BackColor = System.Drawing.SystemColors.Control;
            this.label15.ForeColor = System.Drawing.Color.Blue;
            this.label15.Name = "label15";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // pB_DriverStatus
            // 
            this.pB_DriverStatus.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pB_DriverStatus, "pB_DriverStatus");
            this.pB_DriverStatus.Name = "pB_DriverStatus";
            this.pB_DriverStatus.TabStop = false;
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
            // label_ClientBalanceWithOrder
            // 
            resources.ApplyResources(this.label_ClientBalanceWithOrder, "label_ClientBalanceWithOrder");
            this.label_ClientBalanceWithOrder.Name = "label_ClientBalanceWithOrder";
            // 
            // button_zero
            // 
            resources.ApplyResources(this.button_zero, "button_zero");
            this.button_zero.ForeColor = System.Drawing.Color.Red;
            this.button_zero.Name = "button_zero";
            this.button_zero.TabStop = false;
            this.button_zero.UseVisualStyleBackColor = true;
            this.button_zero.Enter += new System.EventHandler(this.Control_Enter);
            this.button_zero.Leave += new System.EventHandler(this.Control_Leave);
            // 
            // button_sum
            // 
            resources.ApplyResources(this.button_sum, "button_sum");
            this.button_sum.ForeColor = System.Drawing.Color.Red;
            this.button_sum.Name = "button_sum";
            this.button_sum.TabStop = false;
            this.button_sum.UseVisualStyleBackColor = true;
            this.button_sum.Enter += new System.EventHandler(this.Control_Enter);
            this.button_sum.Leave += new System.EventHandler(this.Control_Leave);
            // 
            // textBox_ClientTransferSum
            // 
            resources.ApplyResources(this.textBox_ClientTransferSum, "textBox_ClientTransferSum");
            this.textBox_ClientTransferSum.BackColor = System.Drawing.SystemColors.Control;
            this.textBox_ClientTransferSum.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_ClientTransferSum.Name = "textBox_ClientTransferSum";
            this.textBox_ClientTransferSum.ReadOnly = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // lblTripStart
            // 
            resources.ApplyResources(this.lblTripStart, "lblTripStart");
            this.lblTripStart.Name = "lblTripStart";
            // 
            // grbPreview
            // 
            resources.ApplyResources(this.grbPreview, "grbPreview");
            this.grbPreview.Controls.Add(this.detalizationRichBox);
            this.grbPreview.Name = "grbPreview";
            this.grbPreview.TabStop = false;
            // 
            // detalizationRichBox
            // 
            this.detalizationRichBox.BackColor = System.Drawing.SystemColors.Control;
            this.detalizationRichBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.detalizationRichBox, "detalizationRichBox");
            this.detalizationRichBox.Name = "detalizationRichBox";
            // 
            // buttonSumLock
            // 
            this.buttonSumLock.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.buttonSumLock, "buttonSumLock");
            this.buttonSumLock.ImageList = this.imageListLock;
            this.buttonSumLock.Name = "buttonSumLock";
            this.buttonSumLock.TabStop = false;
            this.buttonSumLock.UseVisualStyleBackColor = true;
            this.buttonSumLock.Click += new System.EventHandler(this.buttonSumLock_Click);
            // 
            // imageListLock
            // 
            this.imageListLock.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListLock.ImageStream")));
            this.imageListLock.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListLock.Images.SetKeyName(0, "lock.png");
            this.imageListLock.Images.SetKeyName(1, "lock_open.png");
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // buttonContractorSumLock
            // 
            this.buttonContractorSumLock.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.buttonContractorSumLock, "buttonContractorSumLock");
            this.buttonContractorSumLock.ImageList = this.imageListLock;
            this.buttonContractorSumLock.Name = "buttonContractorSumLock";
            this.buttonContractorSumLock.TabStop = false;
            this.buttonContractorSumLock.UseVisualStyleBackColor = true;
            this.buttonContractorSumLock.Click += new System.EventHandler(this.buttonContractorSumLock_Click);
            // 
            // grbContractorPreview
            // 
            resources.ApplyResources(this.grbContractorPreview, "grbContractorPreview");
            this.grbContractorPreview.Controls.Add(this.detalizationContractorRichBox);
            this.grbContractorPreview.Name = "grbContractorPreview";
            this.grbContractorPreview.TabStop = false;
            // 
            // detalizationContractorRichBox
            // 
            this.detalizationContractorRichBox.BackColor = System.Drawing.SystemColors.Control;
            this.detalizationContractorRichBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.detalizationContractorRichBox, "detalizationContractorRichBox");
            this.detalizationContractorRichBox.Name = "detalizationContractorRichBox";
            // 
            // cyvadexDP_DateEnd
            // 
            resources.ApplyResources(this.cyvadexDP_DateEnd, "cyvadexDP_DateEnd");
            this.cyvadexDP_DateEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.cyvadexDP_DateEnd.Name = "cyvadexDP_DateEnd";
            this.cyvadexDP_DateEnd.TabStop = false;
            this.cyvadexDP_DateEnd.Value = new System.DateTime(2015, 11, 5, 12, 0, 36, 532);
            this.cyvadexDP_DateEnd.ValueChanged += new System.EventHandler(this._Validated);
            this.cyvadexDP_DateEnd.Enter += new System.EventHandler(this.Control_Enter);
            this.cyvadexDP_DateEnd.Leave += new System.EventHandler(this.Control_Leave);
            this.cyvadexDP_DateEnd.Validated += new System.EventHandler(this._Validated);
            // 
            // cyvadexDP_DateBegin
            // 
            resources.ApplyResources(this.cyvadexDP_DateBegin, "cyvadexDP_DateBegin");
            this.cyvadexDP_DateBegin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.cyvadexDP_DateBegin.Name = "cyvadexDP_DateBegin";
            this.cyvadexDP_DateBegin.TabStop = false;
            this.cyvadexDP_DateBegin.Value = new System.DateTime(2015, 11, 5, 12, 0, 36, 539);
            this.cyvadexDP_DateBegin.ValueChanged += new System.EventHandler(this._Validated);
            this.cyvadexDP_DateBegin.Enter += new System.EventHandler(this.Control_Enter);
            this.cyvadexDP_DateBegin.Leave += new System.EventHandler(this.Control_Leave);
            this.cyvadexDP_DateBegin.Validated += new System.EventHandler(this._Validated);
            // 
            // cyvadexTB_StartFinishInfo
            // 
            resources.ApplyResources(this.cyvadexTB_StartFinishInfo, "cyvadexTB_StartFinishInfo");
            this.cyvadexTB_StartFinishInfo.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.cyvadexTB_StartFinishInfo.Name = "cyvadexTB_StartFinishInfo";
            this.cyvadexTB_StartFinishInfo.PhList = null;
            this.cyvadexTB_StartFinishInfo.PhListCurrent = null;
            this.cyvadexTB_StartFinishInfo.RxList = null;
            this.cyvadexTB_StartFinishInfo.TextOrigin = "";
            this.cyvadexTB_StartFinishInfo.Enter += new System.EventHandler(this.Control_Enter);
            this.cyvadexTB_StartFinishInfo.Leave += new System.EventHandler(this.Control_Leave);
            // 
            // cyvadexTB_Price
            // 
            resources.ApplyResources(this.cyvadexTB_Price, "cyvadexTB_Price");
            this.cyvadexTB_Price.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.cyvadexTB_Price.Name = "cyvadexTB_Price";
            this.cyvadexTB_Price.PhList = null;
            this.cyvadexTB_Price.PhListCurrent = null;
            this.cyvadexTB_Price.RxList = null;
            this.cyvadexTB_Price.TextOrigin = "";
            this.cyvadexTB_Price.Enter += new System.EventHandler(this.Control_Enter);
            this.cyvadexTB_Price.Leave += new System.EventHandler(this.Control_Leave);
            // 
            // cyvadexTB_Time
            // 
            resources.ApplyResources(this.cyvadexTB_Time, "cyvadexTB_Time");
            this.cyvadexTB_Time.BackColor = System.Drawing.Color.PaleGreen;
            this.cyvadexTB_Time.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.cyvadexTB_Time.Name = "cyvadexTB_Time";
            this.cyvadexTB_Time.PhList = null;
            this.cyvadexTB_Time.PhListCurrent = null;
            this.cyvadexTB_Time.ReadOnly = true;
            this.cyvadexTB_Time.RxList = null;
            this.cyvadexTB_Time.TabStop = false;
            this.cyvadexTB_Time.TextOrigin = "";
            // 
            // cyvadexTB_DownTimeDuringTheWay
            // 
            resources.ApplyResources(this.cyvadexTB_DownTimeDuringTheWay, "cyvadexTB_DownTimeDuringTheWay");
            this.cyvadexTB_DownTimeDuringTheWay.BackColor = System.Drawing.SystemColors.Window;
            this.cyvadexTB_DownTimeDuringTheWay.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.cyvadexTB_DownTimeDuringTheWay.Name = "cyvadexTB_DownTimeDuringTheWay";
            this.cyvadexTB_DownTimeDuringTheWay.PhList = null;
            this.cyvadexTB_DownTimeDuringTheWay.PhListCurrent = null;
            this.cyvadexTB_DownTimeDuringTheWay.RxList = null;
            this.cyvadexTB_DownTimeDuringTheWay.TextOrigin = "";
            this.cyvadexTB_DownTimeDuringTheWay.Enter += new System.EventHandler(this.Control_Enter);
            this.cyvadexTB_DownTimeDuringTheWay.Leave += new System.EventHandler(this.Control_Leave);
            this.cyvadexTB_DownTimeDuringTheWay.Validated += new System.EventHandler(this._Validated);
            // 
            // cyvadexTB_IdleTime
            // 
            resources.ApplyResources(this.cyvadexTB_IdleTime, "cyvadexTB_IdleTime");
            this.cyvadexTB_IdleTime.BackColor = System.Drawing.SystemColors.Window;
            this.cyvadexTB_IdleTime.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.cyvadexTB_IdleTime.Name = "cyvadexTB_IdleTime";
            this.cyvadexTB_IdleTime.PhList = null;
            this.cyvadexTB_IdleTime.PhListCurrent = null;
            this.cyvadexTB_IdleTime.RxList = null;
            this.cyvadexTB_IdleTime.TextOrigin = "";
            this.cyvadexTB_IdleTime.Enter += new System.EventHandler(this.Control_Enter);
            this.cyvadexTB_IdleTime.Leave += new System.EventHandler(this.Control_Leave);
            this.cyvadexTB_IdleTime.Validated += new System.EventHandler(this._Validated);
            // 
            // cyvadexTB_Distance
            // 
            resources.ApplyResources(this.cyvadexTB_Distance, "cyvadexTB_Distance");
            this.cyvadexTB_Distance.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.cyvadexTB_Distance.Name = "cyvadexTB_Distance";
            this.cyvadexTB_Distance.PhList = null;
            this.cyvadexTB_Distance.PhListCurrent = null;
            this.cyvadexTB_Distance.RxList = null;
            this.cyvadexTB_Distance.TextOrigin = "";
            this.cyvadexTB_Distance.Enter += new System.EventHandler(this.Control_Enter);
            this.cyvadexTB_Distance.Leave += new System.EventHandler(this.Control_Leave);
            this.cyvadexTB_Distance.Validated += new System.EventHandler(this._Validated);
            // 
            // cyvaDex_PriceContractor
            // 
            resources.ApplyResources(this.cyvaDex_PriceContractor, "cyvaDex_PriceContractor");
            this.cyvaDex_PriceContractor.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.cyvaDex_PriceContractor.Name = "cyvaDex_PriceContractor";
            this.cyvaDex_PriceContractor.PhList = null;
            this.cyvaDex_PriceContractor.PhListCurrent = null;
            this.cyvaDex_PriceContractor.RxList = null;
            this.cyvaDex_PriceContractor.TextOrigin = "";
            this.cyvaDex_PriceContractor.Leave += new System.EventHandler(this.Control_Leave);
            // 
            // FormOrderClose
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bNo;
            this.Controls.Add(this.grbContractorPreview);
            this.Controls.Add(this.buttonContractorSumLock);
            this.Controls.Add(this.cyvaDex_PriceContractor);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.buttonSumLock);
            this.Controls.Add(this.grbPreview);
            this.Controls.Add(this.lblTripStart);
            this.Controls.Add(this.textBox_ClientTransferSum);
            this.Controls.Add(this.button_sum);
            this.Controls.Add(this.button_zero);
            this.Controls.Add(this.pB_DriverStatus);
            this.Controls.Add(this.label_Callsign);
            this.Controls.Add(this.label_Office);
            this.Controls.Add(this.lAutoInfo);
            this.Controls.Add(this.cyvadexDP_DateEnd);
            this.Controls.Add(this.cyvadexDP_DateBegin);
            this.Controls.Add(this.cyvadexTB_StartFinishInfo);
            this.Controls.Add(this.cyvadexTB_Price);
            this.Controls.Add(this.cyvadexTB_Time);
            this.Controls.Add(this.cyvadexTB_DownTimeDuringTheWay);
            this.Controls.Add(this.cyvadexTB_IdleTime);
            this.Controls.Add(this.cyvadexTB_Distance);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.cB_EndDriverShift);
            this.Controls.Add(this.label_ClientBalanceWithOrder);
            this.Controls.Add(this.costDriverLabel);
            this.Controls.Add(this.l_Time);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lTo);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lFrom);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lPhone);
            this.Controls.Add(this.bYes);
            this.Controls.Add(this.bNo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormOrderClose";
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.form_OrderClose_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_OrderClose_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.pB_DriverStatus)).EndInit();
            this.grbPreview.ResumeLayout(false);
            this.grbContractorPreview.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button bNo;
        private System.Windows.Forms.Button bYes;
        private System.Windows.Forms.Label lPhone;
        private System.Windows.Forms.Label lFrom;
        private System.Windows.Forms.Label lTo;
        private System.Windows.Forms.CheckBox cB_EndDriverShift;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label costDriverLabel;
        public CYVADEX.ESTControls.EST_TextBox cyvadexTB_Time;
        private System.Windows.Forms.Label l_Time;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label15;
        private CYVADEX.ESTControls.EST_TextBox cyvadexTB_Distance;
        private CYVADEX.ESTControls.EST_TextBox cyvadexTB_Price;
        private CYVADEX.ESTControls.EST_TextBox cyvadexTB_IdleTime;
        private CYVADEX.ESTControls.EST_DatePicker cyvadexDP_DateBegin;
        private CYVADEX.ESTControls.EST_DatePicker cyvadexDP_DateEnd;
        private System.Windows.Forms.Label label16;
        private CYVADEX.ESTControls.EST_TextBox cyvadexTB_StartFinishInfo;
        private System.Windows.Forms.PictureBox pB_DriverStatus;
        public System.Windows.Forms.Label lAutoInfo;
        public System.Windows.Forms.Label label_Office;
        public System.Windows.Forms.Label label_Callsign;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label label_ClientBalanceWithOrder;
        private System.Windows.Forms.Button button_zero;
        private System.Windows.Forms.Button button_sum;
        private System.Windows.Forms.TextBox textBox_ClientTransferSum;
        private System.Windows.Forms.Label label4;
        private CYVADEX.ESTControls.EST_TextBox cyvadexTB_DownTimeDuringTheWay;
        private System.Windows.Forms.Label lblTripStart;
        private System.Windows.Forms.GroupBox grbPreview;
        private System.Windows.Forms.Button buttonSumLock;
        private System.Windows.Forms.ImageList imageListLock;
        private System.Windows.Forms.Label label5;
        private CYVADEX.ESTControls.EST_TextBox cyvaDex_PriceContractor;
        private System.Windows.Forms.Button buttonContractorSumLock;
        private System.Windows.Forms.GroupBox grbContractorPreview;
        private System.Windows.Forms.RichTextBox detalizationRichBox;
        private System.Windows.Forms.RichTextBox detalizationContractorRichBox;
    }
}
