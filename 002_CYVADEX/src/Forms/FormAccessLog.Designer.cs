namespace CYVADEX.Forms
{
    partial class FormAccessLog
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAccessLog));
            this.panel1 = new System.Windows.Forms.Panel();
            this.integerInput_MaxCount = new DevComponents.Editors.IntegerInput();
            this.textBoxX_Text = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.comboBoxEx_LogType = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem4 = new DevComponents.Editors.ComboItem();
            this.comboItem1 = new DevComponents.Editors.ComboItem();
            this.comboItem2 = new DevComponents.Editors.ComboItem();
            this.comboItem3 = new DevComponents.Editors.ComboItem();
            this.comboItem5 = new DevComponents.Editors.ComboItem();
            this.comboBoxEx_Acronym = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboBoxEx_User = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.dateTimePicker_End = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
            this.dateTimePicker_Begin = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
            this.buttonResetFilter = new DevComponents.DotNetBar.ButtonX();
            this.label_Count = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.labelFilter = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btn_Cancel = new DevComponents.DotNetBar.ButtonX();
            this.l_Agent = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btn_Refresh = new DevComponents.DotNetBar.ButtonX();
            this.dataGridViewX_AccessLog = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.integerInput_MaxCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePicker_End)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePicker_Begin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX_AccessLog)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.integerInput_MaxCount);
            this.panel1.Controls.Add(this.textBoxX_Text);
            this.panel1.Controls.Add(this.comboBoxEx_LogType);
            this.panel1.Controls.Add(this.comboBoxEx_Acronym);
            this.panel1.Controls.Add(this.comboBoxEx_User);
            this.panel1.Controls.Add(this.dateTimePicker_End);
            this.panel1.Controls.Add(this.dateTimePicker_Begin);
            this.panel1.Controls.Add(this.buttonResetFilter);
            this.panel1.Controls.Add(this.label_Count);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.labelFilter);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.btn_Cancel);
            this.panel1.Controls.Add(this.l_Agent);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.btn_Refresh);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(879, 125);
            this.panel1.TabIndex = 0;
            // 
            // integerInput_MaxCount
            // 
            this.integerInput_MaxCount.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInput_MaxCount.Location = new System.Drawing.Point(390, 64);
            this.integerInput_MaxCount.MaxValue = 10000;
            this.integerInput_MaxCount.MinValue = 1;
            this.integerInput_MaxCount.Name = "integerInput_MaxCount";
            this.integerInput_MaxCount.ShowUpDown = true;
            this.integerInput_MaxCount.Size = new System.Drawing.Size(86, 20);
            this.integerInput_MaxCount.TabIndex = 8;
            this.integerInput_MaxCount.Value = 500;
            // 
            // textBoxX_Text
            // 
            this.textBoxX_Text.Border.Class = "TextBoxBorder";
            this.textBoxX_Text.Location = new System.Drawing.Point(498, 23);
            this.textBoxX_Text.Name = "textBoxX_Text";
            this.textBoxX_Text.Size = new System.Drawing.Size(369, 20);
            this.textBoxX_Text.TabIndex = 10;
            // 
            // comboBoxEx_LogType
            // 
            this.comboBoxEx_LogType.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxEx_LogType.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxEx_LogType.DisplayMember = "Text";
            this.comboBoxEx_LogType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxEx_LogType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEx_LogType.FormattingEnabled = true;
            this.comboBoxEx_LogType.ItemHeight = 14;
            this.comboBoxEx_LogType.Items.AddRange(new object[] {
            this.comboItem4,
            this.comboItem1,
            this.comboItem2,
            this.comboItem3,
            this.comboItem5});
            this.comboBoxEx_LogType.Location = new System.Drawing.Point(252, 64);
            this.comboBoxEx_LogType.Name = "comboBoxEx_LogType";
            this.comboBoxEx_LogType.Size = new System.Drawing.Size(114, 20);
            this.comboBoxEx_LogType.TabIndex = 6;
            // 
            // comboItem4
            // 
            this.comboItem4.FontStyle = System.Drawing.FontStyle.Bold;
            this.comboItem4.Text = LocalizationStrings.CommonStrings.ALL;
            // 
            // comboItem1
            // 
            this.comboItem1.Text = "Message";
            // 
            // comboItem2
            // 
            this.comboItem2.Text = "Error";
            // 
            // comboItem3
            // 
            this.comboItem3.Text = "Warning";
            // 
            // comboItem5
            // 
            this.comboItem5.Text = "System";
            // 
            // comboBoxEx_Acronym
            // 
            this.comboBoxEx_Acronym.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxEx_Acronym.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxEx_Acronym.DisplayMember = "Text";
            this.comboBoxEx_Acronym.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxEx_Acronym.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEx_Acronym.FormattingEnabled = true;
            this.comboBoxEx_Acronym.ItemHeight = 14;
            this.comboBoxEx_Acronym.Location = new System.Drawing.Point(498, 64);
            this.comboBoxEx_Acronym.Name = "comboBoxEx_Acronym";
            this.comboBoxEx_Acronym.Size = new System.Drawing.Size(369, 20);
            this.comboBoxEx_Acronym.TabIndex = 12;
            // 
            // comboBoxEx_User
            // 
            this.comboBoxEx_User.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxEx_User.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxEx_User.DisplayMember = "Text";
            this.comboBoxEx_User.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxEx_User.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEx_User.FormattingEnabled = true;
            this.comboBoxEx_User.ItemHeight = 14;
            this.comboBoxEx_User.Location = new System.Drawing.Point(252, 23);
            this.comboBoxEx_User.Name = "comboBoxEx_User";
            this.comboBoxEx_User.Size = new System.Drawing.Size(224, 20);
            this.comboBoxEx_User.TabIndex = 4;
            // 
            // dateTimePicker_End
            // 
            this.dateTimePicker_End.AllowEmptyState = false;
            this.dateTimePicker_End.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dateTimePicker_End.ButtonDropDown.Visible = true;
            this.dateTimePicker_End.CustomFormat = "dd.MM.yyyy HH:mm";
            this.dateTimePicker_End.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
            this.dateTimePicker_End.Location = new System.Drawing.Point(132, 25);
            this.dateTimePicker_End.MonthCalendar.AnnuallyMarkedDates = new System.DateTime[0];
            this.dateTimePicker_End.MonthCalendar.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.dateTimePicker_End.MonthCalendar.BackgroundStyle.Class = "";
            this.dateTimePicker_End.MonthCalendar.ClearButtonVisible = true;
            this.dateTimePicker_End.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dateTimePicker_End.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dateTimePicker_End.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dateTimePicker_End.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dateTimePicker_End.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dateTimePicker_End.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dateTimePicker_End.MonthCalendar.CommandsBackgroundStyle.Class = "";
            this.dateTimePicker_End.MonthCalendar.DisplayMonth = new System.DateTime(2009, 2, 1, 0, 0, 0, 0);
            this.dateTimePicker_End.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.dateTimePicker_End.MonthCalendar.MarkedDates = new System.DateTime[0];
            this.dateTimePicker_End.MonthCalendar.MonthlyMarkedDates = new System.DateTime[0];
            this.dateTimePicker_End.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dateTimePicker_End.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dateTimePicker_End.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dateTimePicker_End.MonthCalendar.NavigationBackgroundStyle.Class = "";
            this.dateTimePicker_End.MonthCalendar.TodayButtonVisible = true;
            this.dateTimePicker_End.MonthCalendar.WeeklyMarkedDays = new System.DayOfWeek[0];
            this.dateTimePicker_End.Name = "dateTimePicker_End";
            this.dateTimePicker_End.SelectNextInputCharacters = " .:";
            this.dateTimePicker_End.Size = new System.Drawing.Size(114, 20);
            this.dateTimePicker_End.TabIndex = 2;
            // 
            // dateTimePicker_Begin
            // 
            this.dateTimePicker_Begin.AllowEmptyState = false;
            this.dateTimePicker_Begin.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dateTimePicker_Begin.ButtonDropDown.Visible = true;
            this.dateTimePicker_Begin.CustomFormat = "dd.MM.yyyy HH:mm";
            this.dateTimePicker_Begin.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
            this.dateTimePicker_Begin.Location = new System.Drawing.Point(12, 25);
            this.dateTimePicker_Begin.MonthCalendar.AnnuallyMarkedDates = new System.DateTime[0];
            this.dateTimePicker_Begin.MonthCalendar.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.dateTimePicker_Begin.MonthCalendar.BackgroundStyle.Class = "";
            this.dateTimePicker_Begin.MonthCalendar.ClearButtonVisible = true;
            this.dateTimePicker_Begin.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dateTimePicker_Begin.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dateTimePicker_Begin.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dateTimePicker_Begin.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dateTimePicker_Begin.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dateTimePicker_Begin.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dateTimePicker_Begin.MonthCalendar.CommandsBackgroundStyle.Class = "";
            this.dateTimePicker_Begin.MonthCalendar.DisplayMonth = new System.DateTime(2009, 2, 1, 0, 0, 0, 0);
            this.dateTimePicker_Begin.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.dateTimePicker_Begin.MonthCalendar.MarkedDates = new System.DateTime[0];
            this.dateTimePicker_Begin.MonthCalendar.MonthlyMarkedDates = new System.DateTime[0];
            this.dateTimePicker_Begin.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dateTimePicker_Begin.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dateTimePicker_Begin.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dateTimePicker_Begin.MonthCalendar.NavigationBackgroundStyle.Class = "";
            this.dateTimePicker_Begin.MonthCalendar.TodayButtonVisible = true;
            this.dateTimePicker_Begin.MonthCalendar.WeeklyMarkedDays = new System.DayOfWeek[0];
            this.dateTimePicker_Begin.Name = "dateTimePicker_Begin";
            this.dateTimePicker_Begin.SelectNextInputCharacters = " .:";
            this.dateTimePicker_Begin.Size = new System.Drawing.Size(114, 20);
            this.dateTimePicker_Begin.TabIndex = 1;
            // 
            // buttonResetFilter
            // 
            this.buttonResetFilter.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonResetFilter.Location = new System.Drawing.Point(12, 90);
            this.buttonResetFilter.Name = "buttonResetFilter";
            this.buttonResetFilter.Size = new System.Drawing.Size(114, 23);
            this.buttonResetFilter.TabIndex = 14;
            this.buttonResetFilter.Text = "Reset filter";
            this.buttonResetFilter.Visible = false;
            this.buttonResetFilter.Click += new System.EventHandler(this.buttonResetFilter_Click);
            // 
            // label_Count
            // 
            this.label_Count.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Count.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_Count.Location = new System.Drawing.Point(795, 100);
            this.label_Count.Name = "label_Count";
            this.label_Count.Size = new System.Drawing.Size(72, 13);
            this.label_Count.TabIndex = 5;
            this.label_Count.Text = "0";
            this.label_Count.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(387, 48);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(89, 13);
            this.label5.TabIndex = 7;
            this.label5.Text = "Records count:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(249, 48);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(74, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "Log type:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(495, 7);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Text:";
            // 
            // labelFilter
            // 
            this.labelFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelFilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelFilter.Location = new System.Drawing.Point(132, 90);
            this.labelFilter.Margin = new System.Windows.Forms.Padding(3);
            this.labelFilter.Name = "labelFilter";
            this.labelFilter.Size = new System.Drawing.Size(657, 19);
            this.labelFilter.TabIndex = 21;
            this.labelFilter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(495, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(105, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Acronym:";
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(830, 0);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(1, 1);
            this.btn_Cancel.TabIndex = 7;
            this.btn_Cancel.TabStop = false;
            // 
            // l_Agent
            // 
            this.l_Agent.AutoSize = true;
            this.l_Agent.Location = new System.Drawing.Point(249, 7);
            this.l_Agent.Name = "l_Agent";
            this.l_Agent.Size = new System.Drawing.Size(83, 13);
            this.l_Agent.TabIndex = 3;
            this.l_Agent.Text = LocalizationStrings.CommonStrings.USER + ":";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Date:";
            // 
            // btn_Refresh
            // 
            this.btn_Refresh.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btn_Refresh.Location = new System.Drawing.Point(12, 61);
            this.btn_Refresh.Name = "btn_Refresh";
            this.btn_Refresh.Size = new System.Drawing.Size(76, 23);
            this.btn_Refresh.TabIndex = 13;
            this.btn_Refresh.Text = "Refresh";
            this.btn_Refresh.Click += new System.EventHandler(this.btn_Refresh_Click);
            // 
            // dataGridViewX_AccessLog
            // 
            this.dataGridViewX_AccessLog.AllowUserToAddRows = false;
            this.dataGridViewX_AccessLog.AllowUserToDeleteRows = false;
            this.dataGridViewX_AccessLog.AllowUserToOrderColumns = true;
            this.dataGridViewX_AccessLog.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.dataGridViewX_AccessLog.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewX_AccessLog.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewX_AccessLog.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewX_AccessLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewX_AccessLog.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dataGridViewX_AccessLog.HighlightSelectedColumnHeaders = false;
            this.dataGridViewX_AccessLog.Location = new System.Drawing.Point(0, 125);
            this.dataGridViewX_AccessLog.MultiSelect = false;
            this.dataGridViewX_AccessLog.Name = "dataGridViewX_AccessLog";
            this.dataGridViewX_AccessLog.ReadOnly = true;
            this.dataGridViewX_AccessLog.RowTemplate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewX_AccessLog.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewX_AccessLog.Size = new System.Drawing.Size(879, 386);
            this.dataGridViewX_AccessLog.TabIndex = 3;
            this.dataGridViewX_AccessLog.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.dataGridViewX_AccessLog_MouseDoubleClick);
            this.dataGridViewX_AccessLog.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridViewX_AccessLog_CellFormatting);
            // 
            // FormAccessLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(879, 511);
            this.Controls.Add(this.dataGridViewX_AccessLog);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "FormAccessLog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Access log";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormAccessLog_FormClosing);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.integerInput_MaxCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePicker_End)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePicker_Begin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX_AccessLog)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private DevComponents.DotNetBar.ButtonX btn_Refresh;
        private System.Windows.Forms.Label l_Agent;
        private System.Windows.Forms.Label label1;
        private DevComponents.DotNetBar.ButtonX btn_Cancel;
        private DevComponents.Editors.DateTimeAdv.DateTimeInput dateTimePicker_Begin;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx_User;
        private DevComponents.DotNetBar.Controls.DataGridViewX dataGridViewX_AccessLog;
        private DevComponents.DotNetBar.ButtonX buttonResetFilter;
        private System.Windows.Forms.Label labelFilter;
        private DevComponents.Editors.DateTimeAdv.DateTimeInput dateTimePicker_End;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx_LogType;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx_Acronym;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private DevComponents.Editors.IntegerInput integerInput_MaxCount;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_Text;
        private DevComponents.Editors.ComboItem comboItem4;
        private DevComponents.Editors.ComboItem comboItem1;
        private DevComponents.Editors.ComboItem comboItem2;
        private DevComponents.Editors.ComboItem comboItem3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private DevComponents.Editors.ComboItem comboItem5;
        private System.Windows.Forms.Label label_Count;
    }
}
