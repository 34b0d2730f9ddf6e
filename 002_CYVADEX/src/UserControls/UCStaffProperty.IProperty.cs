/*
 * Highlights the staff record's unconfirmed changes and loads each tab's content when that tab is
 * selected: the accounts combo and photo on the general tab, the rent and period-payment lists on
 * the payment tab, and the history grid. It also implements the IProperty members for focus,
 * caption, change and validation state, and input colouring. Every method works on the shared
 * estObject, cast to Staff, and on the tabC tab control. CheckUnconfirmChanges maps changed-column
 * keys to input controls or history grid columns, tints them, and walks up the parent chain to
 * tint the enclosing tab header too.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using CYVADEX.App;
using CYVADEX.ESTControls;
using cyvadex.core.Data;
using cyvadex.core.Storages;
using CYVADEX.Core.Interfaces;
using cyvadex.core.Enums;
using cyvadex.core.Utils;

namespace CYVADEX.UserControls
{
	public partial class UCStaffProperty : UserControl, IProperty
	{
		public event EH_ObjectProperty_OnChange OnChanged;
		public event EH_Complete OnComplete;
		public event KeyEventHandler KeyUpEventHandler;
		public event KeyEventHandler KeyDownEventHandler;
	
		/// <summary>
		/// Проверяет наличие несогласованных изменений и подсвечивает контрол
		/// </summary>
		private void CheckUnconfirmChanges(EST_BASE _stBase)
		{
			try
			{
				// Returns without highlighting anything when this version check reports itself not
				// valid.
				if (VersionControl.CYVADEX_3870.IsNotValid(null))
					return;

				// Despite its name, _city holds the Staff. Any other EST_BASE type casts to null,
				// so nothing is highlighted.
				var _city = _stBase as Staff;
				if (_city == null) return;
				// Cars are checked before the staff's own flag, so the driver tab can be tinted
				// even when the staff record has no unconfirmed changes. The loop breaks at the
				// first such car because one tint is enough.
				foreach (var carId in _city.listCar)
				{
					var _car = ListCar.Get().Find(carId);
					if (_car != null && _car.IsHasUnconfirmedChanges)
					{
						SetTabHeader(tP_Driver, Color.LightSalmon);
						break;
					}
				}
				if (!_city.IsHasUnconfirmedChanges) return;

				// Each changed-column key either picks an input control to tint or tints a history
				// grid column directly.
				foreach (var sChCol in _city.ChangedColumns)
				{
					Control _control = null;
					TabPage _tabPage = null;
					switch (sChCol)
					{
						// Empty keys are skipped with continue, so they never reach the tint step
						// below.
						case "":
							continue;
						case "accept-dt":
							_control = EST_MDP_2_AcceptDate;
							break;
						case "addrfact-city":
							_control = est_cbPlaceFactCity;
							break;
						case "addrfact-flat":
							_control = tB_PlaceFact_Apart;
							break;
						case "addrfact-house":
							_control = EST_TB_PlaceFact_House;
							break;
						case "addrfact-street":
							_control = EST_CB_PlaceFact_Street;
							break;
						case "addrreg-city":
							_control = est_cbPlaceResCity;
							break;
						case "addrreg-flat":
							_control = tB_PlaceRes_Apart;
							break;
						// All three building and house keys map to the same house text box.
						case "addrreg-building":
						case "addrreg-building-title-type":
						case "addrreg-house":
							_control = EST_TB_PlaceRes_House;
							break;
						case "addrreg-street":
							_control = EST_CB_PlaceRes_Street;
							break;
						case "birth-date":
							_control = EST_MDP_1_BirthDate;
							break;
						case "birth-place":
							_control = tB_BirthPlace;
							break;
						case "callsign-name":
							_control = cB_2Callsign;
							break;
						case "dismiss-dt":
							// History columns are tinted through their grid style and leave
							// _control null, so no tab header is tinted for them.
							var column7 = dGV_History.Columns[_T_Options.CN_STAFF_HISTORY_DISMISS_DT.Name];
							if (column7 != null && column7.InheritedStyle != null)
								column7.InheritedStyle.BackColor = Color.LightSalmon;
							break;
						case "dismiss-info":
							var column8 = dGV_History.Columns[_T_Options.CN_STAFF_HISTORY_DISMISS_INFO.Name];
							if (column8 != null && column8.InheritedStyle != null)
								column8.InheritedStyle.BackColor = Color.LightSalmon;
							break;
						case "doc-date":
							var column1 = dGV_History.Columns[_T_Options.CN_STAFF_HISTORY_DOC_DATE_EQUAL.Name];
							if (column1 != null && column1.InheritedStyle != null)
								column1.InheritedStyle.BackColor = Color.LightSalmon;
							break;
						case "doc-num":
							var column2 = dGV_History.Columns[_T_Options.CN_STAFF_HISTORY_DOC_NUM_EQUAL.Name];
							if (column2 != null && column2.InheritedStyle != null)
								column2.InheritedStyle.BackColor = Color.LightSalmon;
							break;
						case "doc-place":
							_control = tB_Passport_Issued;
							break;
						case "doc-place-code":
							_control = mTB_Passport_DivCode;
							break;
						case "doc-ser":
							var column4 = dGV_History.Columns[_T_Options.CN_STAFF_HISTORY_DOC_SER_EQUAL.Name];
							if (column4 != null && column4.InheritedStyle != null)
								column4.InheritedStyle.BackColor = Color.LightSalmon;
							break;
						case "email":
							_control = tb_Email;
							break;
						case "first-name":
							_control = tB_FirstName;
							break;
						case "gender":
							_control = comboBox_Gender;
							break;
						case "has-radio":
							_control = esT_CheckBox_HasRadio;
							break;
						case "id-city":
							_control = cB_City;
							break;
						case "is-without-car":
							_control = EST_cB_IsWithoutCar;
							break;
						case "last-name":
							_control = tB_LastName;
							break;
						case "license-begin":
							_control = EST_MDP_DriverLic_DateIssued;
							break;
						case "license-category":
							_control = mTB_DriverLic_Category;
							break;
						case "license-end":
							_control = EST_MDP_DriverLic_ReallyBefore;
							break;
						case "license-num":
							_control = EST_TB_DriverLic_Number;
							break;
						case "license-place":
							_control = tB_DriverLic_Issued;
							break;
						case "license-ser":
							_control = EST_TB_DriverLic_Series;
							break;
						case "medical-certificate-dt":
							_control = estMDP_MedicalCertificateDate;
							break;
						case "medical-certificate-ser-num":
							_control = tB_MedicalCertificateSerNum;
							break;
						case "medical-certificate-year":
							_control = cB_MedicalCertificateYear;
							break;
						case "middle-name":
							_control = tB_MiddleName;
							break;
						case "office-id":
							_control = cB_1Office;
							break;
						case "ogrn":
							_control = mTB_OGRN;
							break;
						case "ogrn-dt":
							_control = estMDP_OGRNDate;
							break;
						case "pension-insurance":
							_control = mTB_PensionInsurance;
							break;
						case "phone-home":
							_control = EST_TB_PhoneHome;
							break;
						case "phone-mobile":
							_control = EST_TB_PhoneMobile;
							break;
						case "phone-mobile-alternative":
							_control = EST_TB_PhoneMobileAlternative;
							break;
						case "phone-number":
							_control = cB_UserPhoneNumber;
							break;
						case "pin":
							_control = textBoxPIN;
							break;
						case "staff-info":
							_control = rTB_StaffInfo;
							break;
						case "tax-num":
							_control = EST_TB_TaxNum;
							break;
                        // The car list marks both its group box and its tool strip; only the tool
                        // strip goes through the tab lookup below.
                        case "car_list":
                        gB_CarList.BackColor = Color.LightSalmon;
                        _control = toolStrip1;
                        break;
                        case "yandex-disabled":
                            _control = esT_CheckBox_HideYandexOrder;
                        break;
						// Unknown keys are logged and nothing is highlighted for them.
						default:
						Global.Logger.MessageError("<ucStaffProperty::CheckUnconfirmChanges> Неизвестное поле " + sChCol);
						break;
					}

					if (_control != null)
					{
						_control.BackColor = Color.LightSalmon;
						var parent = _control.Parent;
						// Climbs the parent chain to the nearest TabPage. If a control sits under
						// no TabPage, _tabPage stays null and only the control itself is tinted.
						while (_tabPage == null)
						{
							if (parent == null) break;
							if (parent is TabPage)
								_tabPage = (TabPage)parent;
							else
								parent = parent.Parent;
						}
						if (_tabPage != null)
						{
							SetTabHeader(_tabPage, Color.LightSalmon);

							_tabPage.ImageIndex = 0;

							// Owner drawing is switched on so that tabControl1_DrawItem paints the
							// tab headers.
							tabC.DrawMode = TabDrawMode.OwnerDrawFixed;
							tabC.DrawItem+=new DrawItemEventHandler (tabControl1_DrawItem);
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Errors are written to the console and the logger and are not rethrown, so a
				// failure leaves the highlighting partly done.
				Console.WriteLine(ex.Message + "\r\n" + ex.StackTrace);
				Global.Logger.MessageError("<ucStaffProperty::CheckUnconfirmChanges> " + ex.Message + "\n" + ex.StackTrace);
			}
		}

		void _json_PCGetStaffAccount_CallBack(object _obj)
		{
			// The id is cleared first, so any result that is not a List<object> leaves it null.
			lStaffAccountId = null;
			if (_obj == null || _obj.GetType() != typeof(List<object>))
				return;
			 foreach (var obj in ((List<object>)_obj))
			 {
				 // Takes the first element whose exact type is long. For example, [null, "x", 42L,
				 // 7L] gives 42. A boxed int would not match.
				 if(obj != null && obj.GetType() == typeof(long))
				 {
					 lStaffAccountId = (long)obj;
					 return;
				 }
			 }
		}

		private void InitByTabPage()
		{
			try { 
			if (estObject == null) return;
			
			// A new staff record (empty Id) has its period-payment tab removed. A saved one gets
			// the tab reinserted just before the info tab if it was removed earlier.
			if ( ((Staff)estObject).Id.Length == 0) 	tP_PeriodPayment.Parent = null;
			else if (tP_PeriodPayment.Parent == null) tabC.TabPages.Insert(tabC.TabPages.IndexOf(tP_Info), tP_PeriodPayment);

			var staff = (Staff)estObject;

			if (tabC.SelectedTab == tP_General)
			{
				cbAccount.Items.Clear();

				// Account controls are hidden when the user lacks read rights for the matching
				// account kind, driver or staff.
				if ((staff.IsDriver && !Access.CheckAction(EnumDBAction.ACCOUNT_DRIVER_READ))    
					|| (!staff.IsDriver && !Access.CheckAction(EnumDBAction.ACCOUNT_STAFF_READ)))
				{
					cbAccount.Visible = false;
					label_Balance.Visible = false;
					label_Account.Visible = false;
				}
				else
				{
					var city = ListAllowableCity.Get().Find(staff.CityId);

					if (staff.IsDriver)
					{
						var lst = ListDriverAccount.Get().FindAllAccountsById(staff.Id);
						DriverAccount selitem = null;
						// selitem ends as the last account whose currency equals the currency of
						// the city's country. Without a match the first account is selected, or -1
						// when the list is empty.
						foreach (var item in lst)
						{
							cbAccount.Items.Add(item);
							if (city != null && item.AccountCurrency == city.Country.Currency.CurrencyCode)
								selitem = item;
						}
						if (selitem == null)
							cbAccount.SelectedIndex = cbAccount.Items.Count > 0 ? 0 : -1;
						else
							cbAccount.SelectedItem = selitem;
					}
					else
					{
						var lst = ListStaffAccount.Get().FindAllAccountsById(staff.Id);
						StaffAccount selitem = null;
						foreach (var item in lst)
						{
							cbAccount.Items.Add(item);
							if (city != null && item.AccountCurrency == city.Country.Currency.CurrencyCode)
								selitem = item;
						}
						if (selitem == null)
							cbAccount.SelectedIndex = cbAccount.Items.Count > 0 ? 0 : -1;
						else
							cbAccount.SelectedItem = selitem;
					}
					// The combo is only enabled when there is a choice, that is, more than one
					// account.
					cbAccount.Enabled = cbAccount.Items.Count > 1;
					// Calls the selection handler with null arguments so the dependent display
					// updates for the account chosen above.
					cbAccount_SelectionChangeCommitted(null, null);
				}

				// The photo is loaded by simulating a click on the second item of the photo menu.
				// A failure is only logged and does not stop initialisation.
				try
				{
					//Считаем фотографию
					cMS_Photo_ItemClicked(null, new ToolStripItemClickedEventArgs(cMS_Photo.Items[1]));
				}
				catch (Exception PhotoLoadFailed)
				{
					string ErorrMessage =
						"<StaffProperty::InitByTabPage> Error: Could not read file from blob. Original error:" +
						PhotoLoadFailed.Message;
					Global.Logger.MessageError((ErorrMessage));
				}
			}
			else if (tabC.SelectedTab == tP_PeriodPayment)
			{
				// Passes the selected rent row's tag only when it is exactly a _ST_StaffRent;
				// otherwise null.
				RefreshRent(dGV_Rent.SelectedRows != null && dGV_Rent.SelectedRows.Count > 0 &&
								  dGV_Rent.SelectedRows[0].Tag != null &&
								  dGV_Rent.SelectedRows[0].Tag.GetType() == typeof(_ST_StaffRent)
					? (_ST_StaffRent)dGV_Rent.SelectedRows[0].Tag : null);

				// The period-payment list is built once and reused on later visits to this tab.
				if (ucPeriodPaymentInstanceList == null)
				{
					ListPeriodPaymentInstance.Get().Refresh(null, estObject.Id, 
							null, null, dateTimePicker.Value.Date, 1L);
				    ucPeriodPaymentInstanceList = new UC_ObjectList(EnumDBObjectType.PeriodPaymentInstance,
						  ListPeriodPaymentInstance.Get(), estObject);
				    ucPeriodPaymentInstanceList._SelectionChanged +=new ST_ObjectEventHandler(ucPeriodPaymentInstanceList_SelectionChanged);
				    ucPeriodPaymentInstanceList.Parent = splitContainer_PeriodPayment.Panel2;
				    ucPeriodPaymentInstanceList.Dock = DockStyle.Fill;
				    ucPeriodPaymentInstanceList.BringToFront();
				    ucPeriodPaymentInstanceList.TabStop = true;
				    ucPeriodPaymentInstanceList._Init();
				}
			}
			else if (tabC.SelectedTab == tP_History)
			{
				// Clears the previous photo before the history is checked and reloaded.
				pB_HistoryStaffPhoto.Image = null;

				CheckHistory();
				LoadStaffHistory();
			}
			}
			catch (InternalException)
			{}
			catch (Exception ex)
			{
				// Errors other than InternalException are recorded as the last action, sent to the
				// remote server and logged locally.
				var crErrMsg = $"<StaffProperty::InitByTabPage> {ex.Message}";
				_T_Log._SetLastAction(EnumLogType.Error, ex.Message);

				Global.Logger.MessageExceptionToRemoteServer(ex, $"<StaffProperty::InitByTabPage> ");
				
				Global.Logger.MessageError(crErrMsg);
			}
		}

		public bool IsChanged
		{
			// Asks the staff list whether the current object differs from its stored state. The
			// cast throws if estObject is not a Staff.
			get { return ListStaff.Get().IsNeedUpdate((Staff)estObject); }
		}
		public bool IsReadOnly
		{
			get { return _isReadOnly; }
		}
		/// <summary>
		/// Происходит установка фокуса
		/// </summary>
		public void SetFocus(bool firstTab, bool isSecondTab, bool isSelectFirstControl)
		{
			// firstTab takes priority, so isSecondTab is ignored whenever firstTab is true.
			if (firstTab)
			{
				tabC.SelectedIndex = 0;
				if (isSelectFirstControl)
					tB_LastName.Focus();
			}
			else if (isSecondTab)
			{
				// Moves to the next tab and wraps around. With 3 tabs and index 2 selected, index
				// 0 becomes selected.
				if (tabC.TabCount > 1)
					tabC.SelectedIndex = (tabC.SelectedIndex + 1) == tabC.TabCount ? 0 : tabC.SelectedIndex + 1;
			}
			// Without first-control selection, focus goes to the tab control itself, including in
			// the firstTab case.
			if (!isSelectFirstControl)
				tabC.Focus();
		}

		/// <summary>
		/// Инициализирует контрол StaffProperty отображаемыми данными о сотруднике
		/// </summary>
		public void InitProperties(EST_BASE estObject)
		{
			// Passes false as the second argument of the two-argument overload.
			InitProperties(estObject, false);
		}
		public string Caption
		{
			get
			{
				return _T_Options.PR_CN_STAFF_CAPTION;
			}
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
		public void SetControlColors(object sender, bool isCorrect, bool isModify)
		{
			// Check boxes get a transparent background when correct instead of the correct-input
			// colour. The incorrect colour applies to every control type.
			if (isCorrect)
			{
				if ((sender.GetType() != typeof(CheckBox)) && (sender.GetType() != typeof(EST_CheckBox)) && (sender.GetType() != typeof(CheckBoxX)))
					((Control)sender).BackColor = _T_Options.FORM_CONTROL_BACKCOLOR_CORRECT;
				else
					((Control)sender).BackColor = Color.Transparent;
			}
			else
				((Control)sender).BackColor = _T_Options.FORM_CONTROL_BACKCOLOR_INCORRECT;

			// Type checks are exact, so subclasses of the listed types still get font changes. The
			// two address city combos get them explicitly even if they match a listed type.
			if (!(sender.GetType() == typeof(ComboBox) ||
					sender.GetType() == typeof(ListBox) ||
					sender.GetType() == typeof(DataGridView) ||
					sender.GetType() == typeof(BralaFen) ||
					sender.GetType() == typeof(CheckBox) ||
					sender.GetType() == typeof(EST_CheckBox) ||
					sender.GetType() == typeof(CheckBoxX))
				|| sender == est_cbPlaceFactCity || sender == est_cbPlaceResCity)
			{
				if (isModify)
				{
					// Bold is applied only when the font family supports it. Regular is applied
					// unconditionally, and a new Font object is created each time.
					if (((Control) sender).Font.FontFamily.IsStyleAvailable(FontStyle.Bold))
						((Control)sender).Font = new Font(((Control)sender).Font, FontStyle.Bold);
				}
				else
					((Control)sender).Font = new Font(((Control)sender).Font, FontStyle.Regular);
			}
		}
	}
}
