/*
 * Edits one organization phone record: a pattern-aware number box, a public flag and, for
 * supervised auto organizations, one generated check box per notification bit. InitProperties
 * loads the record into the controls while bSmartChange is set, so the change handlers ignore
 * those loads. After that, each user edit goes through _onPropertyChange into the record.
 * _Validating then recolors the edited control, and OnChanged reports whether the record is
 * modified and correct. Return, Up and Down move focus between controls. When focus runs past the
 * last control, or F9 is pressed, OnComplete is raised once to check and again to save.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar.Controls;

using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Helpers;
using cyvadex.core.Storages;
using CYVADEX.App;
using CYVADEX.Core;
using CYVADEX.Core.Interfaces;

namespace CYVADEX.UserControls
{
	public class UC_OrganizationPhoneProperty : UserControl, IProperty
	{
		/// <summary>
		/// The constructor overwrites this start value with true through _InitROControls(true). The
		/// real value is set only when InitProperties runs.
		/// </summary>
		private bool _isReadOnly = !Access.CheckAction(EnumDBAction.ORGANIZATION_UPDATE);
		/// <summary>
		/// When false, _Validating does nothing, so controls keep their current colors and fonts.
		/// </summary>
		private bool _isValidate = true;

		/// <summary>
		/// True while InitProperties writes values into controls. _onPropertyChange returns at once
		/// in that state, so loading never writes back into the record or raises OnChanged.
		/// </summary>
		private bool bSmartChange;
		private bool bForward = true;

		/// <summary>
		/// The record being edited. It stays null until InitProperties gets a non-null object, and
		/// the change handlers write edits straight into it.
		/// </summary>
		private _ST_OrganizationPhone stOrganizationPhone;
	    /// <summary>
	    /// Each entry is an EST_ObjectTag with Tag1 the check box, Tag2 the _ST_NotificationBit
	    /// and Tag3 the warning label. The casts throughout the class rely on this order.
	    /// </summary>
	    private List<object> listNotificationFlag = new List<object>();

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private CYVADEX.ESTControls.EST_TextBox cyvaDex_TB_Number;
		private System.Windows.Forms.CheckBox checkBoxIsPublic;
		private System.Windows.Forms.ToolTip toolTip1;

		/// <summary>
		/// InitializeComponent must run first, because _InitDefaultSettings and Init both use the
		/// controls it creates.
		/// </summary>
		public UC_OrganizationPhoneProperty()
		{
			InitializeComponent();
			InitDefaultColors();
			_InitDefaultSettings();

            Init();
		}

        /// <summary>
        /// Handler for key event.
        /// </summary>
        public void Init()
        {
            // Only the controls already in Controls at this point get key handlers. Notification
            // check boxes added later by InitProperties are not in this loop.
            foreach (Control control in Controls)
            {
                control.KeyDown += _OnPropertyKeyDown;
            }

            foreach (Control control in Controls)
            {
                control.KeyUp += _OnPropertyKeyUp;
            }
        }

		/// <summary>
		/// Prefixes every message with the class name before passing it to the application log.
		/// </summary>
		private void Debug(int iDebugLevel, string sText)
		{
			_T_Log._MessageDebug(iDebugLevel, "class UC_OrganizationPhoneProperty:" + sText);
		}

		/// <summary>
		/// Each control's Tag holds its _ET_OrganizationPhoneProperties value. _onPropertyChange
		/// and _Validating cast Tag back to that enum, so every control wired to them needs such a
		/// tag.
		/// </summary>
		private void _InitDefaultSettings()
		{
			// Init 'Phone number controls.
			cyvaDex_TB_Number.Tag = _ET_OrganizationPhoneProperties.Number;
			cyvaDex_TB_Number.TextChanged += new System.EventHandler(this._onPropertyChange);
			cyvaDex_TB_Number.Enter += new System.EventHandler(this._onEnter);
			cyvaDex_TB_Number.Leave += new System.EventHandler(this._onLeave);
			cyvaDex_TB_Number.Validating += new System.ComponentModel.CancelEventHandler(_Validating);

			// Init 'CheckBox - Organization public phone' controls.
			checkBoxIsPublic.Tag = _ET_OrganizationPhoneProperties.IsPublic;
			checkBoxIsPublic.CheckedChanged += new System.EventHandler(this._onPropertyChange);
			checkBoxIsPublic.Enter += new System.EventHandler(this._onEnter);
			checkBoxIsPublic.Leave += new System.EventHandler(this._onLeave);
			checkBoxIsPublic.Validating += new System.ComponentModel.CancelEventHandler(_Validating);

			_InitROControls(true);
		}

		public void InitDefaultColors()
		{
		}
		
		/// <summary>
		/// Makes the number box read-only and disables the public check box. Each notification
		/// check box is enabled only when the form is editable and its warning label is hidden. For
		/// example, in an editable form, a box whose label is visible stays disabled.
		/// </summary>
		private void _InitROControls(bool _bReadOnly)
		{
			_isReadOnly = _bReadOnly;

            cyvaDex_TB_Number.ReadOnly = _isReadOnly;
            checkBoxIsPublic.Enabled = !_isReadOnly;
            // The public check box is shown only when the last InitProperties call built at least
            // one notification check box.
            checkBoxIsPublic.Visible = listNotificationFlag.Count > 0;
		    foreach (EST_ObjectTag el in listNotificationFlag)
            {
                ((CYVADEX.ESTControls.EST_CheckBox)el.Tag1).Enabled = !_isReadOnly && !((Label)el.Tag3).Visible;
            }
		}

		#region IProperty interface

		// Events
		public event EH_ObjectProperty_OnChange OnChanged;  // Occurs when property of object is changed.
		public event EH_Complete OnComplete;  // Occurs when User change all properties of object is corect.
		public event KeyEventHandler KeyUpEventHandler;
		public event KeyEventHandler KeyDownEventHandler;

		/// <summary>
		/// Order matters: refresh the record, load the phone patterns, check the type, fill the
		/// controls, rebuild the notification boxes, apply read-only state, then clear
		/// bSmartChange.
		/// </summary>
		public void InitProperties(EST_BASE cyvadexObject, bool isReadOnly)
		{
			bSmartChange = true;
            Debug(5, "exec InitProperties begin");
			stOrganizationPhone = (_ST_OrganizationPhone)cyvadexObject;

			// This early return skips resetting bSmartChange, so change events stay ignored until
			// a non-null record is loaded.
			if (stOrganizationPhone == null)  // New UserControl
			{
                cyvaDex_TB_Number.Text = "";
                checkBoxIsPublic.Checked = false;
                _InitROControls(true);
				return;
			}

			// Refreshes the record before any of its fields are copied into the controls.
			stOrganizationPhone.Refresh();
            // The number box gets city patterns first, then cell patterns, then the combined list
            // is sorted. Town and city come from the phone's organization, or from the current
            // office's organization when the phone has none.
            cyvaDex_TB_Number.PhList = ListPhoneNumberPattern.getList(EnumPhoneType.City,
                                                                    stOrganizationPhone.Organization == null ? ListOffice.CurrentOffice.Organization.TownId : stOrganizationPhone.Organization.TownId,
                                                                    stOrganizationPhone.Organization == null ? ListOffice.CurrentOffice.Organization.CityId : stOrganizationPhone.Organization.CityId);
            cyvaDex_TB_Number.PhList.AddRange(ListPhoneNumberPattern.getList(EnumPhoneType.Cell,
                                                                    stOrganizationPhone.Organization == null ? ListOffice.CurrentOffice.Organization.TownId : stOrganizationPhone.Organization.TownId,
                                                                    stOrganizationPhone.Organization == null ? ListOffice.CurrentOffice.Organization.CityId : stOrganizationPhone.Organization.CityId));
            cyvaDex_TB_Number.PhList.Sort(new PhonePatternComparer());

			if (stOrganizationPhone.Type != EnumDBObjectType.OrganizationPhone)
			{
				throw new System.Exception("Invalid type UC_OrganizationPhoneProperty::InitProperties");
			}

            // Passing isModify false resets the font to regular, so only the correctness color
            // shows after loading.
            cyvaDex_TB_Number.Text = stOrganizationPhone.NumberFrendly;
            SetControlColors(cyvaDex_TB_Number, ListOrganizationPhone.IsCorrectProperty(stOrganizationPhone, (_ET_OrganizationPhoneProperties)cyvaDex_TB_Number.Tag), false);

            checkBoxIsPublic.Checked = stOrganizationPhone.IsPublic_();
            SetControlColors(checkBoxIsPublic, ListOrganizationPhone.IsCorrectProperty(stOrganizationPhone, (_ET_OrganizationPhoneProperties)checkBoxIsPublic.Tag), false);

            // Detaches and disposes the check boxes and labels from an earlier load. Clearing the
            // list then stops repeated loads from stacking duplicate rows.
            foreach (EST_ObjectTag el in listNotificationFlag)
            {
                CheckBox cb = ((CheckBox)el.Tag1);
                cb.Parent = null;
                cb.Dispose();
                Label lb = ((Label)el.Tag3);
                lb.Parent = null;
                lb.Dispose();
            }
            listNotificationFlag.Clear();
            // Show notification flags controls
            if (stOrganizationPhone.Organization != null && stOrganizationPhone.Organization.IsAuto && ListOrganization.IsSupervised(stOrganizationPhone.Organization.Id))
            {
                // The first row goes at (8,54) and each later row 23 px lower. With three bits the
                // rows sit at y 54, 77 and 100, and y ends at 123.
                int y = 54;
                int x = 8;
                foreach (_ST_NotificationBit flag in _List_NotificationBit.FindAll())
                {
                    CYVADEX.ESTControls.EST_CheckBox cb = new ESTControls.EST_CheckBox();

                    cb.Location = new Point(x, y);
                    cb.Tag = _ET_OrganizationPhoneProperties.NotificationFlag;
                    cb.CheckedChanged += new System.EventHandler(this._onPropertyChange);
                    cb.Enter += new System.EventHandler(this._onEnter);
                    cb.Leave += new System.EventHandler(this._onLeave);
                    cb.Validating += new System.ComponentModel.CancelEventHandler(_Validating);
                    cb.Text = flag.Description;
                    cb.Parent = this;
                    cb.AutoSize = true;
                    cb.BackColor = Color.Transparent;
                    Label lb = new Label { 
                        Parent = this,
                        Name = "label" + flag.NotificationBit,
                        Location = new Point(cb.Location.X + cb.Width + 6, y - 4),
                        Image = global::CYVADEX.Properties.Resources.warning1
                    };
                    // Bits 1 and 2 share one code, bit 4 has another, and any other bit passes
                    // "-1". Non-empty returned text shows the warning label and disables that
                    // check box.
                    string info = SmsDisabledHelper.GetDisabledInfo(lb, stOrganizationPhone.OrganizationId, flag.NotificationBit == 1 || flag.NotificationBit == 2 ? "6" : flag.NotificationBit == 4 ? "29" : "-1", null, toolTip1);
                    if (string.IsNullOrEmpty(info))
                    {
                        lb.Visible = false;
                    }
                    else
                    {
                        lb.Visible = true;
                        cb.Enabled = false;
                    }
                    // The order (check box, bit, label) matches the Tag1/Tag2/Tag3 casts used
                    // everywhere else.
                    listNotificationFlag.Add(new EST_ObjectTag(cb, flag, lb));
                    
                    y += 23;
                }
                // If the rows run past this control's height, the grandparent grows by the height
                // of all added rows, y - 54. For three rows that is 69 px. This assumes both
                // parent levels exist.
                if (Height < y)
                {
                    Parent.Parent.ClientSize = new Size(Parent.Parent.ClientSize.Width, Parent.Parent.ClientSize.Height + (y - 54));
                }
            }

            // A box is checked when every bit of its NotificationBit is set in the stored flag,
            // with null read as 0. With a flag of 5 and bits 1, 2 and 4, boxes 1 and 4 are checked
            // and box 2 is not.
            foreach (EST_ObjectTag el in listNotificationFlag)
            {
                int notificationFlag = stOrganizationPhone.NotificationFlag.HasValue ? stOrganizationPhone.NotificationFlag.Value : 0;
                _ST_NotificationBit notification = (_ST_NotificationBit) el.Tag2;
                bool check = ((notificationFlag & notification.NotificationBit) == notification.NotificationBit);
                ((CheckBox)el.Tag1).Checked = check;
            }

			InitDefaultColors();

			// Because && binds tighter than ||, this reads: isReadOnly, or (no organization or MZ
			// level) and not supervised. For example, a supervised MZ organization with isReadOnly
			// false stays editable.
			_InitROControls(isReadOnly || ((stOrganizationPhone.Organization == null) || (stOrganizationPhone.Organization.OrganizationLevel == EnumOrganizationLevel.MZ)) && !ListOrganization.IsSupervised(stOrganizationPhone.OrganizationId));
			// If the stored number is not a cell number, all notification boxes are disabled.
			// _onPropertyChange enables them again once a cell number is typed.
			if (ListPhoneNumberPattern.get_PhoneType(stOrganizationPhone.Number, stOrganizationPhone.Organization == null ? "" : stOrganizationPhone.Organization.CityId, stOrganizationPhone.Organization) != EnumPhoneType.Cell)
            {
                foreach (EST_ObjectTag el in listNotificationFlag)
                {
                    ((CheckBox)el.Tag1).Enabled = false;
                }
            }
			// From here on, control changes come from the user and are written into the record.
			bSmartChange = false;

			Debug(5, "exec InitProperties end");
		}

		/// <summary>
		/// The number box gets focus only when both firstTab and isSelectFirstControl are true. If
		/// isSelectFirstControl is false, the user control itself takes focus. If firstTab is false
		/// and isSelectFirstControl is true, nothing changes.
		/// </summary>
		public void SetFocus(bool firstTab, bool isSecondTab, bool isSelectFirstControl)
		{
			if (firstTab)
			{
			    if (isSelectFirstControl)
			    {
			        cyvaDex_TB_Number.Focus();
			    }
			}

			if (!isSelectFirstControl)
			{
				Focus();
			}
		}

		public void _BeginEdit() {}

		/// <summary>
		/// Asks for an editable form, but organization rules in the full overload can still force
		/// read-only.
		/// </summary>
		public void InitProperties(EST_BASE cyvadexObject)
		{
			InitProperties(cyvadexObject, false);
		}

		/// <summary>
		/// A correct check box gets a transparent background, and any other correct control gets
		/// the correct color. Any incorrect control gets the incorrect color. Only text-like
		/// controls get a bold font when modified and a regular font otherwise. The types are
		/// compared exactly, so subclasses of the listed types count as text-like.
		/// </summary>
		public void SetControlColors(object sender, bool isCorrect, bool isModify)
		{
		    if (isCorrect)
		    {
		        if (((Control) sender).GetType() != typeof (CheckBox) &&
		            ((Control) sender).GetType() != typeof (CYVADEX.ESTControls.EST_CheckBox) &&
		            ((Control) sender).GetType() != typeof (CheckBoxX))
		        {
		            ((Control) sender).BackColor = _T_Options.FORM_CONTROL_BACKCOLOR_CORRECT;
		        }
		        else
		        {
		            ((Control)sender).BackColor = Color.Transparent;
                }
		    }
		    else
		    {
                ((Control)sender).BackColor = _T_Options.FORM_CONTROL_BACKCOLOR_INCORRECT;
            }

            if (((Control)sender).GetType() != typeof(ComboBox) &&
                ((Control)sender).GetType() != typeof(ListBox) &&
                ((Control)sender).GetType() != typeof(DataGridView) &&
                ((Control)sender).GetType() != typeof(CYVADEX.ESTControls.BralaFen) &&
                ((Control)sender).GetType() != typeof(CheckBox) &&
                ((Control)sender).GetType() != typeof(CYVADEX.ESTControls.EST_CheckBox) &&
                ((Control)sender).GetType() != typeof(CheckBoxX))
            {
                if (isModify)
                {
                    if (((Control)sender).Font.FontFamily.IsStyleAvailable(FontStyle.Bold))
                    {
                        ((Control)sender).Font = new System.Drawing.Font(((Control)sender).Font, FontStyle.Bold);

                    }
                }
                else
                    ((Control)sender).Font = new System.Drawing.Font(((Control)sender).Font, FontStyle.Regular);
            }
		}

		/// <summary>
		/// Asks the storage layer whether the current record needs saving, instead of tracking
		/// edits in this control.
		/// </summary>
		public bool IsChanged
		{
			get
			{
                return ListOrganizationPhone.IsNeedUpdate(stOrganizationPhone);
			}
		}

		public bool IsReadOnly
		{
			get
			{
				return _isReadOnly;
			}
		}

		public string Caption
		{
            get { return _T_Options.PR_CN_ORGANIZATION_PHONE_CAPTION; }
		}

		public bool IsValidate
		{
			get
			{
				return _isValidate;
			}

			set
			{
				_isValidate = value;
			}
		}

		#endregion IProperty interface

		#region Event handler

		/// <summary>
		/// Writes the edited control's value into the record, revalidates that control, and then
		/// raises OnChanged.
		/// </summary>
		private void _onPropertyChange(object sender, System.EventArgs e)
		{
			if (bSmartChange) return;

			_ET_OrganizationPhoneProperties eProperty = (_ET_OrganizationPhoneProperties)((Control)sender).Tag;
			bool modify;
            switch (eProperty)
            {
                case _ET_OrganizationPhoneProperties.Number:
                    PhoneNumberPattern pattern = null;
                    // Turns the displayed text into stored form using the organization's city. It
                    // also returns the matched pattern, which decides below whether the number is
                    // a cell number.
                    stOrganizationPhone.Number = ListPhoneNumberPattern.convert_PatternToDB(((CYVADEX.ESTControls.EST_TextBox)sender).Text, stOrganizationPhone.Organization.CityId, stOrganizationPhone.Organization, out pattern);

                    // Notification boxes are enabled only for a matched cell pattern and only
                    // where no warning label is visible.
                    bool ctv = pattern != null && pattern.PhoneType == EnumPhoneType.Cell;
                    foreach (EST_ObjectTag el in listNotificationFlag)
                    {
                        CYVADEX.ESTControls.EST_CheckBox cb = (CYVADEX.ESTControls.EST_CheckBox)el.Tag1;
                        Label lb = (Label)el.Tag3;
                        cb.Enabled = ctv && !lb.Visible;
                    }
                    break;
                // An unchecked box stores null, not false.
                case _ET_OrganizationPhoneProperties.IsPublic:
                    if (((CheckBox)sender).Checked)
					    stOrganizationPhone.IsPublic = true;
				    else
					    stOrganizationPhone.IsPublic = null;
					break;
                case _ET_OrganizationPhoneProperties.NotificationFlag:
                    // The flag is rebuilt from scratch by OR-ing the bits of every checked box,
                    // and stays null when none is checked. With boxes 1 and 4 checked, it becomes
                    // 1, then 1|4 = 5.
                    stOrganizationPhone.NotificationFlag = null;
                    foreach (EST_ObjectTag el in listNotificationFlag)
                    {
                        if (((CheckBox)el.Tag1).Checked)
                        {
                            if (stOrganizationPhone.NotificationFlag == null)
                            {
                                stOrganizationPhone.NotificationFlag = ((_ST_NotificationBit) el.Tag2).NotificationBit;
                            }
                            else
                            {
                                stOrganizationPhone.NotificationFlag = stOrganizationPhone.NotificationFlag | ((_ST_NotificationBit)el.Tag2).NotificationBit;
                            }
                        }
                    }
                    break;
            }

			// Validating right away recolors the control while the user types, rather than only
			// when focus leaves.
			_Validating(sender, new CancelEventArgs());

			// OnChanged gets two values. The first is true if this property or any part of the
			// record is modified, and the second says whether the whole record is correct.
			modify = ListOrganizationPhone.IsModifyProperty(stOrganizationPhone, eProperty);

			if (OnChanged != null)
				OnChanged(modify || ListOrganizationPhone.IsModifyProperty(stOrganizationPhone), 
					ListOrganizationPhone.IsCorrectProperty(stOrganizationPhone));
		}

		/// <summary>
		/// Highlights the focused control's border and applies the shared selection behavior.
		/// </summary>
		private void _onEnter(object sender, System.EventArgs e)
		{
            _T_BorderPanel.setBorderPanel(sender);
            _T_Options.UniversalSelect(this, sender, 0, 0);
		}
		private void _onLeave(object sender, System.EventArgs e)
		{
            _T_BorderPanel.setBorderPanel(null);
		}

	    /// <summary>
	    /// Ctrl blocks navigation, and Shift moves backward. SelectNextControl returns false when
	    /// no tab-stop control is left in that direction, since wrapping is off. OnComplete is then
	    /// raised twice: first to let the handler set IsCorrect, then with save, auto-close and
	    /// first-tab set.
	    /// </summary>
	    private void SelectNextControl(object sender, System.Windows.Forms.KeyEventArgs e)
	    {
	        if (!e.Control)
	        {
	            bForward = !e.Shift;
                if (!SelectNextControl(ActiveControl, !e.Shift, true, true, false))
                {
                    StCompleted state = new StCompleted();
                    OnComplete(state);
                    if (state.IsCorrect)
                    {
                        state.IsSave = true;
                        state.IsAutoClose = true;
                        state.IsFirstTab = true;
                        OnComplete(state);
                    }
                    else
                    {
                        _T_Options.SelectIncorrectControl(this,
                            EnumDBObjectType.OrganizationPhone, stOrganizationPhone);
                    }
                }
            }
        }
		/// <summary>
		/// Acts on Return only. An incorrect date picker, or a list with more than one item that is
		/// unselected, empty or incorrect, opens its drop-down. Otherwise focus moves on.
		/// </summary>
		private void _OnPropertyKeyUp(object sender, KeyEventArgs e)
		{
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
			{

				if (ActiveControl.GetType() == typeof(CYVADEX.ESTControls.EST_MaskedDatePicker)
                    && !ListOrganizationPhone.IsCorrectProperty(stOrganizationPhone, (_ET_OrganizationPhoneProperties)ActiveControl.Tag))
                    {
                        e.Handled = true;
                        ((CYVADEX.ESTControls.EST_MaskedDatePicker)ActiveControl)._DropDown();
                        return;
                    }

                // выпадает сиcок, если кол-во полей > 1
                if (ActiveControl.GetType() == typeof(ComboBox) && !((ComboBox)ActiveControl).DroppedDown && ((ComboBox)ActiveControl).Items.Count > 1
                    && (((ComboBox)ActiveControl).SelectedIndex == -1 || ActiveControl.Text.Length == 0
                    || !ListOrganizationPhone.IsCorrectProperty(stOrganizationPhone, (_ET_OrganizationPhoneProperties)ActiveControl.Tag)))
                {
                    ((ComboBox)ActiveControl).DroppedDown = true;
                    e.Handled = true;
                    return;
                }
                // выпадает сиcок, если кол-во полей > 1
                if (ActiveControl.GetType() == typeof(CYVADEX.ESTControls.BralaFen) && !((CYVADEX.ESTControls.BralaFen)ActiveControl).DroppedDown && ((CYVADEX.ESTControls.BralaFen)ActiveControl).Items.Count > 1
                    && (((CYVADEX.ESTControls.BralaFen)ActiveControl).SelectedIndex == -1 || ((CYVADEX.ESTControls.BralaFen)ActiveControl).Text.Length == 0
                    || !ListOrganizationPhone.IsCorrectProperty(stOrganizationPhone, (_ET_OrganizationPhoneProperties)ActiveControl.Tag)))
                {
                    ((CYVADEX.ESTControls.BralaFen)ActiveControl).DroppedDown = true;
                    e.Handled = true;
                    return;
                }

				// Return is left unhandled for BralaFen and date pickers, so those controls can
				// still process it.
				if (ActiveControl.GetType() != typeof(CYVADEX.ESTControls.BralaFen) && ActiveControl.GetType() != typeof(CYVADEX.ESTControls.EST_MaskedDatePicker))
					e.Handled = true;

				if (ActiveControl.GetType() == typeof(CYVADEX.ESTControls.EST_MaskedDatePicker)
                    && !ListOrganizationPhone.IsCorrectProperty(stOrganizationPhone, (_ET_OrganizationPhoneProperties)ActiveControl.Tag))
				{
					e.Handled = true;
					return;
				}

                SelectNextControl(sender, e);
            }
		}
		/// <summary>
		/// Up and Down are ignored while a list is open or Alt is held, so they still move inside
		/// the list. Otherwise each builds key arguments for SelectNextControl. Up includes Shift,
		/// which makes the move go backward, and Down has no modifiers, so it moves forward.
		/// </summary>
		private void _OnPropertyKeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case System.Windows.Forms.Keys.Up:
                    if (ActiveControl.GetType() == typeof(ComboBox) && ((ComboBox)ActiveControl).DroppedDown
                            || ActiveControl.GetType() == typeof(CYVADEX.ESTControls.BralaFen) && ((CYVADEX.ESTControls.BralaFen)ActiveControl).DroppedDown)
                        break;
                    if (e.Alt)
                        break;

                    e.Handled = true;
                    SelectNextControl(sender, new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.Back | System.Windows.Forms.Keys.Shift));
					break;

				case System.Windows.Forms.Keys.Down:
                    if (ActiveControl.GetType() == typeof(ComboBox) && ((ComboBox)ActiveControl).DroppedDown
                            || ActiveControl.GetType() == typeof(CYVADEX.ESTControls.BralaFen) && ((CYVADEX.ESTControls.BralaFen)ActiveControl).DroppedDown)
                        break;
                    if (e.Alt)
                        break;

                    e.Handled = true;
                    SelectNextControl(sender, new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.Return));
                    break;

				// Return is swallowed on key down so it makes no default action or sound.
				// _OnPropertyKeyUp does the navigation.
				case System.Windows.Forms.Keys.Return:
                    {
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                    }
					break;

				// Acts only when the sender is a TabControl that is active and a parent handler
				// exists. In that case it goes to the first tab from index 0 or 1. Otherwise it
				// returns without forwarding the key.
				case System.Windows.Forms.Keys.Left:
					if (sender.GetType() == typeof(TabControl))
					{
						if (((TabControl)sender).SelectedIndex <= 1 && KeyDownEventHandler != null && ActiveControl == sender)
						{
							((TabControl)sender).SelectedIndex = 0;
						}
						else
						{
							return;
						}
					}
					break;

				// On the last tab, it wraps to the first tab and sends the parent a synthetic Left
				// key.
				case System.Windows.Forms.Keys.Right:
					if (sender.GetType() == typeof(TabControl))
					{
						if (((TabControl)sender).SelectedIndex + 1 == ((TabControl)sender).TabCount && KeyDownEventHandler != null && ActiveControl == sender)
						{
                            e.Handled = true;
							((TabControl)sender).SelectedIndex = 0;
							KeyDownEventHandler(sender, new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.Left));
						}
						else
						{
							return;
						}
					}
					break;

                // Works like reaching the last control, but saves without auto-close.
                case System.Windows.Forms.Keys.F9:
                    if (OnComplete != null)
                    {
                        StCompleted state = new StCompleted();
                        OnComplete(state);
                        if (state.IsCorrect)
                        {
                            state.IsSave = true;
                            OnComplete(state);
                        }
                        else
                        {
                            _T_Options.SelectIncorrectControl(this,
                                EnumDBObjectType.OrganizationPhone, stOrganizationPhone);
                        }
                    }
                    break;
            }

            // Any key left unhandled is passed on to the parent's KeyDownEventHandler.
            if (!e.Handled && KeyDownEventHandler != null)
                KeyDownEventHandler(sender, e);
		}

		/// <summary>
		/// Does nothing when validation is off or no record is loaded. Incorrect values that have
		/// also been modified keep the border highlight.
		/// </summary>
		private void _Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (_isValidate && stOrganizationPhone != null)
			{
                _ET_OrganizationPhoneProperties eProperty = (_ET_OrganizationPhoneProperties)((Control)sender).Tag;

				bool correct = ListOrganizationPhone.IsCorrectProperty(stOrganizationPhone, eProperty);
				bool modify = ListOrganizationPhone.IsModifyProperty(stOrganizationPhone, eProperty);

				SetControlColors(sender, correct, modify);
                if (modify && !correct)
				    _T_BorderPanel.setBorderPanel(sender);
			}
		}

		#endregion

		/// <summary>
		/// Only the designer container is disposed here. The notification controls are children of
		/// this control, so base.Dispose reaches them.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the three static controls and the tooltip. Their text and positions come from
		/// the resource file.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_OrganizationPhoneProperty));
			this.label1 = new System.Windows.Forms.Label();
			this.checkBoxIsPublic = new System.Windows.Forms.CheckBox();
			this.cyvaDex_TB_Number = new CYVADEX.ESTControls.EST_TextBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// checkBoxIsPublic
			// 
			resources.ApplyResources(this.checkBoxIsPublic, "checkBoxIsPublic");
			this.checkBoxIsPublic.Name = "checkBoxIsPublic";
			this.checkBoxIsPublic.UseVisualStyleBackColor = true;
			// 
			// cyvaDex_TB_Number
			// 
			this.cyvaDex_TB_Number.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
			resources.ApplyResources(this.cyvaDex_TB_Number, "cyvaDex_TB_Number");
			this.cyvaDex_TB_Number.Name = "cyvaDex_TB_Number";
			this.cyvaDex_TB_Number.PhList = null;
			this.cyvaDex_TB_Number.PhListCurrent = null;
			this.cyvaDex_TB_Number.RxList = null;
			this.cyvaDex_TB_Number.TextOrigin = "";
			// 
			// UC_OrganizationPhoneProperty
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.checkBoxIsPublic);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cyvaDex_TB_Number);
			this.Name = "UC_OrganizationPhoneProperty";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
    }
}
