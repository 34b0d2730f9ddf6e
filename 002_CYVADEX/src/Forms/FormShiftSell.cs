/*
 * Modal dialog that asks when a shift sale takes effect: now, when the Now box is checked, or on a
 * chosen date after Clock.DBDateTimeLast. The caller reads Date after an OK result, and null means
 * now. Each change to the box or the date reruns Check_buttonX_OK, which keeps OK disabled for any
 * date not later than DBDateTimeLast.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using cyvadex.core.Utils;

namespace CYVADEX.Forms
{
    public class FormShiftSell : Office2007Form
    {
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.ButtonX buttonX_OK;
        private DevComponents.DotNetBar.ButtonX buttonX_Cancel;
        private DevComponents.Editors.DateTimeAdv.DateTimeInput dateTimeInput_Date;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_Now;

        public FormShiftSell()
        {
            RibbonPredefinedColorSchemes.ChangeOffice2007ColorTable(this, eOffice2007ColorScheme.Blue);
            InitializeComponent();
            // Runs after InitializeComponent because it needs the created controls, and it
            // replaces the designer's fixed MinDate.
            InitControls();
        }

        public DateTime? Date
        {
            get
            {
                if (checkBoxX_Now.Checked)
                {
                    return null;
                }

                // This is also null if the input was cleared while the box is unchecked, and
                // callers cannot tell that apart from now.
                return (DateTime?) dateTimeInput_Date.ValueObject;
            }
        }

        private void InitControls()
        {
            dateTimeInput_Date.WatermarkText = "";
            // MinDate is midnight of the day after DBDateTimeLast: for a last value at 14:30 on
            // day D, the earliest date that can be picked is D+1 at 00:00.
            dateTimeInput_Date.MinDate = Clock.DBDateTimeLast.AddDays(1.0).Date;

            Check_buttonX_OK();
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void checkBoxX_Now_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxX_Now.Checked)
            {
                dateTimeInput_Date.ValueObject = null;
                dateTimeInput_Date.Enabled = false;
            }
            else
            {
                // Setting Value raises ValueChanged, so the OK check also runs from that handler
                // before the call below.
                dateTimeInput_Date.Value = dateTimeInput_Date.MinDate;
                dateTimeInput_Date.Enabled = true;
            }

            Check_buttonX_OK();
        }

        private void FormShiftSell_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void Check_buttonX_OK()
        {
            // OK is enabled when Date is null or strictly later than DBDateTimeLast. The designer
            // starts with Now checked, so OK starts enabled.
            buttonX_OK.Enabled = (!Date.HasValue || Date.Value > Clock.DBDateTimeLast);
        }

        private void dateTimeInput_Date_ValueChanged(object sender, EventArgs e)
        {
            Check_buttonX_OK();
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormShiftSell));
            this.buttonX_OK = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_Cancel = new DevComponents.DotNetBar.ButtonX();
            this.dateTimeInput_Date = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
            this.checkBoxX_Now = new DevComponents.DotNetBar.Controls.CheckBoxX();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeInput_Date)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonX_OK
            // 
            resources.ApplyResources(this.buttonX_OK, "buttonX_OK");
            this.buttonX_OK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_OK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_OK.Name = "buttonX_OK";
            this.buttonX_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // buttonX_Cancel
            // 
            resources.ApplyResources(this.buttonX_Cancel, "buttonX_Cancel");
            this.buttonX_Cancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_Cancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonX_Cancel.Name = "buttonX_Cancel";
            // 
            // dateTimeInput_Date
            // 
            resources.ApplyResources(this.dateTimeInput_Date, "dateTimeInput_Date");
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
            this.dateTimeInput_Date.MinDate = new System.DateTime(2007, 1, 1, 0, 0, 0, 0);
            this.dateTimeInput_Date.MonthCalendar.AnnuallyMarkedDates = ((System.DateTime[])(resources.GetObject("dateTimeInput_Date.MonthCalendar.AnnuallyMarkedDates")));
            this.dateTimeInput_Date.MonthCalendar.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.dateTimeInput_Date.MonthCalendar.BackgroundStyle.Class = "";
            this.dateTimeInput_Date.MonthCalendar.Category = resources.GetString("dateTimeInput_Date.MonthCalendar.Category");
            this.dateTimeInput_Date.MonthCalendar.ClearButtonVisible = true;
            this.dateTimeInput_Date.MonthCalendar.CommandParameter = resources.GetObject("dateTimeInput_Date.MonthCalendar.CommandParameter");
            this.dateTimeInput_Date.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dateTimeInput_Date.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dateTimeInput_Date.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dateTimeInput_Date.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dateTimeInput_Date.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dateTimeInput_Date.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dateTimeInput_Date.MonthCalendar.CommandsBackgroundStyle.Class = "";
            this.dateTimeInput_Date.MonthCalendar.DayNames = ((string[])(resources.GetObject("dateTimeInput_Date.MonthCalendar.DayNames")));
            this.dateTimeInput_Date.MonthCalendar.Description = resources.GetString("dateTimeInput_Date.MonthCalendar.Description");
            this.dateTimeInput_Date.MonthCalendar.DisplayMonth = new System.DateTime(2009, 2, 1, 0, 0, 0, 0);
            this.dateTimeInput_Date.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.dateTimeInput_Date.MonthCalendar.MarkedDates = ((System.DateTime[])(resources.GetObject("dateTimeInput_Date.MonthCalendar.MarkedDates")));
            this.dateTimeInput_Date.MonthCalendar.MonthlyMarkedDates = ((System.DateTime[])(resources.GetObject("dateTimeInput_Date.MonthCalendar.MonthlyMarkedDates")));
            this.dateTimeInput_Date.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dateTimeInput_Date.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dateTimeInput_Date.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dateTimeInput_Date.MonthCalendar.NavigationBackgroundStyle.Class = "";
            this.dateTimeInput_Date.MonthCalendar.Tag = resources.GetString("dateTimeInput_Date.MonthCalendar.Tag");
            this.dateTimeInput_Date.MonthCalendar.Text = resources.GetString("dateTimeInput_Date.MonthCalendar.Text");
            this.dateTimeInput_Date.MonthCalendar.TodayButtonVisible = true;
            this.dateTimeInput_Date.MonthCalendar.Tooltip = resources.GetString("dateTimeInput_Date.MonthCalendar.Tooltip");
            this.dateTimeInput_Date.MonthCalendar.WeeklyMarkedDays = ((System.DayOfWeek[])(resources.GetObject("dateTimeInput_Date.MonthCalendar.WeeklyMarkedDays")));
            this.dateTimeInput_Date.Name = "dateTimeInput_Date";
            this.dateTimeInput_Date.SelectNextInputCharacters = " .:";
            this.dateTimeInput_Date.ValueChanged += new System.EventHandler(this.dateTimeInput_Date_ValueChanged);
            // 
            // checkBoxX_Now
            // 
            resources.ApplyResources(this.checkBoxX_Now, "checkBoxX_Now");
            this.checkBoxX_Now.BackgroundStyle.Class = "";
            this.checkBoxX_Now.Checked = true;
            this.checkBoxX_Now.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxX_Now.CheckValue = "Y";
            this.checkBoxX_Now.Name = "checkBoxX_Now";
            this.checkBoxX_Now.CheckedChanged += new System.EventHandler(this.checkBoxX_Now_CheckedChanged);
            // 
            // FormShiftSell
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
            this.Name = "FormShiftSell";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormShiftSell_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeInput_Date)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
