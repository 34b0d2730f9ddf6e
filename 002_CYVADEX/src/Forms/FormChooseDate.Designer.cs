using System;
using System.Windows.Forms;
using System.ComponentModel;
using DevComponents.DotNetBar;
using System.Drawing;
using cyvadex.core.Utils;
using DevComponents.Editors;
using DevComponents.DotNetBar.Controls;

namespace CYVADEX.Forms
{
    partial class FormChooseDate
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Обязательный метод для поддержки конструктора - не изменяйте
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormChooseDate));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.buttonX_OK = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_Cancel = new DevComponents.DotNetBar.ButtonX();
            this.dateTimeInput_Date = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
            this.checkBoxX_Now = new DevComponents.DotNetBar.Controls.CheckBoxX();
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
            this.buttonX_OK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonX_OK, "buttonX_OK");
            this.buttonX_OK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonX_OK.Name = "buttonX_OK";
            this.buttonX_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // buttonX_Cancel
            // 
            this.buttonX_Cancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonX_Cancel, "buttonX_Cancel");
            this.buttonX_Cancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonX_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonX_Cancel.Name = "buttonX_Cancel";
            // 
            // dateTimeInput_Date
            // 
            // 
            // dateTimeInput_Date.MonthCalendar
            // 
            this.dateTimeInput_Date.AllowEmptyState = false;
            this.dateTimeInput_Date.AutoSelectDate = true;
            // 
            // 
            // 
            this.dateTimeInput_Date.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dateTimeInput_Date.ButtonDropDown.Visible = true;
            resources.ApplyResources(this.dateTimeInput_Date, "dateTimeInput_Date");
            this.dateTimeInput_Date.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
            this.dateTimeInput_Date.MinDate = new System.DateTime(2007, 1, 1, 0, 0, 0, 0);
            this.dateTimeInput_Date.MonthCalendar.AnnuallyMarkedDates = ((System.DateTime[])(resources.GetObject("dateTimeInput_Date.MonthCalendar.AnnuallyMarkedDates")));
            // 
            // 
            // 
            this.dateTimeInput_Date.MonthCalendar.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.dateTimeInput_Date.MonthCalendar.BackgroundStyle.Class = "";
            this.dateTimeInput_Date.MonthCalendar.ClearButtonVisible = true;
            // 
            // 
            // 
            this.dateTimeInput_Date.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dateTimeInput_Date.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dateTimeInput_Date.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dateTimeInput_Date.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dateTimeInput_Date.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemSeparator;
            this.dateTimeInput_Date.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dateTimeInput_Date.MonthCalendar.CommandsBackgroundStyle.Class = "";
            this.dateTimeInput_Date.MonthCalendar.DisplayMonth = new System.DateTime(2009, 2, 1, 0, 0, 0, 0);
            this.dateTimeInput_Date.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.dateTimeInput_Date.MonthCalendar.MarkedDates = ((System.DateTime[])(resources.GetObject("dateTimeInput_Date.MonthCalendar.MarkedDates")));
            this.dateTimeInput_Date.MonthCalendar.MonthlyMarkedDates = ((System.DateTime[])(resources.GetObject("dateTimeInput_Date.MonthCalendar.MonthlyMarkedDates")));
            // 
            // 
            // 
            this.dateTimeInput_Date.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dateTimeInput_Date.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dateTimeInput_Date.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dateTimeInput_Date.MonthCalendar.NavigationBackgroundStyle.Class = "";
            this.dateTimeInput_Date.MonthCalendar.TodayButtonVisible = true;
            this.dateTimeInput_Date.MonthCalendar.WeeklyMarkedDays = ((System.DayOfWeek[])(resources.GetObject("dateTimeInput_Date.MonthCalendar.WeeklyMarkedDays")));
            this.dateTimeInput_Date.Name = "dateTimeInput_Date";
            this.dateTimeInput_Date.SelectNextInputCharacters = " .:";
            this.dateTimeInput_Date.Value = new System.DateTime(2007, 1, 1, 0, 0, 0, 0);
            this.dateTimeInput_Date.ValueChanged += new System.EventHandler(this.dateTimeInput_Date_ValueChanged);
            this.dateTimeInput_Date.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dateTimeInput_Date_KeyPress);
            // 
            // checkBoxX_Now
            // 
            // 
            // 
            // 
            this.checkBoxX_Now.BackgroundStyle.Class = "";
            resources.ApplyResources(this.checkBoxX_Now, "checkBoxX_Now");
            this.checkBoxX_Now.Name = "checkBoxX_Now";
            this.checkBoxX_Now.CheckedChanged += new System.EventHandler(this.checkBoxX_Now_CheckedChanged);
            // 
            // FormChooseDate
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBoxX_Now);
            this.Controls.Add(this.buttonX_OK);
            this.Controls.Add(this.buttonX_Cancel);
            this.Controls.Add(this.dateTimeInput_Date);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormChooseDate";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormChooseDate_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeInput_Date)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolTip toolTip1;
        private DevComponents.DotNetBar.ButtonX buttonX_OK;
        private DevComponents.DotNetBar.ButtonX buttonX_Cancel;
        private DevComponents.Editors.DateTimeAdv.DateTimeInput dateTimeInput_Date;
        private CheckBoxX checkBoxX_Now;
    }
}
