/*
 * Lays out the analyzer's tab pages, mostly read-only grids and grouping option panels, taking
 * each control's placement and text from resources.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;
using DevComponents.Editors.DateTimeAdv;

namespace CYVADEX.UserControls
{
    public partial class UC_Analizer : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Expects every field to already exist, since it only sets properties, nests controls and
        /// wires handlers.
        /// </summary>
        private void InitializeComponentPart3()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_Analizer));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();

            tabPageInexPayCount.Controls.Add(this.tabControlInexPayCount);
            resources.ApplyResources(this.tabPageInexPayCount, "tabPageInexPayCount");
            this.tabPageInexPayCount.Name = "tabPageInexPayCount";
            this.tabPageInexPayCount.UseVisualStyleBackColor = true;
            // 
            // labelX_InexPay_Header
            // 
            this.labelX_InexPay_Header.BackgroundStyle.Class = "";
            resources.ApplyResources(this.labelX_InexPay_Header, "labelX_InexPay_Header");
            this.labelX_InexPay_Header.Name = "labelX_InexPay_Header";
            // 
            // tabControlInexPayCount
            // 
            this.tabControlInexPayCount.Controls.Add(this.tabPage1);
            this.tabControlInexPayCount.Controls.Add(this.tabPageInexPayCountData);
            resources.ApplyResources(this.tabControlInexPayCount, "tabControlInexPayCount");
            this.tabControlInexPayCount.Name = "tabControlInexPayCount";
            this.tabControlInexPayCount.SelectedIndex = 0;
            this.tabControlInexPayCount.TabStop = false;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.label_InexPayCount_GroupBy_Down);
            this.tabPage1.Controls.Add(this.label_InexPayCount_GroupBy_Up);
            this.tabPage1.Controls.Add(this.label_InexPayCount_GroupBy_Service);
            this.tabPage1.Controls.Add(this.label_InexPayCount_GroupBy_CallOffice);
            this.tabPage1.Controls.Add(this.label_InexPayCount_GroupBy_Office);
            this.tabPage1.Controls.Add(this.label_InexPayCount_GroupBy_PayType);
            this.tabPage1.Controls.Add(this.label_InexPayCount_GroupBy_ToolTip);
            this.tabPage1.Controls.Add(this.groupPanel_InexPayCount_Ordinat);
            this.tabPage1.Controls.Add(this.groupPanel1);
            this.tabPage1.Controls.Add(this.buttonX_ExtSettings);
            this.tabPage1.Controls.Add(this.groupPanel_InexPay_ReportType);
            this.tabPage1.Controls.Add(this.groupPanel_InexPay_Organization);
            this.tabPage1.Controls.Add(this.groupPanel_InexPay_Service);
            this.tabPage1.Controls.Add(this.groupPanel_InexPay_Office);
            this.tabPage1.Controls.Add(this.groupPanel_InexPay_OfficeCall);
            this.tabPage1.Controls.Add(this.groupPanel_ExtSetting);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // label_InexPayCount_GroupBy_Down
            // 
            resources.ApplyResources(this.label_InexPayCount_GroupBy_Down, "label_InexPayCount_GroupBy_Down");
            this.label_InexPayCount_GroupBy_Down.Name = "label_InexPayCount_GroupBy_Down";
            // 
            // label_InexPayCount_GroupBy_Up
            // 
            resources.ApplyResources(this.label_InexPayCount_GroupBy_Up, "label_InexPayCount_GroupBy_Up");
            this.label_InexPayCount_GroupBy_Up.Name = "label_InexPayCount_GroupBy_Up";
            // 
            // label_InexPayCount_GroupBy_Service
            // 
            resources.ApplyResources(this.label_InexPayCount_GroupBy_Service, "label_InexPayCount_GroupBy_Service");
            this.label_InexPayCount_GroupBy_Service.Name = "label_InexPayCount_GroupBy_Service";
            // 
            // label_InexPayCount_GroupBy_CallOffice
            // 
            resources.ApplyResources(this.label_InexPayCount_GroupBy_CallOffice, "label_InexPayCount_GroupBy_CallOffice");
            this.label_InexPayCount_GroupBy_CallOffice.Name = "label_InexPayCount_GroupBy_CallOffice";
            // 
            // label_InexPayCount_GroupBy_Office
            // 
            resources.ApplyResources(this.label_InexPayCount_GroupBy_Office, "label_InexPayCount_GroupBy_Office");
            this.label_InexPayCount_GroupBy_Office.Name = "label_InexPayCount_GroupBy_Office";
            // 
            // label_InexPayCount_GroupBy_PayType
            // 
            resources.ApplyResources(this.label_InexPayCount_GroupBy_PayType, "label_InexPayCount_GroupBy_PayType");
            this.label_InexPayCount_GroupBy_PayType.Name = "label_InexPayCount_GroupBy_PayType";
            // 
            // label_InexPayCount_GroupBy_ToolTip
            // 
            resources.ApplyResources(this.label_InexPayCount_GroupBy_ToolTip, "label_InexPayCount_GroupBy_ToolTip");
            this.label_InexPayCount_GroupBy_ToolTip.Name = "label_InexPayCount_GroupBy_ToolTip";
            // 
            // groupPanel_InexPayCount_Ordinat
            // 
            this.groupPanel_InexPayCount_Ordinat.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.groupPanel_InexPayCount_Ordinat.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel_InexPayCount_Ordinat.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel_InexPayCount_Ordinat.Controls.Add(this.radioButton_InexPayCount_KreditCount);
            this.groupPanel_InexPayCount_Ordinat.Controls.Add(this.radioButton_InexPayCount_Debit);
            this.groupPanel_InexPayCount_Ordinat.Controls.Add(this.radioButton_InexPayCount_DebitCount);
            this.groupPanel_InexPayCount_Ordinat.Controls.Add(this.radioButton_InexPayCount_Kredit);
            resources.ApplyResources(this.groupPanel_InexPayCount_Ordinat, "groupPanel_InexPayCount_Ordinat");
            this.groupPanel_InexPayCount_Ordinat.Name = "groupPanel_InexPayCount_Ordinat";
            // 
            // 
            // 
            this.groupPanel_InexPayCount_Ordinat.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel_InexPayCount_Ordinat.Style.BackColorGradientAngle = 90;
            this.groupPanel_InexPayCount_Ordinat.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel_InexPayCount_Ordinat.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_InexPayCount_Ordinat.Style.BorderBottomWidth = 1;
            this.groupPanel_InexPayCount_Ordinat.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel_InexPayCount_Ordinat.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_InexPayCount_Ordinat.Style.BorderLeftWidth = 1;
            this.groupPanel_InexPayCount_Ordinat.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_InexPayCount_Ordinat.Style.BorderRightWidth = 1;
            this.groupPanel_InexPayCount_Ordinat.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_InexPayCount_Ordinat.Style.BorderTopWidth = 1;
            this.groupPanel_InexPayCount_Ordinat.Style.Class = "";
            this.groupPanel_InexPayCount_Ordinat.Style.CornerDiameter = 4;
            this.groupPanel_InexPayCount_Ordinat.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel_InexPayCount_Ordinat.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel_InexPayCount_Ordinat.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel_InexPayCount_Ordinat.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupPanel_InexPayCount_Ordinat.StyleMouseDown.Class = "";
            // 
            // 
            // 
            this.groupPanel_InexPayCount_Ordinat.StyleMouseOver.Class = "";
            // 
            // radioButton_InexPayCount_KreditCount
            // 
            resources.ApplyResources(this.radioButton_InexPayCount_KreditCount, "radioButton_InexPayCount_KreditCount");
            this.radioButton_InexPayCount_KreditCount.BackColor = System.Drawing.Color.Transparent;
            this.radioButton_InexPayCount_KreditCount.Name = "radioButton_InexPayCount_KreditCount";
            this.radioButton_InexPayCount_KreditCount.TabStop = true;
            this.radioButton_InexPayCount_KreditCount.UseVisualStyleBackColor = false;
            // 
            // radioButton_InexPayCount_Debit
            // 
            resources.ApplyResources(this.radioButton_InexPayCount_Debit, "radioButton_InexPayCount_Debit");
            this.radioButton_InexPayCount_Debit.BackColor = System.Drawing.Color.Transparent;
            this.radioButton_InexPayCount_Debit.Name = "radioButton_InexPayCount_Debit";
            this.radioButton_InexPayCount_Debit.TabStop = true;
            this.radioButton_InexPayCount_Debit.UseVisualStyleBackColor = false;
            // 
            // radioButton_InexPayCount_DebitCount
            // 
            resources.ApplyResources(this.radioButton_InexPayCount_DebitCount, "radioButton_InexPayCount_DebitCount");
            this.radioButton_InexPayCount_DebitCount.BackColor = System.Drawing.Color.Transparent;
            this.radioButton_InexPayCount_DebitCount.Name = "radioButton_InexPayCount_DebitCount";
            this.radioButton_InexPayCount_DebitCount.TabStop = true;
            this.radioButton_InexPayCount_DebitCount.UseVisualStyleBackColor = false;
            // 
            // radioButton_InexPayCount_Kredit
            // 
            resources.ApplyResources(this.radioButton_InexPayCount_Kredit, "radioButton_InexPayCount_Kredit");
            this.radioButton_InexPayCount_Kredit.BackColor = System.Drawing.Color.Transparent;
            this.radioButton_InexPayCount_Kredit.Name = "radioButton_InexPayCount_Kredit";
            this.radioButton_InexPayCount_Kredit.TabStop = true;
            this.radioButton_InexPayCount_Kredit.UseVisualStyleBackColor = false;
            // 
            // groupPanel1
            // 
            this.groupPanel1.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.radioButton_InexPayCount_PeriodBinWidth_None);
            this.groupPanel1.Controls.Add(this.radioButton_InexPayCount_PeriodBinWidth_Month);
            this.groupPanel1.Controls.Add(this.radioButton_InexPayCount_PeriodBinWidth_Hour);
            this.groupPanel1.Controls.Add(this.radioButton_InexPayCount_PeriodBinWidth_Week);
            this.groupPanel1.Controls.Add(this.radioButton_InexPayCount_PeriodBinWidth_Day);
            resources.ApplyResources(this.groupPanel1, "groupPanel1");
            this.groupPanel1.Name = "groupPanel1";
            // 
            // 
            // 
            this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.Class = "";
            this.groupPanel1.Style.CornerDiameter = 4;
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
            // 
            // radioButton_InexPayCount_PeriodBinWidth_None
            // 
            resources.ApplyResources(this.radioButton_InexPayCount_PeriodBinWidth_None, "radioButton_InexPayCount_PeriodBinWidth_None");
            this.radioButton_InexPayCount_PeriodBinWidth_None.BackColor = System.Drawing.Color.Transparent;
            this.radioButton_InexPayCount_PeriodBinWidth_None.Name = "radioButton_InexPayCount_PeriodBinWidth_None";
            this.radioButton_InexPayCount_PeriodBinWidth_None.TabStop = true;
            this.radioButton_InexPayCount_PeriodBinWidth_None.UseVisualStyleBackColor = false;
            // 
            // radioButton_InexPayCount_PeriodBinWidth_Month
            // 
            resources.ApplyResources(this.radioButton_InexPayCount_PeriodBinWidth_Month, "radioButton_InexPayCount_PeriodBinWidth_Month");
            this.radioButton_InexPayCount_PeriodBinWidth_Month.BackColor = System.Drawing.Color.Transparent;
            this.radioButton_InexPayCount_PeriodBinWidth_Month.Name = "radioButton_InexPayCount_PeriodBinWidth_Month";
            this.radioButton_InexPayCount_PeriodBinWidth_Month.TabStop = true;
            this.radioButton_InexPayCount_PeriodBinWidth_Month.UseVisualStyleBackColor = false;
            // 
            // radioButton_InexPayCount_PeriodBinWidth_Hour
            // 
            resources.ApplyResources(this.radioButton_InexPayCount_PeriodBinWidth_Hour, "radioButton_InexPayCount_PeriodBinWidth_Hour");
            this.radioButton_InexPayCount_PeriodBinWidth_Hour.BackColor = System.Drawing.Color.Transparent;
            this.radioButton_InexPayCount_PeriodBinWidth_Hour.Name = "radioButton_InexPayCount_PeriodBinWidth_Hour";
            this.radioButton_InexPayCount_PeriodBinWidth_Hour.TabStop = true;
            this.radioButton_InexPayCount_PeriodBinWidth_Hour.UseVisualStyleBackColor = false;
            // 
            // radioButton_InexPayCount_PeriodBinWidth_Week
            // 
            resources.ApplyResources(this.radioButton_InexPayCount_PeriodBinWidth_Week, "radioButton_InexPayCount_PeriodBinWidth_Week");
            this.radioButton_InexPayCount_PeriodBinWidth_Week.BackColor = System.Drawing.Color.Transparent;
            this.radioButton_InexPayCount_PeriodBinWidth_Week.Name = "radioButton_InexPayCount_PeriodBinWidth_Week";
            this.radioButton_InexPayCount_PeriodBinWidth_Week.TabStop = true;
            this.radioButton_InexPayCount_PeriodBinWidth_Week.UseVisualStyleBackColor = false;
            // 
            // radioButton_InexPayCount_PeriodBinWidth_Day
            // 
            resources.ApplyResources(this.radioButton_InexPayCount_PeriodBinWidth_Day, "radioButton_InexPayCount_PeriodBinWidth_Day");
            this.radioButton_InexPayCount_PeriodBinWidth_Day.BackColor = System.Drawing.Color.Transparent;
            this.radioButton_InexPayCount_PeriodBinWidth_Day.Name = "radioButton_InexPayCount_PeriodBinWidth_Day";
            this.radioButton_InexPayCount_PeriodBinWidth_Day.TabStop = true;
            this.radioButton_InexPayCount_PeriodBinWidth_Day.UseVisualStyleBackColor = false;
            // 
            // buttonX_ExtSettings
            // 
            this.buttonX_ExtSettings.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_ExtSettings.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.buttonX_ExtSettings, "buttonX_ExtSettings");
            this.buttonX_ExtSettings.Name = "buttonX_ExtSettings";
            this.buttonX_ExtSettings.Click += new System.EventHandler(this.buttonX_ExtSettings_Click);
            // 
            // groupPanel_InexPay_ReportType
            // 
            resources.ApplyResources(this.groupPanel_InexPay_ReportType, "groupPanel_InexPay_ReportType");
            this.groupPanel_InexPay_ReportType.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.groupPanel_InexPay_ReportType.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel_InexPay_ReportType.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel_InexPay_ReportType.Name = "groupPanel_InexPay_ReportType";
            // 
            // 
            // 
            this.groupPanel_InexPay_ReportType.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel_InexPay_ReportType.Style.BackColorGradientAngle = 90;
            this.groupPanel_InexPay_ReportType.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel_InexPay_ReportType.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_InexPay_ReportType.Style.BorderBottomWidth = 1;
            this.groupPanel_InexPay_ReportType.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel_InexPay_ReportType.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_InexPay_ReportType.Style.BorderLeftWidth = 1;
            this.groupPanel_InexPay_ReportType.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_InexPay_ReportType.Style.BorderRightWidth = 1;
            this.groupPanel_InexPay_ReportType.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_InexPay_ReportType.Style.BorderTopWidth = 1;
            this.groupPanel_InexPay_ReportType.Style.Class = "";
            this.groupPanel_InexPay_ReportType.Style.CornerDiameter = 4;
            this.groupPanel_InexPay_ReportType.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel_InexPay_ReportType.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel_InexPay_ReportType.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel_InexPay_ReportType.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupPanel_InexPay_ReportType.StyleMouseDown.Class = "";
            // 
            // 
            // 
            this.groupPanel_InexPay_ReportType.StyleMouseOver.Class = "";
            // 
            // groupPanel_InexPay_Organization
            // 
            resources.ApplyResources(this.groupPanel_InexPay_Organization, "groupPanel_InexPay_Organization");
            this.groupPanel_InexPay_Organization.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.groupPanel_InexPay_Organization.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel_InexPay_Organization.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel_InexPay_Organization.Name = "groupPanel_InexPay_Organization";
            // 
            // 
            // 
            this.groupPanel_InexPay_Organization.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel_InexPay_Organization.Style.BackColorGradientAngle = 90;
            this.groupPanel_InexPay_Organization.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel_InexPay_Organization.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_InexPay_Organization.Style.BorderBottomWidth = 1;
            this.groupPanel_InexPay_Organization.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel_InexPay_Organization.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_InexPay_Organization.Style.BorderLeftWidth = 1;
            this.groupPanel_InexPay_Organization.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_InexPay_Organization.Style.BorderRightWidth = 1;
            this.groupPanel_InexPay_Organization.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_InexPay_Organization.Style.BorderTopWidth = 1;
            this.groupPanel_InexPay_Organization.Style.Class = "";
            this.groupPanel_InexPay_Organization.Style.CornerDiameter = 4;
            this.groupPanel_InexPay_Organization.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel_InexPay_Organization.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel_InexPay_Organization.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel_InexPay_Organization.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupPanel_InexPay_Organization.StyleMouseDown.Class = "";
            // 
            // 
            // 
            this.groupPanel_InexPay_Organization.StyleMouseOver.Class = "";
            // 
            // groupPanel_InexPay_Service
            // 
            this.groupPanel_InexPay_Service.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.groupPanel_InexPay_Service.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel_InexPay_Service.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            resources.ApplyResources(this.groupPanel_InexPay_Service, "groupPanel_InexPay_Service");
            this.groupPanel_InexPay_Service.Name = "groupPanel_InexPay_Service";
            // 
            // 
            // 
            this.groupPanel_InexPay_Service.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel_InexPay_Service.Style.BackColorGradientAngle = 90;
            this.groupPanel_InexPay_Service.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel_InexPay_Service.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_InexPay_Service.Style.BorderBottomWidth = 1;
            this.groupPanel_InexPay_Service.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel_InexPay_Service.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_InexPay_Service.Style.BorderLeftWidth = 1;
            this.groupPanel_InexPay_Service.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_InexPay_Service.Style.BorderRightWidth = 1;
            this.groupPanel_InexPay_Service.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_InexPay_Service.Style.BorderTopWidth = 1;
            this.groupPanel_InexPay_Service.Style.Class = "";
            this.groupPanel_InexPay_Service.Style.CornerDiameter = 4;
            this.groupPanel_InexPay_Service.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel_InexPay_Service.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel_InexPay_Service.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel_InexPay_Service.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupPanel_InexPay_Service.StyleMouseDown.Class = "";
            // 
            // 
            // 
            this.groupPanel_InexPay_Service.StyleMouseOver.Class = "";
            // 
            // groupPanel_InexPay_Office
            // 
            this.groupPanel_InexPay_Office.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.groupPanel_InexPay_Office.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel_InexPay_Office.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            resources.ApplyResources(this.groupPanel_InexPay_Office, "groupPanel_InexPay_Office");
            this.groupPanel_InexPay_Office.Name = "groupPanel_InexPay_Office";
            // 
            // 
            // 
            this.groupPanel_InexPay_Office.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel_InexPay_Office.Style.BackColorGradientAngle = 90;
            this.groupPanel_InexPay_Office.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel_InexPay_Office.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_InexPay_Office.Style.BorderBottomWidth = 1;
            this.groupPanel_InexPay_Office.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel_InexPay_Office.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_InexPay_Office.Style.BorderLeftWidth = 1;
            this.groupPanel_InexPay_Office.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_InexPay_Office.Style.BorderRightWidth = 1;
            this.groupPanel_InexPay_Office.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_InexPay_Office.Style.BorderTopWidth = 1;
            this.groupPanel_InexPay_Office.Style.Class = "";
            this.groupPanel_InexPay_Office.Style.CornerDiameter = 4;
            this.groupPanel_InexPay_Office.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel_InexPay_Office.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel_InexPay_Office.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel_InexPay_Office.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupPanel_InexPay_Office.StyleMouseDown.Class = "";
            // 
            // 
            // 
            this.groupPanel_InexPay_Office.StyleMouseOver.Class = "";
            // 
            // groupPanel_InexPay_OfficeCall
            // 
            this.groupPanel_InexPay_OfficeCall.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.groupPanel_InexPay_OfficeCall.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel_InexPay_OfficeCall.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            resources.ApplyResources(this.groupPanel_InexPay_OfficeCall, "groupPanel_InexPay_OfficeCall");
            this.groupPanel_InexPay_OfficeCall.Name = "groupPanel_InexPay_OfficeCall";
            // 
            // 
            // 
            this.groupPanel_InexPay_OfficeCall.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel_InexPay_OfficeCall.Style.BackColorGradientAngle = 90;
            this.groupPanel_InexPay_OfficeCall.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel_InexPay_OfficeCall.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_InexPay_OfficeCall.Style.BorderBottomWidth = 1;
            this.groupPanel_InexPay_OfficeCall.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel_InexPay_OfficeCall.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_InexPay_OfficeCall.Style.BorderLeftWidth = 1;
            this.groupPanel_InexPay_OfficeCall.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_InexPay_OfficeCall.Style.BorderRightWidth = 1;
            this.groupPanel_InexPay_OfficeCall.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_InexPay_OfficeCall.Style.BorderTopWidth = 1;
            this.groupPanel_InexPay_OfficeCall.Style.Class = "";
            this.groupPanel_InexPay_OfficeCall.Style.CornerDiameter = 4;
            this.groupPanel_InexPay_OfficeCall.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel_InexPay_OfficeCall.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel_InexPay_OfficeCall.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel_InexPay_OfficeCall.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupPanel_InexPay_OfficeCall.StyleMouseDown.Class = "";
            // 
            // 
            // 
            this.groupPanel_InexPay_OfficeCall.StyleMouseOver.Class = "";
            // 
            // groupPanel_ExtSetting
            // 
            this.groupPanel_ExtSetting.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.groupPanel_ExtSetting.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel_ExtSetting.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel_ExtSetting.Controls.Add(this.dgv_InexPayCount_GroupBy);
            resources.ApplyResources(this.groupPanel_ExtSetting, "groupPanel_ExtSetting");
            this.groupPanel_ExtSetting.Name = "groupPanel_ExtSetting";
            // 
            // 
            // 
            this.groupPanel_ExtSetting.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel_ExtSetting.Style.BackColorGradientAngle = 90;
            this.groupPanel_ExtSetting.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel_ExtSetting.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_ExtSetting.Style.BorderBottomWidth = 1;
            this.groupPanel_ExtSetting.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel_ExtSetting.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_ExtSetting.Style.BorderLeftWidth = 1;
            this.groupPanel_ExtSetting.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_ExtSetting.Style.BorderRightWidth = 1;
            this.groupPanel_ExtSetting.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_ExtSetting.Style.BorderTopWidth = 1;
            this.groupPanel_ExtSetting.Style.Class = "";
            this.groupPanel_ExtSetting.Style.CornerDiameter = 4;
            this.groupPanel_ExtSetting.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel_ExtSetting.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel_ExtSetting.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel_ExtSetting.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupPanel_ExtSetting.StyleMouseDown.Class = "";
            // 
            // 
            // 
            this.groupPanel_ExtSetting.StyleMouseOver.Class = "";
            // 
            // dgv_InexPayCount_GroupBy
            // 
            this.dgv_InexPayCount_GroupBy.AllowUserToAddRows = false;
            this.dgv_InexPayCount_GroupBy.AllowUserToDeleteRows = false;
            this.dgv_InexPayCount_GroupBy.AllowUserToResizeColumns = false;
            this.dgv_InexPayCount_GroupBy.AllowUserToResizeRows = false;
            this.dgv_InexPayCount_GroupBy.BackgroundColor = System.Drawing.Color.White;
            this.dgv_InexPayCount_GroupBy.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_InexPayCount_GroupBy.ColumnHeadersVisible = false;
            this.dgv_InexPayCount_GroupBy.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnCheck,
            this.ColumnName,
            this.ColumnUp,
            this.ColumnDown});
            resources.ApplyResources(this.dgv_InexPayCount_GroupBy, "dgv_InexPayCount_GroupBy");
            this.dgv_InexPayCount_GroupBy.MultiSelect = false;
            this.dgv_InexPayCount_GroupBy.Name = "dgv_InexPayCount_GroupBy";
            this.dgv_InexPayCount_GroupBy.ReadOnly = true;
            this.dgv_InexPayCount_GroupBy.RowHeadersVisible = false;
            this.dgv_InexPayCount_GroupBy.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_InexPayCount_GroupBy.StandardTab = true;
            this.dgv_InexPayCount_GroupBy.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_InexPayCount_GroupBy_CellContentClick);
            // 
            // ColumnCheck
            // 
            resources.ApplyResources(this.ColumnCheck, "ColumnCheck");
            this.ColumnCheck.Name = "ColumnCheck";
            this.ColumnCheck.ReadOnly = true;
            this.ColumnCheck.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // ColumnName
            // 
            resources.ApplyResources(this.ColumnName, "ColumnName");
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.ReadOnly = true;
            this.ColumnName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // ColumnUp
            // 
            resources.ApplyResources(this.ColumnUp, "ColumnUp");
            this.ColumnUp.Name = "ColumnUp";
            this.ColumnUp.ReadOnly = true;
            this.ColumnUp.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // ColumnDown
            // 
            resources.ApplyResources(this.ColumnDown, "ColumnDown");
            this.ColumnDown.Name = "ColumnDown";
            this.ColumnDown.ReadOnly = true;
            this.ColumnDown.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // tabPageInexPayCountData
            // 
            this.tabPageInexPayCountData.Controls.Add(this.dGV_InexPayCount);
            resources.ApplyResources(this.tabPageInexPayCountData, "tabPageInexPayCountData");
            this.tabPageInexPayCountData.Name = "tabPageInexPayCountData";
            this.tabPageInexPayCountData.UseVisualStyleBackColor = true;
            // 
            // dGV_InexPayCount
            // 
            this.dGV_InexPayCount.AllowUserToAddRows = false;
            this.dGV_InexPayCount.AllowUserToDeleteRows = false;
            this.dGV_InexPayCount.AllowUserToOrderColumns = true;
            this.dGV_InexPayCount.AllowUserToResizeRows = false;
            this.dGV_InexPayCount.BackgroundColor = System.Drawing.Color.White;
            this.dGV_InexPayCount.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dGV_InexPayCount.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dGV_InexPayCount, "dGV_InexPayCount");
            this.dGV_InexPayCount.MultiSelect = false;
            this.dGV_InexPayCount.Name = "dGV_InexPayCount";
            this.dGV_InexPayCount.ReadOnly = true;
            this.dGV_InexPayCount.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dGV_InexPayCount.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dGV_InexPayCount.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dGV_InexPayCount.RowTemplate.Height = 17;
            this.dGV_InexPayCount.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // tabPageDriverCar
            // 
            this.tabPageDriverCar.Controls.Add(this.dateTimeInput1);
            this.tabPageDriverCar.Controls.Add(this.dGV_DriverCar);
            resources.ApplyResources(this.tabPageDriverCar, "tabPageDriverCar");
            this.tabPageDriverCar.Name = "tabPageDriverCar";
            this.tabPageDriverCar.UseVisualStyleBackColor = true;
            // 
            // dateTimeInput1
            // 
            this.dateTimeInput1.AllowEmptyState = false;
            // 
            // 
            // 
            this.dateTimeInput1.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dateTimeInput1.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.dateTimeInput1.ButtonDropDown.Visible = true;
            resources.ApplyResources(this.dateTimeInput1, "dateTimeInput1");
            // 
            // 
            // 
            // 
            // 
            // 
            this.dateTimeInput1.MonthCalendar.AnnuallyMarkedDates = ((System.DateTime[])(resources.GetObject("dateTimeInput1.MonthCalendar.AnnuallyMarkedDates")));
            // 
            // 
            // 
            this.dateTimeInput1.MonthCalendar.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.dateTimeInput1.MonthCalendar.BackgroundStyle.Class = "";
            this.dateTimeInput1.MonthCalendar.ClearButtonVisible = true;
            // 
            // 
            // 
            this.dateTimeInput1.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackground2;
            this.dateTimeInput1.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dateTimeInput1.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackground;
            this.dateTimeInput1.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dateTimeInput1.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemSeparator;
            this.dateTimeInput1.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dateTimeInput1.MonthCalendar.CommandsBackgroundStyle.Class = "";
            this.dateTimeInput1.MonthCalendar.DisplayMonth = new System.DateTime(2011, 10, 1, 0, 0, 0, 0);
            this.dateTimeInput1.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.dateTimeInput1.MonthCalendar.MarkedDates = ((System.DateTime[])(resources.GetObject("dateTimeInput1.MonthCalendar.MarkedDates")));
            this.dateTimeInput1.MonthCalendar.MonthlyMarkedDates = ((System.DateTime[])(resources.GetObject("dateTimeInput1.MonthCalendar.MonthlyMarkedDates")));
            // 
            // 
            // 
            this.dateTimeInput1.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dateTimeInput1.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dateTimeInput1.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dateTimeInput1.MonthCalendar.NavigationBackgroundStyle.Class = "";
            this.dateTimeInput1.MonthCalendar.TodayButtonVisible = true;
            this.dateTimeInput1.MonthCalendar.WeeklyMarkedDays = ((System.DayOfWeek[])(resources.GetObject("dateTimeInput1.MonthCalendar.WeeklyMarkedDays")));
            this.dateTimeInput1.Name = "dateTimeInput1";
            this.dateTimeInput1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.dateTimeInput1.Value = new System.DateTime(2014, 3, 4, 11, 46, 58, 541);
            // 
            // dGV_DriverCar
            // 
            this.dGV_DriverCar.AllowUserToAddRows = false;
            this.dGV_DriverCar.AllowUserToDeleteRows = false;
            this.dGV_DriverCar.AllowUserToOrderColumns = true;
            this.dGV_DriverCar.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dGV_DriverCar, "dGV_DriverCar");
            this.dGV_DriverCar.BackgroundColor = System.Drawing.Color.White;
            this.dGV_DriverCar.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dGV_DriverCar.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dGV_DriverCar.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGV_DriverCar.MultiSelect = false;
            this.dGV_DriverCar.Name = "dGV_DriverCar";
            this.dGV_DriverCar.ReadOnly = true;
            this.dGV_DriverCar.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dGV_DriverCar.RowTemplate.Height = 17;
            this.dGV_DriverCar.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // tabPageInterParamValues
            // 
            this.tabPageInterParamValues.Controls.Add(this.cbCityTradeParams);
            this.tabPageInterParamValues.Controls.Add(this.cbCountryTradeParams);
            this.tabPageInterParamValues.Controls.Add(this.labelCity);
            this.tabPageInterParamValues.Controls.Add(this.labelCountry);
            this.tabPageInterParamValues.Controls.Add(this.dGV_InterParamValues);
            resources.ApplyResources(this.tabPageInterParamValues, "tabPageInterParamValues");
            this.tabPageInterParamValues.Name = "tabPageInterParamValues";
            this.tabPageInterParamValues.UseVisualStyleBackColor = true;
            // 
            // cbCityTradeParams
            // 
            this.cbCityTradeParams.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCityTradeParams.FormattingEnabled = true;
            resources.ApplyResources(this.cbCityTradeParams, "cbCityTradeParams");
            this.cbCityTradeParams.Name = "cbCityTradeParams";
            this.cbCityTradeParams.Tag = "City";
            this.cbCityTradeParams.ParentChanged += new System.EventHandler(this.cb_ParentChanged);
            // 
            // cbCountryTradeParams
            // 
            this.cbCountryTradeParams.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCountryTradeParams.FormattingEnabled = true;
            resources.ApplyResources(this.cbCountryTradeParams, "cbCountryTradeParams");
            this.cbCountryTradeParams.Name = "cbCountryTradeParams";
            this.cbCountryTradeParams.Tag = "Country";
            this.cbCountryTradeParams.SelectionChangeCommitted += new System.EventHandler(this.cbCountryTradeParams_SelectionChangeCommitted);
            this.cbCountryTradeParams.ParentChanged += new System.EventHandler(this.cb_ParentChanged);
            // 
            // labelCity
            // 
            resources.ApplyResources(this.labelCity, "labelCity");
            this.labelCity.Name = "labelCity";
            // 
            // labelCountry
            // 
            resources.ApplyResources(this.labelCountry, "labelCountry");
            this.labelCountry.Name = "labelCountry";
            // 
            // dGV_InterParamValues
            // 
            this.dGV_InterParamValues.AllowUserToAddRows = false;
            this.dGV_InterParamValues.AllowUserToDeleteRows = false;
            this.dGV_InterParamValues.AllowUserToOrderColumns = true;
            this.dGV_InterParamValues.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dGV_InterParamValues, "dGV_InterParamValues");
            this.dGV_InterParamValues.BackgroundColor = System.Drawing.Color.White;
            this.dGV_InterParamValues.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dGV_InterParamValues.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dGV_InterParamValues.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGV_InterParamValues.MultiSelect = false;
            this.dGV_InterParamValues.Name = "dGV_InterParamValues";
            this.dGV_InterParamValues.ReadOnly = true;
            this.dGV_InterParamValues.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dGV_InterParamValues.RowTemplate.Height = 17;
            this.dGV_InterParamValues.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // tabPageDriver
            // 
            this.tabPageDriver.Controls.Add(this.dGV_Driver);
            resources.ApplyResources(this.tabPageDriver, "tabPageDriver");
            this.tabPageDriver.Name = "tabPageDriver";
            this.tabPageDriver.UseVisualStyleBackColor = true;
            // 
            // dGV_Driver
            // 
            this.dGV_Driver.AllowUserToAddRows = false;
            this.dGV_Driver.AllowUserToDeleteRows = false;
            this.dGV_Driver.AllowUserToOrderColumns = true;
            this.dGV_Driver.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dGV_Driver, "dGV_Driver");
            this.dGV_Driver.BackgroundColor = System.Drawing.Color.White;
            this.dGV_Driver.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dGV_Driver.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dGV_Driver.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGV_Driver.MultiSelect = false;
            this.dGV_Driver.Name = "dGV_Driver";
            this.dGV_Driver.ReadOnly = true;
            this.dGV_Driver.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dGV_Driver.RowTemplate.Height = 17;
            this.dGV_Driver.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // tabPageStaffPeriodPayment
            // 
            this.tabPageStaffPeriodPayment.Controls.Add(this.dGV_StaffPeriodPayment);
            resources.ApplyResources(this.tabPageStaffPeriodPayment, "tabPageStaffPeriodPayment");
            this.tabPageStaffPeriodPayment.Name = "tabPageStaffPeriodPayment";
            this.tabPageStaffPeriodPayment.UseVisualStyleBackColor = true;
            // 
            // dGV_StaffPeriodPayment
            // 
            this.dGV_StaffPeriodPayment.AllowUserToAddRows = false;
            this.dGV_StaffPeriodPayment.AllowUserToDeleteRows = false;
            this.dGV_StaffPeriodPayment.AllowUserToOrderColumns = true;
            this.dGV_StaffPeriodPayment.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dGV_StaffPeriodPayment, "dGV_StaffPeriodPayment");
            this.dGV_StaffPeriodPayment.BackgroundColor = System.Drawing.Color.White;
            this.dGV_StaffPeriodPayment.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dGV_StaffPeriodPayment.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dGV_StaffPeriodPayment.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGV_StaffPeriodPayment.MultiSelect = false;
            this.dGV_StaffPeriodPayment.Name = "dGV_StaffPeriodPayment";
            this.dGV_StaffPeriodPayment.ReadOnly = true;
            this.dGV_StaffPeriodPayment.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dGV_StaffPeriodPayment.RowTemplate.Height = 17;
            this.dGV_StaffPeriodPayment.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // tabPageStaffRent
            // 
            this.tabPageStaffRent.Controls.Add(this.dGV_StaffRent);
            resources.ApplyResources(this.tabPageStaffRent, "tabPageStaffRent");
            this.tabPageStaffRent.Name = "tabPageStaffRent";
            this.tabPageStaffRent.UseVisualStyleBackColor = true;
            // 
            // dGV_StaffRent
            // 
            this.dGV_StaffRent.AllowUserToAddRows = false;
            this.dGV_StaffRent.AllowUserToDeleteRows = false;
            this.dGV_StaffRent.AllowUserToOrderColumns = true;
            this.dGV_StaffRent.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dGV_StaffRent, "dGV_StaffRent");
            this.dGV_StaffRent.BackgroundColor = System.Drawing.Color.White;
            this.dGV_StaffRent.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dGV_StaffRent.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dGV_StaffRent.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGV_StaffRent.MultiSelect = false;
            this.dGV_StaffRent.Name = "dGV_StaffRent";
            this.dGV_StaffRent.ReadOnly = true;
            this.dGV_StaffRent.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dGV_StaffRent.RowTemplate.Height = 17;
            this.dGV_StaffRent.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // tabPage_CallStat
            // 
            this.tabPage_CallStat.Controls.Add(this.dGV_CallStat);
            resources.ApplyResources(this.tabPage_CallStat, "tabPage_CallStat");
            this.tabPage_CallStat.Name = "tabPage_CallStat";
            this.tabPage_CallStat.UseVisualStyleBackColor = true;
            // 
            // dGV_CallStat
            // 
            this.dGV_CallStat.AllowUserToAddRows = false;
            this.dGV_CallStat.AllowUserToDeleteRows = false;
            this.dGV_CallStat.AllowUserToOrderColumns = true;
            this.dGV_CallStat.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dGV_CallStat, "dGV_CallStat");
            this.dGV_CallStat.BackgroundColor = System.Drawing.Color.White;
            this.dGV_CallStat.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dGV_CallStat.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dGV_CallStat.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGV_CallStat.MultiSelect = false;
            this.dGV_CallStat.Name = "dGV_CallStat";
            this.dGV_CallStat.ReadOnly = true;
            this.dGV_CallStat.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dGV_CallStat.RowTemplate.Height = 17;
            this.dGV_CallStat.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // tabPage_StaffPaying
            // 
            this.tabPage_StaffPaying.Controls.Add(this.cyvaDex_TextBox_StaffPaying_End);
            this.tabPage_StaffPaying.Controls.Add(this.cyvaDex_TextBox_StaffPaying_Start);
            this.tabPage_StaffPaying.Controls.Add(this.cyvaDex_MaskedDatePicker_StaffPaying_End);
            this.tabPage_StaffPaying.Controls.Add(this.cyvaDex_MaskedDatePicker_StaffPaying_Start);
            this.tabPage_StaffPaying.Controls.Add(this.dGV_StaffPaying);
            resources.ApplyResources(this.tabPage_StaffPaying, "tabPage_StaffPaying");
            this.tabPage_StaffPaying.Name = "tabPage_StaffPaying";
            this.tabPage_StaffPaying.UseVisualStyleBackColor = true;
            // 
            // cyvaDex_TextBox_StaffPaying_End
            // 
            this.cyvaDex_TextBox_StaffPaying_End.BackColor = System.Drawing.SystemColors.Window;
            this.cyvaDex_TextBox_StaffPaying_End.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.cyvaDex_TextBox_StaffPaying_End.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            resources.ApplyResources(this.cyvaDex_TextBox_StaffPaying_End, "cyvaDex_TextBox_StaffPaying_End");
            this.cyvaDex_TextBox_StaffPaying_End.Name = "cyvaDex_TextBox_StaffPaying_End";
            this.cyvaDex_TextBox_StaffPaying_End.PhList = null;
            this.cyvaDex_TextBox_StaffPaying_End.PhListCurrent = null;
            this.cyvaDex_TextBox_StaffPaying_End.RxList = null;
            this.cyvaDex_TextBox_StaffPaying_End.TextOrigin = "";
            // 
            // cyvaDex_TextBox_StaffPaying_Start
            // 
            this.cyvaDex_TextBox_StaffPaying_Start.BackColor = System.Drawing.SystemColors.Window;
        }
    }
}
