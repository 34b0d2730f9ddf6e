using System;
using System.Windows.Forms;

namespace CYVADEX.Forms
{
    partial class FormContractorCorrectBalance : DevComponents.DotNetBar.Office2007Form
    {
        private System.ComponentModel.IContainer components;
        private ToolTip toolTip1;

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormContractorCorrectBalance));

            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);

            this.buttonX_OK = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_Cancel = new DevComponents.DotNetBar.ButtonX();
            this.dateTimeInput_Date = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
            this.checkBoxX_Now = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.textBoxX_Sum = new DevComponents.DotNetBar.Controls.TextBoxX();

            ((System.ComponentModel.ISupportInitialize)(this.dateTimeInput_Date)).BeginInit();
            this.SuspendLayout();
            //
            // toolTip1
            //
            this.toolTip1.AutoPopDelay = 2000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.ReshowDelay = 100;
            //
            // buttonX_OK
            //
            resources.ApplyResources(this.buttonX_OK, "buttonX_OK");
            this.buttonX_OK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_OK.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonX_OK.Name = "buttonX_OK";
            this.toolTip1.SetToolTip(this.buttonX_OK, resources.GetString("buttonX_OK.ToolTip"));
            this.buttonX_OK.Click += new System.EventHandler(this.button_OK_Click);
            //
            // buttonX_Cancel
            //
            resources.ApplyResources(this.buttonX_Cancel, "buttonX_Cancel");
            this.buttonX_Cancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_Cancel.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonX_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonX_Cancel.Name = "buttonX_Cancel";
            this.toolTip1.SetToolTip(this.buttonX_Cancel, resources.GetString("buttonX_Cancel.ToolTip"));
            //
            // dateTimeInput_Date
            //
            resources.ApplyResources(this.dateTimeInput_Date, "dateTimeInput_Date");
            this.dateTimeInput_Date.AllowEmptyState = false;
            this.dateTimeInput_Date.AutoSelectDate = true;
            this.dateTimeInput_Date.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dateTimeInput_Date.ButtonClear.DisplayPosition = ((int)(resources.GetObject("dateTimeInput_Date.ButtonClear.DisplayPosition")));
            this.dateTimeInput_Date.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("dateTimeInput_Date.ButtonClear.Image")));
            this.dateTimeInput_Date.ButtonClear.Text = resources.GetString("dateTimeInput_Date.ButtonClear.Text");
            this.dateTimeInput_Date.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("dateTimeInput_Date.ButtonCustom.DisplayPosition")));
            this.dateTimeInput_Date.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("dateTimeInput_Date.ButtonCustom.Image")));
            this.dateTimeInput_Date.ButtonCustom.Text = resources.GetString("dateTimeInput_Date.ButtonCustom.Text");
            this.dateTimeInput_Date.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("dateTimeInput_Date.ButtonCustom2.DisplayPosition")));
            this.dateTimeInput_Date.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("dateTimeInput_Date.ButtonCustom2.Image")));
            this.dateTimeInput_Date.ButtonCustom2.Text = resources.GetString("dateTimeInput_Date.ButtonCustom2.Text");
            this.dateTimeInput_Date.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("dateTimeInput_Date.ButtonDropDown.DisplayPosition")));
            this.dateTimeInput_Date.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("dateTimeInput_Date.ButtonDropDown.Image")));
            this.dateTimeInput_Date.ButtonDropDown.Text = resources.GetString("dateTimeInput_Date.ButtonDropDown.Text");
            this.dateTimeInput_Date.ButtonDropDown.Visible = true;
            this.dateTimeInput_Date.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("dateTimeInput_Date.ButtonFreeText.DisplayPosition")));
            this.dateTimeInput_Date.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("dateTimeInput_Date.ButtonFreeText.Image")));
            this.dateTimeInput_Date.ButtonFreeText.Text = resources.GetString("dateTimeInput_Date.ButtonFreeText.Text");
            this.dateTimeInput_Date.Format = DevComponents.Editors.eDateTimePickerFormat.ShortDate;
            this.dateTimeInput_Date.MinDate = new System.DateTime(2007, 1, 1, 0, 0, 0, 0);
            this.dateTimeInput_Date.MonthCalendar.AnnuallyMarkedDates = ((System.DateTime[])(resources.GetObject("dateTimeInput_Date.MonthCalendar.AnnuallyMarkedDates")));
            this.dateTimeInput_Date.MonthCalendar.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.dateTimeInput_Date.MonthCalendar.BackgroundStyle.Class = "";
            this.dateTimeInput_Date.MonthCalendar.Category = resources.GetString("dateTimeInput_Date.MonthCalendar.Category");
            this.dateTimeInput_Date.MonthCalendar.ClearButtonVisible = true;
            this.dateTimeInput_Date.MonthCalendar.CommandParameter = resources.GetObject("dateTimeInput_Date.MonthCalendar.CommandParameter");
            this.dateTimeInput_Date.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dateTimeInput_Date.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dateTimeInput_Date.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dateTimeInput_Date.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dateTimeInput_Date.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.dateTimeInput_Date.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dateTimeInput_Date.MonthCalendar.CommandsBackgroundStyle.Class = "";
            this.dateTimeInput_Date.MonthCalendar.DayNames = ((string[])(resources.GetObject("dateTimeInput_Date.MonthCalendar.DayNames")));
            this.dateTimeInput_Date.MonthCalendar.Description = resources.GetString("dateTimeInput_Date.MonthCalendar.Description");
            this.dateTimeInput_Date.MonthCalendar.DisplayMonth = new System.DateTime(2009, 2, 1, 0, 0, 0, 0);
            this.dateTimeInput_Date.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.dateTimeInput_Date.MonthCalendar.MarkedDates = ((System.DateTime[])(resources.GetObject("dateTimeInput_Date.MonthCalendar.MarkedDates")));
            this.dateTimeInput_Date.MonthCalendar.MonthlyMarkedDates = ((System.DateTime[])(resources.GetObject("dateTimeInput_Date.MonthCalendar.MonthlyMarkedDates")));
            this.dateTimeInput_Date.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.Office2007ColorTablePopupGradientBackground2;
            this.dateTimeInput_Date.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dateTimeInput_Date.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.Office2007ColorTablePopupGradientBackground;
            this.dateTimeInput_Date.MonthCalendar.NavigationBackgroundStyle.Class = "";
            this.dateTimeInput_Date.MonthCalendar.Tag = resources.GetString("dateTimeInput_Date.MonthCalendar.Tag");
            this.dateTimeInput_Date.MonthCalendar.Text = resources.GetString("dateTimeInput_Date.MonthCalendar.Text");
            this.dateTimeInput_Date.MonthCalendar.TodayButtonVisible = true;
            this.dateTimeInput_Date.MonthCalendar.Tooltip = resources.GetString("dateTimeInput_Date.MonthCalendar.Tooltip");
            this.dateTimeInput_Date.MonthCalendar.WeeklyMarkedDays = ((System.DayOfWeek[])(resources.GetObject("dateTimeInput_Date.MonthCalendar.WeeklyMarkedDays")));
            this.dateTimeInput_Date.Name = "dateTimeInput_Date";
            this.dateTimeInput_Date.SelectNextInputCharacters = " .:";
            this.toolTip1.SetToolTip(this.dateTimeInput_Date, resources.GetString("dateTimeInput_Date.ToolTip"));
            this.dateTimeInput_Date.Value = new System.DateTime(2007, 1, 1, 0, 0, 0, 0);
            //
            // checkBoxX_Now
            //
            resources.ApplyResources(this.checkBoxX_Now, "checkBoxX_Now");
            this.checkBoxX_Now.BackgroundStyle.Class = "";
            this.checkBoxX_Now.Name = "checkBoxX_Now";
            this.toolTip1.SetToolTip(this.checkBoxX_Now, resources.GetString("checkBoxX_Now.ToolTip"));
            this.checkBoxX_Now.CheckedChanged += new System.EventHandler(this.checkBoxX_Now_CheckedChanged);
            //
            // labelX1
            //
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.Name = "labelX1";
            this.toolTip1.SetToolTip(this.labelX1, resources.GetString("labelX1.ToolTip"));
            //
            // labelX2
            //
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.BackgroundStyle.Class = "";
            this.labelX2.Name = "labelX2";
            this.toolTip1.SetToolTip(this.labelX2, resources.GetString("labelX2.ToolTip"));
            //
            // textBoxX_Sum
            //
            resources.ApplyResources(this.textBoxX_Sum, "textBoxX_Sum");
            this.textBoxX_Sum.Border.Class = "TextBoxBorder";
            this.textBoxX_Sum.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_Sum.ButtonCustom.DisplayPosition")));
            this.textBoxX_Sum.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_Sum.ButtonCustom.Image")));
            this.textBoxX_Sum.ButtonCustom.Text = resources.GetString("textBoxX_Sum.ButtonCustom.Text");
            this.textBoxX_Sum.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_Sum.ButtonCustom2.DisplayPosition")));
            this.textBoxX_Sum.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_Sum.ButtonCustom2.Image")));
            this.textBoxX_Sum.ButtonCustom2.Text = resources.GetString("textBoxX_Sum.ButtonCustom2.Text");
            this.textBoxX_Sum.Name = "textBoxX_Sum";
            this.toolTip1.SetToolTip(this.textBoxX_Sum, resources.GetString("textBoxX_Sum.ToolTip"));

            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonX_Cancel;
            this.Controls.Add(this.textBoxX_Sum);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.checkBoxX_Now);
            this.Controls.Add(this.buttonX_OK);
            this.Controls.Add(this.buttonX_Cancel);
            this.Controls.Add(this.dateTimeInput_Date);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormContractorCorrectBalance";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Shown += new System.EventHandler(this.FormContractorCorrectBalance_Shown);

            ((System.ComponentModel.ISupportInitialize)(this.dateTimeInput_Date)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region Declarations

        private DevComponents.DotNetBar.ButtonX buttonX_OK;
        private DevComponents.DotNetBar.ButtonX buttonX_Cancel;
        private DevComponents.Editors.DateTimeAdv.DateTimeInput dateTimeInput_Date;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_Now;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_Sum;
        #endregion
    }
}
