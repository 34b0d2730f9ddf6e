namespace CYVADEX.Forms
{
    partial class FormClientTariffs
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                this.cPanel1.Dispose();
                this.cPanel2.Dispose();
                this.cPanel_EditTariffClient.Dispose();
                this.cToolStrip1.Dispose();
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormClientTariffs));
            System.Windows.Forms.DataGridViewCellStyle columnHeadersStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle defaultStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowHeadersStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.label24 = new System.Windows.Forms.Label();
            this.cPanel1 = new CYVADEX.ESTControls.cPanel();
            this.dGV_GlobalClientTariffs = new System.Windows.Forms.DataGridView();
            this.cPanel_EditTariffClient = new CYVADEX.ESTControls.cPanel();
            this.comboBox_RoundTime = new System.Windows.Forms.ComboBox();
            this.comboBox_RoundDistance = new System.Windows.Forms.ComboBox();
            this.comboBox_RoundSum = new System.Windows.Forms.ComboBox();
            this.comboBox_MinOrderCloseSumPriority = new System.Windows.Forms.ComboBox();
            this.comboBox_Service = new System.Windows.Forms.ComboBox();
            this.buttonLinkCost = new System.Windows.Forms.Button();
            this.buttonLinkMinimum = new System.Windows.Forms.Button();
            this.label16 = new System.Windows.Forms.Label();
            this.textBox_MinimumMin = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.textBox_MinimumKM = new System.Windows.Forms.TextBox();
            this.textBox_MinimumSum = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.textBox_CostKm = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.textBox_CostAdditionalAddress = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.textBox_CostMin = new System.Windows.Forms.TextBox();
            this.textBox_MaxSumForSlowSpeed = new System.Windows.Forms.TextBox();
            this.cPanel2 = new CYVADEX.ESTControls.cPanel();
            this.button_SaveFromGlobal = new System.Windows.Forms.Button();
            this.button_SaveAll = new System.Windows.Forms.Button();
            this.button_Save = new System.Windows.Forms.Button();
            this.button_New = new System.Windows.Forms.Button();
            this.cToolStrip1 = new CYVADEX.ESTControls.cToolStrip();
            this.toolStripLabel_City = new System.Windows.Forms.ToolStripLabel();
            this.toolStripComboBox_City = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripLabel_Org = new System.Windows.Forms.ToolStripLabel();
            this.toolStripComboBox_Org = new System.Windows.Forms.ToolStripComboBox();
            this.cPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_GlobalClientTariffs)).BeginInit();
            this.cPanel_EditTariffClient.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.cToolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "ButtonLock.png");
            this.imageList1.Images.SetKeyName(1, "ButtonUnlock.png");
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            this.toolTip1.SetToolTip(this.label24, resources.GetString("label24.ToolTip"));
            // 
            // cPanel1
            // 
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(205)))), ((int)(((byte)(211)))));
            this.cPanel1.Controls.Add(this.dGV_GlobalClientTariffs);
            this.cPanel1.Controls.Add(this.cPanel_EditTariffClient);
            this.cPanel1.Controls.Add(this.cPanel2);
            this.cPanel1.Controls.Add(this.cToolStrip1);
            this.cPanel1.FrameStyle = CYVADEX.ESTControls.FrameStyle.InnerFrameWithToolStrip;
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.SkinStyle = CYVADEX.ESTControls._ET_SkinStyle.Day;
            this.toolTip1.SetToolTip(this.cPanel1, resources.GetString("cPanel1.ToolTip"));
            // 
            // dGV_GlobalClientTariffs
            // 
            resources.ApplyResources(this.dGV_GlobalClientTariffs, "dGV_GlobalClientTariffs");
            this.dGV_GlobalClientTariffs.AllowUserToAddRows = false;
            this.dGV_GlobalClientTariffs.AllowUserToDeleteRows = false;
            this.dGV_GlobalClientTariffs.AllowUserToResizeRows = false;
            this.dGV_GlobalClientTariffs.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(205)))), ((int)(((byte)(211)))));
            this.dGV_GlobalClientTariffs.BorderStyle = System.Windows.Forms.BorderStyle.None;
            columnHeadersStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            columnHeadersStyle.BackColor = System.Drawing.SystemColors.Control;
            columnHeadersStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            columnHeadersStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            columnHeadersStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            columnHeadersStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            columnHeadersStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dGV_GlobalClientTariffs.ColumnHeadersDefaultCellStyle = columnHeadersStyle;
            this.dGV_GlobalClientTariffs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            defaultStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            defaultStyle.BackColor = System.Drawing.SystemColors.Window;
            defaultStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            defaultStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            defaultStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            defaultStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            defaultStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dGV_GlobalClientTariffs.DefaultCellStyle = defaultStyle;
            this.dGV_GlobalClientTariffs.MultiSelect = false;
            this.dGV_GlobalClientTariffs.Name = "dGV_GlobalClientTariffs";
            this.dGV_GlobalClientTariffs.ReadOnly = true;
            this.dGV_GlobalClientTariffs.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            rowHeadersStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            rowHeadersStyle.BackColor = System.Drawing.SystemColors.Control;
            rowHeadersStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            rowHeadersStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            rowHeadersStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            rowHeadersStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            rowHeadersStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dGV_GlobalClientTariffs.RowHeadersDefaultCellStyle = rowHeadersStyle;
            this.dGV_GlobalClientTariffs.RowHeadersVisible = false;
            this.dGV_GlobalClientTariffs.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dGV_GlobalClientTariffs.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dGV_GlobalClientTariffs.RowTemplate.Height = 17;
            this.dGV_GlobalClientTariffs.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.toolTip1.SetToolTip(this.dGV_GlobalClientTariffs, resources.GetString("dGV_GlobalClientTariffs.ToolTip"));
            this.dGV_GlobalClientTariffs.SelectionChanged += new System.EventHandler(this.dGV_GlobalClientTariffs_SelectionChanged);
            this.dGV_GlobalClientTariffs.Enter += new System.EventHandler(this.dGV_ClientTariffs_Enter);
            // 
            // cPanel_EditTariffClient
            // 
            resources.ApplyResources(this.cPanel_EditTariffClient, "cPanel_EditTariffClient");
            this.cPanel_EditTariffClient.Controls.Add(this.comboBox_RoundTime);
            this.cPanel_EditTariffClient.Controls.Add(this.comboBox_RoundDistance);
            this.cPanel_EditTariffClient.Controls.Add(this.comboBox_RoundSum);
            this.cPanel_EditTariffClient.Controls.Add(this.comboBox_MinOrderCloseSumPriority);
            this.cPanel_EditTariffClient.Controls.Add(this.comboBox_Service);
            this.cPanel_EditTariffClient.Controls.Add(this.buttonLinkCost);
            this.cPanel_EditTariffClient.Controls.Add(this.label24);
            this.cPanel_EditTariffClient.Controls.Add(this.buttonLinkMinimum);
            this.cPanel_EditTariffClient.Controls.Add(this.label16);
            this.cPanel_EditTariffClient.Controls.Add(this.textBox_MinimumMin);
            this.cPanel_EditTariffClient.Controls.Add(this.label3);
            this.cPanel_EditTariffClient.Controls.Add(this.label6);
            this.cPanel_EditTariffClient.Controls.Add(this.label7);
            this.cPanel_EditTariffClient.Controls.Add(this.textBox_MinimumKM);
            this.cPanel_EditTariffClient.Controls.Add(this.textBox_MinimumSum);
            this.cPanel_EditTariffClient.Controls.Add(this.label5);
            this.cPanel_EditTariffClient.Controls.Add(this.label8);
            this.cPanel_EditTariffClient.Controls.Add(this.label11);
            this.cPanel_EditTariffClient.Controls.Add(this.textBox_CostKm);
            this.cPanel_EditTariffClient.Controls.Add(this.label13);
            this.cPanel_EditTariffClient.Controls.Add(this.label10);
            this.cPanel_EditTariffClient.Controls.Add(this.label9);
            this.cPanel_EditTariffClient.Controls.Add(this.textBox_CostAdditionalAddress);
            this.cPanel_EditTariffClient.Controls.Add(this.label1);
            this.cPanel_EditTariffClient.Controls.Add(this.label23);
            this.cPanel_EditTariffClient.Controls.Add(this.label22);
            this.cPanel_EditTariffClient.Controls.Add(this.label2);
            this.cPanel_EditTariffClient.Controls.Add(this.label21);
            this.cPanel_EditTariffClient.Controls.Add(this.label15);
            this.cPanel_EditTariffClient.Controls.Add(this.label17);
            this.cPanel_EditTariffClient.Controls.Add(this.textBox_CostMin);
            this.cPanel_EditTariffClient.Controls.Add(this.textBox_MaxSumForSlowSpeed);
            this.cPanel_EditTariffClient.FrameStyle = CYVADEX.ESTControls.FrameStyle.InnerFrame;
            this.cPanel_EditTariffClient.Name = "cPanel_EditTariffClient";
            this.cPanel_EditTariffClient.SkinStyle = CYVADEX.ESTControls._ET_SkinStyle.Day;
            this.toolTip1.SetToolTip(this.cPanel_EditTariffClient, resources.GetString("cPanel_EditTariffClient.ToolTip"));
            // 
            // comboBox_RoundTime
            // 
            resources.ApplyResources(this.comboBox_RoundTime, "comboBox_RoundTime");
            this.comboBox_RoundTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_RoundTime.FormattingEnabled = true;
            this.comboBox_RoundTime.Items.AddRange(new object[] {
            resources.GetString("comboBox_RoundTime.Items"),
            resources.GetString("comboBox_RoundTime.Items1"),
            resources.GetString("comboBox_RoundTime.Items2"),
            resources.GetString("comboBox_RoundTime.Items3"),
            resources.GetString("comboBox_RoundTime.Items4"),
            resources.GetString("comboBox_RoundTime.Items5"),
            resources.GetString("comboBox_RoundTime.Items6")});
            this.comboBox_RoundTime.Name = "comboBox_RoundTime";
            this.toolTip1.SetToolTip(this.comboBox_RoundTime, resources.GetString("comboBox_RoundTime.ToolTip"));
            this.comboBox_RoundTime.SelectedIndexChanged += new System.EventHandler(this.comboBox_RoundTime_SelectedIndexChanged);
            // 
            // comboBox_RoundDistance
            // 
            resources.ApplyResources(this.comboBox_RoundDistance, "comboBox_RoundDistance");
            this.comboBox_RoundDistance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_RoundDistance.FormattingEnabled = true;
            this.comboBox_RoundDistance.Items.AddRange(new object[] {
            resources.GetString("comboBox_RoundDistance.Items"),
            resources.GetString("comboBox_RoundDistance.Items1"),
            resources.GetString("comboBox_RoundDistance.Items2"),
            resources.GetString("comboBox_RoundDistance.Items3")});
            this.comboBox_RoundDistance.Name = "comboBox_RoundDistance";
            this.toolTip1.SetToolTip(this.comboBox_RoundDistance, resources.GetString("comboBox_RoundDistance.ToolTip"));
            this.comboBox_RoundDistance.SelectedIndexChanged += new System.EventHandler(this.comboBox_RoundDistance_SelectedIndexChanged);
            // 
            // comboBox_RoundSum
            // 
            resources.ApplyResources(this.comboBox_RoundSum, "comboBox_RoundSum");
            this.comboBox_RoundSum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_RoundSum.FormattingEnabled = true;
            this.comboBox_RoundSum.Items.AddRange(new object[] {
            resources.GetString("comboBox_RoundSum.Items"),
            resources.GetString("comboBox_RoundSum.Items1"),
            resources.GetString("comboBox_RoundSum.Items2"),
            resources.GetString("comboBox_RoundSum.Items3"),
            resources.GetString("comboBox_RoundSum.Items4"),
            resources.GetString("comboBox_RoundSum.Items5"),
            resources.GetString("comboBox_RoundSum.Items6")});
            this.comboBox_RoundSum.Name = "comboBox_RoundSum";
            this.toolTip1.SetToolTip(this.comboBox_RoundSum, resources.GetString("comboBox_RoundSum.ToolTip"));
            this.comboBox_RoundSum.SelectedIndexChanged += new System.EventHandler(this.comboBox_RoundSum_SelectedIndexChanged);
            // 
            // comboBox_MinOrderCloseSumPriority
            // 
            resources.ApplyResources(this.comboBox_MinOrderCloseSumPriority, "comboBox_MinOrderCloseSumPriority");
            this.comboBox_MinOrderCloseSumPriority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_MinOrderCloseSumPriority.FormattingEnabled = true;
            this.comboBox_MinOrderCloseSumPriority.Items.AddRange(new object[] {
            resources.GetString("comboBox_MinOrderCloseSumPriority.Items"),
            resources.GetString("comboBox_MinOrderCloseSumPriority.Items1")});
            this.comboBox_MinOrderCloseSumPriority.Name = "comboBox_MinOrderCloseSumPriority";
            this.toolTip1.SetToolTip(this.comboBox_MinOrderCloseSumPriority, resources.GetString("comboBox_MinOrderCloseSumPriority.ToolTip"));
            this.comboBox_MinOrderCloseSumPriority.SelectedIndexChanged += new System.EventHandler(this.comboBox_MinOrderCloseSumPriority_SelectedIndexChanged);
            // 
            // comboBox_Service
            // 
            resources.ApplyResources(this.comboBox_Service, "comboBox_Service");
            this.comboBox_Service.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Service.FormattingEnabled = true;
            this.comboBox_Service.Name = "comboBox_Service";
            this.toolTip1.SetToolTip(this.comboBox_Service, resources.GetString("comboBox_Service.ToolTip"));
            this.comboBox_Service.SelectedIndexChanged += new System.EventHandler(this.comboBox_Service_SelectedIndexChanged);
            // 
            // buttonLinkCost
            // 
            resources.ApplyResources(this.buttonLinkCost, "buttonLinkCost");
            this.buttonLinkCost.FlatAppearance.BorderSize = 0;
            this.buttonLinkCost.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(205)))), ((int)(((byte)(211)))));
            this.buttonLinkCost.ImageList = this.imageList1;
            this.buttonLinkCost.Name = "buttonLinkCost";
            this.buttonLinkCost.TabStop = false;
            this.toolTip1.SetToolTip(this.buttonLinkCost, resources.GetString("buttonLinkCost.ToolTip"));
            this.buttonLinkCost.UseVisualStyleBackColor = true;
            this.buttonLinkCost.Click += new System.EventHandler(this.buttonLinkCost_Click);
            // 
            // buttonLinkMinimum
            // 
            resources.ApplyResources(this.buttonLinkMinimum, "buttonLinkMinimum");
            this.buttonLinkMinimum.FlatAppearance.BorderSize = 0;
            this.buttonLinkMinimum.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(205)))), ((int)(((byte)(211)))));
            this.buttonLinkMinimum.ImageList = this.imageList1;
            this.buttonLinkMinimum.Name = "buttonLinkMinimum";
            this.buttonLinkMinimum.TabStop = false;
            this.toolTip1.SetToolTip(this.buttonLinkMinimum, resources.GetString("buttonLinkMinimum.ToolTip"));
            this.buttonLinkMinimum.UseVisualStyleBackColor = true;
            this.buttonLinkMinimum.Click += new System.EventHandler(this.buttonLinkMinimum_Click);
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            this.toolTip1.SetToolTip(this.label16, resources.GetString("label16.ToolTip"));
            // 
            // textBox_MinimumMin
            // 
            resources.ApplyResources(this.textBox_MinimumMin, "textBox_MinimumMin");
            this.textBox_MinimumMin.Name = "textBox_MinimumMin";
            this.toolTip1.SetToolTip(this.textBox_MinimumMin, resources.GetString("textBox_MinimumMin.ToolTip"));
            this.textBox_MinimumMin.TextChanged += new System.EventHandler(this.textBox_MinimumMin_TextChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.toolTip1.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.toolTip1.SetToolTip(this.label6, resources.GetString("label6.ToolTip"));
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this.toolTip1.SetToolTip(this.label7, resources.GetString("label7.ToolTip"));
            // 
            // textBox_MinimumKM
            // 
            resources.ApplyResources(this.textBox_MinimumKM, "textBox_MinimumKM");
            this.textBox_MinimumKM.Name = "textBox_MinimumKM";
            this.toolTip1.SetToolTip(this.textBox_MinimumKM, resources.GetString("textBox_MinimumKM.ToolTip"));
            this.textBox_MinimumKM.TextChanged += new System.EventHandler(this.textBox_MinimumKM_TextChanged);
            // 
            // textBox_MinimumSum
            // 
            resources.ApplyResources(this.textBox_MinimumSum, "textBox_MinimumSum");
            this.textBox_MinimumSum.Name = "textBox_MinimumSum";
            this.toolTip1.SetToolTip(this.textBox_MinimumSum, resources.GetString("textBox_MinimumSum.ToolTip"));
            this.textBox_MinimumSum.TextChanged += new System.EventHandler(this.textBox_MinimumSum_TextChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.toolTip1.SetToolTip(this.label5, resources.GetString("label5.ToolTip"));
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            this.toolTip1.SetToolTip(this.label8, resources.GetString("label8.ToolTip"));
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            this.toolTip1.SetToolTip(this.label11, resources.GetString("label11.ToolTip"));
            // 
            // textBox_CostKm
            // 
            resources.ApplyResources(this.textBox_CostKm, "textBox_CostKm");
            this.textBox_CostKm.Name = "textBox_CostKm";
            this.toolTip1.SetToolTip(this.textBox_CostKm, resources.GetString("textBox_CostKm.ToolTip"));
            this.textBox_CostKm.TextChanged += new System.EventHandler(this.textBox_CostKm_TextChanged);
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            this.toolTip1.SetToolTip(this.label13, resources.GetString("label13.ToolTip"));
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            this.toolTip1.SetToolTip(this.label10, resources.GetString("label10.ToolTip"));
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            this.toolTip1.SetToolTip(this.label9, resources.GetString("label9.ToolTip"));
            // 
            // textBox_CostAdditionalAddress
            // 
            resources.ApplyResources(this.textBox_CostAdditionalAddress, "textBox_CostAdditionalAddress");
            this.textBox_CostAdditionalAddress.Name = "textBox_CostAdditionalAddress";
            this.toolTip1.SetToolTip(this.textBox_CostAdditionalAddress, resources.GetString("textBox_CostAdditionalAddress.ToolTip"));
            this.textBox_CostAdditionalAddress.TextChanged += new System.EventHandler(this.textBox_CostAdditionalAddress_TextChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            this.toolTip1.SetToolTip(this.label23, resources.GetString("label23.ToolTip"));
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            this.toolTip1.SetToolTip(this.label22, resources.GetString("label22.ToolTip"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.toolTip1.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            this.toolTip1.SetToolTip(this.label21, resources.GetString("label21.ToolTip"));
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            this.toolTip1.SetToolTip(this.label15, resources.GetString("label15.ToolTip"));
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            this.toolTip1.SetToolTip(this.label17, resources.GetString("label17.ToolTip"));
            // 
            // textBox_CostMin
            // 
            resources.ApplyResources(this.textBox_CostMin, "textBox_CostMin");
            this.textBox_CostMin.Name = "textBox_CostMin";
            this.toolTip1.SetToolTip(this.textBox_CostMin, resources.GetString("textBox_CostMin.ToolTip"));
            this.textBox_CostMin.TextChanged += new System.EventHandler(this.textBox_CostMin_TextChanged);
            // 
            // textBox_MaxSumForSlowSpeed
            // 
            resources.ApplyResources(this.textBox_MaxSumForSlowSpeed, "textBox_MaxSumForSlowSpeed");
            this.textBox_MaxSumForSlowSpeed.Name = "textBox_MaxSumForSlowSpeed";
            this.toolTip1.SetToolTip(this.textBox_MaxSumForSlowSpeed, resources.GetString("textBox_MaxSumForSlowSpeed.ToolTip"));
            this.textBox_MaxSumForSlowSpeed.TextChanged += new System.EventHandler(this.textBox_MaxSumForSlowSpeed_TextChanged);
            // 
            // cPanel2
            // 
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Controls.Add(this.button_SaveFromGlobal);
            this.cPanel2.Controls.Add(this.button_SaveAll);
            this.cPanel2.Controls.Add(this.button_Save);
            this.cPanel2.Controls.Add(this.button_New);
            this.cPanel2.FrameStyle = CYVADEX.ESTControls.FrameStyle.InnerFrame;
            this.cPanel2.Name = "cPanel2";
            this.cPanel2.SkinStyle = CYVADEX.ESTControls._ET_SkinStyle.Day;
            this.toolTip1.SetToolTip(this.cPanel2, resources.GetString("cPanel2.ToolTip"));
            // 
            // button_SaveFromGlobal
            // 
            resources.ApplyResources(this.button_SaveFromGlobal, "button_SaveFromGlobal");
            this.button_SaveFromGlobal.Name = "button_SaveFromGlobal";
            this.toolTip1.SetToolTip(this.button_SaveFromGlobal, resources.GetString("button_SaveFromGlobal.ToolTip"));
            this.button_SaveFromGlobal.UseVisualStyleBackColor = true;
            this.button_SaveFromGlobal.Click += new System.EventHandler(this.button_Save_Click);
            // 
            // button_SaveAll
            // 
            resources.ApplyResources(this.button_SaveAll, "button_SaveAll");
            this.button_SaveAll.Name = "button_SaveAll";
            this.toolTip1.SetToolTip(this.button_SaveAll, resources.GetString("button_SaveAll.ToolTip"));
            this.button_SaveAll.UseVisualStyleBackColor = true;
            this.button_SaveAll.Click += new System.EventHandler(this.button_SaveAll_Click);
            // 
            // button_Save
            // 
            resources.ApplyResources(this.button_Save, "button_Save");
            this.button_Save.Name = "button_Save";
            this.toolTip1.SetToolTip(this.button_Save, resources.GetString("button_Save.ToolTip"));
            this.button_Save.UseVisualStyleBackColor = true;
            this.button_Save.Click += new System.EventHandler(this.button_Save_Click);
            // 
            // button_New
            // 
            resources.ApplyResources(this.button_New, "button_New");
            this.button_New.Name = "button_New";
            this.toolTip1.SetToolTip(this.button_New, resources.GetString("button_New.ToolTip"));
            this.button_New.UseVisualStyleBackColor = true;
            this.button_New.Click += new System.EventHandler(this.button_New_Click);
            // 
            // cToolStrip1
            // 
            resources.ApplyResources(this.cToolStrip1, "cToolStrip1");
            this.cToolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.cToolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.cToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel_City,
            this.toolStripComboBox_City,
            this.toolStripLabel_Org,
            this.toolStripComboBox_Org});
            this.cToolStrip1.Name = "cToolStrip1";
            this.cToolStrip1.SkinStyle = CYVADEX.ESTControls._ET_SkinStyle.Day;
            this.toolTip1.SetToolTip(this.cToolStrip1, resources.GetString("cToolStrip1.ToolTip"));
            // 
            // toolStripLabel_City
            // 
            resources.ApplyResources(this.toolStripLabel_City, "toolStripLabel_City");
            this.toolStripLabel_City.Name = "toolStripLabel_City";
            // 
            // toolStripComboBox_City
            // 
            resources.ApplyResources(this.toolStripComboBox_City, "toolStripComboBox_City");
            this.toolStripComboBox_City.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox_City.Margin = new System.Windows.Forms.Padding(1, 0, 11, 0);
            this.toolStripComboBox_City.Name = "toolStripComboBox_City";
            this.toolStripComboBox_City.SelectedIndexChanged += new System.EventHandler(this.comboBox_City_SelectionChangeCommitted);
            // 
            // toolStripLabel_Org
            // 
            resources.ApplyResources(this.toolStripLabel_Org, "toolStripLabel_Org");
            this.toolStripLabel_Org.Name = "toolStripLabel_Org";
            // 
            // toolStripComboBox_Org
            // 
            resources.ApplyResources(this.toolStripComboBox_Org, "toolStripComboBox_Org");
            this.toolStripComboBox_Org.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox_Org.Name = "toolStripComboBox_Org";
            this.toolStripComboBox_Org.SelectedIndexChanged += new System.EventHandler(this.comboBox_Org_SelectionChangeCommitted);
            // 
            // FormClientTariffs
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cPanel1);
            this.KeyPreview = true;
            this.Name = "FormClientTariffs";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.cPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGV_GlobalClientTariffs)).EndInit();
            this.cPanel_EditTariffClient.ResumeLayout(false);
            this.cPanel_EditTariffClient.PerformLayout();
            this.cPanel2.ResumeLayout(false);
            this.cToolStrip1.ResumeLayout(false);
            this.cToolStrip1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button button_Save;
        private System.Windows.Forms.Button button_New;
        private System.Windows.Forms.TextBox textBox_MinimumSum;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBox_MinimumMin;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBox_MinimumKM;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBox_CostAdditionalAddress;
        private System.Windows.Forms.TextBox textBox_MaxSumForSlowSpeed;
        private System.Windows.Forms.TextBox textBox_CostMin;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox textBox_CostKm;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Button button_SaveAll;
        private System.Windows.Forms.DataGridView dGV_GlobalClientTariffs;
        private System.Windows.Forms.Button button_SaveFromGlobal;
        private System.Windows.Forms.Button buttonLinkMinimum;
        private System.Windows.Forms.ImageList imageList1;
        private CYVADEX.ESTControls.cPanel cPanel1;
        private CYVADEX.ESTControls.cPanel cPanel2;
        private CYVADEX.ESTControls.cToolStrip cToolStrip1;
        private CYVADEX.ESTControls.cPanel cPanel_EditTariffClient;
        private System.Windows.Forms.ToolStripLabel toolStripLabel_City;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBox_City;
        private System.Windows.Forms.ToolStripLabel toolStripLabel_Org;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBox_Org;
        private System.Windows.Forms.Button buttonLinkCost;
        private System.Windows.Forms.ComboBox comboBox_Service;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.ComboBox comboBox_MinOrderCloseSumPriority;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ComboBox comboBox_RoundTime;
        private System.Windows.Forms.ComboBox comboBox_RoundDistance;
        private System.Windows.Forms.ComboBox comboBox_RoundSum;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label label2;
    }
}
