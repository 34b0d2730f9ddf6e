/*
 * Handles the mouse, keyboard, selection, edit, sort and tooltip events of the orders grid. Each
 * row's Tag is an EST_ObjectTag whose Tag1 holds that row's Order. Clicks and selection changes
 * keep the grid's CurrentRowId in step with the selected order, update button state and raise the
 * selection event through OnEvSelectedChanged. A double-click on a cell shows the order on the map
 * and requests the driver's track, which the command callback stores in _pcDriverTrack before it
 * is drawn as two polylines. MakeCall_DialogResult acts on the result of a call dialog, and on
 * Retry redials with itself as the callback again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using cyvadex.core;
using cyvadex.core.Enums;
using cyvadex.core.Data;
using cyvadex.core.Gui;
using cyvadex.core.Storages;
using CYVADEX.Core;
using CYVADEX.App;
using CYVADEX.Core.Interfaces;
using cyvadex.core.Utils;
using cyvadex.core.Commands;
using cyvadex.core.Interfaces;
using CYVADEX.ESTControls;
using CYVADEX.CYVADEX_MAP_Dispatcher;
using LocalizationStrings;
using NewMapViewer.MapWraps.Entities;

namespace CYVADEX.UserControls
{
	public partial class UC_OrdersList : UserControl, IUserControl, IRefreshObject
	{
		/// <summary>
		/// A click on an unfocused grid only takes focus. Hit testing and menus run only when the
		/// grid already has focus, so the click that focuses the grid never opens a menu.
		/// </summary>
		void dGV_Orders_MouseClick(object sender, MouseEventArgs e)
		{
			if (!dGV_Orders.Focused)
			{
				dGV_Orders.Focus();
			}
			else
			{
				DataGridView.HitTestInfo oHInfo = dGV_Orders.HitTest(e.X, e.Y);
				int iRowIndex = oHInfo.RowIndex;

				// A click outside any row (index -1) still makes the selected row current when no
				// CurrentRowId is set, and repaints that row so it takes the current-row look.
				if (iRowIndex == -1)
				{
					if (dGV_Orders.CurrentRowId.Length == 0 && dGV_Orders.SelectedRows != null && dGV_Orders.SelectedRows.Count > 0)
					{
						dGV_Orders.CurrentRowId = ((Order)((EST_ObjectTag)dGV_Orders.SelectedRows[0].Tag).Tag1).Id;
						dGV_Orders.InvalidateRow(dGV_Orders.SelectedRows[0].Index);
					}
				}
				else if (dGV_Orders.Rows.Count > iRowIndex && dGV_Orders.CurrentRowId.Length == 0 && dGV_Orders.SelectedRows != null && dGV_Orders.SelectedRows.Count > 0)
				{
					// A click on a row makes the clicked row current, but only when no
					// CurrentRowId was set yet and some row is already selected.
					dGV_Orders.CurrentRowId = ((Order)((EST_ObjectTag)dGV_Orders.Rows[iRowIndex].Tag).Tag1).Id;
					dGV_Orders.InvalidateRow(iRowIndex);
				}

				if (e.Button == MouseButtons.Right)
				{
					switch (oHInfo.Type)
					{
						// A right-click on a row header shows no menu.
						case DataGridViewHitTestType.RowHeader:
							return;

						case DataGridViewHitTestType.Cell:
							if (iRowIndex < 0)
								return;

							Order oOrder = (Order)((EST_ObjectTag)dGV_Orders.Rows[iRowIndex].Tag).Tag1;
							if (dGV_Orders.CurrentRowId.Length == 0)
							{
								dGV_Orders.CurrentRowId = oOrder.Id;
								dGV_Orders.InvalidateRow(iRowIndex);
							}

							// The clicked row is selected before the menu opens, so menu commands
							// act on this order.
							dGV_Orders.Rows[iRowIndex].Selected = true;

							// When _set_CMenuState returns false, the context menu is not shown
							// for this order.
							if (!_set_CMenuState(oOrder))
								return;

							_contextMenu.Show(dGV_Orders, e.Location);
							break;

						case DataGridViewHitTestType.ColumnHeader:
						case DataGridViewHitTestType.TopLeftHeader:
							// The header menu exists only for the MyBuffer list. It is rebuilt on
							// every click and holds at most one item, for the column whose header
							// text equals the name of CN_ORDER_TIME_TO. The item's image shows
							// whether that column is currently visible.
							if (this.OrderListType == _ET_OrderListType.MyBuffer)
							{
								_columnContextMenu.Items.Clear();
								foreach (DataGridViewColumn col in dGV_Orders.Columns)
								{
									if (_T_Options.CN_ORDER_TIME_TO.Name == col.HeaderText)
									{
										ToolStripMenuItem item = new ToolStripMenuItem()
										{
											Text = col.HeaderText,
											Name = col.Name,
											Image = col.Visible ? CellContent.order_status_cancel : CellContent.order_status_close
										};

										item.Click += new EventHandler(cmItem_Click);
										item.Tag = col;
										_columnContextMenu.Items.Add(item);
										break;
									}
								}
								// When no column matched, no header menu is shown.
								if (_columnContextMenu.Items.Count > 0)
								{
									_columnContextMenu.Show(dGV_Orders, e.Location);
								}
							}
							break;
					}
				}
			}
		}

		#region _columnContextMenu

		void cmItem_Click(object sender, EventArgs e)
		{
			// Only an exact ToolStripMenuItem with a Tag passes this check. The column in its Tag
			// is toggled, and its new visibility is stored as 1 or 0 under
			// COLUMN_ORDER_TIME_VISIBLE, so the setting follows every toggle.
			if (sender != null && sender.GetType() == typeof(ToolStripMenuItem) && ((ToolStripMenuItem)sender).Tag != null)
			{
				((DataGridViewColumn)((ToolStripMenuItem)sender).Tag).Visible = !((DataGridViewColumn)((ToolStripMenuItem)sender).Tag).Visible;
				_T_Config.Get("COLUMN_ORDER_TIME_VISIBLE").Value = ((DataGridViewColumn)((ToolStripMenuItem)sender).Tag).Visible ? 1 : 0;
			}
		}

		#endregion

		void dGV_Orders_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// Double-clicks on headers or on empty grid area are not passed to evMouseDoubleClick
			// subscribers.
			if (dGV_Orders.HitTest(e.X, e.Y).RowIndex == -1)
				return;

			if (evMouseDoubleClick != null)
			{
				evMouseDoubleClick(this, e);
			}
		}

		void dGV_Orders_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
		{
			// Removals are forwarded only while the grid IsActive. During a _refresh the selection
			// event is skipped, so a bulk refill does not report each intermediate state.
			// Otherwise the selection is reported as null when the grid or its selection is empty,
			// else as the first selected row's order.
			if (_RowsRemoved != null && dGV_Orders.IsActive)
			{
				_RowsRemoved(sender, e);
			}

			if (_refresh)
				return;

			if (evSelectedChanged != null && dGV_Orders.IsActive)
			{
				if (dGV_Orders.RowCount == 0)
				{
					OnEvSelectedChanged(null);
				}
				else
				{
					if (dGV_Orders.SelectedRows.Count == 0)
					{
						OnEvSelectedChanged(null);
					}
					else
					{
						OnEvSelectedChanged((Order)((EST_ObjectTag)dGV_Orders.SelectedRows[0].Tag).Tag1);
					}
				}
			}
		}

		void dGV_Orders_SelectionChanged(object sender, EventArgs e)
		{
			// ModifiedRowId marks a row shown as being modified. A selection change clears it and
			// repaints that row once. If the order is no longer in the grid, the lookup gives -1
			// and the mark is only cleared.
			string sModifiedRowId = dGV_Orders.ModifiedRowId.Trim();
			if (sModifiedRowId.Length > 0)
			{
				int iRowIndex = get_RowIndexByOrderId(sModifiedRowId);//computed once
				dGV_Orders.ModifiedRowId = "";
				if (iRowIndex > -1)
				{
					dGV_Orders.InvalidateRow(iRowIndex);
				}
			}

			Order oOrder = null;
			// CurrentRowId follows the selected order. While _isAutomaticSelectionChanging is set
			// it is cleared instead, so a selection made by code marks no current row. When
			// nothing is selected it is cleared as well.
			if (dGV_Orders.SelectedRows.Count > 0 && ((EST_ObjectTag)dGV_Orders.SelectedRows[0].Tag)?.Tag1 != null)
			{
				oOrder = ((EST_ObjectTag)dGV_Orders.SelectedRows[0].Tag)?.Tag1 as Order;

				if (oOrder != null && dGV_Orders.CurrentRowId != oOrder.Id)
				{
					dGV_Orders.CurrentRowId = "";

					if (!_isAutomaticSelectionChanging)
					{
						dGV_Orders.CurrentRowId = oOrder.Id;
					}
				}
			}
			else
			{
				dGV_Orders.CurrentRowId = "";
			}

			// The CurrentRowId bookkeeping above runs even when the grid is inactive. Button state
			// and the selection event run only while it is active.
			if (!dGV_Orders.IsActive)
				return;

			_set_ButtonsState(oOrder != null ? oOrder : null);

			// The selected order is reported only when the grid has focus; a selection change
			// without focus reports null.
			if (evSelectedChanged != null && dGV_Orders.Focused && dGV_Orders.SelectedRows.Count > 0 && dGV_Orders.SelectedRows[0].Tag != null)
				OnEvSelectedChanged((Order)((EST_ObjectTag)dGV_Orders.SelectedRows[0].Tag).Tag1);
			else
				OnEvSelectedChanged(null);
		}

		void dGV_Orders_KeyUp(object sender, KeyEventArgs e)
		{
			// Every key release is forwarded, whatever the key.
			OnEvKeyUp(e);
		}

		void dGV_Orders_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			// only the idle-time column's cells are edited (mono ends an edit of any cell on leave)
			if (dGV_Orders[e.ColumnIndex, e.RowIndex] is EST_DataGridViewCell cell && cell.IsCommit && !cell.IsCancel)
			{
				// For a committed, non-cancelled edit, the typed text is read and the cell value
				// is cleared. The text is parsed as whole minutes, so "15" becomes a TimeSpan of
				// 0:15:00 for action_SetIdleTime and the row is selected again. Text that is not
				// an integer, such as "abc", is dropped and nothing is set.
				if (dGV_Orders[e.ColumnIndex, e.RowIndex].Value != null)
				{
					String sIdleTime = dGV_Orders[e.ColumnIndex, e.RowIndex].Value.ToString();
					dGV_Orders[e.ColumnIndex, e.RowIndex].Value = null;
					dGV_Orders.InvalidateRow(dGV_Orders.CurrentCell.RowIndex);

					Order oComplete = (Order)((EST_ObjectTag)dGV_Orders.Rows[e.RowIndex].Tag).Tag1;
					int iIdleTime;
					if (int.TryParse(sIdleTime, out iIdleTime))
					{
						action_SetIdleTime(oComplete, new TimeSpan(0, iIdleTime, 0));
						dGV_Orders.Rows[e.RowIndex].Selected = true;
					}
				}
			}
			// mono's grid writes the edit box's text over the cell's Cell however the edit ends (a click
			// elsewhere too), which the next refresh could not cast: the refresh fills the cell again
			else if (!(dGV_Orders[e.ColumnIndex, e.RowIndex].Value is Cell))
				dGV_Orders[e.ColumnIndex, e.RowIndex].Value = null;

			// IsCellEditing is reset on every path, cancelled edits included.
			IsCellEditing = false;
		}

		private void dGV_Orders_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
		{
			try
			{
				// A row compared with itself is equal. A null value on either side is also treated
				// as equal and marked handled, so the Id tiebreak below does not run for those
				// pairs.
				if (e.RowIndex1 == e.RowIndex2)
				{
					e.SortResult = 0;
					e.Handled = true;
					return;
				}
				if (e.CellValue1 == null || e.CellValue2 == null)
				{
					e.SortResult = 0;
					e.Handled = true;
					return;
				}

				// Address columns compare by sTextForSort with String.Compare. Other columns
				// compare iSortValue, but only when both values are exactly of type Cell. In any
				// other case Handled stays false and SortResult stays 0 at this point.
				if (e.Column.Name == _T_Options.CN_ORDER_ADDRESS_FROM.Name ||
					e.Column.Name == _T_Options.CN_ORDER_ADDRESS_TO.Name)
				{
					e.SortResult = String.Compare(((Cell)e.CellValue1).sTextForSort, ((Cell)e.CellValue2).sTextForSort);
					e.Handled = true;

					if (e.SortResult != 0)
						return;
				}
				else if (e.CellValue1.GetType() == typeof(Cell) && e.CellValue2.GetType() == typeof(Cell))
				{
					e.SortResult = ((Cell)e.CellValue1).iSortValue.CompareTo(((Cell)e.CellValue2).iSortValue);
					e.Handled = true;

					if (e.SortResult != 0)
						return;
				}

				#region дополнительная сортировка по номеру _order.Id

				// The assignment sets Handled to whether the result is still 0, which covers ties
				// and columns not handled above. Ties are then broken by order Id read as Int64,
				// so Id "9" sorts before "10". Any exception is swallowed, and whatever has
				// already been written to e stands.
				if (e.Handled = (e.SortResult == 0))
				{
					e.SortResult = Convert.ToInt64(((Order)((EST_ObjectTag)dGV_Orders.Rows[e.RowIndex1].Tag).Tag1).Id)
						.CompareTo(
							Convert.ToInt64(((Order)((EST_ObjectTag)dGV_Orders.Rows[e.RowIndex2].Tag).Tag1).Id)
							);
				}
				#endregion
			}
			catch
			{ }
		}


		// ToolTip
		private void dGV_Orders_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			// The tooltip is set only for Cell values, and it is blank when sToolTip equals sText.
			// For example, sText "A" with sToolTip "A" gives "", so a tooltip appears only when
			// its text differs from what the cell shows.
			if (dGV_Orders[e.ColumnIndex, e.RowIndex].Value != null &&
				dGV_Orders[e.ColumnIndex, e.RowIndex].Value.GetType() == typeof(Cell))
			{
				dGV_Orders[e.ColumnIndex, e.RowIndex].ToolTipText =
					((Cell)dGV_Orders[e.ColumnIndex, e.RowIndex].Value).sText == ((Cell)dGV_Orders[e.ColumnIndex, e.RowIndex].Value).sToolTip
					? ""
					: ((Cell)dGV_Orders[e.ColumnIndex, e.RowIndex].Value).sToolTip;
			}
		}

		private void _json_PCGetDriverTrack_CallBack(Object _obj)
		{
			// The field is reset first, so a null result, a result of another type or a list with
			// no track leaves it null. The first item whose exact type is _ST_PCDriverTrack wins.
			_pcDriverTrack = null;
			if (_obj == null || _obj.GetType() != typeof(List<Object>))
			{
				return;
			}

			foreach (Object _objRes in (List<Object>)_obj)
			{
				if (_objRes != null && _objRes.GetType() == typeof(_ST_PCDriverTrack))
				{
					_pcDriverTrack = (_ST_PCDriverTrack)_objRes;
					return;
				}
			}
		}

		void dGV_Orders_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				if (((EST_ObjectTag)dGV_Orders.SelectedRows[0].Tag).Tag1 == null)
					return;

				Order oOrder = (Order)((EST_ObjectTag)dGV_Orders.SelectedRows[0].Tag).Tag1;

				// The pickup point is shown on the interactive map only when MAP_INTERACTIVE_USE
				// is 1, demo mode is off and the order has an AddressFrom.
				if (_T_Config.Get("MAP_INTERACTIVE_USE").ValueInteger == 1 &&
					CYVADEX.App.Settings.DemoMode != 1 &&
					oOrder.AddressFrom != null)
				{
					API2GIS.ShowPoint(oOrder.AddressFrom, oOrder.CityId);
				}
				// Both track polylines are removed first, so an order that has no track does not
				// keep the previous order's track on the map.
				CESTMapInterface.RemovePolyline("0x01");
				CESTMapInterface.RemovePolyline("0x02");

				CESTMapInterface.ShowOrder(oOrder, CYVADEX.Forms.FMain.bIsActivateSelneRio);

				if (!String.IsNullOrEmpty(oOrder.Id))
				{
					// The field is cleared before the command runs. _pcDriverTrack is read right
					// after action returns 0, so drawing relies on the callback having filled it
					// by then; otherwise nothing is drawn.
					_pcDriverTrack = null;

					var _command = new _JSON_PCGetDriverTrack
					{
						OrderId = oOrder.Id
					};

					JsonCommandResult commandResult;

					if (Commander.Instance.action(
						_command,
						true,
						_json_PCGetDriverTrack_CallBack,
						out commandResult) == 0)
					{
						if (_pcDriverTrack != null && _pcDriverTrack.PointsOfTrack != null)
						{
							// Points with a known status form the travelled part and the first
							// pending point is appended so that part joins the pending part;
							// the travelled list is drawn as polyline "0x01", the pending list as "0x02".
							var pointsWithoutPendingOrders =
								_pcDriverTrack.PointsOfTrack
								.Where(p => p.OrderStatus != EnumOrderStatus.None)
								.Select(p => new NewMapViewer.Abstract.GeoPoint(p.Latitude, p.Longitude))
								.ToList();

							var pointsWithPendingOrders =
								_pcDriverTrack.PointsOfTrack
								.Where(p => p.OrderStatus == EnumOrderStatus.None)
								.Select(p => new NewMapViewer.Abstract.GeoPoint(p.Latitude, p.Longitude))
								.ToList();

							// Example: points A and B have a status and C and D are pending. Then
							// "0x01" is A, B, C and "0x02" is C, D, so the two lines meet at C.
							// With no pending points, "0x01" holds only the travelled points.
							if (pointsWithPendingOrders.Count > 0)
							{
								pointsWithoutPendingOrders.Add(pointsWithPendingOrders.First());
							}

							CESTMapInterface.AddPolyline("0x01", pointsWithoutPendingOrders, RouteType.Other);
							CESTMapInterface.AddPolyline("0x02", pointsWithPendingOrders, RouteType.Other);
						}
					}
				}
				// The map form is brought forward after drawing, and only when the flag is set.
				if (Forms.FMain.bIsActivateSelneRio)
				{
					CESTMapInterface.ActivateFormMap();

				}
			}
			catch (Exception ex)
			{
				// Any failure in this handler is logged as an error and not rethrown.
				_T_Log._SetLastAction(EnumLogType.Error, "UC_OrderList::dGV_Orders_CellDoubleClick::[<" + ex.Message + ">]");
			}
		}

		#region Административные категории

		/// <summary>
		/// Serves as the callback for the phone line's call dialog. On Retry it registers itself
		/// again, so retries can chain for as long as the user keeps choosing Retry.
		/// </summary>
		private void MakeCall_DialogResult(_ST_Call_DialogResultArgs _stArgs, DialogResult _result, String _sDescription)
		{
			#region _result

			// Every result except Cancel records the call outcome, with Yes passed as true and any
			// other result as false. The outcome is recorded before the Retry handling below, so a
			// Retry is also recorded as false.
			if (_result != DialogResult.Cancel)
			{
				#region _enumDBAction

				switch (_stArgs.enumDBAction)
				{
					case EnumDBAction.ORDER_CALL_DRIVER_ASSIGN:
						_List_Orders.action_SetDriverCall(_stArgs.stOrder, _result == DialogResult.Yes, _sDescription);
						break;

					case EnumDBAction.ORDER_CALL_DRIVER_ARRIVE:
						action_Call_DriverArrive(_stArgs.stOrder, _result == DialogResult.Yes, _sDescription);
						break;
				}
				#endregion _enumDBAction

				#region оправить сообщение водителю

				// The description is sent as a message to the driver of the order's shift, only
				// when it is non-empty and the order has a shift. Failures are logged as "not
				// sent", with the Oracle error text for InternalException.
				if (_sDescription.Length != 0 && _stArgs.stOrder.DriverShiftId.Length != 0)
				{
					Staff _stDriver = null;

					try
					{
						DriverShift _stDriverShift = ListDriverShift.Get().Find(_stArgs.stOrder.DriverShiftId);

						if (_stDriverShift != null)
						{
							_stDriver = ListStaff.Get().Find(_stDriverShift.DriverId);

							ListMessage.SetMessage("", Global.UserId, _stDriver.Id, "", _sDescription, _stArgs.stOrder.Id);
							_T_Log._SetLastAction(EnumLogType.Info, CommonStrings.MESSAGE_TO_DRIVER + " " + _stDriver.prpCallsignName + " " + CommonStrings.MESSAGE_SENT);
						}
					}
					catch (InternalException ex)
					{
						_T_Log._SetLastAction(EnumLogType.Info, CommonStrings.MESSAGE_TO_DRIVER + " " + (_stDriver != null ? _stDriver.prpCallsignName : "") + " " + CommonStrings.MESSAGE_NOT_SENT + ": <" + Global.get_OracleErrorText(ex) + ">");
					}
					catch (Exception ex)
					{
						_T_Log._SetLastAction(EnumLogType.Info, CommonStrings.MESSAGE_TO_DRIVER + " " + (_stDriver != null ? _stDriver.prpCallsignName : "") + " " + CommonStrings.MESSAGE_NOT_SENT + ": <" + ex.Message + ">");
					}
				}
				#endregion
			}

			else if (_T_GLOBAL.ucPhoneLine.Lock != null)
			{
				// Cancel releases any order lock held by the phone line.
				_T_GLOBAL.ucPhoneLine.Lock.Stop();
				_T_GLOBAL.ucPhoneLine.Lock = null;
			}

			#endregion _result

			#region повтор команды

			if (_result == DialogResult.Retry &&
				_T_GLOBAL.phone != null)
			{
				String sPhoneClient = _stArgs.stOrder.PhoneClient.Number;

				//Проверка на маску
				PhoneNumberPattern oPattern;

				// The client number is converted to its stored form using the phone number pattern
				// that matches the order's city and organization.
				sPhoneClient = ListPhoneNumberPattern.convert_PatternToDB(sPhoneClient, _stArgs.stOrder.CityId, _stArgs.stOrder.Organization, out oPattern);

				// The prefix is resolved in this order, and the first non-empty one wins: the
				// calling office's prefix if that office belongs to the order's organization; the
				// client prefix of the order's organization; the client prefix of the current
				// office's organization; the same two driver prefixes; and finally the calling
				// office's prefix if its organization is supervised.
				String sPrefix = String.Empty;
				var organizationId = _stArgs.stOrder.OrganizationId;

				if (_stArgs.stOrder.OfficeCall != null &&
					_stArgs.stOrder.OfficeCall.OrganizationId == organizationId)
				{
					sPrefix = _stArgs.stOrder.OfficeCall.PhonePrefix;
				}

				if (String.IsNullOrEmpty(organizationId))
				{
					// An empty organization id falls back to the current office's organization.
					// The "current office" steps below then compare equal and are skipped.
					organizationId = ListOffice.CurrentOffice.OrganizationId;
				}

				//если префикс не найден, то ищем префикс тек. НП
				if (String.IsNullOrEmpty(sPrefix))
				{
					AllowableOrganization allowableOrg = ListOrganization.GetAllowableOrganization(organizationId);
					if (allowableOrg != null)
						sPrefix = allowableOrg.ClientPhonePrefix;
				}
				//если префикс не найден, то ищем префикс текущего НП
				if (String.IsNullOrEmpty(sPrefix) && organizationId != ListOffice.CurrentOffice.OrganizationId)
				{
					AllowableOrganization allowableOrg = ListOrganization.GetAllowableOrganization(ListOffice.CurrentOffice.OrganizationId);
					if (allowableOrg != null)
						sPrefix = allowableOrg.ClientPhonePrefix;
				}

				//если префикс не найден, то ищем префикс водителя НП
				if (String.IsNullOrEmpty(sPrefix))
				{
					AllowableOrganization allowableOrg = ListOrganization.GetAllowableOrganization(organizationId);
					if (allowableOrg != null)
						sPrefix = allowableOrg.DriverPhonePrefix;
				}
				//если префикс не найден, то ищем префикс текущего водителя НП
				if (String.IsNullOrEmpty(sPrefix) && organizationId != ListOffice.CurrentOffice.OrganizationId)
				{
					AllowableOrganization allowableOrg = ListOrganization.GetAllowableOrganization(ListOffice.CurrentOffice.OrganizationId);
					if (allowableOrg != null)
						sPrefix = allowableOrg.DriverPhonePrefix;
				}

				//если префикс не найден, то ищем префикс аппарата
				if (String.IsNullOrEmpty(sPrefix) && _stArgs.stOrder.OfficeCall != null && ListOrganization.IsSupervised(_stArgs.stOrder.OfficeCall.OrganizationId))
				{
					sPrefix = _stArgs.stOrder.OfficeCall.PhonePrefix;
				}

				Debug(5, "UC_OrderList::MakeCall_DialogResult<" + dGV_Orders.CurrentRowId + ", " + _stArgs.stOrder.Id + ", " + sPrefix + ", " + sPhoneClient + ">");

				// The DB action is mapped to a lock type, and any other action gets
				// ST_ORDER_LOCK_INSPECTOR.
				EnumOrderLockType enumLockType = EnumOrderLockType.None;
				#region _enumDBAction => _enumLockType

				switch (_stArgs.enumDBAction)
				{
					case EnumDBAction.ORDER_CALL_DRIVER_ASSIGN:
						enumLockType = EnumOrderLockType.Call_SetDriver;
						break;

					case EnumDBAction.ORDER_CALL_DRIVER_ARRIVE:
						enumLockType = EnumOrderLockType.Call_DriverArrive;
						break;

					default:
						enumLockType = EnumOrderLockType.ST_ORDER_LOCK_INSPECTOR;
						break;
				}
				#endregion _enumDBAction => _enumLockType

				#region повтор команды

				// Any existing lock is stopped before a new one is taken, so the phone line holds
				// at most one lock.
				if (_T_GLOBAL.ucPhoneLine.Lock != null)
				{
					_T_GLOBAL.ucPhoneLine.Lock.Stop();
					_T_GLOBAL.ucPhoneLine.Lock = null;
				}

				String sFormerStaff = ""; //Вывод @fio для которого мы запрашиваем подтверждение

				// When the order has a lock holder, the confirmation text names that person (if
				// found in staff) and the kind of lock they hold. The question's default button is
				// No.
				if (_stArgs.stOrder.LockUserId.Length != 0)
				{
					Staff _stStaff = ListStaff.Get().Find(_stArgs.stOrder.LockUserId);
					if (_stStaff != null && _stStaff.Id == _stArgs.stOrder.LockUserId)
					{
						sFormerStaff = _stStaff.prpFullName + " " + CommonStrings.FMAIN_USER_ACTION + " ";
					}

					switch (_stArgs.stOrder.LockType)
					{
						case cyvadex.core.Enums.EnumOrderLockType.Changeing:
							sFormerStaff += "\'" + CommonStrings.FMAIN_USER_ACTION_CHANGE_ORDER + "\'";
							break;

						case cyvadex.core.Enums.EnumOrderLockType.SetDriver:
							sFormerStaff += "\'" + CommonStrings.FMAIN_USER_ACTION_SET_DRIVER + "\'";
							break;

						case cyvadex.core.Enums.EnumOrderLockType.Call_SetDriver:
						case cyvadex.core.Enums.EnumOrderLockType.Call_DriverArrive:
						case cyvadex.core.Enums.EnumOrderLockType.ST_ORDER_LOCK_INSPECTOR:
							sFormerStaff += "\'" + CommonStrings.FMAIN_USER_ACTION_CALL + "\'";
							break;
					}
				}

				if ((_stArgs.stOrder.LockUserId.Length == 0) || (DialogResult.Yes == MessageBox.Show(sFormerStaff + ". " + CommonStrings.FMAIN_CHANGE_CONFIRM, CommonStrings.FMAIN_ORDER_LOCKED, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)))
				{
					// The lock is taken before dialling. When dialling succeeds, the dialog is
					// registered again with the stored client number, a false flag and this method
					// as its callback.
					_T_GLOBAL.ucPhoneLine.Lock = new _ST_LockOrder(_stArgs.stOrder.Id, enumLockType);
					_T_GLOBAL.ucPhoneLine.Lock.Start();

					if (_T_GLOBAL.ucPhoneLine.action_MakeCall(sPhoneClient, sPrefix))
					{
						_T_GLOBAL.ucPhoneLine.action_DialogResult(new _ST_Call_DialogResultArgs(_stArgs.stOrder, _stArgs.stOrder.PhoneClient.Number, false, _stArgs.enumDBAction), MakeCall_DialogResult);
					}
				}

				#endregion повтор команды
			}
			else
			{
				// Any result other than Retry with a phone clears the modified-row mark, repaints
				// the current row and returns focus to the grid.
				dGV_Orders.ModifiedRowId = "";
				if (dGV_Orders.CurrentCell != null)
				{
					dGV_Orders.InvalidateRow(dGV_Orders.CurrentCell.RowIndex);
				}
				dGV_Orders.Focus();
			}

			#endregion повтор команды
		}

		/// <summary>
		/// Returns true at the first row whose order has the given status, and the parameters mean
		/// different things per status. For Close, _oParam1 is an operator id (empty matches any)
		/// and _oParam2 is a minute threshold; for example, 15 matches an order whose last status
		/// is 20 minutes old. For ST_ORDER_STATUS_NEDODAN, _oParam1 is the expected list status and
		/// _oParam2 an office id; the role must be "2", and orders whose PDA status is not NA with
		/// more than 32 minutes left are skipped. Any other status matches any row. Wrong parameter
		/// types end in the catch, which prints the error and returns false.
		/// </summary>
		internal bool _CheckExistOrderStatus(EnumOrderStatus _etOrderStatus, Object _oParam1, Object _oParam2)
		{
			try
			{
				// One timestamp is read for the whole scan, so every order is measured against the
				// same moment.
				DateTime _dtCurrent = Clock.DBDateTimeLast;

				for (Int32 i = 0; i < dGV_Orders.RowCount; i++)
				{
					if (dGV_Orders.Rows[i].Tag != null
						&& ((EST_ObjectTag)dGV_Orders.Rows[i].Tag).Tag1 != null
						&& ((Order)((EST_ObjectTag)dGV_Orders.Rows[i].Tag).Tag1).Status == _etOrderStatus)
					{
						Order _instOrder = (Order)((EST_ObjectTag)dGV_Orders.Rows[i].Tag).Tag1;

						if (_etOrderStatus == EnumOrderStatus.Close)
						{
							if (((String)_oParam1).Length != 0 && (String)_oParam1 != _instOrder.OperatorId)
								continue;

							if (!(((Double)_oParam2) <= _instOrder.GetTimeFromLastStatus(_dtCurrent).TotalMinutes))
								continue;

							return true;
						}
						else if (_etOrderStatus == EnumOrderStatus.ST_ORDER_STATUS_NEDODAN)
						{
                            _ST_OL_OrderStatus _stOrderStatus = _List_Orders.get_OL_OrderStatus(_instOrder, _dtCurrent);

							if ((EnumOnListOrderStatus)_oParam1 != _stOrderStatus.OLStatus)
								continue;

							if (_instOrder.OfficeId != (String)_oParam2)
								continue;

							if (_T_ORACLE_CON.RoleId != "2")
								continue;

							if (_instOrder.PDAStatus != EnumOrderPDAStatus.ST_ORDER_PDA_STATUS_NA && _instOrder.getRemainderTime_minut(_dtCurrent) > 32)
								continue;	//не проверяем неподтвержденные заявки,
											//если осталось время больше максимальной продолжительности часового интервала под бронь

							return true;
						}
						return true;
					}
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine("EST.UC_OrdersList::_CheckExistOrderStatus[" + ex.Message + "]");
			}
			return false;
		}

		/// <summary>
		/// Shows the unset-driver dialog with the order's current callsign and the new driver's
		/// callsign. On OK it sets the driver with the chosen unset type and description.
		/// InternalException passes through unchanged and any other exception is wrapped. Only when
		/// the driver is set without an exception are the old shift (if there was one) and the new
		/// shift refreshed, and when they are the same shift it is refreshed once.
		/// </summary>
		public static void action_ReSetDriver(Order _stOrder, String _sDriverShiftId)
		{
			String sOldDriverShiftId = _stOrder.DriverShiftId;
			CYVADEX.Forms.FOrderUnsetDriver _FOrderUnsetDriver = new Forms.FOrderUnsetDriver(_stOrder.CallsignName, ListStaff.Get().Find(ListDriverShift.get_DriverIdByDriverShiftId(_sDriverShiftId)).prpCallsignName);

			if (_FOrderUnsetDriver.ShowDialog() == DialogResult.OK)
			{
				try
				{
					action_SetDriver(_stOrder, _sDriverShiftId, _stOrder.ChangeFlag, _FOrderUnsetDriver.sUnsetDriverType, _FOrderUnsetDriver.sDescription, false);
				}
				catch (InternalException)
				{
					throw;
				}
				catch (Exception ex)
				{
					throw new Exception("(Exception)_List_Orders::SetDriver::" + ex.Message);
				}
				// обновить смены
				if (sOldDriverShiftId.Length != 0)
					ListDriverShift.Refresh(sOldDriverShiftId);
				if (sOldDriverShiftId != _sDriverShiftId)
					ListDriverShift.Refresh(_sDriverShiftId);
			}
		}

		#endregion
	}
}
