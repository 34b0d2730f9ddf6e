/*
 * Handles the address and periodic-payment parts of the staff property control. City and street
 * combo boxes are filled by Init_Filter_City from the allowable city list and by
 * Init_Filter_Address through a street search command, whose callback collects results into
 * listFilterStreet. The choice-complete handlers then write the chosen city or street into the
 * registration or actual address of the Staff held in estObject. They report the modified and
 * correct state through OnChanged and run validation. The payment handlers add, edit, delete or
 * close period payment instances of the staff member, comparing their dates with Clock.DBDateTime,
 * and refresh the list afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using CYVADEX.ESTControls;
using CYVADEX.Core;
using CYVADEX.Core.Interfaces;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using System.Drawing;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using CYVADEX.Forms;
using CYVADEX.App;
using System.Text.RegularExpressions;
using cyvadex.core.Commands;

namespace CYVADEX.UserControls
{
	public partial class UCStaffProperty : UserControl, IProperty
	{
		#region mandane

		private void EST_CB_Street__ChoiceComplete(object _sender, bool _bValidated)
		{
			// The combo's Tag holds the EnumStaffProperties value that decides whether the
			// registration or the actual address street is being edited.
			EnumStaffProperties StaffPropertyTag = (EnumStaffProperties)(_sender as ESTControls.BralaFen).Tag;
			OrderAddress ResultAddress = ((ESTControls.BralaFen)_sender).SelectedItemTag as OrderAddress;

			// Fallback for typed text with no selected item: the data source is scanned for an
			// address whose friendly text with suffix, or whose QuickName, equals the trimmed
			// text, and the first match wins.
			if (ResultAddress == null && ((ESTControls.BralaFen)_sender).DataSource != null)
			{
				foreach (_ST_BralaFenItem item in (_T_List<_ST_BralaFenItem>)((ESTControls.BralaFen)_sender).DataSource)
				{
					OrderAddress search = item.oTag as OrderAddress;

					if (search != null && (search.get_AddressFrendly_sufix(search.MainSettlementId, false) == ((ESTControls.BralaFen)_sender).Text.Trim() || search.QuickName == ((ESTControls.BralaFen)_sender).Text.Trim()))
					{
						ResultAddress = (OrderAddress)item.oTag;
						break;
					}
				}
			}

			// If no address is resolved, the staff fields stay untouched, but the change
			// notification and validation below still run.
			if (ResultAddress != null)
				switch (StaffPropertyTag)
				{
					case EnumStaffProperties.common_AddrReg_Street:
						((ESTControls.BralaFen)_sender).Text = ResultAddress.FullStreetWithSufix(((Staff)estObject).Organization.SettlementId);
						((Staff)estObject).AddrRegStreet = ResultAddress.FullStreetWithSufix(((Staff)estObject).Organization.SettlementId);
						this.cB_CorrRes_CheckedChanged(this.EST_CB_PlaceFact_Street, EventArgs.Empty);
						break;
					case EnumStaffProperties.common_AddrFact_Street:
						((ESTControls.BralaFen)_sender).Text = ResultAddress.FullStreetWithSufix(((Staff)estObject).Organization.SettlementId);
						((Staff)estObject).AddrFactStreet = ResultAddress.FullStreetWithSufix(((Staff)estObject).Organization.SettlementId);
						break;
				}

			// The control counts as changed if this property or the staff as a whole is modified;
			// the second OnChanged argument carries whether the staff passes IsCorrectProperty.
			bool bModifyStaff = ListStaff.Get().IsModifyProperty((Staff)estObject, StaffPropertyTag);
			if (OnChanged != null) OnChanged(bModifyStaff || ListStaff.Get().IsModifyProperty((Staff)estObject), ListStaff.Get().IsCorrectProperty((Staff)estObject));

			this._Validating(_sender, new System.ComponentModel.CancelEventArgs());
		}

		private void _json_PCFindAddressStreet_Callback(object _obj)
		{
			// Only an object whose exact type is List<object> is accepted; anything else is
			// ignored silently.
			if (_obj == null || _obj.GetType() != typeof(List<object>))
				return;

			foreach (object item in (List<object>)_obj)
			{
				// The exact-type check keeps only FindStreet items and drops nulls. Results
				// accumulate until Init_Filter_Address clears the list before its next search.
				if (item != null && item.GetType() == typeof(FindStreet))
				{
					listFilterStreet.Add(item);
				}
			}
		}

		private void EST_CB_City__ChoiceComplete(object _sender, bool _bValidated)
		{
			ESTControls.BralaFen ucCombo = _sender as BralaFen;
			if (null == ucCombo)
				return;

			try
			{

				// Empty text is stored as null rather than as an empty string.
				string _new_city = string.IsNullOrEmpty(ucCombo.Text) ? null : ucCombo.Text.Trim();
				EnumStaffProperties esPropertyId = (EnumStaffProperties)ucCombo.Tag;

				switch (esPropertyId)
				{
					case EnumStaffProperties.common_AddrReg_City_select:
						((Staff)estObject).AddrRegCity = _new_city;
						break;
					case EnumStaffProperties.common_AddrFact_City_select:
						((Staff)estObject).AddrFactCity = _new_city;
						break;
				}

				// When the text names an allowable city, the stored value is replaced by the
				// canonical CityName. The street, house and apartment fields of the same address
				// are then cleared, since they belonged to the previous city.
				City c = ListAllowableCity.FindByName(_new_city);
				if (c != null)
				{
					switch (esPropertyId)
					{
						case EnumStaffProperties.common_AddrReg_City_select:
							((Staff)estObject).AddrRegCity = c.CityName;
							EST_CB_PlaceRes_Street.Items.Clear();
							EST_CB_PlaceRes_Street.Text = null;
							EST_TB_PlaceRes_House.Clear();
							tB_PlaceRes_Apart.Clear();
							// Called with a null sender, unlike the street handler, which passes
							// the actual-address street box.
							cB_CorrRes_CheckedChanged(null, EventArgs.Empty);
							break;
						case EnumStaffProperties.common_AddrFact_City_select:
							((Staff)estObject).AddrFactCity = c.CityName;
							EST_CB_PlaceFact_Street.Items.Clear();
							EST_CB_PlaceFact_Street.Text = null;
							EST_TB_PlaceFact_House.Clear();
							tB_PlaceFact_Apart.Clear();
							cB_CorrRes_CheckedChanged(null, EventArgs.Empty);
							break;
					}
				}

				bool bModifyStaff = ListStaff.Get().IsModifyProperty((Staff)estObject, esPropertyId);
				if (OnChanged != null) OnChanged(bModifyStaff || ListStaff.Get().IsModifyProperty((Staff)estObject), ListStaff.Get().IsCorrectProperty((Staff)estObject));

				this._Validating(_sender, new System.ComponentModel.CancelEventArgs());

				// Runs after validation so the street box of the same address is processed against
				// the newly chosen city.
				switch (esPropertyId)
				{
					case EnumStaffProperties.common_AddrReg_City_select:
						this._onPropertyChange(EST_CB_PlaceRes_Street, null);
						break;
					case EnumStaffProperties.common_AddrFact_City_select:
						this._onPropertyChange(EST_CB_PlaceFact_Street, null);
						break;
				}
			}
			catch (Exception ee)
			{
				string resText = "<StaffProperty::EST_CB_City__ChoiceComplete> " + ee.Message;
				Global.Logger.MessageExceptionToRemoteServer(ee, "<StaffProperty::EST_CB_City__ChoiceComplete> ");

				Global.Logger.MessageError(resText);
			}
		}

		private void Init_Filter_Address(ESTControls.BralaFen _ucbralaFen, string _sFilter, string idCity = null)
		{
			try
			{
				_T_List<_ST_BralaFenItem> lstItems = new _T_List<_ST_BralaFenItem>();

				// An empty filter skips the search, and the box gets an empty item list.
				if (_sFilter.Length > 0)
				{
					int iOrder = 1;

					// An explicit idCity wins; otherwise the organization's CityId is used, and
					// with no organization the id is "", which skips the search.
					var id = string.IsNullOrEmpty(idCity) ? ((Staff)estObject).Organization == null ? "" : ((Staff)estObject).Organization.CityId : idCity;


					if (id.Length > 0)
					{
						PCFindAddressStreet cmd = new PCFindAddressStreet();
						cmd.CityId = string.IsNullOrEmpty(idCity) ? id : idCity;

						// The settlement restriction applies only when searching in the
						// organization's own city, not for an explicit idCity.
						if (((Staff)estObject).Organization != null && string.IsNullOrEmpty(idCity))
							cmd.SettlementId = ((Staff)estObject).Organization.SettlementId;

						cmd.Pattern = _sFilter;
						cmd.MaxCount = _T_Options.DEF_I_DB_ADDRESS_MAX_COUNT_ON_QUERY;

						listFilterStreet.Clear();

						JsonCommandResult json_result;
						// The callback fills listFilterStreet. A non-zero result is thrown as an
						// InternalException with the negated code; the catch below logs it, and
						// the box keeps its previous data source.
						int iRes = Commander.Instance.action(cmd, true, _json_PCFindAddressStreet_Callback, out json_result);


						if (iRes != 0)
							throw new InternalException(-iRes, json_result);
						foreach (object item in listFilterStreet)
						{
							if (item.GetType() == typeof(FindStreet))
							{
								_ST_AddressFilter order = new _ST_AddressFilter((FindStreet)item);

								order.FilterType = _ET_AddressFilterType.Street;

								// The colour code is the numeric filter type, plus 1000 for
								// local-area addresses, so those items can be told apart. Items
								// are numbered in order starting at 1.
								int iColor = Convert.ToInt32(order.FilterType);
								if (((OrderAddress)order).IsLocArea) iColor += 1000;

								// Friendly text is built relative to the organization's settlement
								// when there is one, otherwise relative to the address's own main
								// settlement.
								string sSettlementId = ((Staff)estObject).Organization != null ? ((Staff)estObject).Organization.SettlementId : ((OrderAddress)order).MainSettlementId;
								lstItems.Add(new _ST_BralaFenItem(
										order.get_AddressFrendly(sSettlementId),
										order.get_AddressFrendly(sSettlementId),
										order,
										Color.Silver, iColor, iOrder++));
							}
						}
					}
				}

				_ucbralaFen.DataSource = lstItems;

			}
			catch (InternalException ie)
			{
				_T_Log._SetLastAction(EnumLogType.Error, ie.get_OracleErrorText());
			}
		}
		private void Init_Filter_City(ESTControls.BralaFen _ucbralaFen, string _sFilter, bool isInitProperty = false)
		{
			try
			{
				_T_List<_ST_BralaFenItem> lstItems = new _T_List<_ST_BralaFenItem>();

				// The pattern is anchored at the start, and both sides are lowercased, giving a
				// case-insensitive prefix match: filter "no" becomes "^no" and matches names
				// starting with "No" but not names that only contain it.
				string sPattern = string.Format("^{0}", _sFilter);

				List<_ST_BralaFenItem> tempCity = new List<_ST_BralaFenItem>();

				var data = new List<City>();
				// With an empty filter, a blank first item with order 0 is added, followed by
				// every allowable city.
				if (!string.IsNullOrEmpty(_sFilter))
				{
					foreach (City item in ListAllowableCity.Get())
					{
						if (new Regex((sPattern).ToLower()).Match(item.CityName.ToLower()).Success)
						{
							data.Add(item);
						}
					}
				}
				else
				{
					lstItems.Add(new _ST_BralaFenItem(
								"",
								"",
								"",
								Color.Silver, 1, 0));
					data = ListAllowableCity.Get().ToList();

				}

				// Sorting uses City's own comparison, and the cities are then numbered from 1 in
				// that sorted order.
				data.Sort();

				for (int i = 0; i < data.Count; i++)
				{
					var city = data[i];

					tempCity.Add(
					new _ST_BralaFenItem(
					city.CityName,
					city.CityName,
					city,
					Color.Silver, 1, i + 1));

				}
				foreach (var i in tempCity) lstItems.Add(i);
				_ucbralaFen.DataSource = lstItems;

				// Only during initialisation with an empty filter is the organization's city
				// preselected by name. The city handler is then invoked directly, so the chosen
				// city, or null when the organization has none, is written into the staff address.
				if (string.IsNullOrEmpty(_sFilter) & isInitProperty)
				{
					var stOrg = ((Staff)estObject).Organization != null ? ((Staff)estObject).Organization.City : null;
					_sFilter = stOrg != null ? stOrg.CityName : "";
					_ucbralaFen.Text = _sFilter;

					foreach (var i in tempCity)
					{
						var org_city = i.oTag as City;
						if (org_city != null && stOrg != null && org_city.CityName == stOrg.CityName)
						{
							_ucbralaFen.SelectByObjectId(org_city.Id);
							break;
						}
					}
					EST_CB_City__ChoiceComplete(_ucbralaFen, true);
				}
			}
			catch (InternalException ie)
			{
				_T_Log._SetLastAction(EnumLogType.Error, ie.get_OracleErrorText());
				Global.Logger.MessageError("<StaffProperty::Init_Filter_City> ORA " + ie.get_OracleErrorText());
			}
			catch (Exception e)
			{
				string resText = "<StaffProperty::Init_Filter_City> " + e.Message;
				_T_Log._SetLastAction(EnumLogType.Error, e.Message);

				Global.Logger.MessageError(resText);
				Global.Logger.MessageExceptionToRemoteServer(e, "<StaffProperty::Init_Filter_City> ");
			}
		}

		private void rTB_StaffInfo_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter is swallowed so it does not act on the text box.
			if (e.KeyCode == Keys.Return)
				e.Handled = true;
		}

		#endregion

		#region Заглушки
		private void tSB_SetOwner_Click(object sender, EventArgs e)
		{

		}

		private void pB_StaffPhoto_MouseHover(object sender, EventArgs e)
		{

		}
		private void _OnKeyPress(object sender, KeyPressEventArgs e)
		{
			// A carriage-return key press is swallowed for the controls that use this handler.
			if (e.KeyChar == '\r')
				e.Handled = true;
		}
		#endregion

		private void ucPeriodPaymentInstanceList_SelectionChanged(EST_BASE _stBase)
		{
			// The payment group is enabled only for a staff member that already has a non-empty
			// Id.
			gB_PeriodPayment.Enabled = (!(estObject == null) && estObject.Id.Length > 0);

			if (_stBase == null)
			{
				toolStripButton_Change.Enabled = false;
				toolStripButton_Close.Enabled = false;
				return;
			}

			// Будущее
			var stPeriodPayment = (PeriodPaymentInstance)_stBase;
			// Editing is disabled once the parent period payment is deleted.
			toolStripButton_Change.Enabled = !stPeriodPayment.PeriodPayment.IsDeleted_();
			// An instance without a begin date, or one starting after the database clock, has not
			// started yet, so the close button turns into delete.
			if (!stPeriodPayment.BeginDate.HasValue || stPeriodPayment.BeginDate.Value > Clock.DBDateTime)
			{
				toolStripButton_Close.Text = LocalizationStrings.CommonStrings.DELETE;
				toolStripButton_Close.ToolTipText = LocalizationStrings.CommonStrings.PERIOD_PAYMENT_DELETE;
				toolStripButton_Close.Enabled = true;
				return;
			}

			// Текущее или прошедшее
			toolStripButton_Close.Text = LocalizationStrings.CommonStrings.COMPLETE;
			toolStripButton_Close.ToolTipText = LocalizationStrings.CommonStrings.PERIOD_PAYMENT_COMPLETE_TOOLTIP;
			toolStripButton_Close.Enabled = !stPeriodPayment.EndDate.HasValue || stPeriodPayment.EndDate.Value > Clock.DBDateTime;
		}

		private void toolStripButton_Add_Click(object sender, EventArgs e)
		{
			var stPeriodPaymentInstance = new PeriodPaymentInstance();
			stPeriodPaymentInstance.StaffId = estObject.Id;
			// A new instance begins at midnight of the day after the database date, so it starts
			// as a future instance.
			stPeriodPaymentInstance.BeginDate = Clock.DBDateTime.Date.AddDays(1);

			ListPeriodPaymentInstance.Get().Add(stPeriodPaymentInstance);

			// The dialog edits a copy, and the list is refreshed only when it returns OK.
			var fPropertyDialog = new FObjectProperty((cyvadex.core.Data.EST_BASE)stPeriodPaymentInstance.CopyOf(), EnumObjectPropertyMode.One);
			if (DialogResult.OK == fPropertyDialog.ShowDialog(this))
				ucPeriodPaymentInstanceList._Refresh();
		}

		private void toolStripButton_Change_Click(object sender, EventArgs e)
		{
			if (!(ucPeriodPaymentInstanceList._prpCurrentObject == null))
			{
				// The dialog works on a copy of the selected instance, and the list reloads only
				// on OK.
				var fPropertyDialog = new FObjectProperty((EST_BASE)ucPeriodPaymentInstanceList._prpCurrentObject.CopyOf(), EnumObjectPropertyMode.One);
				if (DialogResult.OK == fPropertyDialog.ShowDialog(this))
					ucPeriodPaymentInstanceList._Refresh();
			}
		}

		private void dateTimePicker_ValueChanged(object sender, EventArgs e)
		{
			// Reloads this staff member's instances as of the picked date, then redraws the list.
			ListPeriodPaymentInstance.Get().Refresh(null, estObject.Id, null, null, dateTimePicker.Value.Date, 1);
			ucPeriodPaymentInstanceList._Refresh();
		}

		private void toolStripButton_Close_Click(object sender, EventArgs e)
		{
			if (ucPeriodPaymentInstanceList._prpCurrentObject == null)
				return;

			// The same begin-date rule as in the selection handler picks the branch, so the action
			// matches the button caption.
			var stPeriodPaymentInstance = (PeriodPaymentInstance)ucPeriodPaymentInstanceList._prpCurrentObject.CopyOf();

			if (!stPeriodPaymentInstance.BeginDate.HasValue || stPeriodPaymentInstance.BeginDate.Value > Clock.DBDateTime)
			{
				// The confirmation defaults to the second button, No; deletion uses the Id of the
				// selected object itself.
				if (DialogResult.Yes == MessageBox.Show(string.Concat(toolStripButton_Close.ToolTipText, "\r\n", LocalizationStrings.CommonStrings.PERIOD_PAYMENT_DELETE_CONFIRMATION), LocalizationStrings.CommonStrings.PERIOD_PAYMENT_DELETE, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
				{
					try
					{
						ListPeriodPaymentInstance.Get().Delete(ucPeriodPaymentInstanceList._prpCurrentObject.Id);
						ucPeriodPaymentInstanceList._Refresh();
					}
					catch (InternalException ieE)
					{
						MessageBox.Show(LocalizationStrings.CommonStrings.PERIOD_PAYMENT_DELETE_ERROR + " (" + ucPeriodPaymentInstanceList._prpCurrentObject + ") <" + ieE.get_OracleErrorText() + ">", LocalizationStrings.CommonStrings.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					catch (Exception aE)
					{
						MessageBox.Show(LocalizationStrings.CommonStrings.PERIOD_PAYMENT_DELETE_ERROR + " (" + ucPeriodPaymentInstanceList._prpCurrentObject + ") <" + aE.Message + ">", LocalizationStrings.CommonStrings.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
			// Закрыть действующую
			else if (DialogResult.Yes == MessageBox.Show(string.Concat(toolStripButton_Close.ToolTipText, "\r\n", LocalizationStrings.CommonStrings.PERIOD_PAYMENT_COMPLETE_CONFIRMATION), LocalizationStrings.CommonStrings.PERIOD_PAYMENT_COMPLETE, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
			{
				try
				{
					// Completing stamps the current database time as the end date on the copy and
					// saves it through Update.
					stPeriodPaymentInstance.EndDate = Clock.DBDateTime;
					ListPeriodPaymentInstance.Get().Update(stPeriodPaymentInstance);
					ucPeriodPaymentInstanceList._Refresh();
				}
				catch (InternalException ieE)
				{
					// Failures are shown to the user; InternalException messages carry the
					// database error text, other exceptions carry their message.
					MessageBox.Show(LocalizationStrings.CommonStrings.PERIOD_PAYMENT_COMPLETE_ERROR + " (" + stPeriodPaymentInstance + ") <" + ieE.get_OracleErrorText() + ">", LocalizationStrings.CommonStrings.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				catch (Exception aE)
				{
					MessageBox.Show(LocalizationStrings.CommonStrings.PERIOD_PAYMENT_COMPLETE_ERROR + " (" + stPeriodPaymentInstance + ") <" + aE.Message + ">", LocalizationStrings.CommonStrings.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		private void tabC_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Switching tabs re-runs InitByTabPage.
			InitByTabPage();
		}
	}
}
