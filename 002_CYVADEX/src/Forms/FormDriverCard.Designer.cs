namespace CYVADEX.Forms
{
    partial class FormDriverCard
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDriverCard));
            this.splitContainer1 = new CYVADEX.ESTControls.cSplitContainer();
            this.dGV_PayTotal = new System.Windows.Forms.DataGridView();
            this.dGV_StaffPay = new System.Windows.Forms.DataGridView();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label_PayFilter = new System.Windows.Forms.Label();
            this.buttonExcel2007 = new System.Windows.Forms.Button();
            this.cB_Operation = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tB_Comment = new System.Windows.Forms.TextBox();
            this.button_Make = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pB_StaffPhoto = new System.Windows.Forms.PictureBox();
            this.cbAccounts = new System.Windows.Forms.ComboBox();
            this.label_Account = new System.Windows.Forms.Label();
            this.tB_Balance = new System.Windows.Forms.TextBox();
            this.panel_Driver = new System.Windows.Forms.Panel();
            this.labelAccounts = new System.Windows.Forms.Label();
            this.tB_Sum = new CYVADEX.ESTControls.EST_TextBox();
            this.panel_StaffList = new System.Windows.Forms.Panel();
            this.tS_Control = new System.Windows.Forms.ToolStrip();
            this.label_Result = new System.Windows.Forms.Label();
            this.label_CashBalance = new System.Windows.Forms.Label();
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
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_PayTotal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_StaffPay)).BeginInit();
            this.panel2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pB_StaffPhoto)).BeginInit();
            this.panel_Driver.SuspendLayout();
            this.panel_StaffList.SuspendLayout();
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
            this.splitContainer1.Panel1.Controls.Add(this.dGV_PayTotal);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.dGV_StaffPay);
            this.splitContainer1.Panel2.Controls.Add(this.panel2);
            // 
            // dGV_PayTotal
            // 
            this.dGV_PayTotal.AllowUserToAddRows = false;
            this.dGV_PayTotal.AllowUserToDeleteRows = false;
            this.dGV_PayTotal.AllowUserToOrderColumns = true;
            this.dGV_PayTotal.AllowUserToResizeRows = false;
            this.dGV_PayTotal.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dGV_PayTotal.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dGV_PayTotal, "dGV_PayTotal");
            this.dGV_PayTotal.MultiSelect = false;
            this.dGV_PayTotal.Name = "dGV_PayTotal";
            this.dGV_PayTotal.ReadOnly = true;
            this.dGV_PayTotal.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dGV_PayTotal.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dGV_PayTotal.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dGV_PayTotal.RowTemplate.Height = 17;
            this.dGV_PayTotal.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dGV_PayTotal.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dGV_StaffPay_CellFormatting);
            this.dGV_PayTotal.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.dGV_StaffPay_SortCompare);
            this.dGV_PayTotal.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.dGV_PayTotal_MouseDoubleClick);
            // 
            // dGV_StaffPay
            // 
            this.dGV_StaffPay.AllowUserToAddRows = false;
            this.dGV_StaffPay.AllowUserToDeleteRows = false;
            this.dGV_StaffPay.AllowUserToOrderColumns = true;
            this.dGV_StaffPay.AllowUserToResizeRows = false;
            this.dGV_StaffPay.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dGV_StaffPay, "dGV_StaffPay");
            this.dGV_StaffPay.MultiSelect = false;
            this.dGV_StaffPay.Name = "dGV_StaffPay";
            this.dGV_StaffPay.ReadOnly = true;
            this.dGV_StaffPay.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dGV_StaffPay.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dGV_StaffPay.RowTemplate.Height = 17;
            this.dGV_StaffPay.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dGV_StaffPay.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dGV_StaffPay_CellFormatting);
            this.dGV_StaffPay.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.dGV_StaffPay_SortCompare);
            this.dGV_StaffPay.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dGV_StaffPay_MouseClick);
            this.dGV_StaffPay.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.dGV_StaffPay_MouseDoubleClick);
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.label_PayFilter);
            this.panel2.Controls.Add(this.buttonExcel2007);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // label_PayFilter
            // 
            resources.ApplyResources(this.label_PayFilter, "label_PayFilter");
            this.label_PayFilter.Name = "label_PayFilter";
            // 
            // buttonExcel2007
            // 
            resources.ApplyResources(this.buttonExcel2007, "buttonExcel2007");
            this.buttonExcel2007.Image = global::CYVADEX.Properties.Resources.Excel2007;
            this.buttonExcel2007.Name = "buttonExcel2007";
            this.buttonExcel2007.UseVisualStyleBackColor = true;
            this.buttonExcel2007.Click += new System.EventHandler(this.buttonExcel2007_Click);
            // 
            // cB_Operation
            // 
            this.cB_Operation.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cB_Operation.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cB_Operation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cB_Operation.FormattingEnabled = true;
            this.cB_Operation.Items.AddRange(new object[] {
            resources.GetString("cB_Operation.Items"),
            resources.GetString("cB_Operation.Items1"),
            resources.GetString("cB_Operation.Items2"),
            resources.GetString("cB_Operation.Items3")});
            resources.ApplyResources(this.cB_Operation, "cB_Operation");
            this.cB_Operation.Name = "cB_Operation";
            this.cB_Operation.SelectedIndexChanged += new System.EventHandler(this.cB_Operation_SelectedIndexChanged);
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
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // tB_Comment
            // 
            resources.ApplyResources(this.tB_Comment, "tB_Comment");
            this.tB_Comment.Name = "tB_Comment";
            // 
            // button_Make
            // 
            resources.ApplyResources(this.button_Make, "button_Make");
            this.button_Make.Name = "button_Make";
            this.button_Make.UseVisualStyleBackColor = true;
            this.button_Make.Click += new System.EventHandler(this.button_Make_Click);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.pB_StaffPhoto);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // pB_StaffPhoto
            // 
            this.pB_StaffPhoto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.pB_StaffPhoto, "pB_StaffPhoto");
            this.pB_StaffPhoto.Name = "pB_StaffPhoto";
            this.pB_StaffPhoto.TabStop = false;
            // 
            // cbAccounts
            // 
            resources.ApplyResources(this.cbAccounts, "cbAccounts");
            this.cbAccounts.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cbAccounts.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbAccounts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAccounts.FormattingEnabled = true;
            this.cbAccounts.Items.AddRange(new object[] {
            resources.GetString("cbAccounts.Items"),
            resources.GetString("cbAccounts.Items1"),
            resources.GetString("cbAccounts.Items2"),
            resources.GetString("cbAccounts.Items3")});
            this.cbAccounts.Name = "cbAccounts";
            this.cbAccounts.SelectedIndexChanged += new System.EventHandler(this.cbAccounts_SelectedIndexChanged);
            // 
            // label_Account
            // 
            resources.ApplyResources(this.label_Account, "label_Account");
            this.label_Account.Name = "label_Account";
            // 
            // tB_Balance
            // 
            resources.ApplyResources(this.tB_Balance, "tB_Balance");
            this.tB_Balance.BackColor = System.Drawing.SystemColors.Window;
            this.tB_Balance.ForeColor = System.Drawing.Color.OrangeRed;
            this.tB_Balance.Name = "tB_Balance";
            this.tB_Balance.ReadOnly = true;
            this.tB_Balance.TabStop = false;
            this.tB_Balance.TextChanged += new System.EventHandler(this.tB_Balance_TextChanged);
            // 
            // panel_Driver
            // 
            resources.ApplyResources(this.panel_Driver, "panel_Driver");
            this.panel_Driver.Controls.Add(this.labelAccounts);
            this.panel_Driver.Controls.Add(this.cbAccounts);
            this.panel_Driver.Controls.Add(this.tB_Sum);
            this.panel_Driver.Controls.Add(this.label2);
            this.panel_Driver.Controls.Add(this.label3);
            this.panel_Driver.Controls.Add(this.label4);
            this.panel_Driver.Controls.Add(this.cB_Operation);
            this.panel_Driver.Controls.Add(this.tB_Comment);
            this.panel_Driver.Controls.Add(this.button_Make);
            this.panel_Driver.Name = "panel_Driver";
            // 
            // labelAccounts
            // 
            resources.ApplyResources(this.labelAccounts, "labelAccounts");
            this.labelAccounts.Name = "labelAccounts";
            // 
            // tB_Sum
            // 
            this.tB_Sum.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            resources.ApplyResources(this.tB_Sum, "tB_Sum");
            this.tB_Sum.Name = "tB_Sum";
            this.tB_Sum.PhList = null;
            this.tB_Sum.PhListCurrent = null;
            this.tB_Sum.RxList = null;
            this.tB_Sum.TextOrigin = "";
            this.tB_Sum.TextChanged += new System.EventHandler(this.tB_Sum_TextChanged);
            this.tB_Sum.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tB_Sum_KeyDown);
            // 
            // panel_StaffList
            // 
            resources.ApplyResources(this.panel_StaffList, "panel_StaffList");
            this.panel_StaffList.Controls.Add(this.tS_Control);
            this.panel_StaffList.Name = "panel_StaffList";
            // 
            // tS_Control
            // 
            resources.ApplyResources(this.tS_Control, "tS_Control");
            this.tS_Control.Name = "tS_Control";
            // 
            // label_Result
            // 
            resources.ApplyResources(this.label_Result, "label_Result");
            this.label_Result.Name = "label_Result";
            // 
            // label_CashBalance
            // 
            resources.ApplyResources(this.label_CashBalance, "label_CashBalance");
            this.label_CashBalance.Name = "label_CashBalance";
            // 
            // groupBoxAccountPay
            // 
            resources.ApplyResources(this.groupBoxAccountPay, "groupBoxAccountPay");
            this.groupBoxAccountPay.Controls.Add(this.splitContainer1);
            this.groupBoxAccountPay.Controls.Add(this.panel4);
            this.groupBoxAccountPay.Name = "groupBoxAccountPay";
            this.groupBoxAccountPay.TabStop = false;
            // 
            // panel4
            // 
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
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // textBox_Result
            // 
            this.textBox_Result.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.textBox_Result, "textBox_Result");
            this.textBox_Result.Name = "textBox_Result";
            this.textBox_Result.ReadOnly = true;
            this.textBox_Result.TabStop = false;
            // 
            // textBox_SaldoEnd
            // 
            this.textBox_SaldoEnd.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.textBox_SaldoEnd, "textBox_SaldoEnd");
            this.textBox_SaldoEnd.Name = "textBox_SaldoEnd";
            this.textBox_SaldoEnd.ReadOnly = true;
            this.textBox_SaldoEnd.TabStop = false;
            // 
            // textBox_SaldoBegin
            // 
            this.textBox_SaldoBegin.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.textBox_SaldoBegin, "textBox_SaldoBegin");
            this.textBox_SaldoBegin.Name = "textBox_SaldoBegin";
            this.textBox_SaldoBegin.ReadOnly = true;
            this.textBox_SaldoBegin.TabStop = false;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // checkBox_WithStorno
            // 
            resources.ApplyResources(this.checkBox_WithStorno, "checkBox_WithStorno");
            this.checkBox_WithStorno.Name = "checkBox_WithStorno";
            this.checkBox_WithStorno.UseVisualStyleBackColor = true;
            this.checkBox_WithStorno.CheckedChanged += new System.EventHandler(this.checkBox_WithStorno_CheckedChanged);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Image = global::CYVADEX.Properties.Resources.Excel2007;
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // button_Refresh
            // 
            resources.ApplyResources(this.button_Refresh, "button_Refresh");
            this.button_Refresh.Name = "button_Refresh";
            this.button_Refresh.UseVisualStyleBackColor = true;
            this.button_Refresh.Click += new System.EventHandler(this.button_Refresh_Click);
            // 
            // dTP_Start
            // 
            resources.ApplyResources(this.dTP_Start, "dTP_Start");
            this.dTP_Start.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dTP_Start.Name = "dTP_Start";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // dTP_End
            // 
            resources.ApplyResources(this.dTP_End, "dTP_End");
            this.dTP_End.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dTP_End.Name = "dTP_End";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // FormDriverCard
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxAccountPay);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label_CashBalance);
            this.Controls.Add(this.label_Result);
            this.Controls.Add(this.panel_StaffList);
            this.Controls.Add(this.panel_Driver);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.tB_Balance);
            this.Controls.Add(this.label_Account);
            this.KeyPreview = true;
            this.Name = "FormDriverCard";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormDriverCard_KeyDown);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGV_PayTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_StaffPay)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pB_StaffPhoto)).EndInit();
            this.panel_Driver.ResumeLayout(false);
            this.panel_Driver.PerformLayout();
            this.panel_StaffList.ResumeLayout(false);
            this.panel_StaffList.PerformLayout();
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
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.PictureBox pB_StaffPhoto;
        private System.Windows.Forms.Label label_Account;
        private System.Windows.Forms.TextBox tB_Balance;
        private System.Windows.Forms.DataGridView dGV_StaffPay;
        private System.Windows.Forms.Panel panel_Driver;
        private System.Windows.Forms.Panel panel_StaffList;
        private CYVADEX.ESTControls.EST_TextBox tB_Sum;
        private System.Windows.Forms.Label label_Result;
        private System.Windows.Forms.Label label_CashBalance;
        private System.Windows.Forms.ToolStrip tS_Control;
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
        private System.Windows.Forms.ComboBox cbAccounts;
        private System.Windows.Forms.Label labelAccounts;
    }
}
