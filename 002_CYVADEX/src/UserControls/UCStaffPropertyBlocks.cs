/*
 * Shows a staff member's driver lock history in a grid and lets the user lock or unlock that
 * driver. InitProperties binds a Staff object, rebuilds the grid columns for the mode chosen by
 * the OnlyCurrent toggle, and fills the rows through RefreshDriverLock, which reloads the lock
 * list through ListStaff. Other handlers take edits from controls whose Tag holds an
 * EnumStaffProperties value, write them into the Staff, recolor the control through _Validating
 * and SetControlColors, and raise OnChanged. While bSmartChange is true, those edits are ignored,
 * and InitProperties sets it to true. Locking sends a PCLockDriver command whose callback sets
 * bExistOrder, unlocking calls ListStaff.UnlockDriver, and both then reload the grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using cyvadex.core.Utils;

using CYVADEX.App;
using CYVADEX.Core;
using CYVADEX.Core.Interfaces;
using CYVADEX.CYVADEXControls;
using CYVADEX.Forms;

using LocalizationStrings;
using CYVADEX.ESTControls;

namespace CYVADEX.UserControls
{
	/// <summary>
	/// Implements IProperty, so a host can bind a staff object, ask whether it changed or is
	/// read-only, read a caption and listen for OnChanged and OnComplete.
	/// </summary>
	public class UCStaffPropertyBlocks : UserControl, IProperty
	{
		/// <summary>
		/// Raised by _onPropertyChange with two flags: whether the edited property or any property
		/// of the staff is modified, and whether the whole staff is correct.
		/// </summary>
		public event EH_ObjectProperty_OnChange OnChanged;
		/// <summary>
		/// On F9 this is raised once to let the host check the object, and raised a second time
		/// with IsSave set only if that check reports it correct.
		/// </summary>
		public event EH_Complete OnComplete;
		public event KeyEventHandler KeyUpEventHandler;
		/// <summary>
		/// Receives every key-down this control leaves unhandled, plus a synthetic Left key when
		/// Right is pressed on the last tab of a TabControl.
		/// </summary>
		public event KeyEventHandler KeyDownEventHandler;

		/// <summary>
		/// Set to true by InitProperties; while it is true, _onPropertyChange returns before
		/// writing anything to the staff object.
		/// </summary>
		private bool bSmartChange;
		private EST_BASE cyvadexObject;
		/// <summary>
		/// Computed once, when the control is constructed, from the STAFF_UPDATE permission; it
		/// gates the lock and unlock buttons.
		/// </summary>
		private bool _isReadOnly = !Access.CheckAction(EnumDBAction.STAFF_UPDATE);
		private UC_ObjectList ucCarList;
		private UC_ObjectList ucPeriodPaymentInstanceList;
		/// <summary>
		/// Holds sender.ToString() of the control that last received focus through _onEnter.
		/// </summary>
		private string sPrevValue = "";
		private bool _isValidate = true;
		private bool bForward = true;
		private CYVADEX.Core.EST_ObjectTag otOffice;
		/// <summary>
		/// Readonly, so only the constructors choose the mode; the parameterless one uses One.
		/// </summary>
		private readonly EnumObjectPropertyMode etObjectPropMode;
		private long? lStaffAccountId;
		/// <summary>
		/// Cleared before each lock command and set by _json_PCLockDriver_CallBack from the command
		/// result.
		/// </summary>
		private bool bExistOrder;
		private long iCount;

		/// <summary>
		/// Designer constructor; InitializeComponent must run before Init because Init touches
		/// toolStrip_DriverLock.
		/// </summary>
		public UCStaffPropertyBlocks() : base()
		{
			InitializeComponent();

			etObjectPropMode = EnumObjectPropertyMode.One;

			Init();
		}

		/// <summary>
		/// Same order as the default constructor, but the caller chooses the property mode.
		/// </summary>
		public UCStaffPropertyBlocks(EnumObjectPropertyMode _etObjectPropMode) : base()
		{
			InitializeComponent();

			etObjectPropMode = _etObjectPropMode;

			Init();
		}

		/// <summary>
		/// Makes the lock toolbar visible; both constructors call it after the designer controls
		/// exist.
		/// </summary>
		public void Init()
		{
			toolStrip_DriverLock.Visible = true;
		}

		/// <summary>
		/// Prefixes each debug message with the class label so log lines can be traced to this
		/// control.
		/// </summary>
		private void Debug(Int32 iDebugLevel, String sText)
		{
			_T_Log._MessageDebug(iDebugLevel, "class UC_StaffProperty:" + sText);
		}

		/// <summary>
		/// Binds the control to a staff object. A null object disposes and detaches the two child
		/// lists and returns without touching the lock grid; otherwise the object is refreshed and
		/// the grid is rebuilt and reloaded.
		/// </summary>
		public void InitProperties(EST_BASE cyvadexObject, bool isReadOnly)
		{
			bSmartChange = true;

			Debug(5, "exec InitProperties begin");

			this.cyvadexObject = cyvadexObject;

			if (this.cyvadexObject == null)
			{
				if (ucCarList != null)
				{
					ucCarList.Parent = null;
					ucCarList.Dispose();
					ucCarList = null;
				}

				if (ucPeriodPaymentInstanceList != null)
				{
					ucPeriodPaymentInstanceList.Parent = null;
					ucPeriodPaymentInstanceList.Dispose();
					ucPeriodPaymentInstanceList = null;
				}

				return;
			}

			// The object is refreshed before the grid is built, so the Id and data read afterwards
			// are current.
			this.cyvadexObject.Refresh();

			// The cast throws InvalidCastException for any non-Staff object, so only staff objects
			// get past this point.
			Staff stStaff = (Staff)this.cyvadexObject;

			// The grid is built in the mode shown by the OnlyCurrent button, which is checked
			// by default in the designer.
			InitDriverLockDataGridView(toolStripButton_DriverLock_OnlyCurrent.Checked);
			// Null means no lock row is preselected after loading.
			RefreshDriverLock(null, toolStripButton_DriverLock_OnlyCurrent.Checked);

			Debug(5, "exec InitProperties end");
		}

		public void InitDefaultColors()
		{
		}

		public void SetFocus(bool firstTab, bool isSecondTab, bool isSelectFirstControl)
		{
		}

		#region CYVADEX_IProperty Members

		/// <summary>
		/// Interface entry point; it always passes isReadOnly as false.
		/// </summary>
		public void InitProperties(EST_BASE cyvadexObject)
		{
			this.InitProperties(cyvadexObject, false);
		}

		/// <summary>
		/// Colors a control by state: the correct color for valid non-checkbox controls,
		/// transparent for valid checkboxes, the incorrect color for any invalid control. Modified
		/// text-like controls are also made bold. Type checks compare exact types, so subclasses of
		/// the listed types count as other controls.
		/// </summary>
		public void SetControlColors(object sender, bool isCorrect, bool isModify)
		{
			if (isCorrect)
			{
				if (sender.GetType() != typeof(CheckBox) &&
					sender.GetType() != typeof(EST_CheckBox) &&
					sender.GetType() != typeof(DevComponents.DotNetBar.Controls.CheckBoxX))
				{
					((Control)sender).BackColor = _T_Options.FORM_CONTROL_BACKCOLOR_CORRECT;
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

			// Combo boxes, list boxes, grids, BralaFen and checkboxes keep their font; only the
			// remaining controls change between bold and regular.
			if (sender.GetType() != typeof(ComboBox) &&
				sender.GetType() != typeof(ListBox) &&
				sender.GetType() != typeof(DataGridView) &&
				sender.GetType() != typeof(BralaFen) &&
				sender.GetType() != typeof(CheckBox) &&
				sender.GetType() != typeof(EST_CheckBox) &&
				sender.GetType() != typeof(DevComponents.DotNetBar.Controls.CheckBoxX))
			{
				if (isModify)
				{
					// Bold is applied only if the font family supports it; otherwise the font
					// stays as it is when the control is modified.
					if (((Control)sender).Font.FontFamily.IsStyleAvailable(FontStyle.Bold))
						((Control)sender).Font = new Font(((Control)sender).Font, FontStyle.Bold);
				}
				else
				{
					((Control)sender).Font = new Font(((Control)sender).Font, FontStyle.Regular);
				}
			}
		}

		/// <summary>
		/// Defers to ListStaff, which compares the bound staff with its stored state to decide
		/// whether an update is needed.
		/// </summary>
		public bool IsChanged
		{
			get
			{
				return ListStaff.Get().IsNeedUpdate((Staff)cyvadexObject);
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
			get
			{
				// The caption comes from options, not from the bound object.
				return _T_Options.PR_CN_STAFF_CAPTION_LOCKS;
			}
		}

		/// <summary>
		/// When set to false, _Validating skips all recoloring and border marking.
		/// </summary>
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

		#endregion

		/// <summary>
		/// Copies one control's value into the staff object, chosen by the EnumStaffProperties
		/// value in the control's Tag, then revalidates the control and raises OnChanged. It needs
		/// a bound object and a tag, and must not run while bSmartChange is true.
		/// </summary>
		private void _onPropertyChange(object sender, EventArgs e)
		{
			if (bSmartChange)
				return;

			if (cyvadexObject == null)
				return;

			if (((Control)sender).Tag == null)
				return;

			// The Tag must hold a boxed EnumStaffProperties value; any other boxed type throws
			// here.
			EnumStaffProperties etProperty = (EnumStaffProperties)(((Control)sender).Tag);

			switch (etProperty)
			{
				// An empty text box stores null rather than an empty string, so clearing a field
				// clears the property.
				case EnumStaffProperties.common_AddrFact_City:
					((Staff)cyvadexObject).AddrFactCity = ((((TextBoxBase)sender).Text.Length == 0) ? null : ((TextBoxBase)sender).Text);
					break;

				case EnumStaffProperties.common_AddrFact_House:
					((Staff)cyvadexObject).ParseAddrFact_House = ((((EST_TextBox)sender).Text.Length == 0) ? null : ((EST_TextBox)sender).Text);
					break;

				case EnumStaffProperties.common_AddrFact_Flat:
					((Staff)cyvadexObject).AddrFactFlat = ((((EST_TextBox)sender).Text.Length == 0) ? null : ((EST_TextBox)sender).Text);
					break;

				// The new lock state is applied directly from the checkbox.
				case EnumStaffProperties.user_Lock:
					((Staff)cyvadexObject).UserLocked = ((CheckBox)sender).Checked;
					break;

				case EnumStaffProperties.user_PhoneNumber:
					((Staff)cyvadexObject).UserPhoneNumber = ((ComboBox)sender).Text;
					break;

				// Roles are rebuilt from the current list box selection; with nothing selected,
				// the staff ends up with an empty role list.
				case EnumStaffProperties.user_Role:
					((Staff)cyvadexObject).Roles.Clear();

					foreach (object item in ((ListBox)sender).SelectedItems)
						((Staff)cyvadexObject).Roles.Add(((UserRole)item).Id);
					break;

				case EnumStaffProperties.common_BirthPlace:
					((Staff)cyvadexObject).BirthPlace = ((((TextBoxBase)sender).Text.Length == 0) ? null : ((TextBoxBase)sender).Text);
					break;

				case EnumStaffProperties.common_PensionInsurance:
					((Staff)cyvadexObject).PensionInsurance = ((((TextBoxBase)sender).Text.Length == 0) ? null : ((TextBoxBase)sender).Text);
					break;

				case EnumStaffProperties.common_TaxNum:
					((Staff)cyvadexObject).TaxNum = ((((EST_TextBox)sender).Text.Length == 0) ? null : ((EST_TextBox)sender).Text);
					break;

				case EnumStaffProperties.common_PhoneHome:
					{
						string sPhoneHome = null;
						// Whitespace-only input stores null; other input is converted to the
						// stored phone format using the organization's city.
						if (!string.IsNullOrWhiteSpace(((EST_TextBox)sender).Text))
						{
							sPhoneHome = ListPhoneNumberPattern.convert_PatternToDB(((EST_TextBox)sender).Text, ((Staff)cyvadexObject).Organization.CityId, ((Staff)cyvadexObject).Organization);
						}

						((Staff)cyvadexObject).PhoneHome = sPhoneHome;
						break;
					}

				case EnumStaffProperties.common_PhoneMobile:
					{
						string sPhoneMobile = null;
						if (!string.IsNullOrWhiteSpace(((EST_TextBox)sender).Text))
						{
							sPhoneMobile = ListPhoneNumberPattern.convert_PatternToDB(((EST_TextBox)sender).Text, ((Staff)cyvadexObject).Organization.CityId, ((Staff)cyvadexObject).Organization);
						}

						((Staff)cyvadexObject).PhoneMobile = sPhoneMobile;
						break;
					}

				case EnumStaffProperties.common_PhoneMobileAlternative:
					{
						string sPhoneMobileAlternative = null;
						if (!string.IsNullOrWhiteSpace(((EST_TextBox)sender).Text))
						{
							sPhoneMobileAlternative = ListPhoneNumberPattern.convert_PatternToDB(((EST_TextBox)sender).Text, ((Staff)cyvadexObject).Organization.CityId, ((Staff)cyvadexObject).Organization);
						}

						((Staff)cyvadexObject).PhoneMobileAlternative = sPhoneMobileAlternative;
						break;
					}

				case EnumStaffProperties.common_Info:
					((Staff)cyvadexObject).StaffInfo = ((RichTextBox)sender).Text;
					break;

				case EnumStaffProperties.common_AcceptDate:
					// The picker reports DateTime.MinValue when empty, and that is stored as null
					// rather than as a date.
					if (((EST_MaskedDatePicker)sender).Value == DateTime.MinValue)
						((Staff)cyvadexObject).AcceptDate = null;
					else
						((Staff)cyvadexObject).AcceptDate = ((EST_MaskedDatePicker)sender).Value;
					break;

				case EnumStaffProperties.common_DriverLicenseCategory:
					((Staff)cyvadexObject).LicenseCategory = ((((TextBoxBase)sender).Text.Length == 0) ? null : ((TextBoxBase)sender).Text);
					break;

				// The text is uppercased in the box itself before it is stored, so typing "ab"
				// leaves "AB" in both the box and the staff.
				case EnumStaffProperties.common_DriverLicenseSeries:
					((EST_TextBox)sender).Text = ((EST_TextBox)sender).Text.ToUpper();
					((Staff)cyvadexObject).LicenseSer = ((((EST_TextBox)sender).Text.Length == 0) ? null : ((EST_TextBox)sender).Text);
					break;

				case EnumStaffProperties.common_DriverLicenseNumber:
					((Staff)cyvadexObject).LicenseNum = ((((EST_TextBox)sender).Text.Length == 0) ? null : ((EST_TextBox)sender).Text);
					break;

				case EnumStaffProperties.common_DriverLicensePlace:
					((Staff)cyvadexObject).LicensePlace = ((((TextBoxBase)sender).Text.Length == 0) ? null : ((TextBoxBase)sender).Text);
					break;

				case EnumStaffProperties.driver_Callsign:
					((Staff)cyvadexObject).CallsignName = ((((ComboBox)sender).Text.Length == 0) ? null : ((ComboBox)sender).Text);
					break;

				// Unchecked stores null, not false, so only a checked box sets a value.
				case EnumStaffProperties.driver_IsWithoutCar:
					((Staff)cyvadexObject).IsWithoutCar = ((EST_CheckBox)sender).Checked ? true : default(bool?);
					break;

				case EnumStaffProperties.medical_certificate_dt:
					if (((EST_MaskedDatePicker)sender).Value == DateTime.MinValue)
						((Staff)cyvadexObject).MedicalCertificateDate = null;
					else
						((Staff)cyvadexObject).MedicalCertificateDate = ((EST_MaskedDatePicker)sender).Value;
					break;

				case EnumStaffProperties.medical_certificate_ser_num:
					((Staff)cyvadexObject).MedicalCertificateSerNum = ((((TextBoxBase)sender).Text.Length == 0) ? null : ((TextBoxBase)sender).Text);
					break;

				// For example, "2021" stores 2021, while an empty or non-numeric text stores null.
				case EnumStaffProperties.medical_certificate_year:
					{
						Int32 intYear;
						if (Int32.TryParse(((ComboBox)sender).Text, out intYear))
							((Staff)cyvadexObject).MedicalCertificateYear = intYear;
						else
							((Staff)cyvadexObject).MedicalCertificateYear = null;
					}
					break;

				case EnumStaffProperties.common_OGRNDate:
					if (((EST_MaskedDatePicker)sender).Value == DateTime.MinValue)
						((Staff)cyvadexObject).OGRNDate = null;
					else
						((Staff)cyvadexObject).OGRNDate = ((EST_MaskedDatePicker)sender).Value;
					break;

				case EnumStaffProperties.common_OGRN:
					((Staff)cyvadexObject).OGRN = ((((TextBoxBase)sender).Text.Length == 0) ? null : ((TextBoxBase)sender).Text);
					break;

				case EnumStaffProperties.driver_HasRadio:
					((Staff)cyvadexObject).HasRadio = ((EST_CheckBox)sender).Checked;
					break;

				// The selected index is cast straight to the enum, so the list order must match
				// the enum values; no selection gives -1.
				case EnumStaffProperties.gender:
					((Staff)cyvadexObject).Gender = (EnumStaffGender)((ComboBox)sender).SelectedIndex;
					break;

				// The text is trimmed first, so input made only of spaces stores null.
				case EnumStaffProperties.pin:
					((Staff)cyvadexObject).PIN = ((((TextBoxBase)sender).Text.Trim().Length == 0) ? null : ((TextBoxBase)sender).Text.Trim());
					break;

				case EnumStaffProperties.HideYandexOrder:
					((Staff)cyvadexObject).HideYandexOrder = ((EST_CheckBox)sender).Checked;
					break;
			}

			// A lock toggle also runs _onEnter so the border panel and selection follow the
			// checkbox.
			if (etProperty == EnumStaffProperties.user_Lock)
			{
				_onEnter(sender, EventArgs.Empty);
			}

			// Revalidates right away so the control's colors match the value just stored.
			_Validating(sender, new CancelEventArgs());

			// Per-property modification is combined with whole-object modification, so OnChanged
			// reports true if anything on the staff differs.
			bool bModify = ListStaff.Get().IsModifyProperty((Staff)cyvadexObject, etProperty);

			if (OnChanged != null)
				OnChanged(bModify || ListStaff.Get().IsModifyProperty((Staff)cyvadexObject), ListStaff.Get().IsCorrectProperty((Staff)cyvadexObject));
		}

		/// <summary>
		/// Focus handler: records the previous value, moves the border panel to the control and
		/// runs the shared selection helper.
		/// </summary>
		private void _onEnter(object sender, EventArgs e)
		{
			sPrevValue = sender.ToString();

			_T_BorderPanel.setBorderPanel(sender);

			_T_Options.UniversalSelect(this, sender, 0, 0);
		}

		private void SelectNextControl(object sender, KeyEventArgs e)
		{
			Boolean b = e.Control;
		}

		/// <summary>
		/// Letters typed into a name-style box are capitalized at position 0 and lowercased
		/// elsewhere. For example, with "Joh" and the caret at 3, typing 'N' gives "John". The key
		/// is always marked handled, so input that would exceed MaxLength is dropped.
		/// </summary>
		private void _KeyPress(object sender, KeyPressEventArgs e)
		{
			if (sender == null)
			{
				return;
			}

			if (((TextBoxBase)sender).ReadOnly)
			{
				return;
			}

			// The letter test accepts Latin letters and characters in the Cyrillic ranges up to
			// U+044F.
			if (e.KeyChar >= 'a' &&
				e.KeyChar <= 0x44F ||
				e.KeyChar >= 0x410 &&
				e.KeyChar <= 0x42F ||
				e.KeyChar >= 'a' &&
				e.KeyChar <= 'z' ||
				e.KeyChar >= 'A' &&
				e.KeyChar <= 'Z')
			{
				String sText = ((TextBoxBase)sender).Text;
				Int32 iSelectionStart = ((TextBox)sender).SelectionStart;

				// Any selected text is replaced by the typed character, as in normal typing.
				sText = sText.Substring(0, ((TextBox)sender).SelectionStart) + (iSelectionStart == 0 ? e.KeyChar.ToString().ToUpper() : e.KeyChar.ToString().ToLower()) + sText.Substring(((TextBox)sender).SelectionStart + ((TextBox)sender).SelectionLength);

				if (sText.Length <= ((TextBox)sender).MaxLength)
				{
					((TextBoxBase)sender).Text = sText;
					((TextBox)sender).SelectionStart = iSelectionStart + 1;
					((TextBox)sender).SelectionLength = 0;
				}

				e.Handled = true;
			}

			// Enter is swallowed so it inserts nothing; navigation on Enter happens in the key-up
			// handler.
			if (e.KeyChar == '\r')
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Uppercases a letter only when the text before the caret, ignoring trailing spaces, ends
		/// with a dot. For example, "A. " followed by 'b' gives "A. B". Other letters go through
		/// normal handling.
		/// </summary>
		private void _KeyPress_SmartDotCapital(object sender, KeyPressEventArgs e)
		{
			if (sender == null)
			{
				return;
			}

			if (((TextBoxBase)sender).ReadOnly)
			{
				return;
			}

			if (e.KeyChar >= 'a' &&
				e.KeyChar <= 0x44F ||
				e.KeyChar >= 0x410 &&
				e.KeyChar <= 0x42F ||
				e.KeyChar >= 'a' &&
				e.KeyChar <= 'z' ||
				e.KeyChar >= 'A' &&
				e.KeyChar <= 'Z')
			{
				String sText = ((TextBoxBase)sender).Text;
				Int32 iSelectionStart = ((TextBox)sender).SelectionStart;

				String sTmpStr = sText.Substring(0, ((TextBox)sender).SelectionStart).TrimEnd(new Char[] { ' ' });
				if (sTmpStr.Length > 0 &&
					sTmpStr[sTmpStr.Length - 1] == '.')
				{
					sText = sText.Substring(0, ((TextBox)sender).SelectionStart) + e.KeyChar.ToString().ToUpper() + sText.Substring(((TextBox)sender).SelectionStart + ((TextBox)sender).SelectionLength);

					((TextBoxBase)sender).Text = sText;
					((TextBox)sender).SelectionStart = iSelectionStart + 1;
					((TextBox)sender).SelectionLength = 0;

					e.Handled = true;
				}
			}

			if (e.KeyChar == '\r')
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Uppercases every letter typed at the caret, replacing any selection, and moves the caret
		/// one position past it.
		/// </summary>
		private void _KeyPress_ToCapital(object sender, KeyPressEventArgs e)
		{
			if (sender == null)
			{
				return;
			}

			if (((TextBoxBase)sender).ReadOnly)
			{
				return;
			}

			if (e.KeyChar >= 'a' &&
				e.KeyChar <= 0x44F ||
				e.KeyChar >= 0x410 &&
				e.KeyChar <= 0x42F ||
				e.KeyChar >= 'a' &&
				e.KeyChar <= 'z' ||
				e.KeyChar >= 'A' &&
				e.KeyChar <= 'Z')
			{
				String sText = ((TextBoxBase)sender).Text;
				Int32 iSelectionStart = ((TextBoxBase)sender).SelectionStart;

				String sTmpStr = sText.Substring(0, ((TextBoxBase)sender).SelectionStart).TrimEnd(new Char[] { ' ' });
				sText = sText.Substring(0, ((TextBoxBase)sender).SelectionStart) + e.KeyChar.ToString().ToUpper() + sText.Substring(((TextBoxBase)sender).SelectionStart + ((TextBoxBase)sender).SelectionLength);

				((TextBoxBase)sender).Text = sText;
				((TextBoxBase)sender).SelectionStart = iSelectionStart + 1;
				((TextBoxBase)sender).SelectionLength = 0;

				e.Handled = true;
			}

			if (e.KeyChar == '\r')
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Inserts the Latin letter named by the physical key, whatever the keyboard layout, so
		/// pressing the A key always enters "A". SuppressKeyPress stops the layout's own character
		/// from also being typed.
		/// </summary>
		private void _KeyDownEnglish(object sender, KeyEventArgs e)
		{
			if (sender == null)
			{
				return;
			}

			if (((TextBoxBase)sender).ReadOnly)
			{
				return;
			}

			if (e.KeyCode >= Keys.A &&
				e.KeyCode <= Keys.Z)
			{
				String sText = ((TextBoxBase)sender).Text;
				String sTmpStr = "";
				Int32 iSelectionStart = ((TextBoxBase)sender).SelectionStart;

				try
				{
					// If the caret position is outside the text, the prefix is logged to the
					// console and skipped rather than throwing.
					sTmpStr += sText.Substring(0, iSelectionStart);
				}
				catch (Exception exp)
				{
					Console.WriteLine("CYVADEX.UC_StaffProperty::_KeyDownEnglish::1[" + exp.Message + "]");
				}

				sTmpStr += e.KeyCode.ToString();

				try
				{
					sTmpStr += sText.Substring(iSelectionStart + ((TextBoxBase)sender).SelectionLength);
				}
				catch (Exception exp)
				{
					Console.WriteLine("CYVADEX.UC_StaffProperty::_KeyDownEnglish::2[" + exp.Message + "]");
				}

				((TextBoxBase)sender).Text = sTmpStr;
				((TextBoxBase)sender).SelectionStart = iSelectionStart + 1;
				((TextBoxBase)sender).SelectionLength = 0;

				e.SuppressKeyPress = true;
			}
		}

		/// <summary>
		/// On Enter it first opens a dropdown that still needs input. That means an invalid date
		/// picker, or a closed combo or BralaFen with more than one item whose selection is empty
		/// or invalid. Otherwise it moves on.
		/// </summary>
		private void _OnPropertyKeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				if (ActiveControl.GetType() == typeof(EST_MaskedDatePicker) &&
					!ListStaff.Get().IsCorrectProperty((Staff)cyvadexObject, (EnumStaffProperties)(ActiveControl.Tag)))
				{
					_T_Log._MessageDebug(10, "UC_StaffProperty _OnPropertyKeyUp Keys.Return");

					e.Handled = true;
					((EST_MaskedDatePicker)ActiveControl)._DropDown();

					return;
				}

				if (ActiveControl.GetType() == typeof(ComboBox) &&
					!((ComboBox)ActiveControl).DroppedDown &&
					((ComboBox)ActiveControl).Items.Count > 1)
				{
					if (((ComboBox)ActiveControl).SelectedIndex == -1 ||
						ActiveControl.Text.Length == 0 ||
						!ListStaff.Get().IsCorrectProperty((Staff)cyvadexObject, (EnumStaffProperties)(ActiveControl.Tag)))
					{
						((ComboBox)ActiveControl).DroppedDown = true;

						e.Handled = true;

						return;
					}
				}

				if (ActiveControl.GetType() == typeof(BralaFen) &&
					!((BralaFen)ActiveControl).DroppedDown &&
					((BralaFen)ActiveControl).Items.Count > 1)
				{
					if (((BralaFen)ActiveControl).SelectedIndex == -1 ||
						((BralaFen)ActiveControl).Text.Length == 0 ||
						!ListStaff.Get().IsCorrectProperty((Staff)cyvadexObject, (EnumStaffProperties)(ActiveControl.Tag)))
					{
						((BralaFen)ActiveControl).DroppedDown = true;

						e.Handled = true;

						return;
					}
				}

				// Enter is marked handled for all other controls here, while BralaFen and date
				// pickers keep their own Enter handling.
				if (ActiveControl.GetType() != typeof(BralaFen) &&
					ActiveControl.GetType() != typeof(EST_MaskedDatePicker))
				{
					e.Handled = true;
				}

				// An invalid date picker that did not open its dropdown above still blocks moving
				// on.
				if (ActiveControl.GetType() == typeof(EST_MaskedDatePicker) &&
					!ListStaff.Get().IsCorrectProperty((Staff)cyvadexObject, (EnumStaffProperties)(ActiveControl.Tag)))
				{
					e.Handled = true;

					return;
				}

				SelectNextControl(sender, e);
			}
		}

		/// <summary>
		/// Handles arrow navigation, Enter suppression, tab wrap-around and F9 completion, and
		/// forwards any key left unhandled to KeyDownEventHandler.
		/// </summary>
		private void _OnPropertyKeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Up:
					// Up and Down navigate only when no combo or BralaFen dropdown is open, the
					// control is not a list box and Alt is not held, so those controls keep their
					// own arrow behavior.
					if ((ActiveControl.GetType() != typeof(ComboBox) || !((ComboBox)ActiveControl).DroppedDown) &&
						(ActiveControl.GetType() != typeof(BralaFen) || !((BralaFen)ActiveControl).DroppedDown) &&
						ActiveControl.GetType() != typeof(ListBox) &&
						!e.Alt)
					{
						e.Handled = true;
						SelectNextControl(sender, new KeyEventArgs(Keys.LButton | Keys.MButton | Keys.Back | Keys.Shift));
					}

					break;

				case Keys.Down:
					if ((ActiveControl.GetType() != typeof(ComboBox) || !((ComboBox)ActiveControl).DroppedDown) &&
						(ActiveControl.GetType() != typeof(BralaFen) || !((BralaFen)ActiveControl).DroppedDown) &&
						ActiveControl.GetType() != typeof(ListBox) &&
						!e.Alt)
					{
						e.Handled = true;
						SelectNextControl(sender, new KeyEventArgs(Keys.Return));
					}

					break;

				// Enter is suppressed at key-down, so the control gets no KeyPress for it; the
				// key-up handler decides what Enter does.
				case Keys.Return:
					e.Handled = true;
					e.SuppressKeyPress = true;
					break;

				case Keys.Left:
					// For Left on a TabControl, tabs 0 and 1 go to tab 0 when the tab control
					// itself is active and a handler exists. In every other case the method
					// returns early, which also skips the forwarding at the end.
					if (sender.GetType() == typeof(TabControl))
					{
						if (((TabControl)sender).SelectedIndex <= 1 &&
							KeyDownEventHandler != null &&
							ActiveControl == sender)
						{
							((TabControl)sender).SelectedIndex = 0;
						}
						else
						{
							return;
						}
					}
					break;

				case Keys.Right:
					if (sender.GetType() == typeof(TabControl))
					{
						// Right on the last tab wraps to tab 0 and forwards a Left key to the
						// host; e.Handled stops the same event from being forwarded a second time
						// below.
						if (((TabControl)sender).SelectedIndex + 1 == ((TabControl)sender).TabCount &&
							KeyDownEventHandler != null &&
							ActiveControl == sender)
						{
							e.Handled = true;
							((TabControl)sender).SelectedIndex = 0;
							KeyDownEventHandler(sender, new KeyEventArgs(Keys.Left));
						}
						else
						{
							return;
						}
					}
					break;

				default:
					// F9 runs a two-step completion: the first call lets the host validate, and a
					// correct result triggers a save call; otherwise focus goes to the first
					// incorrect staff control.
					if (e.KeyCode == Keys.F9 && OnComplete != null)
					{
						StCompleted stCompleted = new StCompleted();
						OnComplete(stCompleted);
						if (stCompleted.IsCorrect)
						{
							stCompleted.IsSave = true;
							OnComplete(stCompleted);
						}
						else
						{
							_T_Options.SelectIncorrectControl(this, EnumDBObjectType.Staff, cyvadexObject);
						}
					}

					break;
			}

			// Forwarding happens only for unhandled keys, so the host sees arrows and keys this
			// control ignored.
			if (!e.Handled)
				if (KeyDownEventHandler != null)
					KeyDownEventHandler(sender, e);
		}

		/// <summary>
		/// Recolors a tagged control from the staff's per-property correctness and modification
		/// state. The border panel is moved there only when the value is both modified and invalid.
		/// </summary>
		private void _Validating(object sender, CancelEventArgs e)
		{
			if (_isValidate &&
				cyvadexObject != null &&
				((Control)sender).Tag != null)
			{
				EnumStaffProperties etProperty = (EnumStaffProperties)((Control)sender).Tag;

				bool bCorrect = ListStaff.Get().IsCorrectProperty((Staff)cyvadexObject, etProperty);
				bool bModify = ListStaff.Get().IsModifyProperty((Staff)cyvadexObject, etProperty);

				SetControlColors(sender, bCorrect, bModify);

				if (bModify && !bCorrect)
				{
					_T_BorderPanel.setBorderPanel(sender);
				}
			}
		}

		/// <summary>
		/// Clears and rebuilds the five lock columns, with names, widths and tooltips taken from
		/// options. In only-current mode the two unlock columns are hidden, because current locks
		/// have no unlock data to show.
		/// </summary>
		private void InitDriverLockDataGridView(bool _bOnlyCurrent)
		{
			dataGridView_DriverLock.Rows.Clear();

			Int32 iColumnIndex = 0;

			dataGridView_DriverLock.Columns.Clear();

			iColumnIndex = dataGridView_DriverLock.Columns.Add(_T_Options.CN_DRIVER_LOCK_LOCK_DT.Name, _T_Options.CN_DRIVER_LOCK_LOCK_DT.Name);
			dataGridView_DriverLock.Columns[iColumnIndex].Width = _T_Options.CN_DRIVER_LOCK_LOCK_DT.Width;
			dataGridView_DriverLock.Columns[iColumnIndex].ToolTipText = _T_Options.CN_DRIVER_LOCK_LOCK_DT.ToolTipText;

			iColumnIndex = dataGridView_DriverLock.Columns.Add(_T_Options.CN_DRIVER_LOCK_LOCK_USER_NAME.Name, _T_Options.CN_DRIVER_LOCK_LOCK_USER_NAME.Name);
			dataGridView_DriverLock.Columns[iColumnIndex].Width = _T_Options.CN_DRIVER_LOCK_LOCK_USER_NAME.Width;
			dataGridView_DriverLock.Columns[iColumnIndex].ToolTipText = _T_Options.CN_DRIVER_LOCK_LOCK_USER_NAME.ToolTipText;

			iColumnIndex = dataGridView_DriverLock.Columns.Add(_T_Options.CN_DRIVER_LOCK_DRIVER_LOCK_TYPE_NAME.Name, _T_Options.CN_DRIVER_LOCK_DRIVER_LOCK_TYPE_NAME.Name);
			dataGridView_DriverLock.Columns[iColumnIndex].Width = _T_Options.CN_DRIVER_LOCK_DRIVER_LOCK_TYPE_NAME.Width;
			dataGridView_DriverLock.Columns[iColumnIndex].ToolTipText = _T_Options.CN_DRIVER_LOCK_DRIVER_LOCK_TYPE_NAME.ToolTipText;

			iColumnIndex = dataGridView_DriverLock.Columns.Add(_T_Options.CN_DRIVER_LOCK_UNLOCK_DT.Name, _T_Options.CN_DRIVER_LOCK_UNLOCK_DT.Name);
			dataGridView_DriverLock.Columns[iColumnIndex].Width = _T_Options.CN_DRIVER_LOCK_UNLOCK_DT.Width;
			dataGridView_DriverLock.Columns[iColumnIndex].ToolTipText = _T_Options.CN_DRIVER_LOCK_UNLOCK_DT.ToolTipText;
			dataGridView_DriverLock.Columns[iColumnIndex].Visible = !_bOnlyCurrent;

			iColumnIndex = dataGridView_DriverLock.Columns.Add(_T_Options.CN_DRIVER_LOCK_UNLOCK_USER_NAME.Name, _T_Options.CN_DRIVER_LOCK_UNLOCK_USER_NAME.Name);
			dataGridView_DriverLock.Columns[iColumnIndex].Width = _T_Options.CN_DRIVER_LOCK_UNLOCK_USER_NAME.Width;
			dataGridView_DriverLock.Columns[iColumnIndex].ToolTipText = _T_Options.CN_DRIVER_LOCK_UNLOCK_USER_NAME.ToolTipText;
			dataGridView_DriverLock.Columns[iColumnIndex].Visible = !_bOnlyCurrent;

			// The selection handler is attached each time the columns are rebuilt.
			dataGridView_DriverLock.SelectionChanged += new EventHandler(dataGridView_DriverLock_SelectionChanged);

			// Sorts by lock date, newest first; RefreshDriverLock sorts again after adding rows.
			dataGridView_DriverLock.Sort(dataGridView_DriverLock.Columns[_T_Options.CN_DRIVER_LOCK_LOCK_DT.Name], ListSortDirection.Descending);
		}

		public bool ThumbnailCallback()
		{
			return false;
		}

		void dataGridView_DriverLock_SelectionChanged(object sender, EventArgs e)
		{
			// Locking needs write access and a saved staff, which means a non-empty Id.
			toolStripButton_LockDriver.Enabled = (!_isReadOnly &&
												  cyvadexObject != null &&
												  cyvadexObject.Id.Length != 0);

			// Unlocking also needs a selected row whose Tag is a DriverLock still in effect,
			// meaning it has no unlock date or one later than the database clock. A lock whose
			// unlock date has already passed leaves the button disabled.
			toolStripButton_UnlockDriver.Enabled = (!_isReadOnly &&
													cyvadexObject != null &&
													cyvadexObject.Id.Length != 0 &&
													dataGridView_DriverLock.SelectedRows != null &&
													dataGridView_DriverLock.SelectedRows.Count > 0 &&
													dataGridView_DriverLock.SelectedRows[0].Tag != null &&
													dataGridView_DriverLock.SelectedRows[0].Tag.GetType() == typeof(DriverLock) &&
													(!((DriverLock)dataGridView_DriverLock.SelectedRows[0].Tag).UnlockDate.HasValue || ((DriverLock)dataGridView_DriverLock.SelectedRows[0].Tag).UnlockDate.Value > Clock.DBDateTime));
		}

		/// <summary>
		/// Reloads the grid for the bound staff. Rows are cleared first and the method returns
		/// early for an unsaved staff. Each row keeps its DriverLock in Tag, and the row whose
		/// DriverLockId matches the given lock is selected again. Any exception is logged, which
		/// may leave the grid partly filled.
		/// </summary>
		private void RefreshDriverLock(DriverLock _stDriverLock, bool _bOnlyCurrent)
		{
			Staff stStaff = (Staff)cyvadexObject;

			dataGridView_DriverLock.Rows.Clear();

			if (stStaff == null ||
				stStaff.Id.Length == 0)
				return;

			Int32 iRowIndex = 0;
			Int32 iCurrentRowIndex = -1;

			try
			{
				// The refresh replaces the cached lock list for this staff id, so the object is
				// looked up again; the instance held in cyvadexObject may not carry the new list.
				ListStaff.Get().RefreshStaffDriverLock(stStaff.Id, _bOnlyCurrent);
				// The staff is looked up again after the refresh and its listDriverLock is used
				// for the rows.
				stStaff = ListStaff.Get().Find(stStaff.Id);

				foreach (DriverLock o in stStaff.listDriverLock)
				{
					iRowIndex = dataGridView_DriverLock.Rows.Add();
					dataGridView_DriverLock[_T_Options.CN_DRIVER_LOCK_LOCK_DT.Name, iRowIndex].Value = o.LockDate;
					dataGridView_DriverLock[_T_Options.CN_DRIVER_LOCK_LOCK_USER_NAME.Name, iRowIndex].Value = o.LockUserName;
					dataGridView_DriverLock[_T_Options.CN_DRIVER_LOCK_DRIVER_LOCK_TYPE_NAME.Name, iRowIndex].Value = o.prpLockDescription;
					dataGridView_DriverLock[_T_Options.CN_DRIVER_LOCK_UNLOCK_DT.Name, iRowIndex].Value = o.UnlockDate;
					dataGridView_DriverLock[_T_Options.CN_DRIVER_LOCK_UNLOCK_USER_NAME.Name, iRowIndex].Value = o.UnlockUserName;

					dataGridView_DriverLock.Rows[iRowIndex].Tag = o;

					// Rows are matched by DriverLockId, not by reference, because the refresh
					// produces new lock objects.
					if (_stDriverLock != null &&
						o.DriverLockId == _stDriverLock.DriverLockId)
						iCurrentRowIndex = iRowIndex;
				}

				if (dataGridView_DriverLock.RowCount > 0 &&
					iCurrentRowIndex >= 0 &&
					dataGridView_DriverLock.RowCount >= iCurrentRowIndex)
					dataGridView_DriverLock.Rows[iCurrentRowIndex].Selected = true;

				// Button states are recomputed for the new rows and selection.
				dataGridView_DriverLock_SelectionChanged(dataGridView_DriverLock, EventArgs.Empty);

				// Rows are added in list order, so the grid is sorted again to keep the newest
				// lock on top.
				dataGridView_DriverLock.Sort(dataGridView_DriverLock.Columns[_T_Options.CN_DRIVER_LOCK_LOCK_DT.Name], ListSortDirection.Descending);
			}
			catch (Exception exp)
			{
				_T_Log._SetLastAction(EnumLogType.Error, "UC_StaffProperty::RefreshRent[" + exp.Message + "]");
			}
		}

		/// <summary>
		/// With CheckOnClick set, the button has already toggled when Click runs, so the columns
		/// and rows are rebuilt for the new mode.
		/// </summary>
		private void toolStripButton_DriverLock_OnlyCurrent_Click(object sender, EventArgs e)
		{
			InitDriverLockDataGridView(toolStripButton_DriverLock_OnlyCurrent.Checked);
			RefreshDriverLock(null, toolStripButton_DriverLock_OnlyCurrent.Checked);
		}

		/// <summary>
		/// Besides the designer components, this also closes the wait handle and sets it to null so
		/// a later dispose does not close it again.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			if (disposing &&
				jsonAutoResetEvent != null)
			{
				jsonAutoResetEvent.Close();
				jsonAutoResetEvent = null;
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Created unsignaled; its only shown use is being closed in Dispose.
		/// </summary>
		private System.Threading.AutoResetEvent jsonAutoResetEvent = new System.Threading.AutoResetEvent(false);

		/// <summary>
		/// Command callback: it resets bExistOrder, then takes the first Boolean found in a
		/// List&lt;Object&gt; result. A null or differently typed result leaves the flag false.
		/// </summary>
		private void _json_PCLockDriver_CallBack(Object _obj)
		{
			bExistOrder = false;

			if (_obj == null)
			{
				return;
			}

			if (_obj.GetType() != typeof(List<Object>))
			{
				return;
			}

			foreach (var obj in (List<Object>)_obj)
			{
				if (obj == null)
				{
					continue;
				}

				if (obj.GetType() == typeof(Boolean))
				{
					bExistOrder = (Boolean)obj;
					break;
				}
			}
		}

		/// <summary>
		/// Shows the lock dialog, sends the PCLockDriver command built from it, logs the result and
		/// reloads the grid. Permission is checked again at click time instead of relying on
		/// _isReadOnly, which was captured at construction.
		/// </summary>
		private void toolStripButton_LockDriver_Click(object sender, EventArgs e)
		{
			if (!Access.CheckAction(EnumDBAction.STAFF_UPDATE) ||
				cyvadexObject == null ||
				cyvadexObject.Id.Length == 0)
				return;

			Staff stStaff = (Staff)cyvadexObject;

			using (FLockDriver frmLockDriver = new FLockDriver(stStaff.Id))
			{
				if (frmLockDriver.ShowDialog(this) == DialogResult.OK)
				{
					try
					{
						bExistOrder = false;

						PCLockDriver cmLockDriver = new PCLockDriver
						{
							DriverId = frmLockDriver.DriverId,
							DriverLockTypeId = frmLockDriver.DriverLockType,
							LockDescription = frmLockDriver.DriverLockDescription,
							LockDate = frmLockDriver.LockDate,
							UnlockDate = frmLockDriver.UnlockDate,
							CancelOrder = frmLockDriver.CancelOrder
						};

						JsonCommandResult jsonCRes;
						// A nonzero return means failure; its sign is flipped for the exception
						// code, so -5 becomes 5.
						Int32 iRes = Commander.Instance.action(cmLockDriver, true, _json_PCLockDriver_CallBack, out jsonCRes);
						if (iRes != 0)
						{
							throw new InternalException(-iRes, jsonCRes);
						}

						_T_Log._SetLastAction(EnumLogType.Info, CommonStrings.DRIVER_CALLSIGN + " - " + stStaff.prpCallsignName + ": " + CommonStrings.DRIVER_LOCKED + " (" + frmLockDriver.DriverLock.prpLockDescription + ")");

						// The notice is shown only when the callback reported an existing order
						// and the driver currently has a shift id.
						if (bExistOrder)
						{
							var sDriverShiftId = ListDriverShift.get_DriverShiftIdByDriverId(frmLockDriver.DriverId);

							if (sDriverShiftId.Length > 0)
							{
								MessageBox.Show(this, CommonStrings.DRIVER_LOCK_MESSAGE_1 + " " + ListStaff.Get().Find(frmLockDriver.DriverId).prpCallsignNameFull + " " + CommonStrings.DRIVER_LOCK_MESSAGE_2, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
							}
						}

						// Reloads with no lock preselected.
						RefreshDriverLock(null, toolStripButton_DriverLock_OnlyCurrent.Checked);
					}
					catch (InternalException exp)
					{
						// Command failures show the database error text; other exceptions show
						// their own message.
						MessageBox.Show(CommonStrings.DRIVER_CALLSIGN + " - " + stStaff.prpCallsignNameFull + ": " + CommonStrings.DRIVER_NOT_LOCKED + "\r\n" + Global.get_OracleErrorText(exp), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					catch (Exception exp)
					{
						MessageBox.Show(CommonStrings.DRIVER_CALLSIGN + " - " + stStaff.prpCallsignNameFull + ": " + CommonStrings.DRIVER_NOT_LOCKED + "\r\n" + exp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
		}

		/// <summary>
		/// Applies the same checks that enable the unlock button, so a row changed since the last
		/// selection event cannot be unlocked. It then asks for confirmation, with No as the
		/// default button.
		/// </summary>
		private void toolStripButton_UnlockDriver_Click(object sender, EventArgs e)
		{
			if (_isReadOnly
				|| cyvadexObject == null
				|| cyvadexObject.Id.Length == 0
				|| dataGridView_DriverLock.SelectedRows == null
				|| dataGridView_DriverLock.SelectedRows.Count == 0
				|| dataGridView_DriverLock.SelectedRows[0].Tag == null
				|| dataGridView_DriverLock.SelectedRows[0].Tag.GetType() != typeof(DriverLock)
				|| ((DriverLock)dataGridView_DriverLock.SelectedRows[0].Tag).UnlockDate.HasValue && ((DriverLock)dataGridView_DriverLock.SelectedRows[0].Tag).UnlockDate.Value <= Clock.DBDateTime)
				return;

			if (DialogResult.Yes == MessageBox.Show(this, CommonStrings.DRIVER_UNLOCK_CONFIRMATION, CommonStrings.DRIVER_UNLOCK, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
			{
				try
				{
					// The arguments are read from the selected row before RefreshDriverLock clears
					// the rows. Passing that lock lets the refresh select the same lock again.
					ListStaff.Get().UnlockDriver(cyvadexObject.Id, ((DriverLock)dataGridView_DriverLock.SelectedRows[0].Tag).DriverLockId);

					RefreshDriverLock((DriverLock)dataGridView_DriverLock.SelectedRows[0].Tag, toolStripButton_DriverLock_OnlyCurrent.Checked);
				}
				catch (InternalException exp)
				{
					// Database-level refusals are shown as information rather than as errors.
					MessageBox.Show(Global.get_OracleErrorText(exp), CommonStrings.DRIVER_UNLOCK, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				catch (Exception exp)
				{
					MessageBox.Show(exp.Message, CommonStrings.DRIVER_UNLOCK, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		#region Windows Form Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCStaffPropertyBlocks));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			this.gB_DriverLock = new System.Windows.Forms.GroupBox();
			this.dataGridView_DriverLock = new System.Windows.Forms.DataGridView();
			this.toolStrip_DriverLock = new System.Windows.Forms.ToolStrip();
			this.toolStripButton_LockDriver = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton_UnlockDriver = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButton_DriverLock_OnlyCurrent = new System.Windows.Forms.ToolStripButton();
			this.gB_DriverLock.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_DriverLock)).BeginInit();
			this.toolStrip_DriverLock.SuspendLayout();
			this.SuspendLayout();
			// 
			// gB_DriverLock
			// 
			resources.ApplyResources(this.gB_DriverLock, "gB_DriverLock");
			this.gB_DriverLock.Controls.Add(this.dataGridView_DriverLock);
			this.gB_DriverLock.Controls.Add(this.toolStrip_DriverLock);
			this.gB_DriverLock.Name = "gB_DriverLock";
			this.gB_DriverLock.TabStop = false;
			// 
			// dataGridView_DriverLock
			// 
			this.dataGridView_DriverLock.AllowUserToAddRows = false;
			this.dataGridView_DriverLock.AllowUserToDeleteRows = false;
			resources.ApplyResources(this.dataGridView_DriverLock, "dataGridView_DriverLock");
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridView_DriverLock.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dataGridView_DriverLock.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridView_DriverLock.DefaultCellStyle = dataGridViewCellStyle2;
			this.dataGridView_DriverLock.MultiSelect = false;
			this.dataGridView_DriverLock.Name = "dataGridView_DriverLock";
			this.dataGridView_DriverLock.ReadOnly = true;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridView_DriverLock.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.dataGridView_DriverLock.RowHeadersVisible = false;
			this.dataGridView_DriverLock.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridView_DriverLock.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			// 
			// toolStrip_DriverLock
			// 
			this.toolStrip_DriverLock.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton_LockDriver,
            this.toolStripButton_UnlockDriver,
            this.toolStripSeparator1,
            this.toolStripButton_DriverLock_OnlyCurrent});
			resources.ApplyResources(this.toolStrip_DriverLock, "toolStrip_DriverLock");
			this.toolStrip_DriverLock.Name = "toolStrip_DriverLock";
			this.toolStrip_DriverLock.TabStop = true;
			// 
			// toolStripButton_LockDriver
			// 
			this.toolStripButton_LockDriver.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			resources.ApplyResources(this.toolStripButton_LockDriver, "toolStripButton_LockDriver");
			this.toolStripButton_LockDriver.Name = "toolStripButton_LockDriver";
			this.toolStripButton_LockDriver.Click += new System.EventHandler(this.toolStripButton_LockDriver_Click);
			// 
			// toolStripButton_UnlockDriver
			// 
			this.toolStripButton_UnlockDriver.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			resources.ApplyResources(this.toolStripButton_UnlockDriver, "toolStripButton_UnlockDriver");
			this.toolStripButton_UnlockDriver.Name = "toolStripButton_UnlockDriver";
			this.toolStripButton_UnlockDriver.Click += new System.EventHandler(this.toolStripButton_UnlockDriver_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// toolStripButton_DriverLock_OnlyCurrent
			// 
			this.toolStripButton_DriverLock_OnlyCurrent.Checked = true;
			this.toolStripButton_DriverLock_OnlyCurrent.CheckOnClick = true;
			this.toolStripButton_DriverLock_OnlyCurrent.CheckState = System.Windows.Forms.CheckState.Checked;
			this.toolStripButton_DriverLock_OnlyCurrent.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			resources.ApplyResources(this.toolStripButton_DriverLock_OnlyCurrent, "toolStripButton_DriverLock_OnlyCurrent");
			this.toolStripButton_DriverLock_OnlyCurrent.Name = "toolStripButton_DriverLock_OnlyCurrent";
			this.toolStripButton_DriverLock_OnlyCurrent.Click += new System.EventHandler(this.toolStripButton_DriverLock_OnlyCurrent_Click);
			// 
			// UCStaffPropertyBlocks
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gB_DriverLock);
			this.Name = "UCStaffPropertyBlocks";
			this.gB_DriverLock.ResumeLayout(false);
			this.gB_DriverLock.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_DriverLock)).EndInit();
			this.toolStrip_DriverLock.ResumeLayout(false);
			this.toolStrip_DriverLock.PerformLayout();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Disposed in Dispose when it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox gB_DriverLock;
		/// <summary>
		/// Read-only and single-select with full-row selection, so SelectedRows[0] is the one lock
		/// the buttons act on.
		/// </summary>
		private System.Windows.Forms.DataGridView dataGridView_DriverLock;
		private System.Windows.Forms.ToolStrip toolStrip_DriverLock;
		private System.Windows.Forms.ToolStripButton toolStripButton_LockDriver;
		private System.Windows.Forms.ToolStripButton toolStripButton_UnlockDriver;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		/// <summary>
		/// Checked by default in the designer, so a newly bound staff first shows only current
		/// locks.
		/// </summary>
		private System.Windows.Forms.ToolStripButton toolStripButton_DriverLock_OnlyCurrent;

		#endregion
	}
}
