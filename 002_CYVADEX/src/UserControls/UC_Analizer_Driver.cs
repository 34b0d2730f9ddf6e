/*
 * Event handlers and chart helpers for the analyzer control. Changing the organization rebuilds
 * the driver list. Buttons switch the report through SetMode. A grid selection is turned into an
 * order or staff object and raised through evSelectedChanged. ZedGraph context menus switch curves
 * between bar and area charts. The shared flag bSetMode is set while the code fills controls
 * itself; while it is true, selection handlers do not call button_Make_Click. Each context-menu
 * item carries a BarType or LineType value in its Tag, and the curve-type handler passed to the
 * menu builder dispatches on that Tag's type.
 */
using CYVADEX.Properties;
using ZedGraph;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Interfaces;
using CYVADEX.Reports;
using cyvadex.core.Events;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using CYVADEX;
using CYVADEX.Core;
using System.Xml.Serialization;

namespace CYVADEX.UserControls
{
	public partial class UC_Analizer : UserControl
	{
		#region Create Dispose

		/// <summary>
		/// Refills comboBox_Driver with staff who are drivers of the current OrganizationId, sorted
		/// by callsign. It reselects the previous driver if that driver is still present, otherwise
		/// the first entry. The earlier bSetMode value is saved and restored in finally, so an
		/// exception while filling cannot leave the flag stuck at true.
		/// </summary>
		private void comboBox_Organization_SelectedIndexChanged(object sender, EventArgs e)
		{
			bool bOldSetMode = bSetMode;
			try
			{
				// The previous selection is captured before Items.Clear, which drops it. It is
				// later matched by Id rather than by reference, so a reloaded Staff object with
				// the same Id is selected again.
				Staff oldItem = comboBox_Driver.SelectedItem is Staff ? (Staff)comboBox_Driver.SelectedItem : null;
				comboBox_Driver.Items.Clear();
				List<Staff> lDriver = new List<Staff>();
				foreach (Staff stf in ListStaff.FindAll())
					if (stf.IsDriver && stf.OrganizationId == OrganizationId)
						lDriver.Add(stf);
				lDriver.Sort(new Comparison<Staff>(Staff.CompareByCallsign));

				// A synthetic "all" entry with Id "-1" is put at the top, except in
				// AutoassignOffersByDriver mode, where the list holds only real drivers.
				if (etMode != _ET_AnalizerMode.AutoassignOffersByDriver)
				{
					Staff stfAll = new Staff();
					stfAll.FirstName = LocalizationStrings.CommonStrings.ALL;
					stfAll.Id = "-1";
					lDriver.Insert(0, stfAll);
				}

				// Setting bSetMode here stops each Add or SelectedIndex assignment below from
				// triggering comboBox_Driver_SelectedIndexChanged and a report rebuild.
				bSetMode = true;
				foreach (Staff stfDriver in lDriver)
				{
					int iAdd = comboBox_Driver.Items.Add(stfDriver);
					if (oldItem != null && oldItem.Id == stfDriver.Id)
						comboBox_Driver.SelectedIndex = iAdd;
				}
				// Example: the old driver belongs to another organization, so no Id matches and
				// SelectedIndex stays -1. Index 0 is then chosen, which is the "all" entry, or the
				// first driver in autoassign mode. An empty list leaves nothing selected.
				if (comboBox_Driver.Items.Count > 0 && comboBox_Driver.SelectedIndex == -1)
					comboBox_Driver.SelectedIndex = 0;
			}
			finally
			{
				bSetMode = bOldSetMode;
			}
			// After the restore, bSetMode holds the caller's value, so a caller that is itself
			// filling controls gets no rebuild. DriverOrderCount mode never rebuilds on an
			// organization change.
			if (!bSetMode && etMode != _ET_AnalizerMode.DriverOrderCount)
				button_Make_Click(sender, e);
		}

		/// <summary>
		/// A driver change rebuilds the report at once, except while the code itself is filling the
		/// combo box.
		/// </summary>
		private void comboBox_Driver_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!bSetMode)
				button_Make_Click(sender, e);
		}
		
		private void button5_Click(object sender, EventArgs e)
		{
			SetMode(_ET_AnalizerMode.OrgBuyOrderCount, null);
		}

		private void button6_Click(object sender, EventArgs e)
		{
			SetMode(_ET_AnalizerMode.DriverBarterOrderCount, null);
		}

		/// <summary>
		/// The report depends on the tab: the first tab (index 0) gives DriverOrderCount, and any
		/// other tab gives OrgBuyOrderCount.
		/// </summary>
		private void button7_Click(object sender, EventArgs e)
		{
			if (tabControl1.SelectedIndex == 0)
				SetMode(_ET_AnalizerMode.DriverOrderCount, null);
			else
				SetMode(_ET_AnalizerMode.OrgBuyOrderCount, null);
		}

		/// <summary>
		/// Same tab-dependent choice as button7_Click: DriverOrderCount on tab 0, OrgBuyOrderCount
		/// otherwise.
		/// </summary>
		private void button9_Click(object sender, EventArgs e)
		{
			if (tabControl1.SelectedIndex == 0)
				SetMode(_ET_AnalizerMode.DriverOrderCount, null);
			else
				SetMode(_ET_AnalizerMode.OrgBuyOrderCount, null);
		}

		/// <summary>
		/// Unlike the other mode buttons, which pass null, this one passes the stored oParam on to
		/// SetMode.
		/// </summary>
		private void button12_Click(object sender, EventArgs e)
		{
			SetMode(_ET_AnalizerMode.OrgMultiCashPayStaff, oParam);
		}

		private void button_Close_Click(object sender, EventArgs e)
		{
			// The close request is only forwarded when something has subscribed to evClose.
			if (evClose != null) evClose(sender, e);
		}

		/// <summary>
		/// Highlights the clicked panel with an etched border, item-background colors and a -90
		/// gradient, and resets the other canceled-order panels to a solid border, panel background
		/// and a 90 gradient. The sender must be exactly a GroupPanel; subclasses fail the GetType
		/// test and are ignored. A GroupPanel that is none of the four is highlighted while all
		/// four are reset.
		/// </summary>
		private void groupPanel_CanceledOrderCount_Click(object sender, EventArgs e)
		{
			if (sender == null || sender.GetType() != typeof(DevComponents.DotNetBar.Controls.GroupPanel))
				return;
			DevComponents.DotNetBar.Controls.GroupPanel gP = (DevComponents.DotNetBar.Controls.GroupPanel)sender;

			gP.Style.Border = DevComponents.DotNetBar.eStyleBorderType.Etched;
			gP.Style.BackColorGradientAngle = -90;
			gP.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackground;
			gP.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackground2;

			if (gP != groupPanel_CanceledOrderCount_OfficeCall)
			{
				groupPanel_CanceledOrderCount_OfficeCall.Style.Border = DevComponents.DotNetBar.eStyleBorderType.Solid;
				groupPanel_CanceledOrderCount_OfficeCall.Style.BackColorGradientAngle = 90;
				groupPanel_CanceledOrderCount_OfficeCall.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
				groupPanel_CanceledOrderCount_OfficeCall.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			}

			if (gP != groupPanel_CanceledOrderCount_Service)
			{
				groupPanel_CanceledOrderCount_Service.Style.Border = DevComponents.DotNetBar.eStyleBorderType.Solid;
				groupPanel_CanceledOrderCount_Service.Style.BackColorGradientAngle = 90;
				groupPanel_CanceledOrderCount_Service.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
				groupPanel_CanceledOrderCount_Service.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			}

			if (gP != groupPanel_CanceledOrderCount_CancelClass)
			{
				groupPanel_CanceledOrderCount_CancelClass.Style.Border = DevComponents.DotNetBar.eStyleBorderType.Solid;
				groupPanel_CanceledOrderCount_CancelClass.Style.BackColorGradientAngle = 90;
				groupPanel_CanceledOrderCount_CancelClass.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
				groupPanel_CanceledOrderCount_CancelClass.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			}

			if (gP != groupPanel_CanceledOrderCount_CancelType)
			{
				groupPanel_CanceledOrderCount_CancelType.Style.Border = DevComponents.DotNetBar.eStyleBorderType.Solid;
				groupPanel_CanceledOrderCount_CancelType.Style.BackColorGradientAngle = 90;
				groupPanel_CanceledOrderCount_CancelType.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
				groupPanel_CanceledOrderCount_CancelType.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			}
		}
		/// <summary>
		/// Column 0 toggles a check mark, column 2 moves the row up and column 3 moves it down.
		/// Clicks on headers (index -1) are ignored.
		/// </summary>
		private void dgv_InexPayCount_GroupBy_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.ColumnIndex == -1 || e.RowIndex == -1)
				return;
			switch(e.ColumnIndex)
			{
				case 0:
				// A null value counts as unchecked, so the first click on a new row sets it to
				// true.
				if(dgv_InexPayCount_GroupBy[0, e.RowIndex].Value != null && (bool)dgv_InexPayCount_GroupBy[0, e.RowIndex].Value)
					dgv_InexPayCount_GroupBy[0, e.RowIndex].Value = false;
				else
					dgv_InexPayCount_GroupBy[0, e.RowIndex].Value = true;
				break;
				// Row 0 cannot move higher.
				case 2:
				if(e.RowIndex == 0)
					return;
				DataGridViewRow row = dgv_InexPayCount_GroupBy.Rows[e.RowIndex];
				// The removed DataGridViewRow keeps its cell values, which is why they can still
				// be copied after RemoveAt. Example: clicking row 2 removes it, inserts a blank
				// row at 1 and pushes the old row 1 down to 2, so the two rows swap.
				dgv_InexPayCount_GroupBy.Rows.RemoveAt(e.RowIndex);
				dgv_InexPayCount_GroupBy.Rows.Insert(e.RowIndex - 1, 1);
				dgv_InexPayCount_GroupBy[0, e.RowIndex-1].Value = row.Cells[0].Value;
				dgv_InexPayCount_GroupBy[0, e.RowIndex-1].ToolTipText = row.Cells[0].ToolTipText;
				dgv_InexPayCount_GroupBy[1, e.RowIndex-1].Value = row.Cells[1].Value;
				dgv_InexPayCount_GroupBy[2, e.RowIndex-1].Value = row.Cells[2].Value;
				dgv_InexPayCount_GroupBy[3, e.RowIndex-1].Value = row.Cells[3].Value;
				dgv_InexPayCount_GroupBy.Rows[e.RowIndex - 1].Selected = true;
				break;
				// The limit iMaxRow = 3 means only rows 0 to 2 can move down. Example: clicking
				// row 1 removes it, and the old row 2 shifts to index 1. A blank row is then
				// inserted at 2 and filled, swapping the pair.
				case 3:
				int iMaxRow = 3;
				if(e.RowIndex >= iMaxRow)
					return;
				DataGridViewRow row_1 = dgv_InexPayCount_GroupBy.Rows[e.RowIndex];
				dgv_InexPayCount_GroupBy.Rows.RemoveAt(e.RowIndex);
				dgv_InexPayCount_GroupBy.Rows.Insert(e.RowIndex + 1, 1);
				dgv_InexPayCount_GroupBy[0, e.RowIndex+1].Value = row_1.Cells[0].Value;
				dgv_InexPayCount_GroupBy[0, e.RowIndex+1].ToolTipText = row_1.Cells[0].ToolTipText;
				dgv_InexPayCount_GroupBy[1, e.RowIndex+1].Value = row_1.Cells[1].Value;
				dgv_InexPayCount_GroupBy[2, e.RowIndex+1].Value = row_1.Cells[2].Value;
				dgv_InexPayCount_GroupBy[3, e.RowIndex+1].Value = row_1.Cells[3].Value;
				dgv_InexPayCount_GroupBy.Rows[e.RowIndex + 1].Selected = true;
				break;
			}
		}
		/// <summary>
		/// Toggles the extended-settings panel and replaces the last three characters of the button
		/// text with "&lt;&lt;&lt;" when the panel is shown or "&gt;&gt;&gt;" when it is hidden.
		/// The text must be at least three characters long, or Substring throws.
		/// </summary>
		private void buttonX_ExtSettings_Click(object sender, EventArgs e)
		{
			groupPanel_ExtSetting.Visible = !groupPanel_ExtSetting.Visible;
			buttonX_ExtSettings.Text = buttonX_ExtSettings.Text.Substring(0, buttonX_ExtSettings.Text.Length - 3) + (groupPanel_ExtSetting.Visible ? "<<<" : ">>>");
		}
		#endregion

		#region SelectedChanged
		
		/// <summary>
		/// Only acts when evSelectedChanged has a subscriber. It reads the Tag of the row holding
		/// the first selected cell. Order-type tags yield an OrderId, which is loaded from the
		/// server; driver, dispatcher and cash-pay tags yield a staff Id, which is looked up in
		/// ListStaff.
		/// </summary>
		private void dGV_SelectionChanged(object sender, EventArgs e)
		{
			if (sender == null || sender.GetType() != typeof(DataGridView))
				return;
			DataGridView dgv = (DataGridView)sender;

			if (evSelectedChanged != null)
			{
				string sOrderId = "";
				string sDriverId = "";
				// No selection, or a row without a Tag, raises the event with null arguments
				// rather than with an ObjectEventArgs.
				if (dgv.SelectedCells != null && dgv.SelectedCells.Count > 0 && dgv.Rows[dgv.SelectedCells[0].RowIndex].Tag != null)
				{
					// Each test compares exact types, so a derived type matches nothing and ends
					// in the branch that raises null arguments. The id of an
					// AutoassignOfferByDriver row is turned into a string for the same lookup.
					if (dgv.Rows[dgv.SelectedCells[0].RowIndex].Tag.GetType() == typeof(_ST_DriverOrderCount))
						sDriverId = ((_ST_DriverOrderCount)dgv.Rows[dgv.SelectedCells[0].RowIndex].Tag).DriverId;
					else if (dgv.Rows[dgv.SelectedCells[0].RowIndex].Tag.GetType() == typeof(_ST_DriverBarterOrderCount))
						sDriverId = ((_ST_DriverBarterOrderCount)dgv.Rows[dgv.SelectedCells[0].RowIndex].Tag).DriverId;
					else if (dgv.Rows[dgv.SelectedCells[0].RowIndex].Tag.GetType() == typeof(_ST_DispatcherAction))
						sDriverId = ((_ST_DispatcherAction)dgv.Rows[dgv.SelectedCells[0].RowIndex].Tag).StaffId;
					else if (dgv.Rows[dgv.SelectedCells[0].RowIndex].Tag.GetType() == typeof(_ST_MultiCashPayStaff))
						sDriverId = ((_ST_MultiCashPayStaff)dgv.Rows[dgv.SelectedCells[0].RowIndex].Tag).StaffId;
					else if (dgv.Rows[dgv.SelectedCells[0].RowIndex].Tag.GetType() == typeof(_ST_DriverOrder))
						sOrderId = ((_ST_DriverOrder)dgv.Rows[dgv.SelectedCells[0].RowIndex].Tag).OrderId;
					else if (dgv.Rows[dgv.SelectedCells[0].RowIndex].Tag.GetType() == typeof(_ST_DriverBarterOrder))
						sOrderId = ((_ST_DriverBarterOrder)dgv.Rows[dgv.SelectedCells[0].RowIndex].Tag).OrderId;
					else if (dgv.Rows[dgv.SelectedCells[0].RowIndex].Tag.GetType() == typeof(_ST_ContractorOrder))
						sOrderId = ((_ST_ContractorOrder)dgv.Rows[dgv.SelectedCells[0].RowIndex].Tag).OrderId;
					else if (dgv.Rows[dgv.SelectedCells[0].RowIndex].Tag.GetType() == typeof(_ST_SellOrder))
						sOrderId = ((_ST_SellOrder)dgv.Rows[dgv.SelectedCells[0].RowIndex].Tag).OrderId;
					else if (dgv.Rows[dgv.SelectedCells[0].RowIndex].Tag.GetType() == typeof(_ST_BuyOrder))
						sOrderId = ((_ST_BuyOrder)dgv.Rows[dgv.SelectedCells[0].RowIndex].Tag).OrderId;
					else if (dgv.Rows[dgv.SelectedCells[0].RowIndex].Tag.GetType() == typeof(AutoassignOfferByDriver))
						sOrderId = ((AutoassignOfferByDriver)dgv.Rows[dgv.SelectedCells[0].RowIndex].Tag).OrderId.ToString();

					// If the user lacks the ORDER_FIND right, no event is raised at all for an
					// order row.
					if (sOrderId.Length > 0)
					{
						if (Access.CheckAction(EnumDBAction.ORDER_FIND))
						{
							Order order = null;
							try
							{
								// stGetOrderInfo is cleared so that, if the call leaves it unset,
								// null is passed on rather than an order from an earlier
								// selection. The command runs with the callback, and the order is
								// then read from stGetOrderInfo.
								stGetOrderInfo = null;
								PCGetOrderInfo commandGetOrderInfo = new PCGetOrderInfo();
								commandGetOrderInfo.OrderId = sOrderId;
								JsonCommandResult commandResult = null;
								int ret = Commander.Instance.action(commandGetOrderInfo, true, _json_PCGetOrderInfo_CallBack, out commandResult);
								// A nonzero return becomes an InternalException carrying the
								// negated code: ret = -5 gives 5. Both catch blocks rethrow, so
								// the failure leaves this selection handler.
								if (ret != 0)
									throw new InternalException(-ret, commandResult);
								order = stGetOrderInfo;
							}
							catch (InternalException internalException)
							{
								throw internalException;
							}
							catch (Exception ex)
							{
								throw ex;
							}
							evSelectedChanged(null, new ObjectEventArgs(order));
						}
					}
					else if (sDriverId.Length > 0)
					{
						// The Id comparison also rejects a staff record whose Id differs from the
						// one requested. A missing or mismatched staff is sent as
						// ObjectEventArgs(null), not as null arguments.
						Staff staff = ListStaff.Get().Find(sDriverId, true);
						if (staff == null || staff.Id != sDriverId)
							evSelectedChanged(null, new ObjectEventArgs(null));
						else
							evSelectedChanged(null, new ObjectEventArgs(staff));
					}
					else
						evSelectedChanged(null, null);
				}
				else
					evSelectedChanged(null, null);
				// Focus is put back on the grid after the subscriber has run.
				dgv.Focus();
			}
		}

		#endregion
		#region События Global - пробуем их перехватить
		/// <summary>
		/// Key-up events are passed on to evKeyUp subscribers, if any.
		/// </summary>
		private void UC_Analizer_KeyUp(object sender, KeyEventArgs e)
		{
			if (evKeyUp != null) evKeyUp(sender, e);
		}
		/// <summary>
		/// Clearing listFilter before RefreshDataGridView redraws the grid with no filter applied.
		/// </summary>
		private void buttonResetFilter_Click(object sender, EventArgs e)
		{
			listFilter.Clear();
			RefreshDataGridView();
		}

		private void button2_Click(object sender, EventArgs e)
		{
			SetMode(_ET_AnalizerMode.DriverOrderCount, null);
		}

		private void button3_Click(object sender, EventArgs e)
		{
			SetMode(_ET_AnalizerMode.OrgSellOrderCount, null);
		}

		private void button4_Click(object sender, EventArgs e)
		{
			SetMode(_ET_AnalizerMode.ContractorOrderCount, null);
		}
		/// <summary>
		/// Friday, Saturday and Sunday get light green, yellow and red tints. Every other day
		/// returns _DefColor unchanged.
		/// </summary>
		private Color GetColorByDayOfWeek(DayOfWeek _DayOfWeek, Color _DefColor)
		{
			Color col = _DefColor;
			switch(_DayOfWeek)
			{
			case DayOfWeek.Friday: 
				col = Color.FromArgb(200, 255, 200);
				break;
			case DayOfWeek.Saturday: 
				col = Color.FromArgb(255, 255, 200);
				break;
			case DayOfWeek.Sunday: 
				col = Color.FromArgb(255, 200, 200);
				break;
			}
			return col;
		}
		
        /// <summary>
        /// The default chart menu uses ChangeCurveType as the handler for every curve-type item.
        /// </summary>
        private void MyContextMenuBuilder(ZedGraphControl control, ContextMenuStrip menuStrip, Point mousePt, ZedGraphControl.ContextMenuObjectState objState)
        {
			MyContextMenuBuilder(control, menuStrip, mousePt, objState, new EventHandler(ChangeCurveType));
        }
		
        /// <summary>
        /// Removes ZedGraph's "copy" item and inserts a histogram submenu of four BarType items at
        /// index 0 and an area submenu at index 1. The item Names are only keys; the handler reads
        /// each item's Tag to decide between the bar and line branches.
        /// </summary>
        private void MyContextMenuBuilder(ZedGraphControl control, ContextMenuStrip menuStrip, Point mousePt, ZedGraphControl.ContextMenuObjectState objState, EventHandler _ChangeCurveType)
        {
			if (menuStrip.Items.ContainsKey("copy"))
				menuStrip.Items.RemoveByKey("copy");
			
			ToolStripMenuItem msi = null;
			ToolStripMenuItem msiBarType = new ToolStripMenuItem();
			msiBarType.Name = "BarType";
			msiBarType.Tag = "BarType";
			msiBarType.Text = LocalizationStrings.CommonStrings.HISTOGRAM;
			menuStrip.Items.Insert(0, msiBarType);
			msi = new ToolStripMenuItem();
			msi.Name = "BarType.Cluster";
			msi.Tag = BarType.Cluster;
			msi.Text = LocalizationStrings.CommonStrings.ORDINARY;
			msi.ToolTipText = LocalizationStrings.CommonStrings.HISTOGRAM_TOOLTIP;
			msi.Click += _ChangeCurveType;
			msiBarType.DropDownItems.Add(msi);
			msi = new ToolStripMenuItem();
			msi.Name = "BarType.SortedOverlay";
			msi.Tag = BarType.SortedOverlay;
			msi.Text = LocalizationStrings.CommonStrings.WITH_OVERLAY;
			msi.ToolTipText = LocalizationStrings.CommonStrings.HISTOGRAM_WITH_OVERLAY_TOOLTIP;
			msi.Click += _ChangeCurveType;
			msiBarType.DropDownItems.Add(msi);
			msi = new ToolStripMenuItem();
			msi.Name = "BarType.Stack";
			msi.Tag = BarType.Stack;
			msi.Text = LocalizationStrings.CommonStrings.WITH_ACCUMULATION;
			msi.ToolTipText = LocalizationStrings.CommonStrings.HISTOGRAM_WITH_ACCUMULATION_TOOLTIP;
			msi.Click += _ChangeCurveType;
			msiBarType.DropDownItems.Add(msi);
			msi = new ToolStripMenuItem();
			msi.Name = "BarType.PercentStack";
			msi.Tag = BarType.PercentStack;
			msi.Text = LocalizationStrings.CommonStrings.NORMALIZED;
			msi.ToolTipText = LocalizationStrings.CommonStrings.HISTOGRAM_NORMALIZED_TOOLTIP;
			msi.Click += _ChangeCurveType;
			msiBarType.DropDownItems.Add(msi);

			ToolStripMenuItem msiLineType = new ToolStripMenuItem();
			msiLineType.Name = "LineType";
			msiLineType.Tag = "LineType";
			msiLineType.Text = LocalizationStrings.CommonStrings.WITH_REGIONS;
			menuStrip.Items.Insert(1, msiLineType);
			msi = new ToolStripMenuItem();
			msi.Name = "LineType.Normal";
			msi.Tag = LineType.Normal;
			msi.Text = LocalizationStrings.CommonStrings.ORDINARY;
			msi.ToolTipText = LocalizationStrings.CommonStrings.DIAGRAM_WITH_REGIONS_TOOLTIP;
			msi.Click += _ChangeCurveType;
			msiLineType.DropDownItems.Add(msi);
			msi = new ToolStripMenuItem();
			msi.Name = "LineType.Stack";
			msi.Tag = LineType.Stack;
			msi.Text = LocalizationStrings.CommonStrings.WITH_ACCUMULATION;
			msi.ToolTipText = LocalizationStrings.CommonStrings.DIAGRAM_WITH_REGIONS_WITH_ACCUMULATION_TOOLTIP;
			msi.Click += _ChangeCurveType;
			msiLineType.DropDownItems.Add(msi);
			msi = new ToolStripMenuItem();
			msi.Name = "LineType.PercentStack";
			// ZedGraph draws no normalized area chart, so this item shows the normalized histogram.
			msi.Tag = BarType.PercentStack;
			msi.Text = LocalizationStrings.CommonStrings.NORMALIZED;
			msi.ToolTipText = LocalizationStrings.CommonStrings.DIAGRAM_WITH_REGIONS_NORMALIZED_TOOLTIP;
			msi.Click += _ChangeCurveType;
			msiLineType.DropDownItems.Add(msi);
			// The separator goes at index 2, below the two submenus and above ZedGraph's own
			// items.
			menuStrip.Items.Insert(2, new ToolStripSeparator());
		}
		//Version with autoassign offers
        private void AutoassignOffersMyContextMenuBuilder(ZedGraphControl control, ContextMenuStrip menuStrip, Point mousePt, ZedGraphControl.ContextMenuObjectState objState)
		{
			MyContextMenuBuilder(control, menuStrip, mousePt, objState, new EventHandler(AutoassignOffersChangeCurveType));
		}
		//Version with canceled orders count
        private void CanceledOrderCountMyContextMenuBuilder(ZedGraphControl control, ContextMenuStrip menuStrip, Point mousePt, ZedGraphControl.ContextMenuObjectState objState)
		{
			MyContextMenuBuilder(control, menuStrip, mousePt, objState, new EventHandler(CanceledOrderCountChangeCurveType));
		}

        /// <summary>
        /// The SMS reaction chart gets only a line submenu with two items, followed by a separator
        /// at index 1, all handled by SMSReactionChangeCurveType.
        /// </summary>
        private void SMSReactionContextMenuBuilder(ZedGraphControl control, ContextMenuStrip menuStrip, Point mousePt, ZedGraphControl.ContextMenuObjectState objState)
        {
			if (menuStrip.Items.ContainsKey("copy"))
				menuStrip.Items.RemoveByKey("copy");
			
			ToolStripMenuItem msi = null;
			ToolStripMenuItem msiLineType = new ToolStripMenuItem();
			msiLineType.Name = "LineType";
			msiLineType.Tag = "LineType";
			msiLineType.Text = LocalizationStrings.CommonStrings.GRAPH;
			menuStrip.Items.Insert(0, msiLineType);
			msi = new ToolStripMenuItem();
			msi.Name = "LineType.Normal";
			msi.Tag = LineType.Normal;
			msi.Text = LocalizationStrings.CommonStrings.ORDINARY_HE;
			msi.ToolTipText = LocalizationStrings.CommonStrings.GRAPH_TOOLTIP;
			msi.Click += new EventHandler(SMSReactionChangeCurveType);
			msiLineType.DropDownItems.Add(msi);
			msi = new ToolStripMenuItem();
			msi.Name = "LineType.PercentStack";
			// SMSReactionChangeCurveType scales every point by its period total under LineType.Stack.
			msi.Tag = LineType.Stack;
			msi.Text = LocalizationStrings.CommonStrings.NORMALIZED_HE;
			msi.ToolTipText = LocalizationStrings.CommonStrings.GRAPH_NORMALIZED_TOOLTIP;
			msi.Click += new EventHandler(SMSReactionChangeCurveType);
			msiLineType.DropDownItems.Add(msi);
			menuStrip.Items.Insert(1, new ToolStripSeparator());
		}

		// Tooltip of a chart point: the curve's name, the point's X (date, text label or number) and its value.
		private string MyPointValueHandler(ZedGraphControl control, GraphPane pane, CurveItem curve, int iPt)
		{
			PointPair pt = curve[iPt];
			string sX;
			// On a text axis the label at the point's index is used, guarded against a label array
			// shorter than the point list. Otherwise X is printed with up to two decimals, e.g.
			// 3.456 becomes "3.46".
			if (pane.XAxis.Type == AxisType.Date)
				sX = XDate.ToString(pt.X, pane.XAxis.Scale.Format);
			else if (pane.XAxis.Type == AxisType.Text && pane.XAxis.Scale.TextLabels != null && iPt < pane.XAxis.Scale.TextLabels.Length)
				sX = pane.XAxis.Scale.TextLabels[iPt];
			else
				sX = pt.X.ToString("0.##");
			// Example: a curve labelled "Total" with text label "Mon" and Y = 12.5 gives "Total:
			// Mon - 12.5".
			return curve.Label.Text + ": " + sX + " - " + pt.Y.ToString("0.##");
		}

        /// <summary>
        /// The active-driver chart reuses the shared menu layout but switches its own chart through
        /// CountActiveDriverChangeCurveType.
        /// </summary>
        private void CountActiveDriverContextMenuBuilder(ZedGraphControl control, ContextMenuStrip menuStrip, Point mousePt, ZedGraphControl.ContextMenuObjectState objState)
        {
			MyContextMenuBuilder(control, menuStrip, mousePt, objState, new EventHandler(CountActiveDriverChangeCurveType));
		}

		/// <summary>
		/// Switches zedGraphControl_CountActiveDriver between bar and area curves according to the
		/// clicked item's Tag. The control's Tag records which family, BarType or LineType, is now
		/// active. An item with no Tag, or a sender that is not exactly a ToolStripMenuItem, is
		/// ignored.
		/// </summary>
		private void CountActiveDriverChangeCurveType(object sender, EventArgs args)
		{
			if (sender == null || sender.GetType() != typeof(ToolStripMenuItem) || ((ToolStripMenuItem)sender).Tag == null)
				return;
			if (((ToolStripMenuItem)sender).Tag.GetType() == typeof(BarType))
			{
				zedGraphControl_CountActiveDriver.Tag = typeof(BarType);
				zedGraphControl_CountActiveDriver.GraphPane.BarSettings.Type = (BarType)((ToolStripMenuItem)sender).Tag;
				// Each curve that is not a bar is replaced in place by a BarItem with the same
				// label, points and color and a solid fill, so curve order and legend order stay
				// the same. The count is read once; this is valid because each replacement keeps
				// the list length unchanged.
				int numCurves = zedGraphControl_CountActiveDriver.GraphPane.CurveList.Count;
				for (int i = 0; i < numCurves; i++)
				{
					CurveItem _Curve = zedGraphControl_CountActiveDriver.GraphPane.CurveList[i];
					if (!_Curve.IsBar)
					{
						BarItem _BarItem = new BarItem(_Curve.Label.Text, _Curve.Points, _Curve.Color);
						_BarItem.Bar.Fill = new Fill(_Curve.Color);
						_BarItem.Bar.Border.IsVisible = false;
						zedGraphControl_CountActiveDriver.GraphPane.CurveList.RemoveAt(i);
						zedGraphControl_CountActiveDriver.GraphPane.CurveList.Insert(i, _BarItem);
					}
				}
				// A normalized stack is shown as a percentage, so the Y title ends in "%"; every
				// other bar type shows a count in pieces.
				if (zedGraphControl_CountActiveDriver.GraphPane.BarSettings.Type == BarType.PercentStack)
					zedGraphControl_CountActiveDriver.GraphPane.YAxis.Title.Text = LocalizationStrings.CommonStrings.DRIVER_COUNT + ", %";
				else
					zedGraphControl_CountActiveDriver.GraphPane.YAxis.Title.Text = LocalizationStrings.CommonStrings.DRIVER_COUNT + ", " + LocalizationStrings.CommonStrings.PCS;
			}
			else if (((ToolStripMenuItem)sender).Tag.GetType() == typeof(LineType))
			{
				zedGraphControl_CountActiveDriver.Tag = typeof(LineType);
				// Setting GraphPane.LineType controls whether line curves are stacked. Non-line
				// curves become smooth LineItems with white circle symbols of size 5 and a
				// white-to-color fill at 45 degrees.
				zedGraphControl_CountActiveDriver.GraphPane.LineType = (LineType)((ToolStripMenuItem)sender).Tag;
				int numCurves = zedGraphControl_CountActiveDriver.GraphPane.CurveList.Count;
				for (int i = 0; i < numCurves; i++)
				{
					CurveItem _Curve = zedGraphControl_CountActiveDriver.GraphPane.CurveList[i];
					if (!_Curve.IsLine)
					{
						LineItem _LineItem = new LineItem(_Curve.Label.Text, _Curve.Points, _Curve.Color, SymbolType.Circle);
						_LineItem.Line.IsSmooth = true;
						_LineItem.Line.Fill = new Fill(Color.White, _Curve.Color, 45F);
						_LineItem.Symbol.Fill = new Fill(Color.White);
						_LineItem.Symbol.Size = 5;
						zedGraphControl_CountActiveDriver.GraphPane.CurveList.RemoveAt(i);
						zedGraphControl_CountActiveDriver.GraphPane.CurveList.Insert(i, _LineItem);
					}
				}
				zedGraphControl_CountActiveDriver.GraphPane.YAxis.Title.Text = LocalizationStrings.CommonStrings.DRIVER_COUNT + ", " + LocalizationStrings.CommonStrings.PCS;
			}
			
			// Zooming out and calling AxisChange recompute the axis ranges, since stacking or
			// normalizing changes the Y extent. Invalidate then repaints the chart.
			zedGraphControl_CountActiveDriver.ZoomOutAll(zedGraphControl_CountActiveDriver.GraphPane);
			zedGraphControl_CountActiveDriver.AxisChange();
			zedGraphControl_CountActiveDriver.Invalidate();
		}
		#endregion
	}
}
