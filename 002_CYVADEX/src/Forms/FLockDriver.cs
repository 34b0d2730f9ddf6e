/*
 * A dialog for locking a driver. It fills a drop-down with lock type names and keeps their ids in
 * a parallel list. The user enters a description, optional lock and unlock dates and a
 * cancel-order flag. Every relevant change re-runs Check_buttonX_OK, which enables or disables OK.
 * On OK the entries are copied into the DriverLock object and DialogResult is set, after which the
 * caller reads the results through the public properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using cyvadex.core.Data;

namespace CYVADEX.Forms
{
    public class FLockDriver : Form
    {
        /// <summary>
        /// Tag1 holds a List&lt;string&gt; of lock type ids, where entry i is the id for combo item
        /// i.
        /// </summary>
        private CYVADEX.Core.EST_ObjectTag otDriverLockType;
        private string sDriverId = "";
        private cyvadex.core.Data.DriverLock stDriverLock = new cyvadex.core.Data.DriverLock();

        public FLockDriver(string _sId)
        {
            InitializeComponent();

            otDriverLockType = new Core.EST_ObjectTag(new List<string>());
            // Names and ids are added in the same loop so their indices stay aligned, and
            // DriverLockType depends on that.
            foreach (EST_BASE o in _List_DriverLockType.FindAll())
            {
                _ST_DriverLockType ost = (_ST_DriverLockType)o;
                cB_LockType.Items.Add(ost.Name);
                ((List<string>)otDriverLockType.Tag1).Add(ost.Id);
            }

            if (cB_LockType.Items.Count > 0)
            {
                // Setting the index raises SelectedIndexChanged, so the cancel-order rule and the
                // OK check run once before the dialog is shown.
                cB_LockType.SelectedIndex = 0;
            }

            sDriverId = _sId;

            checkBox_UnlockDate.Checked = false;
            checkBox_UnlockDate.Enabled = true;
            dateTimeInput_UnlockDate.Enabled = true;
        }

        public string DriverId
        {
            get { return sDriverId; }
        }

        public string DriverLockType
        {
            // Needs a selected item, because an index of -1 on a List throws
            // ArgumentOutOfRangeException.
            get { return ((List<string>)otDriverLockType.Tag1)[cB_LockType.SelectedIndex]; }
        }

        public string DriverLockTypeName
        {
            get { return cB_LockType.SelectedItem.ToString(); }
        }

        public string DriverLockDescription
        {
            get { return tB_LockDescription.Text; }
        }

        public bool CancelOrder
        {
            get { return cB_CancelOrder.Checked; }
        }

        public DateTime? LockDate
        {
            get
            {
                // A null ValueObject means the input was cleared, and the property then reports no
                // date at all instead of a default DateTime.
                if (dateTimeInput_LockDate.ValueObject == null) return null;
                else return dateTimeInput_LockDate.Value;
            }
        }

        public DateTime? UnlockDate
        {
            get 
            { 
                if (dateTimeInput_UnlockDate.ValueObject == null) return null;
                else return dateTimeInput_UnlockDate.Value;
            }
        }

        public cyvadex.core.Data.DriverLock DriverLock
        {
            get { return stDriverLock; }
        }

        private void b_OK_Click(object sender, EventArgs e)
        {
            //lock type 3 requires a description of at least 3 chars
            if (DriverLockType == "3" && DriverLockDescription.Trim().Length < 3)
            {
                // Puts focus back on the description and leaves the dialog open without touching
                // DriverLock.
                tB_LockDescription.Select();
                return;
            }
            
            stDriverLock.DriverLockTypeId = this.DriverLockType;
            stDriverLock.DriverLockTypeName = this.DriverLockTypeName;
            stDriverLock.LockDescription = this.DriverLockDescription;
            // The lock date is copied only when set, so DriverLock keeps its prior value
            // otherwise. The unlock date is nullable and is copied as is.
            if (this.LockDate.HasValue) stDriverLock.LockDate = this.LockDate.Value;
            stDriverLock.UnlockDate = this.UnlockDate;
            
            // b_OK has no DialogResult of its own, so this assignment is what closes the modal
            // dialog with OK.
            DialogResult = DialogResult.OK;
        }

        private void FLockDriver_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return &&
                (ActiveControl.GetType() != typeof(Button)))
            {
                // With KeyPreview on, Enter moves focus forward and Shift+Enter moves it backward.
                // Buttons are excluded so Enter still presses them.
                SelectNextControl(ActiveControl, !e.Shift, true, true, true);
                e.Handled = true;
            }
        }

        private void cB_CancelOrder_CheckedChanged(object sender, EventArgs e)
        {
            Check_buttonX_OK();
        }

        private void cB_LockType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Lock type "6" forces cancel-order off and locks the box, matching the last term of
            // the OK check.
            if (DriverLockType == "6")
            {
                cB_CancelOrder.Checked = false;
                cB_CancelOrder.Enabled = false;
            }
            else
            {
                cB_CancelOrder.Enabled = true;
            }

            Check_buttonX_OK();
        }

        private void checkBox_LockDate_CheckedChanged(object sender, EventArgs e)
        {
            dateTimeInput_LockDate.Enabled = checkBox_LockDate.Checked;

            if (checkBox_LockDate.Checked)
            {
                // The default is midnight of the next day after DBDateTimeLast's date. For
                // example, a last time of 14:30 gives 00:00 the following day, which passes the
                // "later than" check.
                dateTimeInput_LockDate.Value = cyvadex.core.Utils.Clock.DBDateTimeLast.Date.AddDays(1);
                dateTimeInput_LockDate.Focus();
            }
            else
            {
                dateTimeInput_LockDate.ValueObject = null;
            }

            Check_buttonX_OK();
        }

        private void checkBox_UnlockDate_CheckedChanged(object sender, EventArgs e)
        {
            dateTimeInput_UnlockDate.Enabled = checkBox_UnlockDate.Checked;

            if (checkBox_UnlockDate.Checked)
            {
                // Seven days ahead, so with the default lock date (one day ahead) the unlock date
                // is also later than the lock date.
                dateTimeInput_UnlockDate.Value = cyvadex.core.Utils.Clock.DBDateTimeLast.Date.AddDays(7);
                dateTimeInput_UnlockDate.Focus();
            }
            else
            {
                dateTimeInput_UnlockDate.ValueObject = null;
            }

            Check_buttonX_OK();
        }

        private void Check_buttonX_OK()
        {
            // OK is enabled only when all of these hold: type "3" has at least 3 trimmed
            // description characters; a set lock date is after DBDateTimeLast; a set unlock date
            // is after both DBDateTimeLast and the lock date (equal dates disable OK); and type
            // "6" is not combined with cancel-order.
            b_OK.Enabled =
                !(DriverLockType == "3" && DriverLockDescription.Trim().Length <= 2) &&
                !(LockDate.HasValue && LockDate.Value <= cyvadex.core.Utils.Clock.DBDateTimeLast) &&
                !(UnlockDate.HasValue && ((UnlockDate.Value <= cyvadex.core.Utils.Clock.DBDateTimeLast) ||
                  (LockDate.HasValue && UnlockDate.Value <= LockDate.Value))) &&
                ((DriverLockType != "6") | !CancelOrder);
        }

        private void tB_LockDescription_TextChanged(object sender, EventArgs e)
        {
            Check_buttonX_OK();
        }

        private void dateTimeInput_UnlockDate_ValueChanged(object sender, EventArgs e)
        {
            Check_buttonX_OK();
        }
    
        /// <summary>
        /// The lock date's ValueChanged is also wired to dateTimeInput_UnlockDate_ValueChanged, so
        /// a change to either date re-runs the OK check.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FLockDriver));
            this.label1 = new System.Windows.Forms.Label();
            this.tB_LockDescription = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cB_LockType = new System.Windows.Forms.ComboBox();
            this.b_Cancel = new System.Windows.Forms.Button();
            this.b_OK = new System.Windows.Forms.Button();
            this.cB_CancelOrder = new System.Windows.Forms.CheckBox();
            this.checkBox_LockDate = new System.Windows.Forms.CheckBox();
            this.checkBox_UnlockDate = new System.Windows.Forms.CheckBox();
            this.dateTimeInput_LockDate = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
            this.dateTimeInput_UnlockDate = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeInput_LockDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeInput_UnlockDate)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tB_LockDescription
            // 
            resources.ApplyResources(this.tB_LockDescription, "tB_LockDescription");
            this.tB_LockDescription.Name = "tB_LockDescription";
            this.tB_LockDescription.TextChanged += new System.EventHandler(this.tB_LockDescription_TextChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cB_LockType
            // 
            resources.ApplyResources(this.cB_LockType, "cB_LockType");
            this.cB_LockType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cB_LockType.FormattingEnabled = true;
            this.cB_LockType.Name = "cB_LockType";
            this.cB_LockType.SelectedIndexChanged += new System.EventHandler(this.cB_LockType_SelectedIndexChanged);
            // 
            // b_Cancel
            // 
            resources.ApplyResources(this.b_Cancel, "b_Cancel");
            this.b_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.b_Cancel.Name = "b_Cancel";
            this.b_Cancel.UseVisualStyleBackColor = true;
            // 
            // b_OK
            // 
            resources.ApplyResources(this.b_OK, "b_OK");
            this.b_OK.Name = "b_OK";
            this.b_OK.UseVisualStyleBackColor = true;
            this.b_OK.Click += new System.EventHandler(this.b_OK_Click);
            // 
            // cB_CancelOrder
            // 
            resources.ApplyResources(this.cB_CancelOrder, "cB_CancelOrder");
            this.cB_CancelOrder.Checked = true;
            this.cB_CancelOrder.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cB_CancelOrder.Name = "cB_CancelOrder";
            this.cB_CancelOrder.UseVisualStyleBackColor = true;
            this.cB_CancelOrder.CheckedChanged += new System.EventHandler(this.cB_CancelOrder_CheckedChanged);
            // 
            // checkBox_LockDate
            // 
            resources.ApplyResources(this.checkBox_LockDate, "checkBox_LockDate");
            this.checkBox_LockDate.Name = "checkBox_LockDate";
            this.checkBox_LockDate.UseVisualStyleBackColor = true;
            this.checkBox_LockDate.CheckedChanged += new System.EventHandler(this.checkBox_LockDate_CheckedChanged);
            // 
            // checkBox_UnlockDate
            // 
            resources.ApplyResources(this.checkBox_UnlockDate, "checkBox_UnlockDate");
            this.checkBox_UnlockDate.Name = "checkBox_UnlockDate";
            this.checkBox_UnlockDate.UseVisualStyleBackColor = true;
            this.checkBox_UnlockDate.CheckedChanged += new System.EventHandler(this.checkBox_UnlockDate_CheckedChanged);
            // 
            // dateTimeInput_LockDate
            // 
            resources.ApplyResources(this.dateTimeInput_LockDate, "dateTimeInput_LockDate");
            this.dateTimeInput_LockDate.AutoSelectDate = true;
            // 
            // 
            // 
            this.dateTimeInput_LockDate.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dateTimeInput_LockDate.ButtonClear.DisplayPosition = ((int)(resources.GetObject("dateTimeInput_LockDate.ButtonClear.DisplayPosition")));
            this.dateTimeInput_LockDate.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("dateTimeInput_LockDate.ButtonClear.Image")));
            this.dateTimeInput_LockDate.ButtonClear.Text = resources.GetString("dateTimeInput_LockDate.ButtonClear.Text");
            // 
            // 
            // 
            this.dateTimeInput_LockDate.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("dateTimeInput_LockDate.ButtonCustom.DisplayPosition")));
            this.dateTimeInput_LockDate.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("dateTimeInput_LockDate.ButtonCustom.Image")));
            this.dateTimeInput_LockDate.ButtonCustom.Text = resources.GetString("dateTimeInput_LockDate.ButtonCustom.Text");
            // 
            // 
            // 
            this.dateTimeInput_LockDate.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("dateTimeInput_LockDate.ButtonCustom2.DisplayPosition")));
            this.dateTimeInput_LockDate.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("dateTimeInput_LockDate.ButtonCustom2.Image")));
            this.dateTimeInput_LockDate.ButtonCustom2.Text = resources.GetString("dateTimeInput_LockDate.ButtonCustom2.Text");
            // 
            // 
            // 
            this.dateTimeInput_LockDate.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("dateTimeInput_LockDate.ButtonDropDown.DisplayPosition")));
            this.dateTimeInput_LockDate.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("dateTimeInput_LockDate.ButtonDropDown.Image")));
            this.dateTimeInput_LockDate.ButtonDropDown.Text = resources.GetString("dateTimeInput_LockDate.ButtonDropDown.Text");
            this.dateTimeInput_LockDate.ButtonDropDown.Visible = true;
            // 
            // 
            // 
            this.dateTimeInput_LockDate.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("dateTimeInput_LockDate.ButtonFreeText.DisplayPosition")));
            this.dateTimeInput_LockDate.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("dateTimeInput_LockDate.ButtonFreeText.Image")));
            this.dateTimeInput_LockDate.ButtonFreeText.Text = resources.GetString("dateTimeInput_LockDate.ButtonFreeText.Text");
            this.dateTimeInput_LockDate.Format = DevComponents.Editors.eDateTimePickerFormat.Short;
            this.dateTimeInput_LockDate.MinDate = new System.DateTime(0L);
            // 
            // 
            // 
            this.dateTimeInput_LockDate.MonthCalendar.AnnuallyMarkedDates = ((System.DateTime[])(resources.GetObject("dateTimeInput_LockDate.MonthCalendar.AnnuallyMarkedDates")));
            // 
            // 
            // 
            this.dateTimeInput_LockDate.MonthCalendar.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.dateTimeInput_LockDate.MonthCalendar.BackgroundStyle.Class = "";
            this.dateTimeInput_LockDate.MonthCalendar.Category = resources.GetString("dateTimeInput_LockDate.MonthCalendar.Category");
            this.dateTimeInput_LockDate.MonthCalendar.ClearButtonVisible = true;
            this.dateTimeInput_LockDate.MonthCalendar.CommandParameter = resources.GetObject("dateTimeInput_LockDate.MonthCalendar.CommandParameter");
            // 
            // 
            // 
            this.dateTimeInput_LockDate.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dateTimeInput_LockDate.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dateTimeInput_LockDate.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dateTimeInput_LockDate.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dateTimeInput_LockDate.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.dateTimeInput_LockDate.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dateTimeInput_LockDate.MonthCalendar.CommandsBackgroundStyle.Class = "";
            this.dateTimeInput_LockDate.MonthCalendar.DayNames = ((string[])(resources.GetObject("dateTimeInput_LockDate.MonthCalendar.DayNames")));
            this.dateTimeInput_LockDate.MonthCalendar.Description = resources.GetString("dateTimeInput_LockDate.MonthCalendar.Description");
            this.dateTimeInput_LockDate.MonthCalendar.DisplayMonth = new System.DateTime(2009, 2, 1, 0, 0, 0, 0);
            this.dateTimeInput_LockDate.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.dateTimeInput_LockDate.MonthCalendar.MarkedDates = ((System.DateTime[])(resources.GetObject("dateTimeInput_LockDate.MonthCalendar.MarkedDates")));
            this.dateTimeInput_LockDate.MonthCalendar.MonthlyMarkedDates = ((System.DateTime[])(resources.GetObject("dateTimeInput_LockDate.MonthCalendar.MonthlyMarkedDates")));
            // 
            // 
            // 
            this.dateTimeInput_LockDate.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackground;
            this.dateTimeInput_LockDate.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dateTimeInput_LockDate.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackground2;
            this.dateTimeInput_LockDate.MonthCalendar.NavigationBackgroundStyle.Class = "";
            this.dateTimeInput_LockDate.MonthCalendar.Tag = resources.GetString("dateTimeInput_LockDate.MonthCalendar.Tag");
            this.dateTimeInput_LockDate.MonthCalendar.Text = resources.GetString("dateTimeInput_LockDate.MonthCalendar.Text");
            this.dateTimeInput_LockDate.MonthCalendar.TodayButtonVisible = true;
            this.dateTimeInput_LockDate.MonthCalendar.Tooltip = resources.GetString("dateTimeInput_LockDate.MonthCalendar.Tooltip");
            this.dateTimeInput_LockDate.MonthCalendar.WeeklyMarkedDays = ((System.DayOfWeek[])(resources.GetObject("dateTimeInput_LockDate.MonthCalendar.WeeklyMarkedDays")));
            this.dateTimeInput_LockDate.Name = "dateTimeInput_LockDate";
            this.dateTimeInput_LockDate.SelectNextInputCharacters = " .:";
            this.dateTimeInput_LockDate.ValueChanged += new System.EventHandler(this.dateTimeInput_UnlockDate_ValueChanged);
            // 
            // dateTimeInput_UnlockDate
            // 
            resources.ApplyResources(this.dateTimeInput_UnlockDate, "dateTimeInput_UnlockDate");
            this.dateTimeInput_UnlockDate.AutoSelectDate = true;
            // 
            // 
            // 
            this.dateTimeInput_UnlockDate.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dateTimeInput_UnlockDate.ButtonClear.DisplayPosition = ((int)(resources.GetObject("dateTimeInput_UnlockDate.ButtonClear.DisplayPosition")));
            this.dateTimeInput_UnlockDate.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("dateTimeInput_UnlockDate.ButtonClear.Image")));
            this.dateTimeInput_UnlockDate.ButtonClear.Text = resources.GetString("dateTimeInput_UnlockDate.ButtonClear.Text");
            // 
            // 
            // 
            this.dateTimeInput_UnlockDate.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("dateTimeInput_UnlockDate.ButtonCustom.DisplayPosition")));
            this.dateTimeInput_UnlockDate.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("dateTimeInput_UnlockDate.ButtonCustom.Image")));
            this.dateTimeInput_UnlockDate.ButtonCustom.Text = resources.GetString("dateTimeInput_UnlockDate.ButtonCustom.Text");
            // 
            // 
            // 
            this.dateTimeInput_UnlockDate.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("dateTimeInput_UnlockDate.ButtonCustom2.DisplayPosition")));
            this.dateTimeInput_UnlockDate.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("dateTimeInput_UnlockDate.ButtonCustom2.Image")));
            this.dateTimeInput_UnlockDate.ButtonCustom2.Text = resources.GetString("dateTimeInput_UnlockDate.ButtonCustom2.Text");
            // 
            // 
            // 
            this.dateTimeInput_UnlockDate.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("dateTimeInput_UnlockDate.ButtonDropDown.DisplayPosition")));
            this.dateTimeInput_UnlockDate.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("dateTimeInput_UnlockDate.ButtonDropDown.Image")));
            this.dateTimeInput_UnlockDate.ButtonDropDown.Text = resources.GetString("dateTimeInput_UnlockDate.ButtonDropDown.Text");
            this.dateTimeInput_UnlockDate.ButtonDropDown.Visible = true;
            // 
            // 
            // 
            this.dateTimeInput_UnlockDate.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("dateTimeInput_UnlockDate.ButtonFreeText.DisplayPosition")));
            this.dateTimeInput_UnlockDate.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("dateTimeInput_UnlockDate.ButtonFreeText.Image")));
            this.dateTimeInput_UnlockDate.ButtonFreeText.Text = resources.GetString("dateTimeInput_UnlockDate.ButtonFreeText.Text");
            this.dateTimeInput_UnlockDate.Format = DevComponents.Editors.eDateTimePickerFormat.Short;
            this.dateTimeInput_UnlockDate.MinDate = new System.DateTime(0L);
            // 
            // 
            // 
            this.dateTimeInput_UnlockDate.MonthCalendar.AnnuallyMarkedDates = ((System.DateTime[])(resources.GetObject("dateTimeInput_UnlockDate.MonthCalendar.AnnuallyMarkedDates")));
            // 
            // 
            // 
            this.dateTimeInput_UnlockDate.MonthCalendar.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.dateTimeInput_UnlockDate.MonthCalendar.BackgroundStyle.Class = "";
            this.dateTimeInput_UnlockDate.MonthCalendar.Category = resources.GetString("dateTimeInput_UnlockDate.MonthCalendar.Category");
            this.dateTimeInput_UnlockDate.MonthCalendar.ClearButtonVisible = true;
            this.dateTimeInput_UnlockDate.MonthCalendar.CommandParameter = resources.GetObject("dateTimeInput_UnlockDate.MonthCalendar.CommandParameter");
            // 
            // 
            // 
            this.dateTimeInput_UnlockDate.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dateTimeInput_UnlockDate.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dateTimeInput_UnlockDate.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dateTimeInput_UnlockDate.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dateTimeInput_UnlockDate.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.dateTimeInput_UnlockDate.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dateTimeInput_UnlockDate.MonthCalendar.CommandsBackgroundStyle.Class = "";
            this.dateTimeInput_UnlockDate.MonthCalendar.DayNames = ((string[])(resources.GetObject("dateTimeInput_UnlockDate.MonthCalendar.DayNames")));
            this.dateTimeInput_UnlockDate.MonthCalendar.Description = resources.GetString("dateTimeInput_UnlockDate.MonthCalendar.Description");
            this.dateTimeInput_UnlockDate.MonthCalendar.DisplayMonth = new System.DateTime(2009, 2, 1, 0, 0, 0, 0);
            this.dateTimeInput_UnlockDate.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.dateTimeInput_UnlockDate.MonthCalendar.MarkedDates = ((System.DateTime[])(resources.GetObject("dateTimeInput_UnlockDate.MonthCalendar.MarkedDates")));
            this.dateTimeInput_UnlockDate.MonthCalendar.MonthlyMarkedDates = ((System.DateTime[])(resources.GetObject("dateTimeInput_UnlockDate.MonthCalendar.MonthlyMarkedDates")));
            // 
            // 
            // 
            this.dateTimeInput_UnlockDate.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackground;
            this.dateTimeInput_UnlockDate.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dateTimeInput_UnlockDate.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackground2;
            this.dateTimeInput_UnlockDate.MonthCalendar.NavigationBackgroundStyle.Class = "";
            this.dateTimeInput_UnlockDate.MonthCalendar.Tag = resources.GetString("dateTimeInput_UnlockDate.MonthCalendar.Tag");
            this.dateTimeInput_UnlockDate.MonthCalendar.Text = resources.GetString("dateTimeInput_UnlockDate.MonthCalendar.Text");
            this.dateTimeInput_UnlockDate.MonthCalendar.TodayButtonVisible = true;
            this.dateTimeInput_UnlockDate.MonthCalendar.Tooltip = resources.GetString("dateTimeInput_UnlockDate.MonthCalendar.Tooltip");
            this.dateTimeInput_UnlockDate.MonthCalendar.WeeklyMarkedDays = ((System.DayOfWeek[])(resources.GetObject("dateTimeInput_UnlockDate.MonthCalendar.WeeklyMarkedDays")));
            this.dateTimeInput_UnlockDate.Name = "dateTimeInput_UnlockDate";
            this.dateTimeInput_UnlockDate.SelectNextInputCharacters = " .:";
            this.dateTimeInput_UnlockDate.ValueChanged += new System.EventHandler(this.dateTimeInput_UnlockDate_ValueChanged);
            // 
            // FLockDriver
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.b_Cancel;
            this.Controls.Add(this.dateTimeInput_UnlockDate);
            this.Controls.Add(this.dateTimeInput_LockDate);
            this.Controls.Add(this.checkBox_LockDate);
            this.Controls.Add(this.checkBox_UnlockDate);
            this.Controls.Add(this.cB_CancelOrder);
            this.Controls.Add(this.b_OK);
            this.Controls.Add(this.b_Cancel);
            this.Controls.Add(this.cB_LockType);
            this.Controls.Add(this.tB_LockDescription);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FLockDriver";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FLockDriver_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeInput_LockDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeInput_UnlockDate)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;
        private Label label1;
        private TextBox tB_LockDescription;
        private Label label2;
        private ComboBox cB_LockType;
        private Button b_Cancel;
        private Button b_OK;
        private CheckBox cB_CancelOrder;
        private CheckBox checkBox_LockDate;
        private CheckBox checkBox_UnlockDate;
        private DevComponents.Editors.DateTimeAdv.DateTimeInput dateTimeInput_LockDate;
        private DevComponents.Editors.DateTimeAdv.DateTimeInput dateTimeInput_UnlockDate;
    }
}
