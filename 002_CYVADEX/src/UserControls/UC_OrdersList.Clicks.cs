/*
 * Turns clicks on the order list's toolbar buttons and context menu items into work on the list or
 * on the selected order. Both click handlers read an _ST_Action from the clicked item's
 * EST_ObjectTag and branch on its enumDBAction. Order actions take the Order from the first
 * selected grid row and either pass it to a make_Action* helper, open a dialog, or send the
 * action's configured hotkey through SendKeys. The toolbar path first asks for confirmation when
 * the action has a hotkey, and it runs list-wide actions (own office filter, Excel export, close,
 * mute) without needing a selected row. A list-change callback and a refresh timer rebuild the
 * grid for some list types and raise evOrderListChanged.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Utils;
using cyvadex.core.Storages;
using cyvadex.core.Interfaces;
using cyvadex.core.Commands;
using LocalizationStrings;

using DevComponents.DotNetBar;
using CYVADEX.Core;

namespace CYVADEX.UserControls
{
	public partial class UC_OrdersList : UserControl, Core.Interfaces.IUserControl, IRefreshObject
	{
		/// <summary>
		/// Toolbar click handler. The outer switch runs the list-wide actions. Every other action
		/// falls to the default branch, which needs a selected row and throws on any action its
		/// inner switch does not list.
		/// </summary>
		private void button_Click(object sender, EventArgs e)
		{
			// The sender must be a ToolStripItem whose Tag is an EST_ObjectTag carrying the
			// action in Tag1. Any other sender makes one of the casts throw.
			var action = (App._ST_Action)((Core.EST_ObjectTag)((ToolStripItem)sender).Tag).Tag1;

			// The hotkey text is the name of the Keys value, for example Keys.F5 gives "F5". None
			// and Subtract become empty, so those actions skip the confirmation. Add is shown as
			// "+".
			var hotkey = action.kHotkey.ToString().Trim();
			if(hotkey == "None" || hotkey == "Subtract")
				hotkey = "";
			if(hotkey == "Add")
				hotkey = "+";

			// The box tells the user which action is about to run and which key does the same
			// thing. It appears only when the action has a hotkey to show.
			if(hotkey.Length > 0)
			{
				var dlgResult = MessageBox.Show(
					LocalizationStrings.CommonStrings.ORDER_ACTION + ": " + action.sCaption + "\n" +
					LocalizationStrings.CommonStrings.ORDER_ACTION_KEY_INFO_1 +
					" [" + hotkey + "]" + LocalizationStrings.CommonStrings.ORDER_ACTION_KEY_INFO_2,
					"",
					MessageBoxButtons.OKCancel,
					MessageBoxIcon.Asterisk,
					MessageBoxDefaultButton.Button1
					);

				// Any result other than OK, such as Cancel or closing the box, leaves the handler
				// before anything changes.
				if(dlgResult != DialogResult.OK)
					return;
			}

			switch(action.enumDBAction)
			{
				case EnumDBAction.ORDER_OWN_OFFICE:
				{
					// The result is false when the button reads Checked, and otherwise it keeps
					// the old value. This line can therefore only clear OwnOffice and never set
					// it.
					_List_Orders.OwnOffice = !((ToolStripButton)sender).Checked && _List_Orders.OwnOffice; // защита от чайников
					// When Checked, OfficeId is empty, which means no office restriction.
					// Otherwise the list is limited to Global.OfficeId.
					OfficeId = ((ToolStripButton)sender).Checked ? "" : Global.OfficeId;

					// The name indexer returns null when the grid has no such column, and the
					// visibility step is then skipped. The office column is shown only when there
					// is no office restriction and more than one office has enabled logins.
					var column = dGV_Orders.Columns[App._T_Options.CN_ORDER_OFFICE.Name];
					if(column != null)
						column.Visible = (OfficeId.Length == 0) && ((ListOffice.EnabledLoginCount("") > 1));

					// Subscribers get the inverse of Checked. With no subscriber, nothing is
					// raised.
					if(evOrdersOwnOffice != null)
						evOrdersOwnOffice(!((ToolStripButton)sender).Checked);
					break;
				}

				case EnumDBAction.EXPORT_EXCEL:
				{
					// On an empty grid the export does nothing and shows no message.
					if(dGV_Orders.RowCount > 0)
					{
						// sReport builds a one-line description of the active filter and passes it
						// to Export as the report text. Each part is added only when its filter
						// field is set, with a trailing space. For example, with only
						// bCurrentOrders set, the result is "<ORDERS> (<ORDER_CURRENT> )".
						var sReport = LocalizationStrings.CommonStrings.ORDERS + " ";
						// The date range is written only when both ends are set. A filter with
						// just one end gives no date part.
						if(_orderFilter.dtDateTimeBegin.HasValue && _orderFilter.dtDateTimeEnd.HasValue)
						{
							var dtmBegin = _orderFilter.dtDateTimeBegin.Value;
							var dtmEnd = _orderFilter.dtDateTimeEnd.Value;
							sReport += LocalizationStrings.CommonStrings.DATE_FROM + " " + dtmBegin.ToShortDateString() + " " + dtmBegin.ToShortTimeString() + " " +
								LocalizationStrings.CommonStrings.DATE_TO + " " + dtmEnd.ToShortDateString() + " " + dtmEnd.ToShortTimeString() + " ";
						}
						// The id is written right after "ID" with no space between them.
						sReport += (_orderFilter.sOrderId.Length == 0 ? "" : "ID" + _orderFilter.sOrderId.Trim() + " ");
						// The office is looked up before its id is checked. An id with no match in
						// ListOffice is left out of the text silently.
						var oOffice = ListOffice.Get().Find(_orderFilter.sOfficeId);
						sReport += (_orderFilter.sOfficeId.Length == 0 || oOffice == null ? "" :
							LocalizationStrings.CommonStrings.OFFICE  + " " + oOffice.Name + " ");
						sReport += (_orderFilter.sCallsignName.Length == 0 ? "" :
							LocalizationStrings.CommonStrings.DRIVER_CALLSIGN + " " + _orderFilter.sCallsignName.Trim() + " ");
						// Dispatcher and operator ids are turned into full names through
						// ListStaff. Just below, the service id is turned into its name through
						// ListService.
						sReport += (_orderFilter.sDispatcherId.Length == 0 ? "" :
							LocalizationStrings.CommonStrings.DISPATCHER + " " + ListStaff.Get().Find(_orderFilter.sDispatcherId).prpFullName + " ");
						sReport += (_orderFilter.sOperatorId.Length == 0 ? "" :
							LocalizationStrings.CommonStrings.OPERATOR + " " + ListStaff.Get().Find(_orderFilter.sOperatorId).prpFullName + " ");
						sReport += (_orderFilter.sServiceId.Length == 0 ? "" :
							LocalizationStrings.CommonStrings.SERVICE + " " + ListService.Find(_orderFilter.sServiceId).Name + " ");
						sReport += (_orderFilter.sFrom.Length == 0 ? "" :
							LocalizationStrings.CommonStrings.ADDRESS_FROM + " " + _orderFilter.sFrom.Trim() + " ");
						// The free-text sFrom and the quick-address sFromId can each add an
						// ADDRESS_FROM part. The quick address is formatted relative to the
						// current office's settlement, and no space follows its label.
						var qAddress = ListQuickAddress.Get().Find(_orderFilter.sFromId);
                        sReport += (_orderFilter.sFromId.Length == 0 || qAddress == null ? "" :
                            LocalizationStrings.CommonStrings.ADDRESS_FROM +
							qAddress.FullAddress2(ListOffice.CurrentOffice.Organization.SettlementId) + " ");
						sReport += (_orderFilter.sTo.Length == 0 ? "" :
							LocalizationStrings.CommonStrings.ADDRESS_TO + " " + _orderFilter.sTo.Trim() + " ");
						// Same pattern for the destination: free text sTo and quick address sToId
						// each add their own ADDRESS_TO part.
						qAddress = ListQuickAddress.Get().Find(_orderFilter.sToId);
                        sReport += (_orderFilter.sToId.Length == 0 || qAddress == null ? "" :
                            LocalizationStrings.CommonStrings.ADDRESS_TO +
							qAddress.FullAddress2(ListOffice.CurrentOffice.Organization.SettlementId) + " ");
						sReport += (_orderFilter.sPhoneNumber.Length == 0 ? "" :
							LocalizationStrings.CommonStrings.PHONE_NUMBER + " " + _orderFilter.sPhoneNumber.Trim() + " ");
						// The calling office is resolved the same way as the filter office. An
						// unknown id is left out.
						oOffice = ListOffice.Get().Find(_orderFilter.sOfficeCallId);
						sReport += (_orderFilter.sOfficeCallId.Length == 0 || oOffice == null ? "" :
							LocalizationStrings.CommonStrings.CALL_OFFICE + " " + oOffice.Name + " ");
						// The status flags are grouped in parentheses. With no flag set, the text
						// ends in "()".
						sReport += "(";
						sReport += (_orderFilter.bCurrentOrders ? LocalizationStrings.CommonStrings.ORDER_CURRENT + " " : "");
						sReport += (_orderFilter.bCloseOrders ? LocalizationStrings.CommonStrings.ORDER_CLOSED + " " : "");
						sReport += (_orderFilter.bCancelOrders ? LocalizationStrings.CommonStrings.ORDER_CANCELED + " " : "");
						sReport += ")";
						// Trim removes only the trailing space after ")" or the leading and
						// trailing spaces of the whole string. Spaces inside the parentheses stay.
						sReport = sReport.Trim();
						// Export errors are caught and shown, so a failed export leaves the grid
						// and filter unchanged and does not leave the click handler.
						try
						{
							new Export(dGV_Orders, "General export", sReport).Create();
						}
						catch(Exception ex)
						{
							MessageBox.Show($"Exception caught: {ex.Message}");
						}
					}
					break;
				}

				case EnumDBAction.ORDER_LIST_CLOSE:
				{
					// Closing is left to the evClose subscriber, which gets the original sender
					// and arguments. With no subscriber, the click does nothing.
					if(evClose != null)
						evClose(sender, e);
					break;
				}

				case EnumDBAction.ORDER_LIST_MUTE:
				{
					// The button text holds the mute state. A click on empty text turns mute on
					// and shows "X", and a click on "X" turns it off again.
					_isPlayingMute = ((ToolStripButton)sender).Text.Length == 0;
					((ToolStripButton)sender).Text = _isPlayingMute ? "X" : "";

					// The state is saved as 1 or 0 only for the Sold and Advance list types, each
					// under its own config key. Other list types change only _isPlayingMute.
					switch(OrderListType)
					{
						case _ET_OrderListType.Sold:
							App._T_Config.Get("ORDER_LIST_MUTE_ON_SALE").Value = _isPlayingMute ? 1 : 0;
							break;

						case _ET_OrderListType.Advance:
							App._T_Config.Get("ORDER_LIST_MUTE_ADVANCE").Value = _isPlayingMute ? 1 : 0;
							break;
					}
					break;
				}


				default:
				{
					// When _clickForActivate is set, this click only clears the flag and does
					// nothing else, even when a row is selected.
					if(_clickForActivate)
					{
						_clickForActivate = false;
						break;
					}

					// With no selected row, the action is dropped without a message.
					if(dGV_Orders.SelectedRows.Count == 0)
						return;
					// The row Tag is an EST_ObjectTag that holds the Order in Tag1.
					var order = (Order)((Core.EST_ObjectTag)dGV_Orders.SelectedRows[0].Tag).Tag1;

					switch(action.enumDBAction)
					{
						case EnumDBAction.ORDER_SET_DRIVER:
						{
							// Set driver does not act here. It sends the hotkey configured for
							// that option, wrapped in braces as SendKeys expects (F5 becomes
							// "{F5}"), which simulates a press of that key on the active window.
							SendKeys.Send("{" + App._T_Options.DB_ACTION_ORDER_SET_DRIVER.kHotkey + "}");
							break;
						}

						case EnumDBAction.ORDER_BUY:
						{
							// Buy sends the hotkey configured for DB_ACTION_ORDER_SET_DRIVER_BUY.
							// No separate buy option is used.
							SendKeys.Send("{" + App._T_Options.DB_ACTION_ORDER_SET_DRIVER_BUY.kHotkey + "}");
							break;
						}

						case EnumDBAction.ORDER_UNSET_DRIVER:
						{
							// These cases hand the order to the matching make_Action helper. The
							// two call-driver cases share one helper, told apart by the action
							// passed.
							make_ActionOrderUnsetDriver(order);
							break;
						}

						case EnumDBAction.ORDER_DRIVER_ARRIVE:
						{
							make_ActionOrderDriverArrive(order);
							break;
						}

						case EnumDBAction.ORDER_CALL_DRIVER_ASSIGN:
						{
							make_ActionOrderCallSpecial(order, EnumDBAction.ORDER_CALL_DRIVER_ASSIGN);
							break;
						}

						case EnumDBAction.ORDER_CALL_DRIVER_ARRIVE:
						{
							make_ActionOrderCallSpecial(order, EnumDBAction.ORDER_CALL_DRIVER_ARRIVE);
							break;
						}

						case EnumDBAction.ORDER_CLOSE:
						{
							make_ActionOrderClose(order);
							break;
						}

						case EnumDBAction.ORDER_EXECUTE:
						{
							make_ActionOrderExecute(order);
							break;
						}

						case EnumDBAction.ORDER_CANCEL:
						{
							// A full cancel runs only when the status allows ORDER_CANCEL and the
							// role id is neither "3" nor "9". Otherwise a cancel signal is sent if
							// the status allows one. When neither is allowed, the click does
							// nothing.
							if(_List_OrderAction.check_Action(order.Status, EnumDBAction.ORDER_CANCEL) && Core._T_ORACLE_CON.RoleId != "3" && Core._T_ORACLE_CON.RoleId != "9")
								make_ActionOrderCancel(order);
							else if(_List_OrderAction.check_Action(order.Status, EnumDBAction.ORDER_CANCEL_SIGNAL))
								make_ActionOrderCancelSignal(order);
							break;
						}

						case EnumDBAction.ORDER_SET_NO_SELL_FLAG:
						{
							make_ActionOrderSetNoSellFlag(order);
							// After the sale flag changes, the toolbar button states are worked
							// out again for the same order.
							_set_ButtonsState(order);
							break;
						}

						case EnumDBAction.ORDER_SET_FOR_SALE:
						{
							// Plain sale and auction share one helper. The action value passed
							// selects between them.
							make_ActionOrderSetForSale(order, EnumDBAction.ORDER_SET_FOR_SALE);
							_set_ButtonsState(order);
							break;
						}

						case EnumDBAction.dbOrderSetForSaleAuction:
						{
							make_ActionOrderSetForSale(order, EnumDBAction.dbOrderSetForSaleAuction);
							_set_ButtonsState(order);
							break;
						}

						case EnumDBAction.DRIVER_SHIFT_END:
						{
							// The driver name comes from the shift id: the driver id is found
							// first, then the staff record. The question is trimmed before "?" is
							// added, so an empty name leaves no space before the mark.
							var sName = ListStaff.Get().Find(ListDriverShift.get_DriverIdByDriverShiftId(order.DriverShiftId)).prpCallsignName;
							var dlgRes = MessageBox.Show(
								(
									LocalizationStrings.CommonStrings.END_DRIVER_SHIFT_QUESTION_1 + " " +
									sName + " " + LocalizationStrings.CommonStrings.END_DRIVER_SHIFT_QUESTION_2
								).Trim() + "?",
								LocalizationStrings.CommonStrings.END_DRIVER_SHIFT,
								MessageBoxButtons.OKCancel,
								MessageBoxIcon.Question,
								MessageBoxDefaultButton.Button1
								);
							// On OK the shift is ended and evSelectedChanged is raised with the
							// same order. Cancel changes nothing.
							if(dlgRes == DialogResult.OK)
							{
								ListDriverShift.end_DriverShift(order.DriverShiftId, true);
								if(evSelectedChanged != null)
									evSelectedChanged(this, order);
							}
							break;
						}

						case EnumDBAction.MESSAGE_GET:
						{
							// The recipient is found through the shift when the order has one.
							// Otherwise it is found by callsign within the order's office, and the
							// first matching driver is taken. When neither finds anyone, staff
							// stays null.
							Staff staff = null;
							if(!String.IsNullOrEmpty(order.DriverShiftId))
							{
								staff = ListStaff.Get().Find(ListDriverShift.get_DriverIdByDriverShiftId(order.DriverShiftId));
							}
							else if(order.CallsignName.Length > 0 && order.OfficeId.Length > 0)
							{
								var driverList = ListStaff.Get().GetDriverIdByCallsignName(order.CallsignName, order.OfficeId, EnumDriverState.Any, order, out var callsignStatus);
								if(driverList.Count > 0)
								{
									staff = ListStaff.Get().Find(driverList[0]);
								}
							}
							// Example title: "<callsign>, <from> => <to>". Without a driver, the
							// title has no callsign and the recipient id is empty.
							var form = new Forms.FormMessageList(
								(staff == null ? "" : staff.prpCallsignNameFull + ", ") +
								order.AddressFrom.get_AddressFrendly_prefix(ListOffice.CurrentOffice.Organization.SettlementId) + " => " +
								order.AddressTo.get_AddressFrendly_prefix(ListOffice.CurrentOffice.Organization.SettlementId),
								order.Id,
								staff == null ? "" : staff.Id,
								""
								);
							form.ShowDialog(this);
							break;
						}

						case EnumDBAction.CORRECT_CASHLESS_ORDER:
						{
							var fCorrectCashlessOrder = new Forms.FormCorrectCashlessOrder(order);
							// Only an OK result from the correction dialog leads to any further
							// step here.
							if(fCorrectCashlessOrder.ShowDialog(this) == DialogResult.OK)
							{
								App.SplasherAction.Show();
								App.SplasherAction.Close();
							}
							break;
						}

						case EnumDBAction.ACCOUNT_CLIENT_BONUS_ORDER_HANDS:
						{
							// Access is checked before the dialog opens. A denied user gets a
							// warning, and the case ends there.
							if(!Access.CheckAction(EnumDBAction.ACCOUNT_CLIENT_BONUS_ORDER_HANDS))
							{
								MessageBox.Show(this,
												CommonStrings.ACCESS_DENIED,
												CommonStrings.ACCOUNT_CLIENT_BONUS_ORDER_HANDS,
												MessageBoxButtons.OK, MessageBoxIcon.Warning);
								break;
							}

							var fClientBonusOrderHands = new Forms.FormClientBonusOrderHands(
								$"{order.AddressFrom.get_AddressFrendly_prefix(ListOffice.CurrentOffice.Organization.SettlementId)} => " +
								$"{order.AddressTo.get_AddressFrendly_prefix(ListOffice.CurrentOffice.Organization.SettlementId)}");
							// Only Yes from the dialog continues. The entered BonusSum is sent as
							// a double, an empty order id is sent as null, and the office is taken
							// from OfficeCallId.
							if(fClientBonusOrderHands.ShowDialog(this) == DialogResult.Yes)
							{
								try
								{
									App.SplasherAction.Show();

									var pcClientBonusOrderHands = new PCClientBonusOrderHands
									{
										OrderId = string.IsNullOrEmpty(order.Id) ? null : order.Id,
										ClientTransferSum = (double)fClientBonusOrderHands.BonusSum,
										ClientOfficeId = order.OfficeCallId
									};
									// A result of 0 means success. Any other value is negated into
									// an InternalException, so -5 becomes code 5, and the
									// exception carries commandResult into the catch below.
									var result = Core.Commander.Instance.action(pcClientBonusOrderHands, true, out var commandResult);
									if(result != 0)
										throw new InternalException(-result, commandResult);

									App.SplasherAction.Close();
								}
								catch(InternalException ex)
								{
									// Each failure path closes the splash before logging, so it is
									// gone before the error box appears.
									App.SplasherAction.Close();
									App._T_Log._SetLastAction(EnumLogType.Error, "ClientBonusOrderHands <" + Global.get_OracleErrorText(ex) + ">");
									MessageBox.Show(this, Global.get_OracleErrorText(ex), CommonStrings.ACCOUNT_CLIENT_BONUS_ORDER_HANDS, MessageBoxButtons.OK, MessageBoxIcon.Error);
								}
								catch(Exception ex)
								{
									App.SplasherAction.Close();
									App._T_Log._SetLastAction(EnumLogType.Error, "ClientBonusOrderHands <" + ex.Message + ">");
									MessageBox.Show(this, ex.Message, CommonStrings.ACCOUNT_CLIENT_BONUS_ORDER_HANDS, MessageBoxButtons.OK, MessageBoxIcon.Error);
								}
							}
							break;
						}

						case EnumDBAction.DEMAND_SET:
						{
							if(!Access.CheckAction(EnumDBAction.DEMAND_SET))
							{
								MessageBox.Show(this,
												CommonStrings.ACCESS_DENIED,
												LocalizationStrings.DBActionAndStatus.DB_ACTION_DEMAND_BY_ORDER,
												MessageBoxButtons.OK, MessageBoxIcon.Warning);
								break;
							}

							try
							{
								var sRecipientOfficeId = "";
								var sRecipientOrgId = "";

								// If the seller organization is supervised, it becomes the
								// recipient office and the buyer organization becomes the
								// recipient organization. The order's own organization is used in
								// place of the seller when the seller is empty.
								if(ListOrganization.IsSupervised(
									string.IsNullOrEmpty(order.OrganizationSellerId) ? order.OrganizationId : order.OrganizationSellerId,
									true
									)
								  )
								{
									sRecipientOfficeId = string.IsNullOrEmpty(order.OrganizationSellerId) ? order.OrganizationId : order.OrganizationSellerId;
									sRecipientOrgId = order.OrganizationBuyerId;
								}

								// Any recipient still empty falls back to the current office's
								// organization. For example, if organization "A" is supervised and
								// there is no buyer, the office is "A" and the organization is the
								// current one.
								if(string.IsNullOrEmpty(sRecipientOfficeId))
									sRecipientOfficeId = ListOffice.CurrentOffice.OrganizationId;

								if(string.IsNullOrEmpty(sRecipientOrgId))
									sRecipientOrgId = ListOffice.CurrentOffice.OrganizationId;

								// The demand form opens only when the order has a city. Without
								// one, nothing is shown, and the splash is still closed.
								if(order.City != null)
								{
									// The line reads "<phone label> <number>, <from> => <to>".
									// Each extra stop is added as "; <address>", and the phone
									// part is left out when the number is empty.
									var sLine = "";
									if(order.Phone.Number.Length > 0)
										sLine += LocalizationStrings.ColumnName.CN_PHONE_NUMBER + " " + order.Phone.Number + ", ";
									sLine += order.AddressFrom.FullAddress2(ListOffice.CurrentOffice.Organization.SettlementId) + " => ";
									sLine += order.AddressTo.FullAddress2(ListOffice.CurrentOffice.Organization.SettlementId);

									foreach(var address in order.OrderAddressList)
										sLine += "; " + address.FullAddress2(ListOffice.CurrentOffice.Organization.SettlementId);

									var form = new Forms.FormDemandCreate(order.City.Id, sRecipientOfficeId, order.Id, sLine, sRecipientOrgId, "");
									form.ShowDialog(this);
								}
								App.SplasherAction.Close();
							}
							catch(InternalException ex)
							{
								App.SplasherAction.Close();
								App._T_Log._SetLastAction(EnumLogType.Error, "DemandCreate <" + Global.get_OracleErrorText(ex) + ">");
								MessageBox.Show(this, Global.get_OracleErrorText(ex), LocalizationStrings.DBActionAndStatus.DB_ACTION_DEMAND_BY_ORDER, MessageBoxButtons.OK, MessageBoxIcon.Error);
							}
							catch(Exception ex)
							{
								App.SplasherAction.Close();
								App._T_Log._SetLastAction(EnumLogType.Error, "DemandCreate <" + ex.Message + ">");
								MessageBox.Show(this, ex.Message, LocalizationStrings.DBActionAndStatus.DB_ACTION_DEMAND_BY_ORDER, MessageBoxButtons.OK, MessageBoxIcon.Error);
							}
							break;
						}
						// Any action not handled above stops with an exception that names this
						// handler.
						default:
							throw new Exception("UC_OrdersList::button_Click UnknownDBAction");
					}
					break;
				}
			}
		}

		/// <summary>
		/// Context menu handler. Unlike the toolbar, it asks for no hotkey confirmation, has no
		/// list-wide actions, and needs a selected row before any action. It also covers change
		/// order, idle time, clearing the change flag or cancel description, and recalling a
		/// driver.
		/// </summary>
		private void cMenuItem_Click(object sender, EventArgs e)
		{
			var action = (App._ST_Action)((Core.EST_ObjectTag)((ToolStripMenuItem)sender).Tag).Tag1;
			if(dGV_Orders.SelectedRows.Count == 0) return;
			var orderAes = (Order)((Core.EST_ObjectTag)dGV_Orders.SelectedRows[0].Tag).Tag1;

			switch(action.enumDBAction)
			{
				
				case EnumDBAction.ORDER_CHANGE_ORDER:
				{
					// Change order, like set driver and buy, is carried out by sending its
					// configured hotkey.
					SendKeys.Send("{" + App._T_Options.DB_ACTION_ORDER_CHANGE_ORDER.kHotkey + "}");
					break;
				}

				case EnumDBAction.ORDER_SET_DRIVER:
				{
					SendKeys.Send("{" + App._T_Options.DB_ACTION_ORDER_SET_DRIVER.kHotkey + "}");
					break;
				}

				case EnumDBAction.ORDER_BUY:
				{
					SendKeys.Send("{" + App._T_Options.DB_ACTION_ORDER_SET_DRIVER_BUY.kHotkey + "}");
					break;
				}

				case EnumDBAction.ORDER_UNSET_DRIVER:
				{
					make_ActionOrderUnsetDriver(orderAes);
					break;
				}

				case EnumDBAction.ORDER_SET_IDLE_TIME:
				{
					make_ActionOrderSetIdleTime(orderAes);
					break;
				}

				case EnumDBAction.ORDER_DRIVER_ARRIVE:
				{
					make_ActionOrderDriverArrive(orderAes);
					break;
				}

				case EnumDBAction.ORDER_CALL_DRIVER_ASSIGN:
				{
					make_ActionOrderCallSpecial(orderAes, EnumDBAction.ORDER_CALL_DRIVER_ASSIGN);
					break;
				}

				case EnumDBAction.ORDER_CALL_DRIVER_ARRIVE:
				{
					make_ActionOrderCallSpecial(orderAes, EnumDBAction.ORDER_CALL_DRIVER_ARRIVE);
					break;
				}

				case EnumDBAction.ORDER_CLOSE:
				{
					make_ActionOrderClose(orderAes);
					break;
				}

				case EnumDBAction.ORDER_EXECUTE:
				{
					make_ActionOrderExecute(orderAes);
					break;
				}

				case EnumDBAction.ORDER_CLEAR_CHANGE_FLAG:
				{
					make_ActionOrderClearChangeFlag(orderAes);
					break;
				}

				case EnumDBAction.ORDER_CLEAR_CANCEL_DESCRIPTION:
				{
					make_ActionOrderClearCancelDescription(orderAes);
					break;
				}

				// Recalling a driver goes through the same helper as unsetting one.
				case EnumDBAction.dbOrderRecallDriver:
				{
					make_ActionOrderUnsetDriver(orderAes);
					break;
				}

				case EnumDBAction.ORDER_SET_NO_SELL_FLAG:
				{
					make_ActionOrderSetNoSellFlag(orderAes);
					break;
				}

				case EnumDBAction.ORDER_SET_FOR_SALE:
				{
					make_ActionOrderSetForSale(orderAes, EnumDBAction.ORDER_SET_FOR_SALE);
					break;
				}

				case EnumDBAction.dbOrderSetForSaleAuction:
				{
					make_ActionOrderSetForSale(orderAes, EnumDBAction.dbOrderSetForSaleAuction);
					break;
				}

				case EnumDBAction.ORDER_CANCEL:
				{
					// Same cancel rule as on the toolbar: role ids "3" and "9" can only send a
					// cancel signal.
					if(_List_OrderAction.check_Action(orderAes.Status, EnumDBAction.ORDER_CANCEL) && Core._T_ORACLE_CON.RoleId != "3" && Core._T_ORACLE_CON.RoleId != "9") {
						make_ActionOrderCancel(orderAes);
					}
					else if(_List_OrderAction.check_Action(orderAes.Status, EnumDBAction.ORDER_CANCEL_SIGNAL)) {
						make_ActionOrderCancelSignal(orderAes);
					}
					break;
				}
					

				case EnumDBAction.DRIVER_SHIFT_END:
				{
					var sName = ListStaff.Get().Find(
						ListDriverShift.get_DriverIdByDriverShiftId(orderAes.DriverShiftId)
						).prpCallsignName;
					var dlgRes = MessageBox.Show(
						(
							LocalizationStrings.CommonStrings.END_DRIVER_SHIFT_QUESTION_1 + " " +
							sName + " " + LocalizationStrings.CommonStrings.END_DRIVER_SHIFT_QUESTION_2
						).Trim() + "?",
						LocalizationStrings.CommonStrings.END_DRIVER_SHIFT,
						MessageBoxButtons.OKCancel,
						MessageBoxIcon.Question,
						MessageBoxDefaultButton.Button1
						);
					if(dlgRes == DialogResult.OK)
					{
						ListDriverShift.end_DriverShift(orderAes.DriverShiftId, true);
						if(evSelectedChanged != null)
							evSelectedChanged(this, orderAes);
					}
					break;
				}

				case EnumDBAction.MESSAGE_GET:
				{
					Staff staff = null;
					// This check and the organization checks below use Length, so they assume
					// these string fields are never null.
					if(orderAes.DriverShiftId.Length > 0)
					{
						staff = ListStaff.Get().Find(ListDriverShift.get_DriverIdByDriverShiftId(orderAes.DriverShiftId));
					}
					else if(orderAes.CallsignName.Length > 0 && orderAes.OfficeId.Length > 0)
					{
						var driverList = ListStaff.Get()
							.GetDriverIdByCallsignName(orderAes.CallsignName, orderAes.OfficeId, EnumDriverState.Any, orderAes, out var callsignStatus);
						if(driverList.Count > 0)
						{
							staff = ListStaff.Get().Find(driverList[0]);
						}
					}

					// Same title and recipient as on the toolbar: "<callsign>, <from> => <to>",
					// with an empty recipient id when no driver is found.
					var form = new Forms.FormMessageList(
						(staff == null ? "" : staff.prpCallsignNameFull + ", ") +
						orderAes.AddressFrom.get_AddressFrendly_prefix(ListOffice.CurrentOffice.Organization.SettlementId) + " => " +
						orderAes.AddressTo.get_AddressFrendly_prefix(ListOffice.CurrentOffice.Organization.SettlementId),
						orderAes.Id,
						staff == null ? "" : staff.Id,
						""
					);
					form.ShowDialog(this);
					break;
				}

				case EnumDBAction.CORRECT_CASHLESS_ORDER:
				{
					var fCorrectCashlessOrder = new Forms.FormCorrectCashlessOrder(orderAes);
					if(fCorrectCashlessOrder.ShowDialog(this) == DialogResult.OK)
					{
						App.SplasherAction.Show();
						App.SplasherAction.Close();
					}
					break;
				}

				case EnumDBAction.ACCOUNT_CLIENT_BONUS_ORDER_HANDS:
				{
					if(!Access.CheckAction(EnumDBAction.ACCOUNT_CLIENT_BONUS_ORDER_HANDS))
					{
						MessageBox.Show(this,
										CommonStrings.ACCESS_DENIED,
										CommonStrings.ACCOUNT_CLIENT_BONUS_ORDER_HANDS,
										MessageBoxButtons.OK, MessageBoxIcon.Warning);
						break;
					}

					var fClientBonusOrderHands = new Forms.FormClientBonusOrderHands(
						$"{orderAes.AddressFrom.get_AddressFrendly_prefix(ListOffice.CurrentOffice.Organization.SettlementId)} => " +
						$"{orderAes.AddressTo.get_AddressFrendly_prefix(ListOffice.CurrentOffice.Organization.SettlementId)}");
					if(fClientBonusOrderHands.ShowDialog(this) == DialogResult.Yes)
					{
						try
						{
							App.SplasherAction.Show();

							// The fields are filled exactly as in the toolbar path. A nonzero
							// command result is turned into an InternalException in the same way.
							var pcClientBonusOrderHands = new PCClientBonusOrderHands
							{
								OrderId = string.IsNullOrEmpty(orderAes.Id) ? null : orderAes.Id,
								ClientTransferSum = (double)fClientBonusOrderHands.BonusSum,
								ClientOfficeId = orderAes.OfficeCallId
							};
							var result = Core.Commander.Instance.action(pcClientBonusOrderHands, true, out var commandResult);
							if(result != 0)
								throw new InternalException(-result, commandResult);

							App.SplasherAction.Close();
						}
						catch(InternalException ex)
						{
							App.SplasherAction.Close();
							App._T_Log._SetLastAction(EnumLogType.Error, "ClientBonusOrderHands <" + Global.get_OracleErrorText(ex) + ">");
							MessageBox.Show(this, Global.get_OracleErrorText(ex), CommonStrings.ACCOUNT_CLIENT_BONUS_ORDER_HANDS, MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
						catch(Exception ex)
						{
							App.SplasherAction.Close();
							App._T_Log._SetLastAction(EnumLogType.Error, "ClientBonusOrderHands <" + ex.Message + ">");
							MessageBox.Show(this, ex.Message, CommonStrings.ACCOUNT_CLIENT_BONUS_ORDER_HANDS, MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					}
					break;
				}

				case EnumDBAction.DEMAND_SET:
				{
					if(!Access.CheckAction(EnumDBAction.DEMAND_SET))
					{
						MessageBox.Show(this,
										CommonStrings.ACCESS_DENIED,
										LocalizationStrings.DBActionAndStatus.DB_ACTION_DEMAND_BY_ORDER,
										MessageBoxButtons.OK, MessageBoxIcon.Warning);
						break;
					}

					try
					{
						var sRecipientOfficeId = "";
						var sRecipientOrgId = "";

						// Same recipient rule as on the toolbar: a supervised seller, or the
						// order's organization when there is no seller, becomes the recipient.
						// Empty values fall back to the current office's organization.
						if(ListOrganization.IsSupervised(
							orderAes.OrganizationSellerId.Length == 0 ? orderAes.OrganizationId : orderAes.OrganizationSellerId,
							true
							)
						  )
						{
							sRecipientOfficeId = orderAes.OrganizationSellerId.Length == 0 ? orderAes.OrganizationId : orderAes.OrganizationSellerId;
							sRecipientOrgId = orderAes.OrganizationBuyerId;
						}

						if(sRecipientOfficeId.Length == 0)
							sRecipientOfficeId = ListOffice.CurrentOffice.OrganizationId;

						if(sRecipientOrgId.Length == 0)
							sRecipientOrgId = ListOffice.CurrentOffice.OrganizationId;

						if(orderAes.City != null)
						{
							var sLine = "";
							if(orderAes.Phone.Number.Length > 0) 
								sLine += LocalizationStrings.ColumnName.CN_PHONE_NUMBER + " " + orderAes.Phone.Number + ", ";
							sLine += orderAes.AddressFrom.FullAddress2(ListOffice.CurrentOffice.Organization.SettlementId) + " => ";
							sLine += orderAes.AddressTo.FullAddress2(ListOffice.CurrentOffice.Organization.SettlementId);

							foreach(var address in orderAes.OrderAddressList)
								sLine += "; " + address.FullAddress2(ListOffice.CurrentOffice.Organization.SettlementId);

							var form = new Forms.FormDemandCreate(orderAes.City.Id, sRecipientOfficeId, orderAes.Id, sLine, sRecipientOrgId, "");
							form.ShowDialog(this);
						}
						App.SplasherAction.Close();
					}
					catch(InternalException ex)
					{
						App.SplasherAction.Close();
						App._T_Log._SetLastAction(EnumLogType.Error, "DemandCreate <" + Global.get_OracleErrorText(ex) + ">");
						MessageBox.Show(this, Global.get_OracleErrorText(ex), LocalizationStrings.DBActionAndStatus.DB_ACTION_DEMAND_BY_ORDER, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					catch(Exception ex)
					{
						App.SplasherAction.Close();
						App._T_Log._SetLastAction(EnumLogType.Error, "DemandCreate <" + ex.Message + ">");
						MessageBox.Show(this, ex.Message, LocalizationStrings.DBActionAndStatus.DB_ACTION_DEMAND_BY_ORDER, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					break;
				}

				default:
					throw new Exception("UC_OrdersList::cMenuItem_Click UnknownDBAction");
			}
		}

		/// <summary>
		/// The grid is rebuilt at once for every list type except Advance, autocall and swap. The
		/// change event is raised for all types.
		/// </summary>
		private void listOrders_OnChange()
		{
			if(OrderListType != _ET_OrderListType.Advance && OrderListType != _ET_OrderListType.OLT_AUTOCALL && OrderListType != _ET_OrderListType.OLT_SWAP)
				_Refresh();

			evOrderListChanged?.Invoke(this); // посылка информации наружу
		}

		private void timer_GRID_Refresh_Tick(object sender, EventArgs e)
		{
			// Advance, autocall and swap lists are left alone by the timer. For them, neither the
			// refresh nor the change event happens on a tick.
			if(OrderListType != _ET_OrderListType.Advance &&
				OrderListType != _ET_OrderListType.OLT_AUTOCALL &&
					OrderListType != _ET_OrderListType.OLT_SWAP &&
						OrderListType != _ET_OrderListType.Advance)
			{
				// The timer is stopped while the grid refreshes and started again afterwards.
				_timerGridRefresh.Stop();

				Refresh();

				_timerGridRefresh.Start();

				// посылка информации наружу
				evOrderListChanged?.Invoke(this);
			}
		}

		private void dGV_Orders_Enter(object sender, EventArgs e)
		{
			// When focus enters the grid, only the current row is marked for repainting. With no
			// current cell, nothing is done.
			if(dGV_Orders.CurrentCell != null)
				dGV_Orders.InvalidateRow(dGV_Orders.CurrentCell.RowIndex);
		}
	}
}
