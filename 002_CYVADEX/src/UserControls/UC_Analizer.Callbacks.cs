  /*
   * Partial class code for the analyzer control that turns report responses into typed lists, lays
   * out and persists the report grids, and exports the current report. Most callbacks take a
   * List<Object> response, keep only items of their expected type (some also filter or sort),
   * append them to a per-report list field, and then set jsonAutoResetEvent inside finally so a
   * waiting caller resumes even on a bad response or an exception. The exception is the order-info
   * callback, which stores a single Order in stGetOrderInfo. The call-stat aggregate callback also
   * differs: it appends and sorts but signals nothing. Grid layout, saving settings on Leave and
   * the Excel export each work off the shared etMode and the selected tab of tabControl1.
   */
  using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using CYVADEX;
using CYVADEX.Reports;
using LocalizationStrings;
using cyvadex.core.Data;
using cyvadex.core.Storages;

namespace CYVADEX.UserControls
{
	public partial class UC_Analizer : UserControl
	{

		#region -------- Get order -------------

		private void _json_PCGetOrderInfo_CallBack(Object _obj)
		{
			// Cleared first so that a null, wrongly typed or Order-less response leaves
			// stGetOrderInfo null rather than keeping the previous order.
			stGetOrderInfo = null;
			if (_obj == null || _obj.GetType() != typeof(List<Object>))
				return;
			// Each Order found overwrites the last, so with several Orders in the list the final
			// one wins.
			foreach (Object _item in (List<Object>)_obj)
			{
				if (_item != null && _item.GetType() == typeof(Order))
					stGetOrderInfo = (Order)_item;
			}
		}

		#endregion


		#region ---------- Form load/unload -------------

		/// <summary>
		/// Gives each grid fixed row-header styling and, for some grids, saved settings. It then
		/// sizes either the grid or the tab control that holds it to fill the selected page of
		/// tabControl1.
		/// </summary>
		private void LoadSettings(DataGridView dataGridView)
		{
			dataGridView.RowHeadersWidth = 52;
			dataGridView.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;			

			// These six grids never get stored settings loaded here; every other grid passed in
			// does.
			if (dataGridView != dGV_OrderCount && dataGridView != dGV_CanceledOrderCount
				&& dataGridView != dGV_SMSReaction && dataGridView != dGV_DriverOrder && dataGridView != dGV_DriverOrderCount
				&& dataGridView != dGV_DriverBarterOrder)
				App.Settings.LoadDataGridViewSettings(dataGridView);

			// With no selected tab there is nothing to measure, so the grid keeps its current size
			// and position.
			if (tabControl1.SelectedTab != null)
			{
				// The first three grids fall into empty branches, so they keep their designer size
				// and position.
				if (dataGridView == dGV_ReportClientPayCount)
				{
				}
				else if (dataGridView == dGV_ReportPartnerProgram)
				{
				}
				else if (dataGridView == dGV_TopActivityClient)
				{
				}
				else if (dataGridView == dGV_OrderCount)
				{
					// For grids hosted inside their own tab control, it is the tab control that
					// gets resized. With an 800x600 page it becomes 794x564 at (3,33).
					tabControlOrderCount.Size = new Size(tabControl1.SelectedTab.Width - 6, tabControl1.SelectedTab.Height - 36);
					tabControlOrderCount.Location = new Point(3, 33);
				}
				else if (dataGridView == dGV_CanceledOrderCount)
				{
					tabControlCanceledOrdedCount.Size = new Size(tabControl1.SelectedTab.Width - 6, tabControl1.SelectedTab.Height - 36);
					tabControlCanceledOrdedCount.Location = new Point(3, 33);
				}
				else if (dataGridView == dGV_InexPayCount)
				{
					tabControlInexPayCount.Size = new Size(tabControl1.SelectedTab.Width - 6, tabControl1.SelectedTab.Height - 36);
					tabControlInexPayCount.Location = new Point(3, 33);
				}
				else if (dataGridView == dGV_SMSReaction)
				{
					tabControl_SMSReaction.Size = new Size(tabControl1.SelectedTab.Width - 6, tabControl1.SelectedTab.Height - 36);
					tabControl_SMSReaction.Location = new Point(3, 33);
				}
				else if (dataGridView == dGV_AutosetDriversCount)
				{
					tabControlAutosetDriversCount.Size = new Size(tabControl1.SelectedTab.Width - 6, tabControl1.SelectedTab.Height - 36);
					tabControlAutosetDriversCount.Location = new Point(3, 33);
				}
				else
				{
					// Because && binds tighter than ||, the grid fills the page from y=33 when
					// either of two things is true. The first is that it is one of the two
					// multi-cash grids, or the empty-id organization is not supervised, and in
					// both cases the grid is neither dGV_DriverOrderCount nor
					// dGV_AutosetDriversByDriver. The second is that it is one of the last three
					// grids named. Any other grid is placed lower.
					if ((dataGridView == dGV_OrgMultiCashPay || dataGridView == dGV_OrgMultiCashPayStaff || !ListOrganization.IsSupervised(""))
				 	&& (dataGridView != dGV_DriverOrderCount && dataGridView != dGV_AutosetDriversByDriver)
				 	||
					(dataGridView == dGV_InterParamValues || dataGridView == dGV_Driver || dataGridView == dGV_StaffRent))
					{
						dataGridView.Size = new Size(tabControl1.SelectedTab.Width - 6, tabControl1.SelectedTab.Height - 36);
						dataGridView.Location = new Point(3, 33);
					}
					else
					{
						// This placement starts 26 pixels lower and is 26 pixels shorter. With an
						// 800x600 page the grid is 794x538 at (3,59), versus 794x564 at (3,33) in
						// the other branch.
						dataGridView.Size = new Size(tabControl1.SelectedTab.Width - 6, tabControl1.SelectedTab.Height - 62);
						dataGridView.Location = new Point(3, 59);
					}
				}
			}
		}

		/// <summary>
		/// Persists the grid's current settings through App.Settings. LoadSettings reads them back
		/// for all but the grids it excludes.
		/// </summary>
		private void SaveSettings(DataGridView dataGridView)
		{
			CYVADEX.App.Settings.SaveDataGridViewSettings(dataGridView);
		}

		/// <summary>
		/// Saves the settings of a fixed set of report grids whenever the control loses focus. A
		/// grid not listed here has its layout changes discarded.
		/// </summary>
		private void UC_Analizer_Leave(object sender, EventArgs e)
		{
			SaveSettings(dGV_ReportClientPayCount);
			SaveSettings(dGV_DriverOrderCount);
			SaveSettings(dGV_DriverOrder);
			SaveSettings(dGV_OrgSellOrderCount);
			SaveSettings(dGV_OrgBuyOrderCount);
			SaveSettings(dGV_OrgSellOrder);
			SaveSettings(dGV_OrgBuyOrder);
			SaveSettings(dGV_OrgBuyUnsetDriver);
			SaveSettings(dGV_OrgBuyCancelOrder);
			SaveSettings(dGV_DispatcherAction);
			SaveSettings(dGV_CallStat);
			SaveSettings(dGV_StaffPaying);
			SaveSettings(dGV_DriverBarterOrderCount);
			SaveSettings(dGV_DriverBarterOrder);
			SaveSettings(dGV_ContractorOrderCount);
			SaveSettings(dGV_ContractorOrder);
			SaveSettings(dGV_OrgMultiCashPayStaff);
			SaveSettings(dGV_OrgMultiCashPay);
			SaveSettings(dGV_InexPayCount);
			SaveSettings(dGV_AutosetDriversCount);
			SaveSettings(dGV_AutosetDriversByOrg);
			SaveSettings(dGV_AutosetDriversByDriver);
		}

		#endregion


		#region Export

		/// <summary>
		/// Builds a caption from the selected tab title, the date range and the filter label, then
		/// exports the grid that matches etMode through Export.
		/// </summary>
		private void buttonExcel2007_Click(object sender, EventArgs e)
		{
			// Filter
			String sTextFilter = tabControl1.SelectedTab.Text + " ";
			
			if (etMode == _ET_AnalizerMode.StaffPaying)
			{
				// The date range is written into lCallsign only when that label is empty, so text
				// already there is kept, and the label keeps this value after the export.
				// Staff-paying mode reads its own date and time pickers; every other mode reads
				// the shared ones.
				if (lCallsign.Text.Length == 0)
				{
					lCallsign.Text = CommonStrings.DATE_FROM + " " + cyvaDex_MaskedDatePicker_StaffPaying_Start.Text + " " + cyvaDex_TextBox_StaffPaying_Start.Text
					 + " " + CommonStrings.DATE_TO + " " + cyvaDex_MaskedDatePicker_StaffPaying_End.Text + " " + cyvaDex_TextBox_StaffPaying_End.Text + " ";
				}
			}
			else
			{
				if (lCallsign.Text.Length == 0)
				{
					lCallsign.Text = CommonStrings.DATE_FROM + " " + mDP_DateBegin.Text + " " + mTB_TimeBegin.Text + " "
					  + CommonStrings.DATE_TO + " " + mDP_DateEnd.Text + " " + mTB_TimeEnd.Text + " ";
				}
			}
			 
			// Example: tab "Calls", lCallsign "from 01.01 00:00 to 02.01 00:00 " and filter " A "
			// give "Calls from 01.01 00:00 to 02.01 00:00 (A)" after the trims. An empty filter
			// adds nothing.
			sTextFilter += lCallsign.Text;
			sTextFilter += labelFilter.Text.Length == 0 ? "" : "(" + labelFilter.Text.Trim() + ")";
			sTextFilter = sTextFilter.Trim();

			// Select DataGridView
			DataGridView _source = null;
			// Maps every handled report mode to the grid it is shown in. StaffPeriodPayment shares
			// dGV_InterParamValues, and the three autoassign modes use the autoset-driver grids.
			switch (etMode)
			{
				case _ET_AnalizerMode.ClientPayCount: _source = dGV_ReportClientPayCount; break;
				case _ET_AnalizerMode.ReportPartnerProgram: _source = dGV_ReportPartnerProgram; break;
				case _ET_AnalizerMode.TopActivityClient: _source = dGV_TopActivityClient; break;
				case _ET_AnalizerMode.DriverOrderCount: _source = dGV_DriverOrderCount; break;
				case _ET_AnalizerMode.DriverOrder: _source = dGV_DriverOrder; break;
				case _ET_AnalizerMode.OrgSellOrderCount: _source = dGV_OrgSellOrderCount; break;
				case _ET_AnalizerMode.OrgBuyOrderCount: _source = dGV_OrgBuyOrderCount; break;
				case _ET_AnalizerMode.DispatcherAction: _source = dGV_DispatcherAction; break;
				case _ET_AnalizerMode.CallStat: _source = dGV_CallStat; break;
				case _ET_AnalizerMode.StaffPaying: _source = dGV_StaffPaying; break;
				case _ET_AnalizerMode.DriverBarterOrderCount: _source = dGV_DriverBarterOrderCount; break;
				case _ET_AnalizerMode.DriverBarterOrder: _source = dGV_DriverBarterOrder; break;
				case _ET_AnalizerMode.ContractorOrderCount: _source = dGV_ContractorOrderCount; break;
				case _ET_AnalizerMode.ContractorOrder: _source = dGV_ContractorOrder; break;
				case _ET_AnalizerMode.OrgSellOrder: _source = dGV_OrgSellOrder; break;
				case _ET_AnalizerMode.OrgBuyOrder: _source = dGV_OrgBuyOrder; break;
				case _ET_AnalizerMode.OrgBuyUnsetDriver: _source = dGV_OrgBuyUnsetDriver; break;
				case _ET_AnalizerMode.OrgBuyCancelOrder: _source = dGV_OrgBuyCancelOrder; break;
				case _ET_AnalizerMode.OrgMultiCashPayStaff: _source = dGV_OrgMultiCashPayStaff; break;
				case _ET_AnalizerMode.OrgMultiCashPay: _source = dGV_OrgMultiCashPay; break;
				case _ET_AnalizerMode.OrderCount: _source = dGV_OrderCount; break;
				case _ET_AnalizerMode.CanceledOrderCount: _source = dGV_CanceledOrderCount; break;
				case _ET_AnalizerMode.SMSReaction: _source = dGV_SMSReaction; break;
				case _ET_AnalizerMode.CountActiveDriver: _source = dGV_CountActiveDriver; break;
				case _ET_AnalizerMode.InexPayCount: _source = dGV_InexPayCount; break;
				case _ET_AnalizerMode.DriverCar: _source = dGV_DriverCar; break;
				case _ET_AnalizerMode.InterParamValues: _source = dGV_InterParamValues; break;
				case _ET_AnalizerMode.Driver: _source = dGV_Driver; break;
				case _ET_AnalizerMode.DialPrefix: _source = dGV_DialPrefix; break;
				case _ET_AnalizerMode.StaffPeriodPayment: _source = dGV_InterParamValues; break;
				case _ET_AnalizerMode.StaffRent: _source = dGV_StaffRent; break;
				case _ET_AnalizerMode.AutoassignOffers: _source = dGV_AutosetDriversCount; break;
				case _ET_AnalizerMode.AutoassignOffersByOrganization: _source = dGV_AutosetDriversByOrg; break;
				case _ET_AnalizerMode.AutoassignOffersByDriver: _source = dGV_AutosetDriversByDriver; break;
				// Any mode not listed stops the export with an exception naming the mode, before
				// any grid is touched.
				default: throw new Exception(etMode.ToString() + " not handled.");
			}
			// A report with no rows is skipped silently: no file is created and no message is
			// shown.
			if (_source.RowCount == 0) return;

			// Export
			try
			{
				Export _Export = new Export(_source, "General export", sTextFilter, null);
				_Export.Create();
			}
			catch (Exception ex)
			{
				// Failures from building or creating the export are shown to the user rather than
				// propagated to the click handler.
				MessageBox.Show("Exception caught: " + ex.Message);
			}
		}

		#endregion

		#region Driver

		/// <summary>
		/// Reads or selects the driver combo box by Staff id. The getter returns "" when nothing is
		/// selected or the selected item is not exactly a Staff.
		/// </summary>
		private string DriverId
		{
			get
			{
				if (comboBox_Driver.SelectedItem == null || comboBox_Driver.SelectedItem.GetType() != typeof(Staff))
					return "";
				return ((Staff)comboBox_Driver.SelectedItem).Id;
			}
			set
			{
				// Every item is cast straight to Staff, so the list must hold only Staff objects.
				// The first item with a matching id is selected, and when no id matches the
				// current selection is left unchanged.
				for (int i = 0; i < comboBox_Driver.Items.Count; i++)
					if (((Staff)comboBox_Driver.Items[i]).Id == value)
					{
						comboBox_Driver.SelectedIndex = i;
						break;
					}
			}
		}

		#endregion

		#region Organization

		/// <summary>
		/// Returns "" unless the selected item's runtime type is exactly Organization, so both a
		/// null selection and a derived type give "".
		/// </summary>
		private string OrganizationId
		{
			get
			{
				if (comboBox_Organization.SelectedItem == null || comboBox_Organization.SelectedItem.GetType() != typeof(Organization))
					return "";
				return ((Organization)comboBox_Organization.SelectedItem).Id;
			}
		}

		/// <summary>
		/// Same rule as OrganizationId, applied to the owner combo box.
		/// </summary>
		private string OrganizationOwnerId
		{
			get
			{
				if (comboBox_OrganizationOwner.SelectedItem == null || comboBox_OrganizationOwner.SelectedItem.GetType() != typeof(Organization))
					return "";
				return ((Organization)comboBox_OrganizationOwner.SelectedItem).Id;
			}
		}

		#endregion

		#region PCGetClientPayCount

		/// <summary>
		/// The exact-type check (GetType() ==) drops nulls and also instances of derived types.
		/// Matching items are appended, so anything already in listClientPayCount stays.
		/// </summary>
		private void _JSON_PCGetClientPayCount_CallBack(object _obj)
		{
			try
			{
				if (_obj == null || _obj.GetType() != typeof(List<Object>))
					return;
				foreach (Object _item in (List<Object>)_obj)
				{
					if (_item != null && _item.GetType() == typeof(ClientPayCount))
					{
						listClientPayCount.Add((ClientPayCount)_item);
					}
				}
			}
			finally
			{
				// Inside finally, the event is set even on the early return for a null or non-list
				// response and if an add throws, so the waiting side is released in every case.
				jsonAutoResetEvent.Set();
			}
		}

		#endregion

		#region PCGetReportPartnerProgram

		/// <summary>
		/// Appends exact PartnerProgram items to listPartnerProgram, skipping everything else.
		/// </summary>
		private void _json_PCGetReportPartnerProgram_CallBack(object _obj)
		{
			try
			{
				if (_obj == null || _obj.GetType() != typeof(List<Object>))
					return;
				foreach (Object _item in (List<Object>)_obj)
				{
					if (_item != null && _item.GetType() == typeof(PartnerProgram))
					{
						listPartnerProgram.Add((PartnerProgram)_item);
					}
				}
			}
			finally
			{
				jsonAutoResetEvent.Set();
			}
		}

		#endregion

		#region PCGetTopActivityClient

		/// <summary>
		/// Appends exact TopActivityClient items to listTopActivityClient.
		/// </summary>
		private void _json_PCGetTopActivityClient_CallBack(object _obj)
		{
			try
			{
				if (_obj == null || _obj.GetType() != typeof(List<Object>))
					return;
				foreach (Object _item in (List<Object>)_obj)
				{
					if (_item != null && _item.GetType() == typeof(TopActivityClient))
					{
						listTopActivityClient.Add((TopActivityClient)_item);
					}
				}
			}
			finally
			{
				jsonAutoResetEvent.Set();
			}
		}

		#endregion
		
		#region PCGetAutoassignOffers

		/// <summary>
		/// AutoassignOffer results go into listAutosetDriversCount, the list behind the
		/// dGV_AutosetDriversCount grid.
		/// </summary>
		private void pcGetAutoassignOffers_CallBack(Object _obj)
		{
			try
			{
				if (_obj == null || _obj.GetType() != typeof(List<Object>))
					return;
				foreach (Object _item in (List<Object>)_obj)
				{
					if (_item != null && _item.GetType() == typeof(AutoassignOffer))
					{
						listAutosetDriversCount.Add((AutoassignOffer)_item);
					}
				}
			}
			finally
			{
				jsonAutoResetEvent.Set();
			}
		}

		#endregion


		#region PCGetCommonOrderCount (OrderCount, CanceledOrderCount)

		/// <summary>
		/// One callback serves both the OrderCount and CanceledOrderCount requests, since both fill
		/// listOrderCount.
		/// </summary>
		private void _json_PCGetCommonOrderCount_CallBack(Object _obj)
		{
			try
			{
				if (_obj == null || _obj.GetType() != typeof(List<Object>))
					return;
				foreach (Object _item in (List<Object>)_obj)
				{
					if (_item != null && _item.GetType() == typeof(_ST_OrderCount))
					{
						listOrderCount.Add((_ST_OrderCount)_item);
					}
				}
			}
			finally
			{
				jsonAutoResetEvent.Set();
			}
		}

		#endregion

		#region PCGetSMSReaction

		private void _json_PCGetSMSReaction_CallBack(Object _obj)
		{
			try
			{
				if (_obj == null || _obj.GetType() != typeof(List<Object>))
					return;
				foreach (Object _item in (List<Object>)_obj)
				{
					// Rows with a negative IntervalNumber are dropped, so only intervals numbered
					// 0 and up reach listSMSReaction.
					if (_item != null && _item.GetType() == typeof(_ST_SMSReaction) && ((_ST_SMSReaction)_item).IntervalNumber >= 0)
					{
						listSMSReaction.Add((_ST_SMSReaction)_item);
					}
				}
			}
			finally
			{
				jsonAutoResetEvent.Set();
			}
		}

		#endregion

		#region PCGetInexReportType

		/// <summary>
		/// Appends exact _ST_InexReportType items to listInexReportType.
		/// </summary>
		private void pcGetInexReportType_CallBack(Object _obj)
		{
			try
			{
				if (_obj == null || _obj.GetType() != typeof(List<Object>))
					return;
				foreach (Object _item in (List<Object>)_obj)
				{
					if (_item != null && _item.GetType() == typeof(_ST_InexReportType))
					{
						listInexReportType.Add((_ST_InexReportType)_item);
					}
				}
			}
			finally
			{
				jsonAutoResetEvent.Set();
			}
		}

		#endregion

		#region PCGetInexPayCount

		/// <summary>
		/// Appends exact _ST_InexPayCount items to listInexPayCount.
		/// </summary>
		private void _json_PCGetInexPayCount_CallBack(Object _obj)
		{
			try
			{
				if (_obj == null || _obj.GetType() != typeof(List<Object>))
					return;
				foreach (Object _item in (List<Object>)_obj)
				{
					if (_item != null && _item.GetType() == typeof(_ST_InexPayCount))
					{
						listInexPayCount.Add((_ST_InexPayCount)_item);
					}
				}
			}
			finally
			{
				jsonAutoResetEvent.Set();
			}
		}

		#endregion

		#region PCGetDriverOrder

		/// <summary>
		/// Appends exact _ST_DriverOrder items to listDriverOrder.
		/// </summary>
		private void _json_PCGetDriverOrder_CallBack(Object _obj)
		{
			try
			{
				if (_obj == null || _obj.GetType() != typeof(List<Object>))
					return;
				foreach (Object _item in (List<Object>)_obj)
				{
					if (_item != null && _item.GetType() == typeof(_ST_DriverOrder))
					{
						listDriverOrder.Add((_ST_DriverOrder)_item);
					}
				}
			}
			finally
			{
				jsonAutoResetEvent.Set();
			}
		}

		#endregion

		#region PCGetDriverOrderCount

		/// <summary>
		/// Appends exact _ST_DriverOrderCount items to listDriverOrderCount.
		/// </summary>
		private void _json_PCGetDriverOrderCount_CallBack(Object _obj)
		{
			try
			{
				if (_obj == null || _obj.GetType() != typeof(List<Object>))
					return;
				foreach (Object _item in (List<Object>)_obj)
				{
					if (_item != null && _item.GetType() == typeof(_ST_DriverOrderCount))
					{
						listDriverOrderCount.Add((_ST_DriverOrderCount)_item);
					}
				}
			}
			finally
			{
				jsonAutoResetEvent.Set();
			}
		}

		#endregion

		#region PCGetDispatcherAction

		/// <summary>
		/// Appends exact _ST_DispatcherAction items to listDispatcherAction.
		/// </summary>
		private void _json_PCGetDispatcherAction_CallBack(Object _obj)
		{
			try
			{
				if (_obj == null || _obj.GetType() != typeof(List<Object>))
					return;
				foreach (Object _item in (List<Object>)_obj)
				{
					if (_item != null && _item.GetType() == typeof(_ST_DispatcherAction))
					{
						listDispatcherAction.Add((_ST_DispatcherAction)_item);
					}
				}
			}
			finally
			{
				jsonAutoResetEvent.Set();
			}
		}

		#endregion

		#region PCGetReportCallStat

		/// <summary>
		/// Appends exact _ST_PCReportCallStat items to listPCReportCallStat.
		/// </summary>
		private void _json_PCReportGetCallStat_CallBack(Object _obj)
		{
			try
			{
				if (_obj == null || _obj.GetType() != typeof(List<Object>))
					return;
				foreach (Object _item in (List<Object>)_obj)
				{
					if (_item != null && _item.GetType() == typeof(_ST_PCReportCallStat))
					{
						listPCReportCallStat.Add((_ST_PCReportCallStat)_item);
					}
				}
			}
			finally
			{
				jsonAutoResetEvent.Set();
			}
		}
		
		/// <summary>
		/// Unlike the other list callbacks, this one has no try/finally and never sets
		/// jsonAutoResetEvent. It appends CallStatAgg items and then sorts the whole list.
		/// </summary>
		private void PCGetReporttCallStatAgg_CallBack(Object _obj)
		{
				if (_obj == null || _obj.GetType() != typeof(List<Object>))
					return;
				foreach (Object _item in (List<Object>)_obj)
				{
					if (_item != null && _item.GetType() == typeof(CallStatAgg))
					{
						listReportCallStatAgg.Add((CallStatAgg)_item);
					}
				}

				// Rows with a null or empty CallOfficeId sort first. The rest are compared as
				// 64-bit numbers, so "9" comes before "10", whereas a string comparison would put
				// "10" first. Convert.ToInt64 throws if an id is not numeric.
				listReportCallStatAgg.Sort(delegate(CallStatAgg x, CallStatAgg y)
				{
					if (String.IsNullOrEmpty(x.CallOfficeId) && String.IsNullOrEmpty(y.CallOfficeId)) return 0;
					if (String.IsNullOrEmpty(x.CallOfficeId)) return -1;
					if (String.IsNullOrEmpty(y.CallOfficeId)) return 1;
					return Convert.ToInt64(x.CallOfficeId).CompareTo(Convert.ToInt64(y.CallOfficeId));
				});
		}
		#endregion

		#region PCGetStaffPaying

		/// <summary>
		/// Appends exact _ST_StaffPaying items to listStaffPaying.
		/// </summary>
		private void _json_PCGetStaffPaying_CallBack(Object _obj)
		{
			try
			{
				if (_obj == null || _obj.GetType() != typeof(List<Object>))
					return;
				foreach (Object _item in (List<Object>)_obj)
				{
					if (_item != null && _item.GetType() == typeof(_ST_StaffPaying))
					{
						listStaffPaying.Add((_ST_StaffPaying)_item);
					}
				}
			}
			finally
			{
				jsonAutoResetEvent.Set();
			}
		}
		#endregion

		#region PCGetDriverBarterCount

		/// <summary>
		/// Appends exact _ST_DriverBarterOrderCount items to listDriverBarterOrderCount.
		/// </summary>
		private void _json_PCGetDriverBarterCount_CallBack(Object _obj)
		{
			try
			{
				if (_obj == null || _obj.GetType() != typeof(List<Object>))
					return;
				foreach (Object _item in (List<Object>)_obj)
				{
					if (_item != null && _item.GetType() == typeof(_ST_DriverBarterOrderCount))
					{
						listDriverBarterOrderCount.Add((_ST_DriverBarterOrderCount)_item);
					}
				}
			}
			finally
			{
				jsonAutoResetEvent.Set();
			}
		}

		#endregion
		#region PCGetDriverBarterOrder

		/// <summary>
		/// Appends exact _ST_DriverBarterOrder items to listDriverBarterOrder.
		/// </summary>
		private void _json_PCGetDriverBarterOrder_CallBack(Object _obj)
		{
			try
			{
				if (_obj == null || _obj.GetType() != typeof(List<Object>))
					return;
				foreach (Object _item in (List<Object>)_obj)
				{
					if (_item != null && _item.GetType() == typeof(_ST_DriverBarterOrder))
					{
						listDriverBarterOrder.Add((_ST_DriverBarterOrder)_item);
					}
				}
			}
			finally
			{
				jsonAutoResetEvent.Set();
			}
		}

		#endregion
		#region PCGetContractorCount

		/// <summary>
		/// Appends exact _ST_ContractorOrderCount items to listContractorOrderCount.
		/// </summary>
		private void _json_PCGetContractorCount_CallBack(Object _obj)
		{
			try
			{
				if (_obj == null || _obj.GetType() != typeof(List<Object>))
					return;
				foreach (Object _item in (List<Object>)_obj)
				{
					if (_item != null && _item.GetType() == typeof(_ST_ContractorOrderCount))
					{
						listContractorOrderCount.Add((_ST_ContractorOrderCount)_item);
					}
				}
			}
			finally
			{
				jsonAutoResetEvent.Set();
			}
		}

		#endregion

		#region PCGetContractorOrder

		/// <summary>
		/// Appends exact _ST_ContractorOrder items to listContractorOrder.
		/// </summary>
		private void _json_PCGetContractorOrder_CallBack(Object _obj)
		{
			try
			{
				if (_obj == null || _obj.GetType() != typeof(List<Object>))
					return;
				foreach (Object _item in (List<Object>)_obj)
				{
					if (_item != null && _item.GetType() == typeof(_ST_ContractorOrder))
					{
						listContractorOrder.Add((_ST_ContractorOrder)_item);
					}
				}
			}
			finally
			{
				jsonAutoResetEvent.Set();
			}
		}

		#endregion

		#region PCGetSellOrderCount

		/// <summary>
		/// Appends exact _ST_SellOrderCount items to listOrgSellOrderCount.
		/// </summary>
		private void _json_PCGetSellOrderCount_CallBack(Object _obj)
		{
			try
			{
				if (_obj == null || _obj.GetType() != typeof(List<Object>))
					return;
				foreach (Object _item in (List<Object>)_obj)
				{
					if (_item != null && _item.GetType() == typeof(_ST_SellOrderCount))
					{
						listOrgSellOrderCount.Add((_ST_SellOrderCount)_item);
					}
				}
			}
			finally
			{
                // The sort runs in finally before the event is set, so the waiting side always
                // receives the list already sorted. It uses the element type's default comparison,
                // because Sort is called without a comparer.
                listOrgSellOrderCount.Sort();
				jsonAutoResetEvent.Set();
			}
		}

		#endregion

		#region PCGetSellOrder

		/// <summary>
		/// Appends exact _ST_SellOrder items to listOrgSellOrder.
		/// </summary>
		private void _json_PCGetSellOrder_CallBack(Object _obj)
		{
			try
			{
				if (_obj == null || _obj.GetType() != typeof(List<Object>))
					return;
				foreach (Object _item in (List<Object>)_obj)
				{
					if (_item != null && _item.GetType() == typeof(_ST_SellOrder))
					{
						listOrgSellOrder.Add((_ST_SellOrder)_item);
					}
				}
			}
			finally
			{
				jsonAutoResetEvent.Set();
			}
		}

		#endregion

		#region PCGetBuyOrderCount

		/// <summary>
		/// Appends exact _ST_BuyOrderCount items to listOrgBuyOrderCount.
		/// </summary>
		private void _json_PCGetBuyOrderCount_CallBack(Object _obj)
		{
			try
			{
				if (_obj == null || _obj.GetType() != typeof(List<Object>))
					return;
				foreach (Object _item in (List<Object>)_obj)
				{
					if (_item != null && _item.GetType() == typeof(_ST_BuyOrderCount))
					{
						listOrgBuyOrderCount.Add((_ST_BuyOrderCount)_item);
					}
				}
			}
			finally
			{
                // As with the sell counts, the sort happens before signalling, using the default
                // comparison of _ST_BuyOrderCount.
                listOrgBuyOrderCount.Sort();
				jsonAutoResetEvent.Set();
			}
		}

		#endregion

		#region PCGetBuyOrder

		/// <summary>
		/// Fills listBuyOrder with exact _ST_BuyOrder items.
		/// </summary>
		private void _json_PCGetBuyOrder_CallBack(Object _obj)
		{
			try
			{
				if (_obj == null || _obj.GetType() != typeof(List<Object>))
					return;
				foreach (Object _item in (List<Object>)_obj)
				{
					if (_item != null && _item.GetType() == typeof(_ST_BuyOrder))
					{
						listBuyOrder.Add((_ST_BuyOrder)_item);
					}
				}
			}
			finally
			{
				jsonAutoResetEvent.Set();
			}
		}

		#endregion

		#region PCGetBuyOrderUnsetDriver

		/// <summary>
		/// Fills listBuyOrderUnsetDriver with exact _ST_BuyOrderUnsetDriver items.
		/// </summary>
		private void _json_PCGetBuyOrderUnsetDriver_CallBack(Object _obj)
		{
			try
			{
				if (_obj == null || _obj.GetType() != typeof(List<Object>))
					return;
				foreach (Object _item in (List<Object>)_obj)
				{
					if (_item != null && _item.GetType() == typeof(_ST_BuyOrderUnsetDriver))
					{
						listBuyOrderUnsetDriver.Add((_ST_BuyOrderUnsetDriver)_item);
					}
				}
			}
			finally
			{
				jsonAutoResetEvent.Set();
			}
		}

		#endregion

		#region PCGetBuyCancelOrder

		/// <summary>
		/// Fills listBuyCancelOrder with exact _ST_BuyCancelOrder items.
		/// </summary>
		private void _json_PCGetBuyCancelOrder_CallBack(Object _obj)
		{
			try
			{
				if (_obj == null || _obj.GetType() != typeof(List<Object>))
					return;
				foreach (Object _item in (List<Object>)_obj)
				{
					if (_item != null && _item.GetType() == typeof(_ST_BuyCancelOrder))
					{
						listBuyCancelOrder.Add((_ST_BuyCancelOrder)_item);
					}
				}
			}
			finally
			{
				jsonAutoResetEvent.Set();
			}
		}

		#endregion

		#region PCGetMulticashPayStaff

		/// <summary>
		/// Fills listOrgMultiCashPayStaff with exact _ST_MultiCashPayStaff items.
		/// </summary>
		private void _json_PCGetMulticashPayStaff_CallBack(Object _obj)
		{
			try
			{
				if (_obj == null || _obj.GetType() != typeof(List<Object>))
					return;
				foreach (Object _item in (List<Object>)_obj)
				{
					if (_item != null && _item.GetType() == typeof(_ST_MultiCashPayStaff))
					{
						listOrgMultiCashPayStaff.Add((_ST_MultiCashPayStaff)_item);
					}
				}
			}
			finally
			{
				jsonAutoResetEvent.Set();
			}
		}

		#endregion

		#region PCGetMulticashPay

		/// <summary>
		/// Fills listOrgMultiCashPay with exact _ST_MultiCashPay items.
		/// </summary>
		private void _json_PCGetMulticashPay_CallBack(Object _obj)
		{
			try
			{
				if (_obj == null || _obj.GetType() != typeof(List<Object>))
					return;
				foreach (Object _item in (List<Object>)_obj)
				{
					if (_item != null && _item.GetType() == typeof(_ST_MultiCashPay))
					{
						listOrgMultiCashPay.Add((_ST_MultiCashPay)_item);
					}
				}
			}
			finally
			{
				jsonAutoResetEvent.Set();
			}
		}

		#endregion

		#region PCGetReportDriverCar

		/// <summary>
		/// Fills listDriverCar with exact _ST_ReportDriverCar items.
		/// </summary>
		private void _json_PCGetDriverCar_CallBack(Object _obj)
		{
			try
			{
				if (_obj == null || _obj.GetType() != typeof(List<Object>))
					return;
				foreach (Object _item in (List<Object>)_obj)
				{
					if (_item != null && _item.GetType() == typeof(_ST_ReportDriverCar))
					{
						listDriverCar.Add((_ST_ReportDriverCar)_item);
					}
				}
			}
			finally
			{
				jsonAutoResetEvent.Set();
			}
		}

		#endregion

		#region PCGetReportDriver

		/// <summary>
		/// Keeps a driver row only when its OfficeId resolves to a known office whose organization
		/// is supervised. Rows with an unknown office are skipped as well.
		/// </summary>
		private void _json_PCGetDrivers_CallBack(Object _obj)
		{
			try
			{
				if (_obj == null || _obj.GetType() != typeof(List<Object>))
					return;
				foreach (Object _item in (List<Object>)_obj)
				{
					if (_item != null && _item.GetType() == typeof(_ST_ReportDriver))
					{
						Office office = ListOffice.Get().Find(((_ST_ReportDriver)_item).OfficeId);
						if (office == null || !ListOrganization.IsSupervised(office.OrganizationId))
							continue;
						listDriver.Add((_ST_ReportDriver)_item);
					}
				}
			}
			finally
			{
				jsonAutoResetEvent.Set();
			}
		}

		#endregion

		#region PCGetAutosetDriversByOrg

		private void _json_PCGetAutosetDriversByOrg_CallBack(Object _obj)
		{
			try
			{
				if (_obj == null || _obj.GetType() != typeof(List<Object>))
					return;
				foreach (Object _item in (List<Object>)_obj)
				{
					// Here an is-check is used instead of an exact type match, so derived types
					// are accepted too. A null item simply fails the check.
					if (_item is AutoassignOfferByOrganization)
					{
						listAutosetDriversByOrg.Add((AutoassignOfferByOrganization)_item);
					}
				}
			}
			finally
			{
				jsonAutoResetEvent.Set();
			}
		}

		#endregion

		#region PCGetAutosetDriversByDriver

		/// <summary>
		/// Like the by-organization callback, this one accepts AutoassignOfferByDriver and any
		/// derived type.
		/// </summary>
		private void _json_PCGetAutosetDriversByDriver_CallBack(Object _obj)
		{
			try
			{
				if (_obj == null || _obj.GetType() != typeof(List<Object>))
					return;
				foreach (Object _item in (List<Object>)_obj)
				{
					if (_item is AutoassignOfferByDriver)
					{
						listAutosetDriversByDriver.Add((AutoassignOfferByDriver)_item);
					}
				}
			}
			finally
			{
				jsonAutoResetEvent.Set();
			}
		}

		#endregion

		#region PCGetPeriodPaymentInstance

		/// <summary>
		/// Fills listStaffPeriodPayment with exact PeriodPaymentInstance items.
		/// </summary>
		private void _json_PCGetPeriodPaymentInstance_CallBack(Object _obj)
		{
			try
			{
				if (_obj == null || _obj.GetType() != typeof(List<Object>))
					return;
				foreach (Object _item in (List<Object>)_obj)
				{
					if (_item != null && _item.GetType() == typeof(PeriodPaymentInstance))
					{
						listStaffPeriodPayment.Add((PeriodPaymentInstance)_item);
					}
				}
			}
			finally
			{
				jsonAutoResetEvent.Set();
			}
		}

		#endregion

		#region PCGetStaffRent

		/// <summary>
		/// A rent row is kept only if it has a Staff and that staff member's organization is
		/// supervised. A null Staff is rejected before OrganizationId is read.
		/// </summary>
		private void _json_PCGetStaffRent_CallBack(Object _obj)
		{
			try
			{
				if (_obj == null || _obj.GetType() != typeof(List<Object>))
					return;
				foreach (Object _item in (List<Object>)_obj)
				{
					if (_item is _ST_StaffRent && ((_ST_StaffRent)_item).Staff != null 
						&& ListOrganization.IsSupervised(((_ST_StaffRent)_item).Staff.OrganizationId))
					{
						listStaffRent.Add((_ST_StaffRent)_item);
					}
				}
			}
			finally
			{
				jsonAutoResetEvent.Set();
			}
		}

		#endregion


		#region Static

		/// <summary>
		/// Returns true at the first report mode that IsAllowedReport accepts and false when none
		/// is allowed. All declared enum values are checked in declaration order.
		/// </summary>
		public static bool IsHasAnyAllowedReport()
		{
			foreach (var e in Enum.GetValues(typeof(_ET_AnalizerMode)))
			{
				if (IsAllowedReport((_ET_AnalizerMode)e))
					return true;
			}

			return false;
		}

		#endregion
	}
}
