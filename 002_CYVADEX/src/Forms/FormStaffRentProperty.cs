/*
 * Edits a staff rent record's begin date, optional end date and car, then saves it through
 * _List_Rent.Update. The constructor copies the record's dates into fields and builds the
 * controls. InitControls then fills the date inputs and a car list, taken from ListCar.FindAll and
 * sorted with Car.CompareByRegnumSimple. Any change to a date or to the car selection calls
 * CheckButtonX_OK to decide whether OK is enabled. If the save fails, the record is restored from
 * a copy taken before editing and the error is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;

using cyvadex.core.Data;
using cyvadex.core.Storages;
using cyvadex.core.Enums;
using cyvadex.core.Utils;

namespace CYVADEX.Forms
{
    public class FormStaffRentProperty : Office2007Form
    {
        private DateTime dtBegin = DateTime.Now;
        private DateTime? dtEnd = null;
        /// <summary>
        /// This is the caller's own object: OK writes the edited values straight into it, so the
        /// caller sees them after a successful save.
        /// </summary>
        private cyvadex.core.Data._ST_StaffRent stStaffRent;
        private List<Car> listCar;

        private IContainer components;
        private DevComponents.Editors.DateTimeAdv.DateTimeInput dateTimeInput_Begin;
        private DevComponents.Editors.DateTimeAdv.DateTimeInput dateTimeInput_End;
        private ButtonX buttonX_Cancel;
        private ButtonX buttonX_OK;
        private LabelX labelX1;
        private LabelX labelX2;
        private LabelX labelX3;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx_Car;

        public FormStaffRentProperty(_ST_StaffRent _stStaffRent)
        {
            RibbonPredefinedColorSchemes.ChangeOffice2007ColorTable(this, DevComponents.DotNetBar.Rendering.eOffice2007ColorScheme.Blue);

            // Reading .Value on a null BeginDate throws InvalidOperationException, so the record
            // passed in must already have a begin date.
            dtBegin = _stStaffRent.BeginDate.Value;
            dtEnd = _stStaffRent.EndDate;
            stStaffRent = _stStaffRent;

            // Must run before InitControls, which writes to the controls created here.
            InitializeComponent();

            InitControls();
        }

        private void InitControls()
        {
            dateTimeInput_Begin.ValueObject = dtBegin;
            dateTimeInput_End.ValueObject = dtEnd;

            comboBoxEx_Car.Items.Clear();
            listCar = new List<Car>();

            // The cars are copied into a list so they can be sorted before the combo box is
            // filled.
            foreach (Car car in ListCar.FindAll(EnumCarProperties.Ordered, true))
            {
                listCar.Add(car);
            }

            listCar.Sort(Car.CompareByRegnumSimple);
            comboBoxEx_Car.Items.AddRange(listCar.ToArray());
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // The snapshot is taken before any field is overwritten, so both catch blocks can roll
            // the record back to its prior state.
            _ST_StaffRent stStaffRentOrigin = new cyvadex.core.Data._ST_StaffRent();
            stStaffRentOrigin.CopyOf(stStaffRent);

            try
            {
                stStaffRent.BeginDate = (DateTime?)dateTimeInput_Begin.ValueObject;
                stStaffRent.EndDate = (DateTime?)dateTimeInput_End.ValueObject;
                // OK is enabled only while a car is selected, so the empty-string branch covers
                // only a null selection.
                stStaffRent.CarId = comboBoxEx_Car.SelectedItem == null ? "" : ((Car)comboBoxEx_Car.SelectedItem).Id;
                _List_Rent.Update(stStaffRent);

                this.DialogResult = DialogResult.OK;
            }
            catch (InternalException ie)
            {
                stStaffRent.CopyOf(stStaffRentOrigin);
                // DialogResult stays unset on failure, so the dialog remains open for another
                // attempt.
                MessageBox.Show(this, Global.get_OracleErrorText(ie), LocalizationStrings.CommonStrings.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                stStaffRent.CopyOf(stStaffRentOrigin);
                MessageBox.Show(this, ex.Message, LocalizationStrings.CommonStrings.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void dateTimeInput_End_LockUpdateChanged(object sender, EventArgs e)
        {
            // Unchecking the end date's check box clears its value, so an unchecked end date is
            // saved as null.
            if (!dateTimeInput_End.LockUpdateChecked)
                dateTimeInput_End.ValueObject = null;
        }

        private void dateTimeInput_ValueObjectChanged(object sender, EventArgs e)
        {
            CheckButtonX_OK();
        }

        private void CheckButtonX_OK()
        {
            DateTime? begin = (DateTime?)dateTimeInput_Begin.ValueObject;
            DateTime? end = (DateTime?)dateTimeInput_End.ValueObject;

            // Example: if DBDateTimeLast is 10 March 14:30, the threshold is 11 March 00:00. Begin
            // 5 March with end 12 March passes. Begin 5 March with no end fails, because comparing
            // a null end yields false.
            buttonX_OK.Enabled =
                begin != null &&
                (begin >= Clock.DBDateTimeLast.AddDays(1).Date || end >= Clock.DBDateTimeLast.AddDays(1).Date) &&
                comboBoxEx_Car.SelectedItem != null;
        }

        private void comboBoxEx_Car_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckButtonX_OK();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStaffRentProperty));
            this.dateTimeInput_Begin = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
            this.dateTimeInput_End = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
            this.buttonX_Cancel = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_OK = new DevComponents.DotNetBar.ButtonX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.comboBoxEx_Car = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeInput_Begin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeInput_End)).BeginInit();
            this.SuspendLayout();
            // 
            // dateTimeInput_Begin
            // 
            resources.ApplyResources(this.dateTimeInput_Begin, "dateTimeInput_Begin");
            // 
            // 
            // 
            this.dateTimeInput_Begin.AllowEmptyState = false;
            this.dateTimeInput_Begin.AutoSelectDate = true;
            // 
            // 
            // 
            this.dateTimeInput_Begin.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dateTimeInput_Begin.ButtonClear.DisplayPosition = ((int)(resources.GetObject("dateTimeInput_Begin.ButtonClear.DisplayPosition")));
            this.dateTimeInput_Begin.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("dateTimeInput_Begin.ButtonClear.Image")));
            this.dateTimeInput_Begin.ButtonClear.Text = resources.GetString("dateTimeInput_Begin.ButtonClear.Text");
            this.dateTimeInput_Begin.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("dateTimeInput_Begin.ButtonCustom.DisplayPosition")));
            this.dateTimeInput_Begin.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("dateTimeInput_Begin.ButtonCustom.Image")));
            this.dateTimeInput_Begin.ButtonCustom.Text = resources.GetString("dateTimeInput_Begin.ButtonCustom.Text");
            this.dateTimeInput_Begin.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("dateTimeInput_Begin.ButtonCustom2.DisplayPosition")));
            this.dateTimeInput_Begin.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("dateTimeInput_Begin.ButtonCustom2.Image")));
            this.dateTimeInput_Begin.ButtonCustom2.Text = resources.GetString("dateTimeInput_Begin.ButtonCustom2.Text");
            this.dateTimeInput_Begin.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("dateTimeInput_Begin.ButtonDropDown.DisplayPosition")));
            this.dateTimeInput_Begin.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("dateTimeInput_Begin.ButtonDropDown.Image")));
            this.dateTimeInput_Begin.ButtonDropDown.Text = resources.GetString("dateTimeInput_Begin.ButtonDropDown.Text");
            this.dateTimeInput_Begin.ButtonDropDown.Visible = true;
            this.dateTimeInput_Begin.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("dateTimeInput_Begin.ButtonFreeText.DisplayPosition")));
            this.dateTimeInput_Begin.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("dateTimeInput_Begin.ButtonFreeText.Image")));
            this.dateTimeInput_Begin.ButtonFreeText.Text = resources.GetString("dateTimeInput_Begin.ButtonFreeText.Text");
            this.dateTimeInput_Begin.Format = DevComponents.Editors.eDateTimePickerFormat.Long;
            this.dateTimeInput_Begin.MinDate = new System.DateTime(2007, 1, 1, 0, 0, 0, 0);
            // 
            // 
            // 
            this.dateTimeInput_Begin.MonthCalendar.AnnuallyMarkedDates = ((System.DateTime[])(resources.GetObject("dateTimeInput_Begin.MonthCalendar.AnnuallyMarkedDates")));
            // 
            // 
            // 
            this.dateTimeInput_Begin.MonthCalendar.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.dateTimeInput_Begin.MonthCalendar.BackgroundStyle.Class = "";
            this.dateTimeInput_Begin.MonthCalendar.Category = resources.GetString("dateTimeInput_Begin.MonthCalendar.Category");
            this.dateTimeInput_Begin.MonthCalendar.ClearButtonVisible = true;
            this.dateTimeInput_Begin.MonthCalendar.CommandParameter = resources.GetObject("dateTimeInput_Begin.MonthCalendar.CommandParameter");
            // 
            // 
            // 
            this.dateTimeInput_Begin.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dateTimeInput_Begin.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dateTimeInput_Begin.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dateTimeInput_Begin.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dateTimeInput_Begin.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.dateTimeInput_Begin.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dateTimeInput_Begin.MonthCalendar.CommandsBackgroundStyle.Class = "";
            this.dateTimeInput_Begin.MonthCalendar.DayNames = ((string[])(resources.GetObject("dateTimeInput_Begin.MonthCalendar.DayNames")));
            this.dateTimeInput_Begin.MonthCalendar.Description = resources.GetString("dateTimeInput_Begin.MonthCalendar.Description");
            this.dateTimeInput_Begin.MonthCalendar.DisplayMonth = new System.DateTime(2009, 2, 1, 0, 0, 0, 0);
            this.dateTimeInput_Begin.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.dateTimeInput_Begin.MonthCalendar.MarkedDates = ((System.DateTime[])(resources.GetObject("dateTimeInput_Begin.MonthCalendar.MarkedDates")));
            this.dateTimeInput_Begin.MonthCalendar.MonthlyMarkedDates = ((System.DateTime[])(resources.GetObject("dateTimeInput_Begin.MonthCalendar.MonthlyMarkedDates")));
            // 
            // 
            // 
            this.dateTimeInput_Begin.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.dateTimeInput_Begin.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dateTimeInput_Begin.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.dateTimeInput_Begin.MonthCalendar.NavigationBackgroundStyle.Class = "";
            this.dateTimeInput_Begin.MonthCalendar.Tag = resources.GetString("dateTimeInput_Begin.MonthCalendar.Tag");
            this.dateTimeInput_Begin.MonthCalendar.Text = resources.GetString("dateTimeInput_Begin.MonthCalendar.Text");
            this.dateTimeInput_Begin.MonthCalendar.TodayButtonVisible = true;
            this.dateTimeInput_Begin.MonthCalendar.Tooltip = resources.GetString("dateTimeInput_Begin.MonthCalendar.Tooltip");
            this.dateTimeInput_Begin.MonthCalendar.WeeklyMarkedDays = ((System.DayOfWeek[])(resources.GetObject("dateTimeInput_Begin.MonthCalendar.WeeklyMarkedDays")));
            this.dateTimeInput_Begin.Name = "dateTimeInput_Begin";
            this.dateTimeInput_Begin.SelectNextInputCharacters = " .:";
            this.dateTimeInput_Begin.Value = new System.DateTime(2007, 1, 1, 0, 0, 0, 0);
            this.dateTimeInput_Begin.ValueObjectChanged += new System.EventHandler(this.dateTimeInput_ValueObjectChanged);
            // 
            // dateTimeInput_End
            // 
            resources.ApplyResources(this.dateTimeInput_End, "dateTimeInput_End");
            // 
            // 
            // 
            this.dateTimeInput_End.AutoSelectDate = true;
            // 
            // 
            // 
            this.dateTimeInput_End.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dateTimeInput_End.ButtonClear.DisplayPosition = ((int)(resources.GetObject("dateTimeInput_End.ButtonClear.DisplayPosition")));
            this.dateTimeInput_End.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("dateTimeInput_End.ButtonClear.Image")));
            this.dateTimeInput_End.ButtonClear.Text = resources.GetString("dateTimeInput_End.ButtonClear.Text");
            this.dateTimeInput_End.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("dateTimeInput_End.ButtonCustom.DisplayPosition")));
            this.dateTimeInput_End.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("dateTimeInput_End.ButtonCustom.Image")));
            this.dateTimeInput_End.ButtonCustom.Text = resources.GetString("dateTimeInput_End.ButtonCustom.Text");
            this.dateTimeInput_End.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("dateTimeInput_End.ButtonCustom2.DisplayPosition")));
            this.dateTimeInput_End.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("dateTimeInput_End.ButtonCustom2.Image")));
            this.dateTimeInput_End.ButtonCustom2.Text = resources.GetString("dateTimeInput_End.ButtonCustom2.Text");
            this.dateTimeInput_End.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("dateTimeInput_End.ButtonDropDown.DisplayPosition")));
            this.dateTimeInput_End.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("dateTimeInput_End.ButtonDropDown.Image")));
            this.dateTimeInput_End.ButtonDropDown.Text = resources.GetString("dateTimeInput_End.ButtonDropDown.Text");
            this.dateTimeInput_End.ButtonDropDown.Visible = true;
            this.dateTimeInput_End.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("dateTimeInput_End.ButtonFreeText.DisplayPosition")));
            this.dateTimeInput_End.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("dateTimeInput_End.ButtonFreeText.Image")));
            this.dateTimeInput_End.ButtonFreeText.Text = resources.GetString("dateTimeInput_End.ButtonFreeText.Text");
            this.dateTimeInput_End.Format = DevComponents.Editors.eDateTimePickerFormat.Long;
            this.dateTimeInput_End.LockUpdateChecked = false;
            this.dateTimeInput_End.MinDate = new System.DateTime(2007, 1, 1, 0, 0, 0, 0);
            // 
            // 
            // 
            this.dateTimeInput_End.MonthCalendar.AnnuallyMarkedDates = ((System.DateTime[])(resources.GetObject("dateTimeInput_End.MonthCalendar.AnnuallyMarkedDates")));
            // 
            // 
            // 
            this.dateTimeInput_End.MonthCalendar.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.dateTimeInput_End.MonthCalendar.BackgroundStyle.Class = "";
            this.dateTimeInput_End.MonthCalendar.Category = resources.GetString("dateTimeInput_End.MonthCalendar.Category");
            this.dateTimeInput_End.MonthCalendar.ClearButtonVisible = true;
            this.dateTimeInput_End.MonthCalendar.CommandParameter = resources.GetObject("dateTimeInput_End.MonthCalendar.CommandParameter");
            // 
            // 
            // 
            this.dateTimeInput_End.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dateTimeInput_End.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dateTimeInput_End.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dateTimeInput_End.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dateTimeInput_End.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.dateTimeInput_End.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dateTimeInput_End.MonthCalendar.CommandsBackgroundStyle.Class = "";
            this.dateTimeInput_End.MonthCalendar.DayNames = ((string[])(resources.GetObject("dateTimeInput_End.MonthCalendar.DayNames")));
            this.dateTimeInput_End.MonthCalendar.Description = resources.GetString("dateTimeInput_End.MonthCalendar.Description");
            this.dateTimeInput_End.MonthCalendar.DisplayMonth = new System.DateTime(2009, 2, 1, 0, 0, 0, 0);
            this.dateTimeInput_End.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.dateTimeInput_End.MonthCalendar.MarkedDates = ((System.DateTime[])(resources.GetObject("dateTimeInput_End.MonthCalendar.MarkedDates")));
            this.dateTimeInput_End.MonthCalendar.MonthlyMarkedDates = ((System.DateTime[])(resources.GetObject("dateTimeInput_End.MonthCalendar.MonthlyMarkedDates")));
            // 
            // 
            // 
            this.dateTimeInput_End.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.dateTimeInput_End.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dateTimeInput_End.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.dateTimeInput_End.MonthCalendar.NavigationBackgroundStyle.Class = "";
            this.dateTimeInput_End.MonthCalendar.Tag = resources.GetString("dateTimeInput_End.MonthCalendar.Tag");
            this.dateTimeInput_End.MonthCalendar.Text = resources.GetString("dateTimeInput_End.MonthCalendar.Text");
            this.dateTimeInput_End.MonthCalendar.TodayButtonVisible = true;
            this.dateTimeInput_End.MonthCalendar.Tooltip = resources.GetString("dateTimeInput_End.MonthCalendar.Tooltip");
            this.dateTimeInput_End.MonthCalendar.WeeklyMarkedDays = ((System.DayOfWeek[])(resources.GetObject("dateTimeInput_End.MonthCalendar.WeeklyMarkedDays")));
            this.dateTimeInput_End.Name = "dateTimeInput_End";
            this.dateTimeInput_End.ShowCheckBox = true;
            this.dateTimeInput_End.ValueObjectChanged += new System.EventHandler(this.dateTimeInput_ValueObjectChanged);
            this.dateTimeInput_End.LockUpdateChanged += new System.EventHandler(this.dateTimeInput_End_LockUpdateChanged);
            // 
            // buttonX_Cancel
            // 
            resources.ApplyResources(this.buttonX_Cancel, "buttonX_Cancel");
            this.buttonX_Cancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_Cancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonX_Cancel.Name = "buttonX_Cancel";
            // 
            // buttonX_OK
            // 
            resources.ApplyResources(this.buttonX_OK, "buttonX_OK");
            this.buttonX_OK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_OK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_OK.Name = "buttonX_OK";
            this.buttonX_OK.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // labelX1
            // 
            resources.ApplyResources(this.labelX1, "labelX1");
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.Name = "labelX1";
            this.labelX1.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.labelX1.WordWrap = true;
            // 
            // labelX2
            // 
            resources.ApplyResources(this.labelX2, "labelX2");
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.Class = "";
            this.labelX2.Name = "labelX2";
            // 
            // labelX3
            // 
            resources.ApplyResources(this.labelX3, "labelX3");
            // 
            // 
            // 
            this.labelX3.BackgroundStyle.Class = "";
            this.labelX3.Name = "labelX3";
            // 
            // comboBoxEx_Car
            // 
            resources.ApplyResources(this.comboBoxEx_Car, "comboBoxEx_Car");
            this.comboBoxEx_Car.DisplayMember = "RegnumFrendly";
            this.comboBoxEx_Car.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxEx_Car.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEx_Car.FormattingEnabled = true;
            this.comboBoxEx_Car.Name = "comboBoxEx_Car";
            this.comboBoxEx_Car.PreventEnterBeep = true;
            this.comboBoxEx_Car.SelectedIndexChanged += new System.EventHandler(this.comboBoxEx_Car_SelectedIndexChanged);
            // 
            // FormStaffRentProperty
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.comboBoxEx_Car);
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.buttonX_OK);
            this.Controls.Add(this.buttonX_Cancel);
            this.Controls.Add(this.dateTimeInput_End);
            this.Controls.Add(this.dateTimeInput_Begin);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormStaffRentProperty";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeInput_Begin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeInput_End)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
