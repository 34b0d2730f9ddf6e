/*
 * Sets properties, localized resources and parent-child nesting for the grids, graphs and filter
 * panels on several report tabs.
 */
using System;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using SysaZa;
using ZedGraph;

namespace CYVADEX.UserControls
{
    partial class UC_Analizer
    {
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_Analizer));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.cyvaDex_TextBox_StaffPaying_Start.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.cyvaDex_TextBox_StaffPaying_Start.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            resources.ApplyResources(this.cyvaDex_TextBox_StaffPaying_Start, "cyvaDex_TextBox_StaffPaying_Start");
            this.cyvaDex_TextBox_StaffPaying_Start.Name = "cyvaDex_TextBox_StaffPaying_Start";
            this.cyvaDex_TextBox_StaffPaying_Start.PhList = null;
            this.cyvaDex_TextBox_StaffPaying_Start.PhListCurrent = null;
            this.cyvaDex_TextBox_StaffPaying_Start.RxList = null;
            this.cyvaDex_TextBox_StaffPaying_Start.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludePromptAndLiterals;
            this.cyvaDex_TextBox_StaffPaying_Start.TextOrigin = "";
            this.cyvaDex_TextBox_StaffPaying_Start.ValidatingType = typeof(System.DateTime);
            // 
            // cyvaDex_MaskedDatePicker_StaffPaying_End
            // 
            this.cyvaDex_MaskedDatePicker_StaffPaying_End.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.cyvaDex_MaskedDatePicker_StaffPaying_End, "cyvaDex_MaskedDatePicker_StaffPaying_End");
            this.cyvaDex_MaskedDatePicker_StaffPaying_End.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.cyvaDex_MaskedDatePicker_StaffPaying_End.MaxTextCount = 32767;
            this.cyvaDex_MaskedDatePicker_StaffPaying_End.Name = "cyvaDex_MaskedDatePicker_StaffPaying_End";
            this.cyvaDex_MaskedDatePicker_StaffPaying_End.SelectionStart = 0;
            this.cyvaDex_MaskedDatePicker_StaffPaying_End.Value = new System.DateTime(((long)(0)));
            // 
            // cyvaDex_MaskedDatePicker_StaffPaying_Start
            // 
            this.cyvaDex_MaskedDatePicker_StaffPaying_Start.BackColor = System.Drawing.Color.Transparent;
            this.cyvaDex_MaskedDatePicker_StaffPaying_Start.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            resources.ApplyResources(this.cyvaDex_MaskedDatePicker_StaffPaying_Start, "cyvaDex_MaskedDatePicker_StaffPaying_Start");
            this.cyvaDex_MaskedDatePicker_StaffPaying_Start.MaxTextCount = 32767;
            this.cyvaDex_MaskedDatePicker_StaffPaying_Start.Name = "cyvaDex_MaskedDatePicker_StaffPaying_Start";
            this.cyvaDex_MaskedDatePicker_StaffPaying_Start.SelectionStart = 0;
            this.cyvaDex_MaskedDatePicker_StaffPaying_Start.Value = new System.DateTime(((long)(0)));
            // 
            // dGV_StaffPaying
            // 
            this.dGV_StaffPaying.AllowUserToAddRows = false;
            this.dGV_StaffPaying.AllowUserToDeleteRows = false;
            this.dGV_StaffPaying.AllowUserToOrderColumns = true;
            this.dGV_StaffPaying.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dGV_StaffPaying, "dGV_StaffPaying");
            this.dGV_StaffPaying.BackgroundColor = System.Drawing.Color.White;
            this.dGV_StaffPaying.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dGV_StaffPaying.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dGV_StaffPaying.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGV_StaffPaying.MultiSelect = false;
            this.dGV_StaffPaying.Name = "dGV_StaffPaying";
            this.dGV_StaffPaying.ReadOnly = true;
            this.dGV_StaffPaying.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dGV_StaffPaying.RowTemplate.Height = 17;
            this.dGV_StaffPaying.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // tabPageSMSReaction
            // 
            this.tabPageSMSReaction.Controls.Add(this.tabControl_SMSReaction);
            resources.ApplyResources(this.tabPageSMSReaction, "tabPageSMSReaction");
            this.tabPageSMSReaction.Name = "tabPageSMSReaction";
            this.tabPageSMSReaction.UseVisualStyleBackColor = true;
            // 
            // tabControl_SMSReaction
            // 
            this.tabControl_SMSReaction.Controls.Add(this.tabPage3);
            this.tabControl_SMSReaction.Controls.Add(this.tabPage_SMSReaction_Graph);
            this.tabControl_SMSReaction.Controls.Add(this.tabPage5);
            resources.ApplyResources(this.tabControl_SMSReaction, "tabControl_SMSReaction");
            this.tabControl_SMSReaction.Name = "tabControl_SMSReaction";
            this.tabControl_SMSReaction.SelectedIndex = 0;
            this.tabControl_SMSReaction.TabStop = false;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.groupPanel2);
            this.tabPage3.Controls.Add(this.groupPanel_SMSReaction_Organization);
            this.tabPage3.Controls.Add(this.groupPanel11);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // groupPanel2
            // 
            this.groupPanel2.BackColor = System.Drawing.Color.White;
            this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel2.Controls.Add(this.cyvaDex_CheckBox_SMSReaction_Call2);
            this.groupPanel2.Controls.Add(this.cyvaDex_CheckBox_SMSReaction_Mix2);
            this.groupPanel2.Controls.Add(this.cyvaDex_CheckBox_SMSReaction_Call1);
            this.groupPanel2.Controls.Add(this.cyvaDex_CheckBox_SMSReaction_SMS2);
            this.groupPanel2.Controls.Add(this.cyvaDex_CheckBox_SMSReaction_Mix1);
            this.groupPanel2.Controls.Add(this.cyvaDex_CheckBox_SMSReaction_SMS1);
            resources.ApplyResources(this.groupPanel2, "groupPanel2");
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.groupPanel2.Style.BackColorGradientAngle = 90;
            this.groupPanel2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.groupPanel2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderBottomWidth = 1;
            this.groupPanel2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderLeftWidth = 1;
            this.groupPanel2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderRightWidth = 1;
            this.groupPanel2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderTopWidth = 1;
            this.groupPanel2.Style.Class = "";
            this.groupPanel2.Style.CornerDiameter = 4;
            this.groupPanel2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel2.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.groupPanel2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel2.StyleMouseDown.Class = "";
            this.groupPanel2.StyleMouseOver.Class = "";
            // 
            // cyvaDex_CheckBox_SMSReaction_Call2
            // 
            resources.ApplyResources(this.cyvaDex_CheckBox_SMSReaction_Call2, "cyvaDex_CheckBox_SMSReaction_Call2");
            this.cyvaDex_CheckBox_SMSReaction_Call2.BackColor = System.Drawing.Color.Transparent;
            this.cyvaDex_CheckBox_SMSReaction_Call2.Name = "cyvaDex_CheckBox_SMSReaction_Call2";
            this.cyvaDex_CheckBox_SMSReaction_Call2.UseVisualStyleBackColor = true;
            // 
            // cyvaDex_CheckBox_SMSReaction_Mix2
            // 
            resources.ApplyResources(this.cyvaDex_CheckBox_SMSReaction_Mix2, "cyvaDex_CheckBox_SMSReaction_Mix2");
            this.cyvaDex_CheckBox_SMSReaction_Mix2.BackColor = System.Drawing.Color.Transparent;
            this.cyvaDex_CheckBox_SMSReaction_Mix2.Checked = true;
            this.cyvaDex_CheckBox_SMSReaction_Mix2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cyvaDex_CheckBox_SMSReaction_Mix2.Name = "cyvaDex_CheckBox_SMSReaction_Mix2";
            this.cyvaDex_CheckBox_SMSReaction_Mix2.UseVisualStyleBackColor = true;
            // 
            // cyvaDex_CheckBox_SMSReaction_Call1
            // 
            resources.ApplyResources(this.cyvaDex_CheckBox_SMSReaction_Call1, "cyvaDex_CheckBox_SMSReaction_Call1");
            this.cyvaDex_CheckBox_SMSReaction_Call1.BackColor = System.Drawing.Color.Transparent;
            this.cyvaDex_CheckBox_SMSReaction_Call1.Name = "cyvaDex_CheckBox_SMSReaction_Call1";
            this.cyvaDex_CheckBox_SMSReaction_Call1.UseVisualStyleBackColor = true;
            // 
            // cyvaDex_CheckBox_SMSReaction_SMS2
            // 
            resources.ApplyResources(this.cyvaDex_CheckBox_SMSReaction_SMS2, "cyvaDex_CheckBox_SMSReaction_SMS2");
            this.cyvaDex_CheckBox_SMSReaction_SMS2.BackColor = System.Drawing.Color.Transparent;
            this.cyvaDex_CheckBox_SMSReaction_SMS2.Checked = true;
            this.cyvaDex_CheckBox_SMSReaction_SMS2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cyvaDex_CheckBox_SMSReaction_SMS2.Name = "cyvaDex_CheckBox_SMSReaction_SMS2";
            this.cyvaDex_CheckBox_SMSReaction_SMS2.UseVisualStyleBackColor = true;
            // 
            // cyvaDex_CheckBox_SMSReaction_Mix1
            // 
            resources.ApplyResources(this.cyvaDex_CheckBox_SMSReaction_Mix1, "cyvaDex_CheckBox_SMSReaction_Mix1");
            this.cyvaDex_CheckBox_SMSReaction_Mix1.BackColor = System.Drawing.Color.Transparent;
            this.cyvaDex_CheckBox_SMSReaction_Mix1.Checked = true;
            this.cyvaDex_CheckBox_SMSReaction_Mix1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cyvaDex_CheckBox_SMSReaction_Mix1.Name = "cyvaDex_CheckBox_SMSReaction_Mix1";
            this.cyvaDex_CheckBox_SMSReaction_Mix1.UseVisualStyleBackColor = true;
            // 
            // cyvaDex_CheckBox_SMSReaction_SMS1
            // 
            resources.ApplyResources(this.cyvaDex_CheckBox_SMSReaction_SMS1, "cyvaDex_CheckBox_SMSReaction_SMS1");
            this.cyvaDex_CheckBox_SMSReaction_SMS1.BackColor = System.Drawing.Color.Transparent;
            this.cyvaDex_CheckBox_SMSReaction_SMS1.Checked = true;
            this.cyvaDex_CheckBox_SMSReaction_SMS1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cyvaDex_CheckBox_SMSReaction_SMS1.Name = "cyvaDex_CheckBox_SMSReaction_SMS1";
            this.cyvaDex_CheckBox_SMSReaction_SMS1.UseVisualStyleBackColor = true;
            // 
            // groupPanel_SMSReaction_Organization
            // 
            resources.ApplyResources(this.groupPanel_SMSReaction_Organization, "groupPanel_SMSReaction_Organization");
            this.groupPanel_SMSReaction_Organization.BackColor = System.Drawing.Color.White;
            this.groupPanel_SMSReaction_Organization.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel_SMSReaction_Organization.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel_SMSReaction_Organization.Name = "groupPanel_SMSReaction_Organization";
            this.groupPanel_SMSReaction_Organization.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.groupPanel_SMSReaction_Organization.Style.BackColorGradientAngle = 90;
            this.groupPanel_SMSReaction_Organization.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.groupPanel_SMSReaction_Organization.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_SMSReaction_Organization.Style.BorderBottomWidth = 1;
            this.groupPanel_SMSReaction_Organization.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel_SMSReaction_Organization.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_SMSReaction_Organization.Style.BorderLeftWidth = 1;
            this.groupPanel_SMSReaction_Organization.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_SMSReaction_Organization.Style.BorderRightWidth = 1;
            this.groupPanel_SMSReaction_Organization.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_SMSReaction_Organization.Style.BorderTopWidth = 1;
            this.groupPanel_SMSReaction_Organization.Style.Class = "";
            this.groupPanel_SMSReaction_Organization.Style.CornerDiameter = 4;
            this.groupPanel_SMSReaction_Organization.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel_SMSReaction_Organization.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel_SMSReaction_Organization.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.groupPanel_SMSReaction_Organization.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel_SMSReaction_Organization.StyleMouseDown.Class = "";
            this.groupPanel_SMSReaction_Organization.StyleMouseOver.Class = "";
            // 
            // groupPanel11
            // 
            this.groupPanel11.BackColor = System.Drawing.Color.White;
            this.groupPanel11.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel11.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel11.Controls.Add(this.label1);
            this.groupPanel11.Controls.Add(this.textBox_SMSReaction_Period);
            resources.ApplyResources(this.groupPanel11, "groupPanel11");
            this.groupPanel11.Name = "groupPanel11";
            this.groupPanel11.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.groupPanel11.Style.BackColorGradientAngle = 90;
            this.groupPanel11.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.groupPanel11.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel11.Style.BorderBottomWidth = 1;
            this.groupPanel11.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel11.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel11.Style.BorderLeftWidth = 1;
            this.groupPanel11.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel11.Style.BorderRightWidth = 1;
            this.groupPanel11.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel11.Style.BorderTopWidth = 1;
            this.groupPanel11.Style.Class = "";
            this.groupPanel11.Style.CornerDiameter = 4;
            this.groupPanel11.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel11.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel11.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.groupPanel11.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel11.StyleMouseDown.Class = "";
            this.groupPanel11.StyleMouseOver.Class = "";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // textBox_SMSReaction_Period
            // 
            resources.ApplyResources(this.textBox_SMSReaction_Period, "textBox_SMSReaction_Period");
            this.textBox_SMSReaction_Period.Name = "textBox_SMSReaction_Period";
            // 
            // tabPage_SMSReaction_Graph
            // 
            this.tabPage_SMSReaction_Graph.Controls.Add(this.zedGraphControl_SMSReaction);
            resources.ApplyResources(this.tabPage_SMSReaction_Graph, "tabPage_SMSReaction_Graph");
            this.tabPage_SMSReaction_Graph.Name = "tabPage_SMSReaction_Graph";
            this.tabPage_SMSReaction_Graph.UseVisualStyleBackColor = true;
            // 
            // zedGraphControl_SMSReaction
            // 
            resources.ApplyResources(this.zedGraphControl_SMSReaction, "zedGraphControl_SMSReaction");
            this.zedGraphControl_SMSReaction.Name = "zedGraphControl_SMSReaction";
            this.zedGraphControl_SMSReaction.ScrollGrace = 0;
            this.zedGraphControl_SMSReaction.ScrollMaxX = 0;
            this.zedGraphControl_SMSReaction.ScrollMaxY = 0;
            this.zedGraphControl_SMSReaction.ScrollMaxY2 = 0;
            this.zedGraphControl_SMSReaction.ScrollMinX = 0;
            this.zedGraphControl_SMSReaction.ScrollMinY = 0;
            this.zedGraphControl_SMSReaction.ScrollMinY2 = 0;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.dGV_SMSReaction);
            resources.ApplyResources(this.tabPage5, "tabPage5");
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // dGV_SMSReaction
            // 
            this.dGV_SMSReaction.AllowUserToAddRows = false;
            this.dGV_SMSReaction.AllowUserToDeleteRows = false;
            this.dGV_SMSReaction.AllowUserToOrderColumns = true;
            this.dGV_SMSReaction.AllowUserToResizeRows = false;
            this.dGV_SMSReaction.BackgroundColor = System.Drawing.Color.White;
            this.dGV_SMSReaction.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dGV_SMSReaction.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dGV_SMSReaction, "dGV_SMSReaction");
            this.dGV_SMSReaction.MultiSelect = false;
            this.dGV_SMSReaction.Name = "dGV_SMSReaction";
            this.dGV_SMSReaction.ReadOnly = true;
            this.dGV_SMSReaction.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dGV_SMSReaction.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dGV_SMSReaction.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dGV_SMSReaction.RowTemplate.Height = 17;
            this.dGV_SMSReaction.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // tabPageCountActiveDriver
            // 
            this.tabPageCountActiveDriver.Controls.Add(this.tabControl_CountActiveDriver);
            resources.ApplyResources(this.tabPageCountActiveDriver, "tabPageCountActiveDriver");
            this.tabPageCountActiveDriver.Name = "tabPageCountActiveDriver";
            this.tabPageCountActiveDriver.UseVisualStyleBackColor = true;
            // 
            // tabControl_CountActiveDriver
            // 
            this.tabControl_CountActiveDriver.Controls.Add(this.tabPage4);
            this.tabControl_CountActiveDriver.Controls.Add(this.tabPage_CountActiveDriver_Graph);
            this.tabControl_CountActiveDriver.Controls.Add(this.tabPage7);
            resources.ApplyResources(this.tabControl_CountActiveDriver, "tabControl_CountActiveDriver");
            this.tabControl_CountActiveDriver.Name = "tabControl_CountActiveDriver";
            this.tabControl_CountActiveDriver.SelectedIndex = 0;
            this.tabControl_CountActiveDriver.TabStop = false;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.groupPanel_CountActiveDriver_Organization);
            this.tabPage4.Controls.Add(this.groupPanel_CountActiveDriver_Office);
            this.tabPage4.Controls.Add(this.groupPanel_CountActiveDriver_Step);
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // groupPanel_CountActiveDriver_Organization
            // 
            resources.ApplyResources(this.groupPanel_CountActiveDriver_Organization, "groupPanel_CountActiveDriver_Organization");
            this.groupPanel_CountActiveDriver_Organization.BackColor = System.Drawing.Color.White;
            this.groupPanel_CountActiveDriver_Organization.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel_CountActiveDriver_Organization.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel_CountActiveDriver_Organization.Name = "groupPanel_CountActiveDriver_Organization";
            this.groupPanel_CountActiveDriver_Organization.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.groupPanel_CountActiveDriver_Organization.Style.BackColorGradientAngle = 90;
            this.groupPanel_CountActiveDriver_Organization.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.groupPanel_CountActiveDriver_Organization.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_CountActiveDriver_Organization.Style.BorderBottomWidth = 1;
            this.groupPanel_CountActiveDriver_Organization.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel_CountActiveDriver_Organization.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_CountActiveDriver_Organization.Style.BorderLeftWidth = 1;
            this.groupPanel_CountActiveDriver_Organization.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_CountActiveDriver_Organization.Style.BorderRightWidth = 1;
            this.groupPanel_CountActiveDriver_Organization.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_CountActiveDriver_Organization.Style.BorderTopWidth = 1;
            this.groupPanel_CountActiveDriver_Organization.Style.Class = "";
            this.groupPanel_CountActiveDriver_Organization.Style.CornerDiameter = 4;
            this.groupPanel_CountActiveDriver_Organization.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel_CountActiveDriver_Organization.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel_CountActiveDriver_Organization.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.groupPanel_CountActiveDriver_Organization.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel_CountActiveDriver_Organization.StyleMouseDown.Class = "";
            this.groupPanel_CountActiveDriver_Organization.StyleMouseOver.Class = "";
            // 
            // groupPanel_CountActiveDriver_Office
            // 
            this.groupPanel_CountActiveDriver_Office.BackColor = System.Drawing.Color.White;
            this.groupPanel_CountActiveDriver_Office.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel_CountActiveDriver_Office.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            resources.ApplyResources(this.groupPanel_CountActiveDriver_Office, "groupPanel_CountActiveDriver_Office");
            this.groupPanel_CountActiveDriver_Office.Name = "groupPanel_CountActiveDriver_Office";
            this.groupPanel_CountActiveDriver_Office.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.groupPanel_CountActiveDriver_Office.Style.BackColorGradientAngle = 90;
            this.groupPanel_CountActiveDriver_Office.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.groupPanel_CountActiveDriver_Office.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_CountActiveDriver_Office.Style.BorderBottomWidth = 1;
            this.groupPanel_CountActiveDriver_Office.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel_CountActiveDriver_Office.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_CountActiveDriver_Office.Style.BorderLeftWidth = 1;
            this.groupPanel_CountActiveDriver_Office.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_CountActiveDriver_Office.Style.BorderRightWidth = 1;
            this.groupPanel_CountActiveDriver_Office.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_CountActiveDriver_Office.Style.BorderTopWidth = 1;
            this.groupPanel_CountActiveDriver_Office.Style.Class = "";
            this.groupPanel_CountActiveDriver_Office.Style.CornerDiameter = 4;
            this.groupPanel_CountActiveDriver_Office.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel_CountActiveDriver_Office.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel_CountActiveDriver_Office.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.groupPanel_CountActiveDriver_Office.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel_CountActiveDriver_Office.StyleMouseDown.Class = "";
            this.groupPanel_CountActiveDriver_Office.StyleMouseOver.Class = "";
            this.toolTip1.SetToolTip(this.groupPanel_CountActiveDriver_Office, resources.GetString("groupPanel_CountActiveDriver_Office.ToolTip"));
            // 
            // groupPanel_CountActiveDriver_Step
            // 
            this.groupPanel_CountActiveDriver_Step.BackColor = System.Drawing.Color.White;
            this.groupPanel_CountActiveDriver_Step.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel_CountActiveDriver_Step.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel_CountActiveDriver_Step.Controls.Add(this.radioButton_CountActiveDriver_Step3);
            this.groupPanel_CountActiveDriver_Step.Controls.Add(this.radioButton_CountActiveDriver_Step0);
            this.groupPanel_CountActiveDriver_Step.Controls.Add(this.radioButton_CountActiveDriver_Step2);
            this.groupPanel_CountActiveDriver_Step.Controls.Add(this.radioButton_CountActiveDriver_Step1);
            resources.ApplyResources(this.groupPanel_CountActiveDriver_Step, "groupPanel_CountActiveDriver_Step");
            this.groupPanel_CountActiveDriver_Step.Name = "groupPanel_CountActiveDriver_Step";
            this.groupPanel_CountActiveDriver_Step.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.groupPanel_CountActiveDriver_Step.Style.BackColorGradientAngle = 90;
            this.groupPanel_CountActiveDriver_Step.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.groupPanel_CountActiveDriver_Step.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_CountActiveDriver_Step.Style.BorderBottomWidth = 1;
            this.groupPanel_CountActiveDriver_Step.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel_CountActiveDriver_Step.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_CountActiveDriver_Step.Style.BorderLeftWidth = 1;
            this.groupPanel_CountActiveDriver_Step.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_CountActiveDriver_Step.Style.BorderRightWidth = 1;
            this.groupPanel_CountActiveDriver_Step.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_CountActiveDriver_Step.Style.BorderTopWidth = 1;
            this.groupPanel_CountActiveDriver_Step.Style.Class = "";
            this.groupPanel_CountActiveDriver_Step.Style.CornerDiameter = 4;
            this.groupPanel_CountActiveDriver_Step.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel_CountActiveDriver_Step.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel_CountActiveDriver_Step.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.groupPanel_CountActiveDriver_Step.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel_CountActiveDriver_Step.StyleMouseDown.Class = "";
            this.groupPanel_CountActiveDriver_Step.StyleMouseOver.Class = "";
            // 
            // radioButton_CountActiveDriver_Step3
            // 
            resources.ApplyResources(this.radioButton_CountActiveDriver_Step3, "radioButton_CountActiveDriver_Step3");
            this.radioButton_CountActiveDriver_Step3.BackColor = System.Drawing.Color.Transparent;
            this.radioButton_CountActiveDriver_Step3.Name = "radioButton_CountActiveDriver_Step3";
            this.radioButton_CountActiveDriver_Step3.TabStop = true;
            this.radioButton_CountActiveDriver_Step3.UseVisualStyleBackColor = false;
            // 
            // radioButton_CountActiveDriver_Step0
            // 
            resources.ApplyResources(this.radioButton_CountActiveDriver_Step0, "radioButton_CountActiveDriver_Step0");
            this.radioButton_CountActiveDriver_Step0.BackColor = System.Drawing.Color.Transparent;
            this.radioButton_CountActiveDriver_Step0.Name = "radioButton_CountActiveDriver_Step0";
            this.radioButton_CountActiveDriver_Step0.TabStop = true;
            this.radioButton_CountActiveDriver_Step0.UseVisualStyleBackColor = false;
            // 
            // radioButton_CountActiveDriver_Step2
            // 
            resources.ApplyResources(this.radioButton_CountActiveDriver_Step2, "radioButton_CountActiveDriver_Step2");
            this.radioButton_CountActiveDriver_Step2.BackColor = System.Drawing.Color.Transparent;
            this.radioButton_CountActiveDriver_Step2.Name = "radioButton_CountActiveDriver_Step2";
            this.radioButton_CountActiveDriver_Step2.TabStop = true;
            this.radioButton_CountActiveDriver_Step2.UseVisualStyleBackColor = false;
            // 
            // radioButton_CountActiveDriver_Step1
            // 
            resources.ApplyResources(this.radioButton_CountActiveDriver_Step1, "radioButton_CountActiveDriver_Step1");
            this.radioButton_CountActiveDriver_Step1.BackColor = System.Drawing.Color.Transparent;
            this.radioButton_CountActiveDriver_Step1.Name = "radioButton_CountActiveDriver_Step1";
            this.radioButton_CountActiveDriver_Step1.TabStop = true;
            this.radioButton_CountActiveDriver_Step1.UseVisualStyleBackColor = false;
            // 
            // tabPage_CountActiveDriver_Graph
            // 
            this.tabPage_CountActiveDriver_Graph.Controls.Add(this.zedGraphControl_CountActiveDriver);
            resources.ApplyResources(this.tabPage_CountActiveDriver_Graph, "tabPage_CountActiveDriver_Graph");
            this.tabPage_CountActiveDriver_Graph.Name = "tabPage_CountActiveDriver_Graph";
            this.tabPage_CountActiveDriver_Graph.UseVisualStyleBackColor = true;
            // 
            // zedGraphControl_CountActiveDriver
            // 
            resources.ApplyResources(this.zedGraphControl_CountActiveDriver, "zedGraphControl_CountActiveDriver");
            this.zedGraphControl_CountActiveDriver.Name = "zedGraphControl_CountActiveDriver";
            this.zedGraphControl_CountActiveDriver.ScrollGrace = 0D;
            this.zedGraphControl_CountActiveDriver.ScrollMaxX = 0D;
            this.zedGraphControl_CountActiveDriver.ScrollMaxY = 0D;
            this.zedGraphControl_CountActiveDriver.ScrollMaxY2 = 0D;
            this.zedGraphControl_CountActiveDriver.ScrollMinX = 0D;
            this.zedGraphControl_CountActiveDriver.ScrollMinY = 0D;
            this.zedGraphControl_CountActiveDriver.ScrollMinY2 = 0D;
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.Add(this.dGV_CountActiveDriver);
            resources.ApplyResources(this.tabPage7, "tabPage7");
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.UseVisualStyleBackColor = true;
            // 
            // dGV_CountActiveDriver
            // 
            this.dGV_CountActiveDriver.AllowUserToAddRows = false;
            this.dGV_CountActiveDriver.AllowUserToDeleteRows = false;
            this.dGV_CountActiveDriver.AllowUserToOrderColumns = true;
            this.dGV_CountActiveDriver.AllowUserToResizeRows = false;
            this.dGV_CountActiveDriver.BackgroundColor = System.Drawing.Color.White;
            this.dGV_CountActiveDriver.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dGV_CountActiveDriver.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dGV_CountActiveDriver, "dGV_CountActiveDriver");
            this.dGV_CountActiveDriver.MultiSelect = false;
            this.dGV_CountActiveDriver.Name = "dGV_CountActiveDriver";
            this.dGV_CountActiveDriver.ReadOnly = true;
            this.dGV_CountActiveDriver.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dGV_CountActiveDriver.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dGV_CountActiveDriver.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dGV_CountActiveDriver.RowTemplate.Height = 17;
            this.dGV_CountActiveDriver.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // tabPageCanceledOrderCount
            // 
            this.tabPageCanceledOrderCount.Controls.Add(this.tabControlCanceledOrdedCount);
            resources.ApplyResources(this.tabPageCanceledOrderCount, "tabPageCanceledOrderCount");
            this.tabPageCanceledOrderCount.Name = "tabPageCanceledOrderCount";
            this.tabPageCanceledOrderCount.UseVisualStyleBackColor = true;
            // 
            // tabControlCanceledOrdedCount
            // 
            this.tabControlCanceledOrdedCount.Controls.Add(this.tabPage6);
            this.tabControlCanceledOrdedCount.Controls.Add(this.tabPageCanceledOrderCountGraph);
            this.tabControlCanceledOrdedCount.Controls.Add(this.tabPage9);
            resources.ApplyResources(this.tabControlCanceledOrdedCount, "tabControlCanceledOrdedCount");
            this.tabControlCanceledOrdedCount.Name = "tabControlCanceledOrdedCount";
            this.tabControlCanceledOrdedCount.SelectedIndex = 0;
            this.tabControlCanceledOrdedCount.TabStop = false;
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.groupPanel_CanceledOrderCount_Organization);
            this.tabPage6.Controls.Add(this.groupPanel_CanceledOrderCount_Service);
            this.tabPage6.Controls.Add(this.groupPanel_CanceledOrderCount_OfficeCall);
            this.tabPage6.Controls.Add(this.groupPanel_CanceledOrderCount_CancelType);
            this.tabPage6.Controls.Add(this.groupPanel_CanceledOrderCount_CancelClass);
            this.tabPage6.Controls.Add(this.groupPanel_CanceledOrderCount_PeriodBinWidth);
            this.tabPage6.Controls.Add(this.comboBox_CanceledOrderCount_FilterDate);
            resources.ApplyResources(this.tabPage6, "tabPage6");
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // groupPanel_CanceledOrderCount_Organization
            // 
            resources.ApplyResources(this.groupPanel_CanceledOrderCount_Organization, "groupPanel_CanceledOrderCount_Organization");
            this.groupPanel_CanceledOrderCount_Organization.BackColor = System.Drawing.Color.White;
            this.groupPanel_CanceledOrderCount_Organization.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel_CanceledOrderCount_Organization.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel_CanceledOrderCount_Organization.Name = "groupPanel_CanceledOrderCount_Organization";
            this.groupPanel_CanceledOrderCount_Organization.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.groupPanel_CanceledOrderCount_Organization.Style.BackColorGradientAngle = 90;
            this.groupPanel_CanceledOrderCount_Organization.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.groupPanel_CanceledOrderCount_Organization.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_CanceledOrderCount_Organization.Style.BorderBottomWidth = 1;
            this.groupPanel_CanceledOrderCount_Organization.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel_CanceledOrderCount_Organization.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_CanceledOrderCount_Organization.Style.BorderLeftWidth = 1;
            this.groupPanel_CanceledOrderCount_Organization.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_CanceledOrderCount_Organization.Style.BorderRightWidth = 1;
            this.groupPanel_CanceledOrderCount_Organization.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_CanceledOrderCount_Organization.Style.BorderTopWidth = 1;
            this.groupPanel_CanceledOrderCount_Organization.Style.Class = "";
            this.groupPanel_CanceledOrderCount_Organization.Style.CornerDiameter = 4;
            this.groupPanel_CanceledOrderCount_Organization.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel_CanceledOrderCount_Organization.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel_CanceledOrderCount_Organization.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.groupPanel_CanceledOrderCount_Organization.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel_CanceledOrderCount_Organization.StyleMouseDown.Class = "";
            this.groupPanel_CanceledOrderCount_Organization.StyleMouseOver.Class = "";
            // 
            // groupPanel_CanceledOrderCount_Service
            // 
            this.groupPanel_CanceledOrderCount_Service.BackColor = System.Drawing.Color.White;
            this.groupPanel_CanceledOrderCount_Service.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel_CanceledOrderCount_Service.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            resources.ApplyResources(this.groupPanel_CanceledOrderCount_Service, "groupPanel_CanceledOrderCount_Service");
            this.groupPanel_CanceledOrderCount_Service.Name = "groupPanel_CanceledOrderCount_Service";
            this.groupPanel_CanceledOrderCount_Service.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.groupPanel_CanceledOrderCount_Service.Style.BackColorGradientAngle = 90;
            this.groupPanel_CanceledOrderCount_Service.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.groupPanel_CanceledOrderCount_Service.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_CanceledOrderCount_Service.Style.BorderBottomWidth = 1;
            this.groupPanel_CanceledOrderCount_Service.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel_CanceledOrderCount_Service.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_CanceledOrderCount_Service.Style.BorderLeftWidth = 1;
            this.groupPanel_CanceledOrderCount_Service.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_CanceledOrderCount_Service.Style.BorderRightWidth = 1;
            this.groupPanel_CanceledOrderCount_Service.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_CanceledOrderCount_Service.Style.BorderTopWidth = 1;
            this.groupPanel_CanceledOrderCount_Service.Style.Class = "";
            this.groupPanel_CanceledOrderCount_Service.Style.CornerDiameter = 4;
            this.groupPanel_CanceledOrderCount_Service.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel_CanceledOrderCount_Service.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel_CanceledOrderCount_Service.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.groupPanel_CanceledOrderCount_Service.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel_CanceledOrderCount_Service.StyleMouseDown.Class = "";
            this.groupPanel_CanceledOrderCount_Service.StyleMouseOver.Class = "";
            this.toolTip1.SetToolTip(this.groupPanel_CanceledOrderCount_Service, resources.GetString("groupPanel_CanceledOrderCount_Service.ToolTip"));
            // 
            // groupPanel_CanceledOrderCount_OfficeCall
            // 
            resources.ApplyResources(this.groupPanel_CanceledOrderCount_OfficeCall, "groupPanel_CanceledOrderCount_OfficeCall");
            this.groupPanel_CanceledOrderCount_OfficeCall.BackColor = System.Drawing.Color.White;
            this.groupPanel_CanceledOrderCount_OfficeCall.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel_CanceledOrderCount_OfficeCall.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel_CanceledOrderCount_OfficeCall.Name = "groupPanel_CanceledOrderCount_OfficeCall";
            this.groupPanel_CanceledOrderCount_OfficeCall.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.groupPanel_CanceledOrderCount_OfficeCall.Style.BackColorGradientAngle = 90;
            this.groupPanel_CanceledOrderCount_OfficeCall.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.groupPanel_CanceledOrderCount_OfficeCall.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_CanceledOrderCount_OfficeCall.Style.BorderBottomWidth = 1;
            this.groupPanel_CanceledOrderCount_OfficeCall.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel_CanceledOrderCount_OfficeCall.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_CanceledOrderCount_OfficeCall.Style.BorderLeftWidth = 1;
            this.groupPanel_CanceledOrderCount_OfficeCall.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_CanceledOrderCount_OfficeCall.Style.BorderRightWidth = 1;
            this.groupPanel_CanceledOrderCount_OfficeCall.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_CanceledOrderCount_OfficeCall.Style.BorderTopWidth = 1;
            this.groupPanel_CanceledOrderCount_OfficeCall.Style.Class = "";
            this.groupPanel_CanceledOrderCount_OfficeCall.Style.CornerDiameter = 4;
            this.groupPanel_CanceledOrderCount_OfficeCall.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel_CanceledOrderCount_OfficeCall.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel_CanceledOrderCount_OfficeCall.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.groupPanel_CanceledOrderCount_OfficeCall.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel_CanceledOrderCount_OfficeCall.StyleMouseDown.Class = "";
            this.groupPanel_CanceledOrderCount_OfficeCall.StyleMouseOver.Class = "";
            this.toolTip1.SetToolTip(this.groupPanel_CanceledOrderCount_OfficeCall, resources.GetString("groupPanel_CanceledOrderCount_OfficeCall.ToolTip"));
            // 
            // groupPanel_CanceledOrderCount_CancelType
            // 
            this.groupPanel_CanceledOrderCount_CancelType.BackColor = System.Drawing.Color.White;
            this.groupPanel_CanceledOrderCount_CancelType.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel_CanceledOrderCount_CancelType.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            resources.ApplyResources(this.groupPanel_CanceledOrderCount_CancelType, "groupPanel_CanceledOrderCount_CancelType");
            this.groupPanel_CanceledOrderCount_CancelType.Name = "groupPanel_CanceledOrderCount_CancelType";
            this.groupPanel_CanceledOrderCount_CancelType.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.groupPanel_CanceledOrderCount_CancelType.Style.BackColorGradientAngle = 90;
            this.groupPanel_CanceledOrderCount_CancelType.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.groupPanel_CanceledOrderCount_CancelType.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_CanceledOrderCount_CancelType.Style.BorderBottomWidth = 1;
            this.groupPanel_CanceledOrderCount_CancelType.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel_CanceledOrderCount_CancelType.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_CanceledOrderCount_CancelType.Style.BorderLeftWidth = 1;
            this.groupPanel_CanceledOrderCount_CancelType.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_CanceledOrderCount_CancelType.Style.BorderRightWidth = 1;
            this.groupPanel_CanceledOrderCount_CancelType.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_CanceledOrderCount_CancelType.Style.BorderTopWidth = 1;
            this.groupPanel_CanceledOrderCount_CancelType.Style.Class = "";
            this.groupPanel_CanceledOrderCount_CancelType.Style.CornerDiameter = 4;
            this.groupPanel_CanceledOrderCount_CancelType.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel_CanceledOrderCount_CancelType.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel_CanceledOrderCount_CancelType.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.groupPanel_CanceledOrderCount_CancelType.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel_CanceledOrderCount_CancelType.StyleMouseDown.Class = "";
            this.groupPanel_CanceledOrderCount_CancelType.StyleMouseOver.Class = "";
            // 
            // groupPanel_CanceledOrderCount_CancelClass
            // 
            this.groupPanel_CanceledOrderCount_CancelClass.BackColor = System.Drawing.Color.White;
            this.groupPanel_CanceledOrderCount_CancelClass.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel_CanceledOrderCount_CancelClass.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            resources.ApplyResources(this.groupPanel_CanceledOrderCount_CancelClass, "groupPanel_CanceledOrderCount_CancelClass");
            this.groupPanel_CanceledOrderCount_CancelClass.Name = "groupPanel_CanceledOrderCount_CancelClass";
            this.groupPanel_CanceledOrderCount_CancelClass.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.groupPanel_CanceledOrderCount_CancelClass.Style.BackColorGradientAngle = 90;
            this.groupPanel_CanceledOrderCount_CancelClass.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.groupPanel_CanceledOrderCount_CancelClass.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_CanceledOrderCount_CancelClass.Style.BorderBottomWidth = 1;
            this.groupPanel_CanceledOrderCount_CancelClass.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel_CanceledOrderCount_CancelClass.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_CanceledOrderCount_CancelClass.Style.BorderLeftWidth = 1;
            this.groupPanel_CanceledOrderCount_CancelClass.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_CanceledOrderCount_CancelClass.Style.BorderRightWidth = 1;
            this.groupPanel_CanceledOrderCount_CancelClass.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_CanceledOrderCount_CancelClass.Style.BorderTopWidth = 1;
            this.groupPanel_CanceledOrderCount_CancelClass.Style.Class = "";
            this.groupPanel_CanceledOrderCount_CancelClass.Style.CornerDiameter = 4;
            this.groupPanel_CanceledOrderCount_CancelClass.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel_CanceledOrderCount_CancelClass.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel_CanceledOrderCount_CancelClass.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.groupPanel_CanceledOrderCount_CancelClass.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel_CanceledOrderCount_CancelClass.StyleMouseDown.Class = "";
            this.groupPanel_CanceledOrderCount_CancelClass.StyleMouseOver.Class = "";
            this.toolTip1.SetToolTip(this.groupPanel_CanceledOrderCount_CancelClass, resources.GetString("groupPanel_CanceledOrderCount_CancelClass.ToolTip"));
            // 
            // groupPanel_CanceledOrderCount_PeriodBinWidth
            // 
            this.groupPanel_CanceledOrderCount_PeriodBinWidth.BackColor = System.Drawing.Color.White;
            this.groupPanel_CanceledOrderCount_PeriodBinWidth.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel_CanceledOrderCount_PeriodBinWidth.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel_CanceledOrderCount_PeriodBinWidth.Controls.Add(this.radioButton_CanceledOrderCount_PeriodBinWidth_Month);
            this.groupPanel_CanceledOrderCount_PeriodBinWidth.Controls.Add(this.radioButton_CanceledOrderCount_PeriodBinWidth_Hour);
            this.groupPanel_CanceledOrderCount_PeriodBinWidth.Controls.Add(this.radioButton_CanceledOrderCount_PeriodBinWidth_Week);
        }
    }
}
