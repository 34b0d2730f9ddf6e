/*
 * Runs the user's order actions from the orders list. Each public action first calls
 * make_ActionPrepare with an EnumDBAction and returns quietly if it fails. It may then show a
 * dialog, and does its work through _List_Orders, the phone line or an event while the
 * SplasherAction busy indicator is up. All the actions handle failures the same way. An
 * InternalException whose Number is above 20000 is logged with Global.get_OracleErrorText, and
 * every InternalException is rethrown. Any other exception is only logged through _T_Log. A
 * finally block closes the splasher if it is still shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using cyvadex.core.Utils;
using CYVADEX.App;
using CYVADEX.Core;
using CYVADEX.Core.Interfaces;
using CYVADEX.ESTControls;
using CYVADEX.Forms;
using LocalizationStrings;
using cyvadex.core.Enums;
using cyvadex.core.Data;
using cyvadex.core.Storages;
using cyvadex.core.Interfaces;

namespace CYVADEX.UserControls
{
	public partial class UC_OrdersList : UserControl, IUserControl, IRefreshObject
	{
	    /// <summary>
	    /// Runs the order through _List_Orders.action_Execute and raises OnEvOrderExecuted only
	    /// when that call returns true. A false result ends the method with no log entry and no
	    /// event.
	    /// </summary>
	    public void make_ActionOrderExecute(Order _stOrder)
		{
			if (!make_ActionPrepare(_stOrder, EnumDBAction.ORDER_EXECUTE))
				return;

			try
			{
			    SplasherAction.Show();
                
				if (_List_Orders.action_Execute(_stOrder))
					OnEvOrderExecuted(_stOrder);
			}
			catch (InternalException iex)
			{
				// Only numbers strictly above 20000 get a log line: 20001 is logged and 20000 is
				// not. The rethrow below happens either way, so the caller always sees an
				// InternalException.
				if (iex.Number > 20000)
				{
					_T_Log._SetLastAction(EnumLogType.Error, CommonStrings.ORDER + " (" + _stOrder.Caption + ") " +
																   CommonStrings.ACTION_NOT_DONE + ": " +
																   Global.get_OracleErrorText(iex));
				}
				throw iex;
			}
			catch (Exception ex)
			{
				// Other exceptions end here. They are logged with the order caption and the
				// exception message and not rethrown, so the caller returns normally.
				_T_Log._SetLastAction(EnumLogType.Error, CommonStrings.ORDER + " (" + _stOrder.Caption + ") " +
															   CommonStrings.ACTION_NOT_DONE + ": " +
															   ex.Message);
			}
			finally
			{
				// The Shown check is needed because some paths never show the splasher, for
				// example when a dialog is declined.
				if (SplasherAction.Shown)
					SplasherAction.Close();
			}
		}

		/// <summary>
		/// Starts a phone call for the order instead of writing to the database here. The row is
		/// marked as modified and repainted first. The order, the client phone number and the
		/// action go to ucPhoneLine, and MakeCall_DialogResult is passed as the callback for the
		/// call's result. The splasher is never shown on this path.
		/// </summary>
		public void make_ActionOrderCallSpecial(Order _stOrder, EnumDBAction _enumDBAction)
		{
			if (!make_ActionPrepare(_stOrder, _enumDBAction))
				return;

			try
			{
				dGV_Orders.set_ModifiedRowId(_stOrder.Id);
				// The row repainted is the grid's current row, not a row found from _stOrder.Id.
				dGV_Orders.InvalidateRow(dGV_Orders.CurrentCell.RowIndex);

			    _T_GLOBAL.ucPhoneLine.action_DialogResult(
			        new _ST_Call_DialogResultArgs(_stOrder, _stOrder.PhoneClient.Number, true, _enumDBAction),
			        MakeCall_DialogResult);
			}
			catch (InternalException iex)
			{
				if (iex.Number > 20000)
				{
					_T_Log._SetLastAction(EnumLogType.Error, CommonStrings.ORDER + " (" + _stOrder.Caption + ") " +
																   CommonStrings.ACTION_NOT_DONE + ": " +
																   Global.get_OracleErrorText(iex));
				}
				throw iex;
			}
			catch (Exception ex)
			{
				_T_Log._SetLastAction(EnumLogType.Error, CommonStrings.ORDER + " (" + _stOrder.Caption + ") " +
															   CommonStrings.ACTION_NOT_DONE + ": " +
															   ex.Message);
			}
			finally
			{
				if (SplasherAction.Shown)
					SplasherAction.Close();
			}
		}

		/// <summary>
		/// Closes the order through FormOrderClose and can end the driver's shift as well. The
		/// dialog is shown again after each failed attempt. The loop only ends on the break after a
		/// successful close, or when the dialog returns anything other than Yes.
		/// </summary>
		public void make_ActionOrderClose(Order _stOrder)
		{
			if (!make_ActionPrepare(_stOrder, EnumDBAction.ORDER_CLOSE))
				return;

			try
			{
				var formOrderClose = new FormOrderClose(_stOrder);

				while (formOrderClose.ShowDialog(this) == DialogResult.Yes)
				{
					try
					{
                        SplasherAction.Show();
                        // Keeps one decimal place of the entered distance and scales it by 100.
                        // For example, 12.37 becomes 123.7, which truncates to 123 and gives
                        // 12300. A negative distance makes Convert.ToUInt32 throw, which lands in
                        // the inner generic catch.
                        _stOrder.DistanceByDriver = (uint)(Convert.ToUInt32(Math.Truncate(formOrderClose.Distance * 10)) * 100);
						// The price is read from the form once for each attempt and passed to
						// action_CloseOrder together with the raw Distance.
						var fPrice = formOrderClose.get_Price();
                        // The trip times and downtimes are written to the order before
                        // action_CloseOrder so that call sees them. If the close then throws, they
                        // stay on the object until the next attempt overwrites them.
                        _stOrder.DtBegin = formOrderClose.TripBegin;
					    _stOrder.DtEnd = formOrderClose.TripEnd;
                        _stOrder.DownTime = formOrderClose.DownTime;
					    _stOrder.DownTimeDuringTheWay = formOrderClose.DowntimeDuringTheWay;

					    _List_Orders.action_CloseOrder(_stOrder, formOrderClose.StartFinishInfo, formOrderClose.ClientTransferSum, formOrderClose.Distance, fPrice, formOrderClose.TripDetails, formOrderClose.ContractorTripDetails);
						// The shift is ended only if the user asked for it and ListDriverShift
						// still knows the shift id. Otherwise the close alone counts as success.
						if (formOrderClose.EndDriverShift && ListDriverShift.FindDriverShift(_stOrder.DriverShiftId) != null)
						{
							if (ListDriverShift.end_DriverShift(_stOrder.DriverShiftId, true))
							{

								// The splasher is closed before the popup callback runs, and only
								// when end_DriverShift returns true.
								SplasherAction.Close();
								if (_PopupOrdersByDriver != null)
								{
									EnumLogType enumLastLogType = default(EnumLogType);
									string strLastLogAction = "";
									// Fetches the latest log entry. The popup shows its text in
									// red if it was an error and in pale green otherwise.
									_T_Log.GetLastAction(ref enumLastLogType, ref strLastLogAction);
									_PopupOrdersByDriver(_stOrder.CallsignName, _stOrder.OfficeId, true,
										enumLastLogType == EnumLogType.Error ? Color.Red : Color.PaleGreen,
										strLastLogAction);
								}
							}
						}

						// Leaves the loop after a successful close, whether or not the shift was
						// ended.
						break;
					}
					catch (InternalException iex)
					{
						// These inner catches do not log or rethrow. They show a message box and
						// let the while loop reopen the same form, keeping the values already
						// entered. Numbers above 20000 are shown as Oracle error text with no
						// owner window.
						SplasherAction.Close();
						if (iex.Number > 20000)
						{
							MessageBox.Show(Global.get_OracleErrorText(iex), CommonStrings.ORDER_CLOSE,
									MessageBoxButtons.OK,
									MessageBoxIcon.Information);
						}
						else
						{
							MessageBox.Show(this.TopLevelControl, iex.Message, CommonStrings.ORDER_CLOSE,
									MessageBoxButtons.OK,
									MessageBoxIcon.Error);
						}
					}
					catch (Exception ex)
					{
						SplasherAction.Close();
						MessageBox.Show(this.TopLevelControl, ex.Message, CommonStrings.ORDER_CLOSE,
								MessageBoxButtons.OK,
								MessageBoxIcon.Error);
					}
				}
			}
			catch (InternalException iex)
			{
				// The outer handlers cover failures outside the retry loop, such as building or
				// showing FormOrderClose.
				if (iex.Number > 20000)
				{
					_T_Log._SetLastAction(EnumLogType.Error, CommonStrings.ORDER + " (" + _stOrder.Caption + ") " +
																   CommonStrings.ACTION_NOT_DONE + ": " +
																   Global.get_OracleErrorText(iex));
				}
				throw iex;
			}
			catch (Exception ex)
			{
				_T_Log._SetLastAction(EnumLogType.Error, CommonStrings.ORDER + " (" + _stOrder.Caption + ") " +
															   CommonStrings.ACTION_NOT_DONE + ": " +
															   ex.Message);
			}
			finally
			{
				if (SplasherAction.Shown)
					SplasherAction.Close();
			}
		}

		/// <summary>
		/// Cancels the order with the cancel type and forfeit choice from form_OrderCancel. The
		/// splasher is shown only after the user confirms with Yes.
		/// </summary>
		public void make_ActionOrderCancel(Order _stOrder)
		{
			if (!make_ActionPrepare(_stOrder, EnumDBAction.ORDER_CANCEL))
				return;

			try
			{
				var formOrderCancel = new form_OrderCancel(_stOrder);

				if (formOrderCancel.ShowDialog(this) == DialogResult.Yes)
				{
                    SplasherAction.Show();
					_List_Orders.action_CancelOrder(_stOrder, formOrderCancel.CancelType(), formOrderCancel.WithForfeit());
				}
			}
			catch (InternalException iex)
			{
				if (iex.Number > 20000)
				{
					_T_Log._SetLastAction(EnumLogType.Error, CommonStrings.ORDER + " (" + _stOrder.Caption + ") " +
																   CommonStrings.ACTION_NOT_DONE + ": " +
																   Global.get_OracleErrorText(iex));
				}
				throw iex;
			}
			catch (Exception ex)
			{
				_T_Log._SetLastAction(EnumLogType.Error, CommonStrings.ORDER + " (" + _stOrder.Caption + ") " +
															   CommonStrings.ACTION_NOT_DONE + ": " +
															   ex.Message);
			}
			finally
			{
				if (SplasherAction.Shown)
					SplasherAction.Close();
			}
		}
		
		/// <summary>
		/// Same steps as make_ActionOrderCancel, including action_CancelOrder. Only the action
		/// checked by make_ActionPrepare differs.
		/// </summary>
		public void make_ActionOrderCancelSignal(Order _stOrder)
		{
			if (!make_ActionPrepare(_stOrder, EnumDBAction.ORDER_CANCEL_SIGNAL))
				return;

			try
			{
				var formOrderCancel = new form_OrderCancel(_stOrder);

				if (formOrderCancel.ShowDialog(this) == DialogResult.Yes)
				{
                    SplasherAction.Show();
					_List_Orders.action_CancelOrder(_stOrder, formOrderCancel.CancelType(), formOrderCancel.WithForfeit());
				}
			}
			catch (InternalException iex)
			{
				if (iex.Number > 20000)
				{
					_T_Log._SetLastAction(EnumLogType.Error, CommonStrings.ORDER + " (" + _stOrder.Caption + ") " +
																   CommonStrings.ACTION_NOT_DONE + ": " +
																   Global.get_OracleErrorText(iex));
				}
				throw iex;
			}
			catch (Exception ex)
			{
				_T_Log._SetLastAction(EnumLogType.Error, CommonStrings.ORDER + " (" + _stOrder.Caption + ") " +
															   CommonStrings.ACTION_NOT_DONE + ": " +
															   ex.Message);
			}
			finally
			{
				if (SplasherAction.Shown)
					SplasherAction.Close();
			}
		}

		/// <summary>
		/// Passes driver assignment on to whoever handles evOrderSetDriver, after marking the row
		/// as modified. With no subscriber nothing happens and nothing is logged.
		/// </summary>
		public void make_ActionOrderSetDriver(Order _stOrder, EnumDBAction _enumDBAction)
		{
			if (!make_ActionPrepare(_stOrder, _enumDBAction))
				return;

			try
			{
				// Closes any splasher that is up, so no busy indicator is visible while the
				// handler runs.
				SplasherAction.Close();
				if (evOrderSetDriver != null)
				{
					dGV_Orders.set_ModifiedRowId(_stOrder.Id);
					evOrderSetDriver(this, _stOrder);
				}
			}
			catch (InternalException iex)
			{
				if (iex.Number > 20000)
				{
					_T_Log._SetLastAction(EnumLogType.Error, CommonStrings.ORDER + " (" + _stOrder.Caption + ") " +
																   CommonStrings.ACTION_NOT_DONE + ": " +
																   Global.get_OracleErrorText(iex));
				}
				throw iex;
			}
			catch (Exception ex)
			{
				_T_Log._SetLastAction(EnumLogType.Error, CommonStrings.ORDER + " (" + _stOrder.Caption + ") " +
															   CommonStrings.ACTION_NOT_DONE + ": " +
															   ex.Message);
			}
			finally
			{
				if (SplasherAction.Shown)
					SplasherAction.Close();
			}
		}

		/// <summary>
		/// Hands the sale to the evOrderSell handler. The splasher is shown only when a handler
		/// exists, and stays up while it runs.
		/// </summary>
		public void make_ActionOrderSell(Order _stOrder)
		{
			if (!make_ActionPrepare(_stOrder, EnumDBAction.ORDER_SELL))
				return;

			try
			{
				if (evOrderSell != null)
				{
				    SplasherAction.Show();
					dGV_Orders.set_ModifiedRowId(_stOrder.Id);
					evOrderSell(this, _stOrder);
				}
			}
			catch (InternalException iex)
			{
				if (iex.Number > 20000)
				{
					_T_Log._SetLastAction(EnumLogType.Error, CommonStrings.ORDER + " (" + _stOrder.Caption + ") " +
																   CommonStrings.ACTION_NOT_DONE + ": " +
																   Global.get_OracleErrorText(iex));
				}
				throw iex;
			}
			catch (Exception ex)
			{
				_T_Log._SetLastAction(EnumLogType.Error, CommonStrings.ORDER + " (" + _stOrder.Caption + ") " +
															   CommonStrings.ACTION_NOT_DONE + ": " +
															   ex.Message);
			}
			finally
			{
				if (SplasherAction.Shown)
					SplasherAction.Close();
			}
		}

		/// <summary>
		/// Takes the order back from sale with action_UnSellOrder, checked under the ORDER_UNSELL
		/// action.
		/// </summary>
		public void make_ActionOrderSellBack(Order _stOrder)
		{
			if (!make_ActionPrepare(_stOrder, EnumDBAction.ORDER_UNSELL))
				return;

			try
			{
                SplasherAction.Show();
				_List_Orders.action_UnSellOrder(_stOrder);
			}
			catch (InternalException iex)
			{
				if (iex.Number > 20000)
				{
					_T_Log._SetLastAction(EnumLogType.Error, CommonStrings.ORDER + " (" + _stOrder.Caption + ") " +
																   CommonStrings.ACTION_NOT_DONE + ": " +
																   Global.get_OracleErrorText(iex));
				}
				throw iex;
			}
			catch (Exception ex)
			{
				_T_Log._SetLastAction(EnumLogType.Error, CommonStrings.ORDER + " (" + _stOrder.Caption + ") " +
															   CommonStrings.ACTION_NOT_DONE + ": " +
															   ex.Message);
			}
			finally
			{
				if (SplasherAction.Shown)
					SplasherAction.Close();
			}
		}

		public void make_ActionOrderClearChangeFlag(Order _stOrder)
		{
			if (!make_ActionPrepare(_stOrder, EnumDBAction.ORDER_CLEAR_CHANGE_FLAG))
				return;

			try
			{
                SplasherAction.Show();

			    // Removes only OrderWereCancelled from the order's flags and passes the result to
			    // action_ClearChangeOrderFlag. Any other change flags are passed on unchanged.
			    ChangeOrderFlag flag = _stOrder.ChangeFlag;
                flag.Remove(ChangeOrderFlag.OrderWereCancelled);

                _List_Orders.action_ClearChangeOrderFlag(_stOrder, flag);
			}
			catch (InternalException iex)
			{
				if (iex.Number > 20000)
				{
					_T_Log._SetLastAction(EnumLogType.Error, CommonStrings.ORDER + " (" + _stOrder.Caption + ") " +
																   CommonStrings.ACTION_NOT_DONE + ": " +
																   Global.get_OracleErrorText(iex));
				}
				throw iex;
			}
			catch (Exception ex)
			{
				_T_Log._SetLastAction(EnumLogType.Error, CommonStrings.ORDER + " (" + _stOrder.Caption + ") " +
															   CommonStrings.ACTION_NOT_DONE + ": " +
															   ex.Message);
			}
			finally
			{
				if (SplasherAction.Shown)
					SplasherAction.Close();
			}
		}

        /// <summary>
        /// Clears the cancel description through FormOrderClearCancelDescription. The description
        /// the user enters there is passed to action_ClearCancelDescription.
        /// </summary>
        public void make_ActionOrderClearCancelDescription(Order _stOrder)
        {
            if (!make_ActionPrepare(_stOrder, EnumDBAction.ORDER_CLEAR_CANCEL_DESCRIPTION))
                return;

            try
            {
                FormOrderClearCancelDescription formOrderClearCancelDescription = new FormOrderClearCancelDescription(_stOrder);

                if (formOrderClearCancelDescription.ShowDialog(this) == DialogResult.Yes)
                {
                    SplasherAction.Show();
                    _List_Orders.action_ClearCancelDescription(_stOrder, formOrderClearCancelDescription.Description);
                }
            }
            catch (InternalException iex)
            {
                if (iex.Number > 20000)
                {
                    _T_Log._SetLastAction(EnumLogType.Error, CommonStrings.ORDER + " (" + _stOrder.Caption + ") " +
                                                                    CommonStrings.ACTION_NOT_DONE + ": " +
                                                                    Global.get_OracleErrorText(iex));
                }
                throw iex;
            }
            catch (Exception ex)
            {
                _T_Log._SetLastAction(EnumLogType.Error, CommonStrings.ORDER + " (" + _stOrder.Caption + ") " +
                                                               CommonStrings.ACTION_NOT_DONE + ": " +
                                                               ex.Message);
            }
            finally
            {
                if (SplasherAction.Shown)
                    SplasherAction.Close();
            }
        }

        /// <summary>
        /// Marks the order as not for sale, checked under ORDER_SET_NO_SELL_FLAG, with no dialog.
        /// </summary>
        public void make_ActionOrderSetNoSellFlag(Order _stOrder)
		{
			if (!make_ActionPrepare(_stOrder, EnumDBAction.ORDER_SET_NO_SELL_FLAG))
				return;

			try
			{
                SplasherAction.Show();

				// This call is the whole action. Any database work happens inside
				// it.
				_List_Orders.set_OrderNoSell(_stOrder);
			}
			catch (InternalException iex)
			{
			    if (iex.Number > 20000)
				{
					_T_Log._SetLastAction(EnumLogType.Error, CommonStrings.ORDER + " (" + _stOrder.Caption + ") " +
																   CommonStrings.ACTION_NOT_DONE + ": " +
																   Global.get_OracleErrorText(iex));
				}
				throw iex;
			}
			catch (Exception ex)
			{
				_T_Log._SetLastAction(EnumLogType.Error, CommonStrings.ORDER + " (" + _stOrder.Caption + ") " +
															   CommonStrings.ACTION_NOT_DONE + ": " +
															   ex.Message);
			}
			finally
			{
				if (SplasherAction.Shown)
					SplasherAction.Close();
			}
		}

		/// <summary>
		/// Unlike the other actions, make_ActionPrepare runs inside the try here. Exceptions it
		/// throws therefore go through the same logging and rethrow handling.
		/// </summary>
		public void make_ActionOrderSetForSale(Order _stOrder, EnumDBAction _enumDBAction)
		{
			try
			{
				if (!make_ActionPrepare(_stOrder, _enumDBAction))
					return;

				var strDescription = "";
				// An order already put up for sale needs a description from the dialog and goes
				// through reset_OrderForSale (taken off sale). Orders in any other status go
				// through set_OrderForSale with an empty description.
				if (_stOrder.Status == EnumOrderStatus.AcceptedToSale)
				{
					var formOrderSetForSale = new FOrderSetForSale(_stOrder);
					// Declining the dialog returns before the splasher is shown. The finally still
					// runs, and its Shown check skips the close.
					if (formOrderSetForSale.ShowDialog(this) != DialogResult.Yes)
						return;

					strDescription = formOrderSetForSale.Description;
                    SplasherAction.Show();
					_List_Orders.reset_OrderForSale(_stOrder, strDescription);
				}
				else
				{
                    SplasherAction.Show();
					_List_Orders.set_OrderForSale(_stOrder, strDescription);
				}
			}
			catch (InternalException iex)
			{
				if (iex.Number > 20000)
				{
					_T_Log._SetLastAction(EnumLogType.Error, CommonStrings.ORDER + " (" + _stOrder.Caption + ") " +
																   CommonStrings.ACTION_NOT_DONE + ": " +
																   Global.get_OracleErrorText(iex));
				}
				throw iex;
			}
			catch (Exception ex)
			{
				_T_Log._SetLastAction(EnumLogType.Error, CommonStrings.ORDER + " (" + _stOrder.Caption + ") " +
															   CommonStrings.ACTION_NOT_DONE + ": " +
															   ex.Message);
			}
			finally
			{
				if (SplasherAction.Shown)
					SplasherAction.Close();
			}
		}

		/// <summary>
		/// Handles a click on the top tool strip. When the control is inactive, a click on a strip
		/// item sets _clickForActivate. Focus moves to the grid unless the list is the archive. The
		/// grid's current row is then synced with its selection.
		/// </summary>
		private void tS_Top_MouseClick(object sender, MouseEventArgs e)
		{
			if (!IsActive)
			{
				if (tS_Top.GetItemAt(e.Location) != null)
					_clickForActivate = true;
				if (OrderListType != _ET_OrderListType.Archive)
				{
					Focus();
					dGV_Orders.Focus();
				}
			}
			// Fills an empty CurrentRowId from the first selected row and repaints that row. Each
			// row's Tag is expected to be an EST_ObjectTag whose Tag1 is an Order; the casts throw
			// otherwise.
			if (dGV_Orders.CurrentRowId.Length == 0 && dGV_Orders.SelectedRows.Count > 0)
			{
				dGV_Orders.CurrentRowId = ((Order)((EST_ObjectTag)dGV_Orders.SelectedRows[0].Tag).Tag1).Id;
				dGV_Orders.InvalidateRow(dGV_Orders.SelectedRows[0].Index);
			}
		}
	}
}
