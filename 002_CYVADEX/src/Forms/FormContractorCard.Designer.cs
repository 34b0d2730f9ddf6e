namespace CYVADEX.Forms
{
    partial class FormContractorCard
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                splitContainer1.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormContractorCard));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainer1 = new CYVADEX.ESTControls.cSplitContainer();
            this.dGV_PayTotal = new System.Windows.Forms.DataGridView();
            this.dGV_Pay = new System.Windows.Forms.DataGridView();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label_PayFilter = new System.Windows.Forms.Label();
            this.buttonExcel2007 = new System.Windows.Forms.Button();
            this.cB_Operation = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tB_Comment = new System.Windows.Forms.TextBox();
            this.button_Make = new System.Windows.Forms.Button();
            this.tB_Balance = new System.Windows.Forms.TextBox();
            this.panel_Driver = new System.Windows.Forms.Panel();
            this.tB_Sum = new CYVADEX.ESTControls.EST_TextBox();
            this.label_Result = new System.Windows.Forms.Label();
            this.groupBoxAccountPay = new System.Windows.Forms.GroupBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.textBox_Result = new System.Windows.Forms.TextBox();
            this.textBox_SaldoEnd = new System.Windows.Forms.TextBox();
            this.textBox_SaldoBegin = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.checkBox_WithStorno = new System.Windows.Forms.CheckBox();
            this.button2 = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.button_Refresh = new System.Windows.Forms.Button();
            this.dTP_Start = new System.Windows.Forms.DateTimePicker();
            this.label8 = new System.Windows.Forms.Label();
            this.dTP_End = new System.Windows.Forms.DateTimePicker();
            this.label9 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.cB_Contractor = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.textBox_IdAccount = new System.Windows.Forms.TextBox();
            this.button_CorrectBalance = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.cB_City = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.cB_Organization = new System.Windows.Forms.ComboBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_PayTotal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_Pay)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel_Driver.SuspendLayout();
            this.groupBoxAccountPay.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.Controls.Add(this.dGV_PayTotal);
            this.toolTip1.SetToolTip(this.splitContainer1.Panel1, resources.GetString("splitContainer1.Panel1.ToolTip"));
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.Controls.Add(this.dGV_Pay);
            this.splitContainer1.Panel2.Controls.Add(this.panel2);
            this.toolTip1.SetToolTip(this.splitContainer1.Panel2, resources.GetString("splitContainer1.Panel2.ToolTip"));
            this.toolTip1.SetToolTip(this.splitContainer1, resources.GetString("splitContainer1.ToolTip"));
            // 
            // dGV_PayTotal
            // 
            resources.ApplyResources(this.dGV_PayTotal, "dGV_PayTotal");
            this.dGV_PayTotal.AllowUserToAddRows = false;
            this.dGV_PayTotal.AllowUserToDeleteRows = false;
            this.dGV_PayTotal.AllowUserToOrderColumns = true;
            this.dGV_PayTotal.AllowUserToResizeRows = false;
            this.dGV_PayTotal.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dGV_PayTotal.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dGV_PayTotal.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dGV_PayTotal.DefaultCellStyle = dataGridViewCellStyle2;
            this.dGV_PayTotal.MultiSelect = false;
            this.dGV_PayTotal.Name = "dGV_PayTotal";
            this.dGV_PayTotal.ReadOnly = true;
            this.dGV_PayTotal.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dGV_PayTotal.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dGV_PayTotal.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dGV_PayTotal.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dGV_PayTotal.RowTemplate.Height = 17;
            this.dGV_PayTotal.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.toolTip1.SetToolTip(this.dGV_PayTotal, resources.GetString("dGV_PayTotal.ToolTip"));
            this.dGV_PayTotal.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dGV_Pay_CellFormatting);
            this.dGV_PayTotal.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.dGV_Pay_SortCompare);
            this.dGV_PayTotal.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.dGV_PayTotal_MouseDoubleClick);
            // 
            // dGV_Pay
            // 
            resources.ApplyResources(this.dGV_Pay, "dGV_Pay");
            this.dGV_Pay.AllowUserToAddRows = false;
            this.dGV_Pay.AllowUserToDeleteRows = false;
            this.dGV_Pay.AllowUserToOrderColumns = true;
            this.dGV_Pay.AllowUserToResizeRows = false;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dGV_Pay.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dGV_Pay.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dGV_Pay.DefaultCellStyle = dataGridViewCellStyle5;
            this.dGV_Pay.MultiSelect = false;
            this.dGV_Pay.Name = "dGV_Pay";
            this.dGV_Pay.ReadOnly = true;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dGV_Pay.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dGV_Pay.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dGV_Pay.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dGV_Pay.RowTemplate.Height = 17;
            this.dGV_Pay.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.toolTip1.SetToolTip(this.dGV_Pay, resources.GetString("dGV_Pay.ToolTip"));
            this.dGV_Pay.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dGV_Pay_CellFormatting);
            this.dGV_Pay.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.dGV_Pay_SortCompare);
            this.dGV_Pay.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dGV_Pay_MouseClick);
            this.dGV_Pay.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.dGV_Pay_MouseDoubleClick);
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.label_PayFilter);
            this.panel2.Controls.Add(this.buttonExcel2007);
            this.panel2.Name = "panel2";
            this.toolTip1.SetToolTip(this.panel2, resources.GetString("panel2.ToolTip"));
            // 
            // label_PayFilter
            // 
            resources.ApplyResources(this.label_PayFilter, "label_PayFilter");
            this.label_PayFilter.Name = "label_PayFilter";
            this.toolTip1.SetToolTip(this.label_PayFilter, resources.GetString("label_PayFilter.ToolTip"));
            // 
            // buttonExcel2007
            // 
            resources.ApplyResources(this.buttonExcel2007, "buttonExcel2007");
            this.buttonExcel2007.Image = CYVADEX.Properties.Resources.Excel2007;
            this.buttonExcel2007.Name = "buttonExcel2007";
            this.toolTip1.SetToolTip(this.buttonExcel2007, resources.GetString("buttonExcel2007.ToolTip"));
            this.buttonExcel2007.UseVisualStyleBackColor = true;
            this.buttonExcel2007.Click += new System.EventHandler(this.buttonExcel2007_Click);
            // 
            // cB_Operation
            // 
            resources.ApplyResources(this.cB_Operation, "cB_Operation");
            this.cB_Operation.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cB_Operation.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cB_Operation.DropDownHeight = 150;
            this.cB_Operation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cB_Operation.DropDownWidth = 400;
            this.cB_Operation.FormattingEnabled = true;
            this.cB_Operation.Items.AddRange(new object[] {
            resources.GetString("cB_Operation.Items"),
            resources.GetString("cB_Operation.Items1"),
            resources.GetString("cB_Operation.Items2"),
            resources.GetString("cB_Operation.Items3"),
            resources.GetString("cB_Operation.Items4"),
            resources.GetString("cB_Operation.Items5")});
            this.cB_Operation.Name = "cB_Operation";
            this.toolTip1.SetToolTip(this.cB_Operation, resources.GetString("cB_Operation.ToolTip"));
            this.cB_Operation.SelectedIndexChanged += new System.EventHandler(this.cB_Operation_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.toolTip1.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.toolTip1.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.toolTip1.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            // 
            // tB_Comment
            // 
            resources.ApplyResources(this.tB_Comment, "tB_Comment");
            this.tB_Comment.Name = "tB_Comment";
            this.toolTip1.SetToolTip(this.tB_Comment, resources.GetString("tB_Comment.ToolTip"));
            // 
            // button_Make
            // 
            resources.ApplyResources(this.button_Make, "button_Make");
            this.button_Make.Name = "button_Make";
            this.toolTip1.SetToolTip(this.button_Make, resources.GetString("button_Make.ToolTip"));
            this.button_Make.UseVisualStyleBackColor = true;
            this.button_Make.Click += new System.EventHandler(this.button_Make_Click);
            // 
            // tB_Balance
            // 
            resources.ApplyResources(this.tB_Balance, "tB_Balance");
            this.tB_Balance.BackColor = System.Drawing.SystemColors.Window;
            this.tB_Balance.ForeColor = System.Drawing.Color.OrangeRed;
            this.tB_Balance.Name = "tB_Balance";
            this.tB_Balance.ReadOnly = true;
            this.tB_Balance.TabStop = false;
            this.toolTip1.SetToolTip(this.tB_Balance, resources.GetString("tB_Balance.ToolTip"));
            this.tB_Balance.TextChanged += new System.EventHandler(this.tB_Balance_TextChanged);
            // 
            // panel_Driver
            // 
            resources.ApplyResources(this.panel_Driver, "panel_Driver");
            this.panel_Driver.Controls.Add(this.tB_Sum);
            this.panel_Driver.Controls.Add(this.label2);
            this.panel_Driver.Controls.Add(this.label3);
            this.panel_Driver.Controls.Add(this.label4);
            this.panel_Driver.Controls.Add(this.cB_Operation);
            this.panel_Driver.Controls.Add(this.tB_Comment);
            this.panel_Driver.Controls.Add(this.button_Make);
            this.panel_Driver.Name = "panel_Driver";
            this.toolTip1.SetToolTip(this.panel_Driver, resources.GetString("panel_Driver.ToolTip"));
            // 
            // tB_Sum
            // 
            resources.ApplyResources(this.tB_Sum, "tB_Sum");
            this.tB_Sum.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.tB_Sum.Name = "tB_Sum";
            this.tB_Sum.PhList = null;
            this.tB_Sum.PhListCurrent = null;
            this.tB_Sum.RxList = null;
            this.tB_Sum.TextOrigin = "";
            this.toolTip1.SetToolTip(this.tB_Sum, resources.GetString("tB_Sum.ToolTip"));
            this.tB_Sum.TextChanged += new System.EventHandler(this.tB_Sum_TextChanged);
            this.tB_Sum.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tB_Sum_KeyDown);
            // 
            // label_Result
            // 
            resources.ApplyResources(this.label_Result, "label_Result");
            this.label_Result.Name = "label_Result";
            this.toolTip1.SetToolTip(this.label_Result, resources.GetString("label_Result.ToolTip"));
            // 
            // groupBoxAccountPay
            // 
            resources.ApplyResources(this.groupBoxAccountPay, "groupBoxAccountPay");
            this.groupBoxAccountPay.Controls.Add(this.splitContainer1);
            this.groupBoxAccountPay.Controls.Add(this.panel4);
            this.groupBoxAccountPay.Name = "groupBoxAccountPay";
            this.groupBoxAccountPay.TabStop = false;
            this.toolTip1.SetToolTip(this.groupBoxAccountPay, resources.GetString("groupBoxAccountPay.ToolTip"));
            // 
            // panel4
            // 
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Controls.Add(this.textBox_Result);
            this.panel4.Controls.Add(this.textBox_SaldoEnd);
            this.panel4.Controls.Add(this.textBox_SaldoBegin);
            this.panel4.Controls.Add(this.label5);
            this.panel4.Controls.Add(this.label1);
            this.panel4.Controls.Add(this.label6);
            this.panel4.Controls.Add(this.checkBox_WithStorno);
            this.panel4.Controls.Add(this.button2);
            this.panel4.Controls.Add(this.label7);
            this.panel4.Controls.Add(this.button_Refresh);
            this.panel4.Controls.Add(this.dTP_Start);
            this.panel4.Controls.Add(this.label8);
            this.panel4.Controls.Add(this.dTP_End);
            this.panel4.Name = "panel4";
            this.toolTip1.SetToolTip(this.panel4, resources.GetString("panel4.ToolTip"));
            // 
            // textBox_Result
            // 
            resources.ApplyResources(this.textBox_Result, "textBox_Result");
            this.textBox_Result.BackColor = System.Drawing.SystemColors.Window;
            this.textBox_Result.Name = "textBox_Result";
            this.textBox_Result.ReadOnly = true;
            this.toolTip1.SetToolTip(this.textBox_Result, resources.GetString("textBox_Result.ToolTip"));
            // 
            // textBox_SaldoEnd
            // 
            resources.ApplyResources(this.textBox_SaldoEnd, "textBox_SaldoEnd");
            this.textBox_SaldoEnd.BackColor = System.Drawing.SystemColors.Window;
            this.textBox_SaldoEnd.Name = "textBox_SaldoEnd";
            this.textBox_SaldoEnd.ReadOnly = true;
            this.toolTip1.SetToolTip(this.textBox_SaldoEnd, resources.GetString("textBox_SaldoEnd.ToolTip"));
            // 
            // textBox_SaldoBegin
            // 
            resources.ApplyResources(this.textBox_SaldoBegin, "textBox_SaldoBegin");
            this.textBox_SaldoBegin.BackColor = System.Drawing.SystemColors.Window;
            this.textBox_SaldoBegin.Name = "textBox_SaldoBegin";
            this.textBox_SaldoBegin.ReadOnly = true;
            this.toolTip1.SetToolTip(this.textBox_SaldoBegin, resources.GetString("textBox_SaldoBegin.ToolTip"));
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.toolTip1.SetToolTip(this.label5, resources.GetString("label5.ToolTip"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.toolTip1.SetToolTip(this.label6, resources.GetString("label6.ToolTip"));
            // 
            // checkBox_WithStorno
            // 
            resources.ApplyResources(this.checkBox_WithStorno, "checkBox_WithStorno");
            this.checkBox_WithStorno.Name = "checkBox_WithStorno";
            this.toolTip1.SetToolTip(this.checkBox_WithStorno, resources.GetString("checkBox_WithStorno.ToolTip"));
            this.checkBox_WithStorno.UseVisualStyleBackColor = true;
            this.checkBox_WithStorno.CheckedChanged += new System.EventHandler(this.checkBox_WithStorno_CheckedChanged);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Image = CYVADEX.Properties.Resources.Excel2007;
            this.button2.Name = "button2";
            this.toolTip1.SetToolTip(this.button2, resources.GetString("button2.ToolTip"));
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this.toolTip1.SetToolTip(this.label7, resources.GetString("label7.ToolTip"));
            // 
            // button_Refresh
            // 
            resources.ApplyResources(this.button_Refresh, "button_Refresh");
            this.button_Refresh.Name = "button_Refresh";
            this.toolTip1.SetToolTip(this.button_Refresh, resources.GetString("button_Refresh.ToolTip"));
            this.button_Refresh.UseVisualStyleBackColor = true;
            this.button_Refresh.Click += new System.EventHandler(this.button_Refresh_Click);
            // 
            // dTP_Start
            // 
            resources.ApplyResources(this.dTP_Start, "dTP_Start");
            this.dTP_Start.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dTP_Start.Name = "dTP_Start";
            this.toolTip1.SetToolTip(this.dTP_Start, resources.GetString("dTP_Start.ToolTip"));
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            this.toolTip1.SetToolTip(this.label8, resources.GetString("label8.ToolTip"));
            // 
            // dTP_End
            // 
            resources.ApplyResources(this.dTP_End, "dTP_End");
            this.dTP_End.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dTP_End.Name = "dTP_End";
            this.toolTip1.SetToolTip(this.dTP_End, resources.GetString("dTP_End.ToolTip"));
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            this.toolTip1.SetToolTip(this.label9, resources.GetString("label9.ToolTip"));
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            this.toolTip1.SetToolTip(this.label11, resources.GetString("label11.ToolTip"));
            // 
            // cB_Contractor
            // 
            resources.ApplyResources(this.cB_Contractor, "cB_Contractor");
            this.cB_Contractor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cB_Contractor.FormattingEnabled = true;
            this.cB_Contractor.Name = "cB_Contractor";
            this.toolTip1.SetToolTip(this.cB_Contractor, resources.GetString("cB_Contractor.ToolTip"));
            this.cB_Contractor.SelectedIndexChanged += new System.EventHandler(this.cB_Contractor_SelectedIndexChanged);
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            this.toolTip1.SetToolTip(this.label12, resources.GetString("label12.ToolTip"));
            // 
            // textBox_IdAccount
            // 
            resources.ApplyResources(this.textBox_IdAccount, "textBox_IdAccount");
            this.textBox_IdAccount.Name = "textBox_IdAccount";
            this.textBox_IdAccount.ReadOnly = true;
            this.toolTip1.SetToolTip(this.textBox_IdAccount, resources.GetString("textBox_IdAccount.ToolTip"));
            // 
            // button_CorrectBalance
            // 
            resources.ApplyResources(this.button_CorrectBalance, "button_CorrectBalance");
            this.button_CorrectBalance.Image = CYVADEX.Properties.Resources.mtp_price;
            this.button_CorrectBalance.Name = "button_CorrectBalance";
            this.button_CorrectBalance.TabStop = false;
            this.toolTip1.SetToolTip(this.button_CorrectBalance, resources.GetString("button_CorrectBalance.ToolTip"));
            this.button_CorrectBalance.UseVisualStyleBackColor = true;
            this.button_CorrectBalance.Click += new System.EventHandler(this.button_CorrectBalance_Click);
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            this.toolTip1.SetToolTip(this.label13, resources.GetString("label13.ToolTip"));
            // 
            // cB_City
            // 
            resources.ApplyResources(this.cB_City, "cB_City");
            this.cB_City.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cB_City.FormattingEnabled = true;
            this.cB_City.Name = "cB_City";
            this.toolTip1.SetToolTip(this.cB_City, resources.GetString("cB_City.ToolTip"));
            this.cB_City.SelectedIndexChanged += new System.EventHandler(this.cB_City_SelectedIndexChanged);
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            this.toolTip1.SetToolTip(this.label14, resources.GetString("label14.ToolTip"));
            // 
            // cB_Organization
            // 
            resources.ApplyResources(this.cB_Organization, "cB_Organization");
            this.cB_Organization.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cB_Organization.FormattingEnabled = true;
            this.cB_Organization.Items.AddRange(new object[] {
            resources.GetString("cB_Organization.Items"),
            resources.GetString("cB_Organization.Items1"),
            resources.GetString("cB_Organization.Items2"),
            resources.GetString("cB_Organization.Items3"),
            resources.GetString("cB_Organization.Items4"),
            resources.GetString("cB_Organization.Items5")});
            this.cB_Organization.Name = "cB_Organization";
            this.toolTip1.SetToolTip(this.cB_Organization, resources.GetString("cB_Organization.ToolTip"));
            this.cB_Organization.SelectedIndexChanged += new System.EventHandler(this.cB_Organization_SelectedIndexChanged);
            // 
            // FormContractorCard
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBox_IdAccount);
            this.Controls.Add(this.cB_Organization);
            this.Controls.Add(this.cB_City);
            this.Controls.Add(this.cB_Contractor);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.groupBoxAccountPay);
            this.Controls.Add(this.button_CorrectBalance);
            this.Controls.Add(this.label_Result);
            this.Controls.Add(this.panel_Driver);
            this.Controls.Add(this.tB_Balance);
            this.KeyPreview = true;
            this.Name = "FormContractorCard";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormContactorCard_KeyDown);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGV_PayTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_Pay)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel_Driver.ResumeLayout(false);
            this.panel_Driver.PerformLayout();
            this.groupBoxAccountPay.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ComboBox cB_Operation;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tB_Comment;
        private System.Windows.Forms.Button button_Make;
        private System.Windows.Forms.TextBox tB_Balance;
        private System.Windows.Forms.DataGridView dGV_Pay;
        private System.Windows.Forms.Panel panel_Driver;
        private CYVADEX.ESTControls.EST_TextBox tB_Sum;
        private System.Windows.Forms.Label label_Result;
        private System.Windows.Forms.GroupBox groupBoxAccountPay;
        private CYVADEX.ESTControls.cSplitContainer splitContainer1;
        private System.Windows.Forms.DataGridView dGV_PayTotal;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label_PayFilter;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.CheckBox checkBox_WithStorno;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button button_Refresh;
        private System.Windows.Forms.DateTimePicker dTP_Start;
        private System.Windows.Forms.Button buttonExcel2007;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.DateTimePicker dTP_End;
        private System.Windows.Forms.TextBox textBox_Result;
        private System.Windows.Forms.TextBox textBox_SaldoEnd;
        private System.Windows.Forms.TextBox textBox_SaldoBegin;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox cB_Contractor;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox textBox_IdAccount;
        private System.Windows.Forms.Button button_CorrectBalance;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox cB_City;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox cB_Organization;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
