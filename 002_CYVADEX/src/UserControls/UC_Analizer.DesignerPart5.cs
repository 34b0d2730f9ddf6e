namespace CYVADEX.UserControls
{
    public partial class UC_Analizer : System.Windows.Forms.UserControl
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponentPart5()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_Analizer));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            groupPanel_CanceledOrderCount_PeriodBinWidth.Controls.Add(this.radioButton_CanceledOrderCount_PeriodBinWidth_Day);
            resources.ApplyResources(this.groupPanel_CanceledOrderCount_PeriodBinWidth, "groupPanel_CanceledOrderCount_PeriodBinWidth");
            this.groupPanel_CanceledOrderCount_PeriodBinWidth.Name = "groupPanel_CanceledOrderCount_PeriodBinWidth";
            // 
            // groupPanel_CanceledOrderCount_PeriodBinWidth.Style
            // 
            this.groupPanel_CanceledOrderCount_PeriodBinWidth.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel_CanceledOrderCount_PeriodBinWidth.Style.BackColorGradientAngle = 90;
            this.groupPanel_CanceledOrderCount_PeriodBinWidth.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel_CanceledOrderCount_PeriodBinWidth.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_CanceledOrderCount_PeriodBinWidth.Style.BorderBottomWidth = 1;
            this.groupPanel_CanceledOrderCount_PeriodBinWidth.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel_CanceledOrderCount_PeriodBinWidth.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_CanceledOrderCount_PeriodBinWidth.Style.BorderLeftWidth = 1;
            this.groupPanel_CanceledOrderCount_PeriodBinWidth.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_CanceledOrderCount_PeriodBinWidth.Style.BorderRightWidth = 1;
            this.groupPanel_CanceledOrderCount_PeriodBinWidth.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_CanceledOrderCount_PeriodBinWidth.Style.BorderTopWidth = 1;
            this.groupPanel_CanceledOrderCount_PeriodBinWidth.Style.Class = "";
            this.groupPanel_CanceledOrderCount_PeriodBinWidth.Style.CornerDiameter = 4;
            this.groupPanel_CanceledOrderCount_PeriodBinWidth.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel_CanceledOrderCount_PeriodBinWidth.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel_CanceledOrderCount_PeriodBinWidth.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel_CanceledOrderCount_PeriodBinWidth.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupPanel_CanceledOrderCount_PeriodBinWidth.StyleMouseDown.Class = "";
            // 
            // 
            // 
            this.groupPanel_CanceledOrderCount_PeriodBinWidth.StyleMouseOver.Class = "";
            // 
            // radioButton_CanceledOrderCount_PeriodBinWidth_Month
            // 
            resources.ApplyResources(this.radioButton_CanceledOrderCount_PeriodBinWidth_Month, "radioButton_CanceledOrderCount_PeriodBinWidth_Month");
            this.radioButton_CanceledOrderCount_PeriodBinWidth_Month.BackColor = System.Drawing.Color.Transparent;
            this.radioButton_CanceledOrderCount_PeriodBinWidth_Month.Name = "radioButton_CanceledOrderCount_PeriodBinWidth_Month";
            this.radioButton_CanceledOrderCount_PeriodBinWidth_Month.TabStop = true;
            this.radioButton_CanceledOrderCount_PeriodBinWidth_Month.UseVisualStyleBackColor = false;
            // 
            // radioButton_CanceledOrderCount_PeriodBinWidth_Hour
            // 
            resources.ApplyResources(this.radioButton_CanceledOrderCount_PeriodBinWidth_Hour, "radioButton_CanceledOrderCount_PeriodBinWidth_Hour");
            this.radioButton_CanceledOrderCount_PeriodBinWidth_Hour.BackColor = System.Drawing.Color.Transparent;
            this.radioButton_CanceledOrderCount_PeriodBinWidth_Hour.Name = "radioButton_CanceledOrderCount_PeriodBinWidth_Hour";
            this.radioButton_CanceledOrderCount_PeriodBinWidth_Hour.TabStop = true;
            this.radioButton_CanceledOrderCount_PeriodBinWidth_Hour.UseVisualStyleBackColor = false;
            // 
            // radioButton_CanceledOrderCount_PeriodBinWidth_Week
            // 
            resources.ApplyResources(this.radioButton_CanceledOrderCount_PeriodBinWidth_Week, "radioButton_CanceledOrderCount_PeriodBinWidth_Week");
            this.radioButton_CanceledOrderCount_PeriodBinWidth_Week.BackColor = System.Drawing.Color.Transparent;
            this.radioButton_CanceledOrderCount_PeriodBinWidth_Week.Name = "radioButton_CanceledOrderCount_PeriodBinWidth_Week";
            this.radioButton_CanceledOrderCount_PeriodBinWidth_Week.TabStop = true;
            this.radioButton_CanceledOrderCount_PeriodBinWidth_Week.UseVisualStyleBackColor = false;
            // 
            // radioButton_CanceledOrderCount_PeriodBinWidth_Day
            // 
            resources.ApplyResources(this.radioButton_CanceledOrderCount_PeriodBinWidth_Day, "radioButton_CanceledOrderCount_PeriodBinWidth_Day");
            this.radioButton_CanceledOrderCount_PeriodBinWidth_Day.BackColor = System.Drawing.Color.Transparent;
            this.radioButton_CanceledOrderCount_PeriodBinWidth_Day.Name = "radioButton_CanceledOrderCount_PeriodBinWidth_Day";
            this.radioButton_CanceledOrderCount_PeriodBinWidth_Day.TabStop = true;
            this.radioButton_CanceledOrderCount_PeriodBinWidth_Day.UseVisualStyleBackColor = false;
            // 
            // comboBox_CanceledOrderCount_FilterDate
            // 
            this.comboBox_CanceledOrderCount_FilterDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_CanceledOrderCount_FilterDate.FormattingEnabled = true;
            this.comboBox_CanceledOrderCount_FilterDate.Items.AddRange(new object[] {
            resources.GetString("comboBox_CanceledOrderCount_FilterDate.Items"),
            resources.GetString("comboBox_CanceledOrderCount_FilterDate.Items1"),
            resources.GetString("comboBox_CanceledOrderCount_FilterDate.Items2")});
            resources.ApplyResources(this.comboBox_CanceledOrderCount_FilterDate, "comboBox_CanceledOrderCount_FilterDate");
            this.comboBox_CanceledOrderCount_FilterDate.Name = "comboBox_CanceledOrderCount_FilterDate";
            this.toolTip1.SetToolTip(this.comboBox_CanceledOrderCount_FilterDate, resources.GetString("comboBox_CanceledOrderCount_FilterDate.ToolTip"));
            // 
            // tabPageCanceledOrderCountGraph
            // 
            this.tabPageCanceledOrderCountGraph.Controls.Add(this.zedGraphControl_CanceledOrderCount);
            resources.ApplyResources(this.tabPageCanceledOrderCountGraph, "tabPageCanceledOrderCountGraph");
            this.tabPageCanceledOrderCountGraph.Name = "tabPageCanceledOrderCountGraph";
            this.tabPageCanceledOrderCountGraph.UseVisualStyleBackColor = true;
            // 
            // zedGraphControl_CanceledOrderCount
            // 
            resources.ApplyResources(this.zedGraphControl_CanceledOrderCount, "zedGraphControl_CanceledOrderCount");
            this.zedGraphControl_CanceledOrderCount.Name = "zedGraphControl_CanceledOrderCount";
            this.zedGraphControl_CanceledOrderCount.ScrollGrace = 0D;
            this.zedGraphControl_CanceledOrderCount.ScrollMaxX = 0D;
            this.zedGraphControl_CanceledOrderCount.ScrollMaxY = 0D;
            this.zedGraphControl_CanceledOrderCount.ScrollMaxY2 = 0D;
            this.zedGraphControl_CanceledOrderCount.ScrollMinX = 0D;
            this.zedGraphControl_CanceledOrderCount.ScrollMinY = 0D;
            this.zedGraphControl_CanceledOrderCount.ScrollMinY2 = 0D;
            // 
            // tabPage9
            // 
            this.tabPage9.Controls.Add(this.dGV_CanceledOrderCount);
            resources.ApplyResources(this.tabPage9, "tabPage9");
            this.tabPage9.Name = "tabPage9";
            this.tabPage9.UseVisualStyleBackColor = true;
            // 
            // dGV_CanceledOrderCount
            // 
            this.dGV_CanceledOrderCount.AllowUserToAddRows = false;
            this.dGV_CanceledOrderCount.AllowUserToDeleteRows = false;
            this.dGV_CanceledOrderCount.AllowUserToOrderColumns = true;
            this.dGV_CanceledOrderCount.AllowUserToResizeRows = false;
            this.dGV_CanceledOrderCount.BackgroundColor = System.Drawing.Color.White;
            this.dGV_CanceledOrderCount.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dGV_CanceledOrderCount.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dGV_CanceledOrderCount, "dGV_CanceledOrderCount");
            this.dGV_CanceledOrderCount.MultiSelect = false;
            this.dGV_CanceledOrderCount.Name = "dGV_CanceledOrderCount";
            this.dGV_CanceledOrderCount.ReadOnly = true;
            this.dGV_CanceledOrderCount.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dGV_CanceledOrderCount.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dGV_CanceledOrderCount.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dGV_CanceledOrderCount.RowTemplate.Height = 17;
            this.dGV_CanceledOrderCount.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // tabPageDialPrefix
            // 
            this.tabPageDialPrefix.Controls.Add(this.dGV_DialPrefix);
            resources.ApplyResources(this.tabPageDialPrefix, "tabPageDialPrefix");
            this.tabPageDialPrefix.Name = "tabPageDialPrefix";
            this.tabPageDialPrefix.UseVisualStyleBackColor = true;
            // 
            // dGV_DialPrefix
            // 
            this.dGV_DialPrefix.AllowUserToAddRows = false;
            this.dGV_DialPrefix.AllowUserToDeleteRows = false;
            this.dGV_DialPrefix.AllowUserToOrderColumns = true;
            this.dGV_DialPrefix.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dGV_DialPrefix, "dGV_DialPrefix");
            this.dGV_DialPrefix.BackgroundColor = System.Drawing.Color.White;
            this.dGV_DialPrefix.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dGV_DialPrefix.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dGV_DialPrefix.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGV_DialPrefix.MultiSelect = false;
            this.dGV_DialPrefix.Name = "dGV_DialPrefix";
            this.dGV_DialPrefix.ReadOnly = true;
            this.dGV_DialPrefix.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dGV_DialPrefix.RowTemplate.Height = 17;
            this.dGV_DialPrefix.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // tabPageAutosetDriversCount
            // 
            this.tabPageAutosetDriversCount.Controls.Add(this.tabControlAutosetDriversCount);
            resources.ApplyResources(this.tabPageAutosetDriversCount, "tabPageAutosetDriversCount");
            this.tabPageAutosetDriversCount.Name = "tabPageAutosetDriversCount";
            this.tabPageAutosetDriversCount.UseVisualStyleBackColor = true;
            // 
            // tabControlAutosetDriversCount
            // 
            this.tabControlAutosetDriversCount.Controls.Add(this.tabPage8);
            this.tabControlAutosetDriversCount.Controls.Add(this.tabPageAutosetDriversGraph);
            this.tabControlAutosetDriversCount.Controls.Add(this.tabPage11);
            resources.ApplyResources(this.tabControlAutosetDriversCount, "tabControlAutosetDriversCount");
            this.tabControlAutosetDriversCount.Name = "tabControlAutosetDriversCount";
            this.tabControlAutosetDriversCount.SelectedIndex = 0;
            this.tabControlAutosetDriversCount.TabStop = false;
            // 
            // tabPage8
            // 
            this.tabPage8.Controls.Add(this.groupPanel_AutosetDrivers_Organization);
            this.tabPage8.Controls.Add(this.cyvaDex_CheckBox12);
            this.tabPage8.Controls.Add(this.groupPanel1_AutosetDriver_PeriodBinWidth);
            resources.ApplyResources(this.tabPage8, "tabPage8");
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.UseVisualStyleBackColor = true;
            // 
            // groupPanel_AutosetDrivers_Organization
            // 
            resources.ApplyResources(this.groupPanel_AutosetDrivers_Organization, "groupPanel_AutosetDrivers_Organization");
            this.groupPanel_AutosetDrivers_Organization.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.groupPanel_AutosetDrivers_Organization.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel_AutosetDrivers_Organization.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel_AutosetDrivers_Organization.Name = "groupPanel_AutosetDrivers_Organization";
            // 
            // 
            // 
            this.groupPanel_AutosetDrivers_Organization.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel_AutosetDrivers_Organization.Style.BackColorGradientAngle = 90;
            this.groupPanel_AutosetDrivers_Organization.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel_AutosetDrivers_Organization.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_AutosetDrivers_Organization.Style.BorderBottomWidth = 1;
            this.groupPanel_AutosetDrivers_Organization.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel_AutosetDrivers_Organization.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_AutosetDrivers_Organization.Style.BorderLeftWidth = 1;
            this.groupPanel_AutosetDrivers_Organization.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_AutosetDrivers_Organization.Style.BorderRightWidth = 1;
            this.groupPanel_AutosetDrivers_Organization.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_AutosetDrivers_Organization.Style.BorderTopWidth = 1;
            this.groupPanel_AutosetDrivers_Organization.Style.Class = "";
            this.groupPanel_AutosetDrivers_Organization.Style.CornerDiameter = 4;
            this.groupPanel_AutosetDrivers_Organization.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel_AutosetDrivers_Organization.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel_AutosetDrivers_Organization.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel_AutosetDrivers_Organization.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupPanel_AutosetDrivers_Organization.StyleMouseDown.Class = "";
            // 
            // 
            // 
            this.groupPanel_AutosetDrivers_Organization.StyleMouseOver.Class = "";
            // 
            // cyvaDex_CheckBox12
            // 
            resources.ApplyResources(this.cyvaDex_CheckBox12, "cyvaDex_CheckBox12");
            this.cyvaDex_CheckBox12.BackColor = System.Drawing.Color.Transparent;
            this.cyvaDex_CheckBox12.Name = "cyvaDex_CheckBox12";
            this.cyvaDex_CheckBox12.Tag = "2";
            this.cyvaDex_CheckBox12.UseVisualStyleBackColor = true;
            // 
            // groupPanel1_AutosetDriver_PeriodBinWidth
            // 
            this.groupPanel1_AutosetDriver_PeriodBinWidth.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.groupPanel1_AutosetDriver_PeriodBinWidth.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1_AutosetDriver_PeriodBinWidth.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1_AutosetDriver_PeriodBinWidth.Controls.Add(this.radioButton_AutosetDrivers_3);
            this.groupPanel1_AutosetDriver_PeriodBinWidth.Controls.Add(this.radioButton_AutosetDrivers_0);
            this.groupPanel1_AutosetDriver_PeriodBinWidth.Controls.Add(this.radioButton_AutosetDrivers_2);
            this.groupPanel1_AutosetDriver_PeriodBinWidth.Controls.Add(this.radioButton_AutosetDrivers_1);
            resources.ApplyResources(this.groupPanel1_AutosetDriver_PeriodBinWidth, "groupPanel1_AutosetDriver_PeriodBinWidth");
            this.groupPanel1_AutosetDriver_PeriodBinWidth.Name = "groupPanel1_AutosetDriver_PeriodBinWidth";
            // 
            // 
            // 
            this.groupPanel1_AutosetDriver_PeriodBinWidth.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel1_AutosetDriver_PeriodBinWidth.Style.BackColorGradientAngle = 90;
            this.groupPanel1_AutosetDriver_PeriodBinWidth.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel1_AutosetDriver_PeriodBinWidth.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1_AutosetDriver_PeriodBinWidth.Style.BorderBottomWidth = 1;
            this.groupPanel1_AutosetDriver_PeriodBinWidth.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel1_AutosetDriver_PeriodBinWidth.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1_AutosetDriver_PeriodBinWidth.Style.BorderLeftWidth = 1;
            this.groupPanel1_AutosetDriver_PeriodBinWidth.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1_AutosetDriver_PeriodBinWidth.Style.BorderRightWidth = 1;
            this.groupPanel1_AutosetDriver_PeriodBinWidth.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1_AutosetDriver_PeriodBinWidth.Style.BorderTopWidth = 1;
            this.groupPanel1_AutosetDriver_PeriodBinWidth.Style.Class = "";
            this.groupPanel1_AutosetDriver_PeriodBinWidth.Style.CornerDiameter = 4;
            this.groupPanel1_AutosetDriver_PeriodBinWidth.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel1_AutosetDriver_PeriodBinWidth.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel1_AutosetDriver_PeriodBinWidth.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel1_AutosetDriver_PeriodBinWidth.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupPanel1_AutosetDriver_PeriodBinWidth.StyleMouseDown.Class = "";
            // 
            // 
            // 
            this.groupPanel1_AutosetDriver_PeriodBinWidth.StyleMouseOver.Class = "";
            // 
            // radioButton_AutosetDrivers_3
            // 
            resources.ApplyResources(this.radioButton_AutosetDrivers_3, "radioButton_AutosetDrivers_3");
            this.radioButton_AutosetDrivers_3.BackColor = System.Drawing.Color.Transparent;
            this.radioButton_AutosetDrivers_3.Name = "radioButton_AutosetDrivers_3";
            this.radioButton_AutosetDrivers_3.TabStop = true;
            this.radioButton_AutosetDrivers_3.UseVisualStyleBackColor = false;
            // 
            // radioButton_AutosetDrivers_0
            // 
            resources.ApplyResources(this.radioButton_AutosetDrivers_0, "radioButton_AutosetDrivers_0");
            this.radioButton_AutosetDrivers_0.BackColor = System.Drawing.Color.Transparent;
            this.radioButton_AutosetDrivers_0.Name = "radioButton_AutosetDrivers_0";
            this.radioButton_AutosetDrivers_0.TabStop = true;
            this.radioButton_AutosetDrivers_0.UseVisualStyleBackColor = false;
            // 
            // radioButton_AutosetDrivers_2
            // 
            resources.ApplyResources(this.radioButton_AutosetDrivers_2, "radioButton_AutosetDrivers_2");
            this.radioButton_AutosetDrivers_2.BackColor = System.Drawing.Color.Transparent;
            this.radioButton_AutosetDrivers_2.Name = "radioButton_AutosetDrivers_2";
            this.radioButton_AutosetDrivers_2.TabStop = true;
            this.radioButton_AutosetDrivers_2.UseVisualStyleBackColor = false;
            // 
            // radioButton_AutosetDrivers_1
            // 
            resources.ApplyResources(this.radioButton_AutosetDrivers_1, "radioButton_AutosetDrivers_1");
            this.radioButton_AutosetDrivers_1.BackColor = System.Drawing.Color.Transparent;
            this.radioButton_AutosetDrivers_1.Name = "radioButton_AutosetDrivers_1";
            this.radioButton_AutosetDrivers_1.TabStop = true;
            this.radioButton_AutosetDrivers_1.UseVisualStyleBackColor = false;
            // 
            // tabPageAutosetDriversGraph
            // 
            this.tabPageAutosetDriversGraph.Controls.Add(this.zedGraphControl_AutosetDriversCount);
            resources.ApplyResources(this.tabPageAutosetDriversGraph, "tabPageAutosetDriversGraph");
            this.tabPageAutosetDriversGraph.Name = "tabPageAutosetDriversGraph";
            this.tabPageAutosetDriversGraph.UseVisualStyleBackColor = true;
            // 
            // zedGraphControl_AutosetDriversCount
            // 
            resources.ApplyResources(this.zedGraphControl_AutosetDriversCount, "zedGraphControl_AutosetDriversCount");
            this.zedGraphControl_AutosetDriversCount.Name = "zedGraphControl_AutosetDriversCount";
            this.zedGraphControl_AutosetDriversCount.ScrollGrace = 0D;
            this.zedGraphControl_AutosetDriversCount.ScrollMaxX = 0D;
            this.zedGraphControl_AutosetDriversCount.ScrollMaxY = 0D;
            this.zedGraphControl_AutosetDriversCount.ScrollMaxY2 = 0D;
            this.zedGraphControl_AutosetDriversCount.ScrollMinX = 0D;
            this.zedGraphControl_AutosetDriversCount.ScrollMinY = 0D;
            this.zedGraphControl_AutosetDriversCount.ScrollMinY2 = 0D;
            // 
            // tabPage11
            // 
            this.tabPage11.Controls.Add(this.dGV_AutosetDriversCount);
            resources.ApplyResources(this.tabPage11, "tabPage11");
            this.tabPage11.Name = "tabPage11";
            this.tabPage11.UseVisualStyleBackColor = true;
            // 
            // dGV_AutosetDriversCount
            // 
            this.dGV_AutosetDriversCount.AllowUserToAddRows = false;
            this.dGV_AutosetDriversCount.AllowUserToDeleteRows = false;
            this.dGV_AutosetDriversCount.AllowUserToOrderColumns = true;
            this.dGV_AutosetDriversCount.AllowUserToResizeRows = false;
            this.dGV_AutosetDriversCount.BackgroundColor = System.Drawing.Color.White;
            this.dGV_AutosetDriversCount.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dGV_AutosetDriversCount.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dGV_AutosetDriversCount, "dGV_AutosetDriversCount");
            this.dGV_AutosetDriversCount.MultiSelect = false;
            this.dGV_AutosetDriversCount.Name = "dGV_AutosetDriversCount";
            this.dGV_AutosetDriversCount.ReadOnly = true;
            this.dGV_AutosetDriversCount.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dGV_AutosetDriversCount.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dGV_AutosetDriversCount.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dGV_AutosetDriversCount.RowTemplate.Height = 17;
            this.dGV_AutosetDriversCount.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // tabPageAutosetDriversByOrg
            // 
            this.tabPageAutosetDriversByOrg.Controls.Add(this.labelLoyality);
            this.tabPageAutosetDriversByOrg.Controls.Add(this.dGV_AutosetDriversByOrg);
            resources.ApplyResources(this.tabPageAutosetDriversByOrg, "tabPageAutosetDriversByOrg");
            this.tabPageAutosetDriversByOrg.Name = "tabPageAutosetDriversByOrg";
            this.tabPageAutosetDriversByOrg.UseVisualStyleBackColor = true;
            // 
            // labelLoyality
            // 
            resources.ApplyResources(this.labelLoyality, "labelLoyality");
            this.labelLoyality.Name = "labelLoyality";
            // 
            // dGV_AutosetDriversByOrg
            // 
            this.dGV_AutosetDriversByOrg.AllowUserToAddRows = false;
            this.dGV_AutosetDriversByOrg.AllowUserToDeleteRows = false;
            this.dGV_AutosetDriversByOrg.AllowUserToOrderColumns = true;
            this.dGV_AutosetDriversByOrg.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dGV_AutosetDriversByOrg, "dGV_AutosetDriversByOrg");
            this.dGV_AutosetDriversByOrg.BackgroundColor = System.Drawing.Color.White;
            this.dGV_AutosetDriversByOrg.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dGV_AutosetDriversByOrg.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dGV_AutosetDriversByOrg.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGV_AutosetDriversByOrg.MultiSelect = false;
            this.dGV_AutosetDriversByOrg.Name = "dGV_AutosetDriversByOrg";
            this.dGV_AutosetDriversByOrg.ReadOnly = true;
            this.dGV_AutosetDriversByOrg.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dGV_AutosetDriversByOrg.RowTemplate.Height = 17;
            this.dGV_AutosetDriversByOrg.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // tabPageAutosetDriversByDriver
            // 
            this.tabPageAutosetDriversByDriver.Controls.Add(this.dGV_AutosetDriversByDriver);
            resources.ApplyResources(this.tabPageAutosetDriversByDriver, "tabPageAutosetDriversByDriver");
            this.tabPageAutosetDriversByDriver.Name = "tabPageAutosetDriversByDriver";
            this.tabPageAutosetDriversByDriver.UseVisualStyleBackColor = true;
            // 
            // dGV_AutosetDriversByDriver
            // 
            this.dGV_AutosetDriversByDriver.AllowUserToAddRows = false;
            this.dGV_AutosetDriversByDriver.AllowUserToDeleteRows = false;
            this.dGV_AutosetDriversByDriver.AllowUserToOrderColumns = true;
            this.dGV_AutosetDriversByDriver.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dGV_AutosetDriversByDriver, "dGV_AutosetDriversByDriver");
            this.dGV_AutosetDriversByDriver.BackgroundColor = System.Drawing.Color.White;
            this.dGV_AutosetDriversByDriver.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dGV_AutosetDriversByDriver.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dGV_AutosetDriversByDriver.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGV_AutosetDriversByDriver.MultiSelect = false;
            this.dGV_AutosetDriversByDriver.Name = "dGV_AutosetDriversByDriver";
            this.dGV_AutosetDriversByDriver.ReadOnly = true;
            this.dGV_AutosetDriversByDriver.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dGV_AutosetDriversByDriver.RowTemplate.Height = 17;
            this.dGV_AutosetDriversByDriver.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // tabPageTopActivityClient
            // 
            this.tabPageTopActivityClient.Controls.Add(this.cbTopCountSelect);
            this.tabPageTopActivityClient.Controls.Add(this.label4);
            this.tabPageTopActivityClient.Controls.Add(this.label3);
            this.tabPageTopActivityClient.Controls.Add(this.label2);
            this.tabPageTopActivityClient.Controls.Add(this.cbOrganization);
            this.tabPageTopActivityClient.Controls.Add(this.cbOffices);
            this.tabPageTopActivityClient.Controls.Add(this.dGV_TopActivityClient);
            resources.ApplyResources(this.tabPageTopActivityClient, "tabPageTopActivityClient");
            this.tabPageTopActivityClient.Name = "tabPageTopActivityClient";
            this.tabPageTopActivityClient.UseVisualStyleBackColor = true;
            // 
            // cbTopCountSelect
            // 
            this.cbTopCountSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbTopCountSelect, "cbTopCountSelect");
            this.cbTopCountSelect.FormattingEnabled = true;
            this.cbTopCountSelect.Name = "cbTopCountSelect";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cbOrganization
            // 
            this.cbOrganization.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOrganization.FormattingEnabled = true;
            resources.ApplyResources(this.cbOrganization, "cbOrganization");
            this.cbOrganization.Name = "cbOrganization";
            this.cbOrganization.SelectedIndexChanged += new System.EventHandler(this.cbOrganization_SelectedIndexChanged);
            // 
            // cbOffices
            // 
            this.cbOffices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbOffices, "cbOffices");
            this.cbOffices.FormattingEnabled = true;
            this.cbOffices.Name = "cbOffices";
            // 
            // dGV_TopActivityClient
            // 
            this.dGV_TopActivityClient.AllowUserToAddRows = false;
            this.dGV_TopActivityClient.AllowUserToDeleteRows = false;
            this.dGV_TopActivityClient.AllowUserToOrderColumns = true;
            this.dGV_TopActivityClient.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dGV_TopActivityClient, "dGV_TopActivityClient");
            this.dGV_TopActivityClient.BackgroundColor = System.Drawing.Color.White;
            this.dGV_TopActivityClient.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dGV_TopActivityClient.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dGV_TopActivityClient.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGV_TopActivityClient.MultiSelect = false;
            this.dGV_TopActivityClient.Name = "dGV_TopActivityClient";
            this.dGV_TopActivityClient.ReadOnly = true;
            this.dGV_TopActivityClient.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dGV_TopActivityClient.RowTemplate.Height = 17;
            this.dGV_TopActivityClient.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // tabPageReportPartnerProgram
            // 
            this.tabPageReportPartnerProgram.Controls.Add(this.cb_GroupingReportPartnerProgram);
            this.tabPageReportPartnerProgram.Controls.Add(this.label5);
            this.tabPageReportPartnerProgram.Controls.Add(this.dGV_ReportPartnerProgram);
            resources.ApplyResources(this.tabPageReportPartnerProgram, "tabPageReportPartnerProgram");
            this.tabPageReportPartnerProgram.Name = "tabPageReportPartnerProgram";
            this.tabPageReportPartnerProgram.UseVisualStyleBackColor = true;
            // 
            // cb_GroupingReportPartnerProgram
            // 
            this.cb_GroupingReportPartnerProgram.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_GroupingReportPartnerProgram.FormattingEnabled = true;
            this.cb_GroupingReportPartnerProgram.Items.AddRange(new object[] {
            resources.GetString("cb_GroupingReportPartnerProgram.Items"),
            resources.GetString("cb_GroupingReportPartnerProgram.Items1"),
            resources.GetString("cb_GroupingReportPartnerProgram.Items2")});
            resources.ApplyResources(this.cb_GroupingReportPartnerProgram, "cb_GroupingReportPartnerProgram");
            this.cb_GroupingReportPartnerProgram.Name = "cb_GroupingReportPartnerProgram";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // dGV_ReportPartnerProgram
            // 
            this.dGV_ReportPartnerProgram.AllowUserToAddRows = false;
            this.dGV_ReportPartnerProgram.AllowUserToDeleteRows = false;
            this.dGV_ReportPartnerProgram.AllowUserToOrderColumns = true;
            this.dGV_ReportPartnerProgram.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dGV_ReportPartnerProgram, "dGV_ReportPartnerProgram");
            this.dGV_ReportPartnerProgram.BackgroundColor = System.Drawing.Color.White;
            this.dGV_ReportPartnerProgram.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dGV_ReportPartnerProgram.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dGV_ReportPartnerProgram.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGV_ReportPartnerProgram.MultiSelect = false;
            this.dGV_ReportPartnerProgram.Name = "dGV_ReportPartnerProgram";
            this.dGV_ReportPartnerProgram.ReadOnly = true;
            this.dGV_ReportPartnerProgram.RowHeadersVisible = false;
            this.dGV_ReportPartnerProgram.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dGV_ReportPartnerProgram.RowTemplate.Height = 17;
            this.dGV_ReportPartnerProgram.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // tabPageReportClientPayCount
            // 
            this.tabPageReportClientPayCount.Controls.Add(this.labelCbCountry);
            this.tabPageReportClientPayCount.Controls.Add(this.cbCountry);
            this.tabPageReportClientPayCount.Controls.Add(this.checkBoxStorno);
            this.tabPageReportClientPayCount.Controls.Add(this.dGV_ReportClientPayCount);
            resources.ApplyResources(this.tabPageReportClientPayCount, "tabPageReportClientPayCount");
            this.tabPageReportClientPayCount.Name = "tabPageReportClientPayCount";
            this.tabPageReportClientPayCount.UseVisualStyleBackColor = true;
            // 
            // labelCbCountry
            // 
            resources.ApplyResources(this.labelCbCountry, "labelCbCountry");
            this.labelCbCountry.Name = "labelCbCountry";
            // 
            // cbCountry
            // 
            this.cbCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCountry.FormattingEnabled = true;
            resources.ApplyResources(this.cbCountry, "cbCountry");
            this.cbCountry.Name = "cbCountry";
            // 
            // checkBoxStorno
            // 
            resources.ApplyResources(this.checkBoxStorno, "checkBoxStorno");
            this.checkBoxStorno.Name = "checkBoxStorno";
            this.checkBoxStorno.UseVisualStyleBackColor = true;
            // 
            // dGV_ReportClientPayCount
            // 
            this.dGV_ReportClientPayCount.AllowUserToAddRows = false;
            this.dGV_ReportClientPayCount.AllowUserToDeleteRows = false;
            this.dGV_ReportClientPayCount.AllowUserToOrderColumns = true;
            this.dGV_ReportClientPayCount.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dGV_ReportClientPayCount, "dGV_ReportClientPayCount");
            this.dGV_ReportClientPayCount.BackgroundColor = System.Drawing.Color.White;
            this.dGV_ReportClientPayCount.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dGV_ReportClientPayCount.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dGV_ReportClientPayCount.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGV_ReportClientPayCount.MultiSelect = false;
            this.dGV_ReportClientPayCount.Name = "dGV_ReportClientPayCount";
            this.dGV_ReportClientPayCount.ReadOnly = true;
            this.dGV_ReportClientPayCount.RowHeadersVisible = false;
            this.dGV_ReportClientPayCount.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dGV_ReportClientPayCount.RowTemplate.Height = 17;
            this.dGV_ReportClientPayCount.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // button8
            // 
            resources.ApplyResources(this.button8, "button8");
            this.button8.Name = "button8";
            this.button8.UseVisualStyleBackColor = true;
            // 
            // dataGridView2
            // 
            this.dataGridView2.AllowUserToAddRows = false;
            this.dataGridView2.AllowUserToDeleteRows = false;
            this.dataGridView2.AllowUserToOrderColumns = true;
            this.dataGridView2.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dataGridView2, "dataGridView2");
            this.dataGridView2.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView2.MultiSelect = false;
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.ReadOnly = true;
            this.dataGridView2.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dataGridView2.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridView2.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dataGridView2.RowTemplate.Height = 17;
            this.dataGridView2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // dataGridViewTextBoxColumn1
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Name = "UC_Analizer";
            this.Leave += new System.EventHandler(this.UC_Analizer_Leave);
            this.tabControl1.ResumeLayout(false);
            this.tabPageDriverOrderCount.ResumeLayout(false);
            this.tabPageDriverOrderCount.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_DriverOrderCount)).EndInit();
            this.tabPageDriverOrder.ResumeLayout(false);
            this.tabPageDriverOrder.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_DriverOrder)).EndInit();
            this.tabPageOrgSellOrderCount.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGV_OrgSellOrderCount)).EndInit();
            this.tabPageOrgSellOrder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGV_OrgSellOrder)).EndInit();
            this.tabPageOrgBuyOrderCount.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGV_OrgBuyOrderCount)).EndInit();
            this.tabPageOrgBuyOrder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGV_OrgBuyOrder)).EndInit();
            this.tabPageOrgBuyUnsetDriver.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGV_OrgBuyUnsetDriver)).EndInit();
            this.tabPageOrgBuyCancelOrder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGV_OrgBuyCancelOrder)).EndInit();
            this.tabPageDriverBarterOrderCount.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGV_DriverBarterOrderCount)).EndInit();
            this.tabPageDriverBarterOrder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGV_DriverBarterOrder)).EndInit();
            this.tabPageContractorOrderCount.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGV_ContractorOrderCount)).EndInit();
            this.tabPageContractorOrder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGV_ContractorOrder)).EndInit();
            this.tabPageDispatcherAction.ResumeLayout(false);
            this.tabPageDispatcherAction.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_DispatcherAction)).EndInit();
            this.tabPageOrgMultiCashPayStaff.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGV_OrgMultiCashPayStaff)).EndInit();
            this.tabPageOrgMultiCashPay.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGV_OrgMultiCashPay)).EndInit();
            this.tabPageOrderCount.ResumeLayout(false);
            this.tabControlOrderCount.ResumeLayout(false);
            this.tabPageOrderCountSettings.ResumeLayout(false);
            this.tabPageOrderCountSettings.PerformLayout();
            this.groupPanel_OrderSource.ResumeLayout(false);
            this.groupPanel_OrderSource.PerformLayout();
            this.groupPanel_PDAStatus.ResumeLayout(false);
            this.groupPanel_PDAStatus.PerformLayout();
            this.groupPanel_NewClient.ResumeLayout(false);
            this.groupPanel_NewClient.PerformLayout();
            this.groupPanel_OrderStatus.ResumeLayout(false);
            this.groupPanel_OrderStatus.PerformLayout();
            this.groupPanel_TradeStatus.ResumeLayout(false);
            this.groupPanel_TradeStatus.PerformLayout();
            this.groupPanel_PeriodBinWidth.ResumeLayout(false);
            this.groupPanel_PeriodBinWidth.PerformLayout();
            this.tabPageOrderCountGraph.ResumeLayout(false);
            this.tabPageOrderCountData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGV_OrderCount)).EndInit();
            this.tabPageInexPayCount.ResumeLayout(false);
            this.tabControlInexPayCount.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.groupPanel_InexPayCount_Ordinat.ResumeLayout(false);
            this.groupPanel_InexPayCount_Ordinat.PerformLayout();
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            this.groupPanel_ExtSetting.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_InexPayCount_GroupBy)).EndInit();
            this.tabPageInexPayCountData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGV_InexPayCount)).EndInit();
            this.tabPageDriverCar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeInput1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_DriverCar)).EndInit();
            this.tabPageInterParamValues.ResumeLayout(false);
            this.tabPageInterParamValues.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_InterParamValues)).EndInit();
            this.tabPageDriver.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGV_Driver)).EndInit();
            this.tabPageStaffPeriodPayment.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGV_StaffPeriodPayment)).EndInit();
            this.tabPageStaffRent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGV_StaffRent)).EndInit();
            this.tabPage_CallStat.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGV_CallStat)).EndInit();
            this.tabPage_StaffPaying.ResumeLayout(false);
            this.tabPage_StaffPaying.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_StaffPaying)).EndInit();
            this.tabPageSMSReaction.ResumeLayout(false);
            this.tabControl_SMSReaction.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.groupPanel2.ResumeLayout(false);
            this.groupPanel2.PerformLayout();
            this.groupPanel11.ResumeLayout(false);
            this.groupPanel11.PerformLayout();
            this.tabPage_SMSReaction_Graph.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGV_SMSReaction)).EndInit();
            this.tabPageCountActiveDriver.ResumeLayout(false);
            this.tabControl_CountActiveDriver.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.groupPanel_CountActiveDriver_Step.ResumeLayout(false);
            this.groupPanel_CountActiveDriver_Step.PerformLayout();
            this.tabPage_CountActiveDriver_Graph.ResumeLayout(false);
            this.tabPage7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGV_CountActiveDriver)).EndInit();
            this.tabPageCanceledOrderCount.ResumeLayout(false);
            this.tabControlCanceledOrdedCount.ResumeLayout(false);
            this.tabPage6.ResumeLayout(false);
            this.groupPanel_CanceledOrderCount_PeriodBinWidth.ResumeLayout(false);
            this.groupPanel_CanceledOrderCount_PeriodBinWidth.PerformLayout();
            this.tabPageCanceledOrderCountGraph.ResumeLayout(false);
            this.tabPage9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGV_CanceledOrderCount)).EndInit();
            this.tabPageDialPrefix.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGV_DialPrefix)).EndInit();
            this.tabPageAutosetDriversCount.ResumeLayout(false);
            this.tabControlAutosetDriversCount.ResumeLayout(false);
            this.tabPage8.ResumeLayout(false);
            this.tabPage8.PerformLayout();
            this.groupPanel1_AutosetDriver_PeriodBinWidth.ResumeLayout(false);
            this.groupPanel1_AutosetDriver_PeriodBinWidth.PerformLayout();
            this.tabPageAutosetDriversGraph.ResumeLayout(false);
            this.tabPage11.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGV_AutosetDriversCount)).EndInit();
            this.tabPageAutosetDriversByOrg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGV_AutosetDriversByOrg)).EndInit();
            this.tabPageAutosetDriversByDriver.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGV_AutosetDriversByDriver)).EndInit();
            this.tabPageTopActivityClient.ResumeLayout(false);
            this.tabPageTopActivityClient.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_TopActivityClient)).EndInit();
            this.tabPageReportPartnerProgram.ResumeLayout(false);
            this.tabPageReportPartnerProgram.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_ReportPartnerProgram)).EndInit();
            this.tabPageReportClientPayCount.ResumeLayout(false);
            this.tabPageReportClientPayCount.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_ReportClientPayCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
