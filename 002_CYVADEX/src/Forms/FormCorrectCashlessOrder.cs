/*
 * Lets the user correct a closed cashless order and send the corrected values to the server. Init
 * fills the header labels from the order and its driver shift, loads the original values into the
 * read-only "Orig" controls and copies them into the editable controls. The radio buttons call
 * InitByOrig to choose which groups (order data, contractor sum, driver sum) are editable. Edits
 * reach ReconsiderTime through _Validated, which refreshes the duration, the OK button state and
 * the recalculated sums. bYes_Click then builds PCCorrectCashlessOrder from the form's properties
 * and the trip details left by the last recalculation.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using cyvadex.core.Utils;

using cyvadex.core.Interfaces;
using LocalizationStrings;

namespace CYVADEX.Forms
{
	public partial class FormCorrectCashlessOrder : Form
	{
		/// <summary>
		/// A clone of the caller's order, so the Distance and DownTime values that ReconsiderTime
		/// writes into it never reach the caller's object.
		/// </summary>
		private readonly Order stOrder;
        /// <summary>
        /// Filled by _json_PCGetCorrectCashlessOrder_CallBack and read by Init right after the
        /// command returns.
        /// </summary>
        private CorrectCashlessOrder correctCashlessOrder;
        /// <summary>
        /// Filled by pcGetOrderInfo_CallBack when the organization passes the Tariff_2_0 check;
        /// read by Init right after the command returns.
        /// </summary>
        private Order orderOriginal;

        /// <summary>
        /// Starts unsignalled. Only _json_PCCorrectCashlessOrder_Callback sets it, and bYes_Click
        /// waits on it after sending the correction.
        /// </summary>
        private System.Threading.AutoResetEvent jsonAutoResetEvent = new System.Threading.AutoResetEvent(false);
        
        public FormCorrectCashlessOrder(Order _stOrder)
		{
			InitializeComponent();
			// The clone has to exist before Init, because Init reads stOrder to size the inputs
			// and fill the labels.
			stOrder = _stOrder.Clone();
			Init();
		}

		/// <summary>
		/// Инициализация
		/// </summary>
		private void Init()
		{
			// The current cursor is kept so the finally block can restore it, whichever path
			// leaves Init.
			Cursor c = Cursor.Current;
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				App.SplasherAction.Show("");

				// обработка событий
				estDP_DateBegin.Enter += estDP_Control_Enter;
				estDP_DateBegin.Leave += Control_Leave;
                estDP_DateBegin.Validated += _Validated;
				// The Tag tells ReconsiderTime which control changed. Only controls tagged with an
				// EnumControl value trigger a tariff recalculation, so the sum and comment boxes,
				// which have no Tag, never do.
				estDP_DateBegin.Tag = EnumControl.TimeBegin;

				estDP_DateEnd.Enter += estDP_Control_Enter;
				estDP_DateEnd.Leave += Control_Leave;
                estDP_DateEnd.Validated += _Validated;
				estDP_DateEnd.Tag = EnumControl.TimeEnd;


				estTB_Distance.Enter += estDP_Control_Enter;
				estTB_Distance.Leave += Control_Leave;
                // The allowed input length depends on the order's organization, or on null when
                // there is no order.
                estTB_Distance.MaxTextLength = App.LocalizedValues.MaxDistanceLength(stOrder == null ? null : stOrder.Organization);
                estTB_Distance.Validated += _Validated;
				estTB_Distance.Tag = EnumControl.Distance;


				estTB_IdleTime.Enter += estDP_Control_Enter;
				estTB_IdleTime.Leave += Control_Leave;
                estTB_IdleTime.Validated += _Validated;
				estTB_IdleTime.Tag = EnumControl.IdleTime;

                esT_TextBox_DownTimeWay.Enter += estDP_Control_Enter;
                esT_TextBox_DownTimeWay.Leave += Control_Leave;
                esT_TextBox_DownTimeWay.Validated += _Validated;
                esT_TextBox_DownTimeWay.Tag = EnumControl.DownTimeWay;


				estTB_ContractorHandsSum.Enter += estDP_Control_Enter;
				estTB_ContractorHandsSum.Leave += Control_Leave;
                estTB_ContractorHandsSum.MaxTextLength = App.LocalizedValues.MaxSumLength(stOrder == null ? null : stOrder.Organization);
                estTB_ContractorHandsSum.Validated += _Validated;

                estTB_ContractorSumComment.Enter += estDP_Control_Enter;
                estTB_ContractorSumComment.Leave += Control_Leave;
                estTB_ContractorSumComment.Validated += _Validated;


                estTB_DriverHandsSum.Enter += estDP_Control_Enter;
                estTB_DriverHandsSum.Leave += Control_Leave;
                estTB_DriverHandsSum.MaxTextLength = App.LocalizedValues.MaxSumLength(stOrder == null ? null : stOrder.Organization);
                estTB_DriverHandsSum.Validated += _Validated;

                estTB_DriverSumComment.Enter += estDP_Control_Enter;
                estTB_DriverSumComment.Leave += Control_Leave;
                estTB_DriverSumComment.Validated += _Validated;

				// With no order, only the handlers are wired. The return still runs the finally
				// block, so the splash is closed and the cursor restored.
				if (stOrder == null) { return; }

				// The reply phone is appended only when its friendly number is non-empty.
				lPhone.Text = stOrder.Phone.NumberFrendly + (stOrder.PhoneReply.NumberFrendly.Length == 0 ? "" : "; " + CommonStrings.PHONE_REPLY.ToLower() + ": " + stOrder.PhoneReply.NumberFrendly);
				lFrom.Text = stOrder.AddressFrom.FullAddress2(ListOffice.CurrentOffice.Organization.SettlementId);
				lTo.Text = stOrder.AddressTo.FullAddress2(ListOffice.CurrentOffice.Organization.SettlementId);
				// Each intermediate address is appended to the destination label, with "; "
				// between entries once the label has text.
				if (stOrder.OrderAddressList.Count > 0)
				{
					foreach (OrderAddress address in stOrder.OrderAddressList)
					{
						lTo.Text += (lTo.Text.Length == 0 ? "" : "; ") + address.FullAddress2(ListOffice.CurrentOffice.Organization.SettlementId);
					}
				}

				label_Office.Text = "";
				label_Callsign.Text = "";
				lAutoInfo.Text = "";
				toolTip1.SetToolTip(label_Callsign, CommonStrings.DRIVER_CALLSIGN);
				toolTip1.SetToolTip(lAutoInfo, CommonStrings.CAR_INFO);
				// Lookup failures are only logged, so the form still opens, with the office,
				// callsign and car labels left blank.
				try
				{
					label_Office.Text = stOrder.OfficeId.Length == 0 ? "" : ListOffice.Get().Find(stOrder.OfficeId).ShortName;
					label_Callsign.Text = stOrder.CallsignName;
					// The car label and the driver and car tooltips are filled only when the
					// shift, its car and its driver are all found and their ids match the shift's
					// ids. Otherwise the generic tooltips set just above remain.
					if (stOrder.DriverShiftId.Length != 0)
					{
						DriverShift driverShift = ListDriverShift.Get().Find(stOrder.DriverShiftId);
						if (driverShift != null)
						{
							if (driverShift.CarId.Length != 0)
							{
								Car car = ListCar.Get().Find(driverShift.CarId);
								if (car != null)
								{
									if (car.Id == driverShift.CarId)
									{
										Staff staff = ListStaff.Get().Find(driverShift.DriverId);
										if (staff != null)
										{
											if (staff.Id == driverShift.DriverId)
											{
												toolTip1.SetToolTip(label_Callsign, staff.prpFullName);
												toolTip1.SetToolTip(lAutoInfo, (String.IsNullOrEmpty(car.FleetNumber) ? "" : CommonStrings.BOARD_NUMBER + ": №" + car.FleetNumber + " ") + CommonStrings.CAR_REGNUM + ": " + car.RegnumFrendly);

												lAutoInfo.Text = (car.Model == null ? "" : car.Model.ShortName) + " " + car.CarColorShortName + " №" + " " + car.RegnumSimple;
											}
										}
									}
								}
							}
						}
					}
				}
				catch (Exception ex)
				{
					App._T_Log._SetLastAction(EnumLogType.Error, "FormCorrectCashlessOrder::Init::" + ex.Message);
				}

				#region Инфо из Акта

			    try
				{
                    // Two sources for the original values. Organizations that pass Tariff_2_0 read
                    // an Order through PCGetOrderInfo, with nullable dates and "Close" values. All
                    // others read a CorrectCashlessOrder through PCGetCorrectCashlessOrder.
                    if (VersionControl.Tariff_2_0.IsValid(stOrder.OrganizationId))
                    {
                        // Reset before the call, so that if the callback finds no Order in the
                        // result nothing stale is shown.
                        orderOriginal = null;
                        var command = new PCGetOrderInfo { OrderId = stOrder.Id };

                        JsonCommandResult jsonCommandResult;
                        int res = Global.Commander.action(command, true, pcGetOrderInfo_CallBack, out jsonCommandResult);
                        if (res != 0)
                        {
                            // A non-zero result becomes an InternalException with the code
                            // negated. It is caught below and only logged, so the Orig controls
                            // keep their default values.
                            throw new InternalException(-res, jsonCommandResult);
                        }


                        if (orderOriginal != null)
                        {
                            if (orderOriginal.StartDate != null)
                            {
                                // A null start or finish date leaves that picker at its default
                                // value.
                                estDP_DateBeginOrig.Value = orderOriginal.StartDate.Value;
                            }
                            if (orderOriginal.FinishDate != null)
                            {
                                estDP_DateEndOrig.Value = orderOriginal.FinishDate.Value;
                            }
                            // A null or zero downtime is shown as an empty box rather than "0".
                            estTB_IdleTimeOrig.Text = (orderOriginal.DownTime != null && orderOriginal.DownTime != 0) ? orderOriginal.DownTime.ToString() : "";
                            esT_TextBox_DownTimeWayOrig.Text = (orderOriginal.DownTimeDuringTheWay != null && orderOriginal.DownTimeDuringTheWay != 0) ? orderOriginal.DownTimeDuringTheWay.ToString() : "";
                            // The distance is divided by 1000 for display. The Distance property
                            // multiplies the parsed text by 1000 again, so an unchanged box sends
                            // back the same value; for example, 12000 is shown as 12 and parsed
                            // back to 12000.
                            estTB_DistanceOrig.Text = (orderOriginal.DistanceClose / 1000).ToString(Global.Provider);
                            estTB_ContractorHandsSumOrig.Text = orderOriginal.ContractorPaySumClose.ToString(Global.Provider);
                            estTB_DriverHandsSumOrig.Text = orderOriginal.PaySumClose.ToString(Global.Provider);
                        }
                    }
                    else
                    {
                        // Reset before the call for the same reason as orderOriginal above.
                        correctCashlessOrder = null;
                        var command = new PCGetCorrectCashlessOrder { OrderId = stOrder.Id };

                        JsonCommandResult jsonCommandResult;
                        int res = Global.Commander.action(command, true, _json_PCGetCorrectCashlessOrder_CallBack, out jsonCommandResult);
                        if (res != 0)
                        {
                            throw new InternalException(-res, jsonCommandResult);
                        }


                        if (correctCashlessOrder != null)
                        {
                            estDP_DateBeginOrig.Value = correctCashlessOrder.StartDate;
                            estDP_DateEndOrig.Value = correctCashlessOrder.FinishDate;
                            // Values closer to zero than the object's Epsilon count as zero and
                            // leave the box empty.
                            estTB_IdleTimeOrig.Text = Math.Abs(correctCashlessOrder.DownTime - 0) < correctCashlessOrder.Epsilon ? "" : correctCashlessOrder.DownTime.ToString(Global.Provider);
                            esT_TextBox_DownTimeWayOrig.Text = Math.Abs(correctCashlessOrder.DownTimeDuringTheWay - 0) < correctCashlessOrder.Epsilon ? "" : correctCashlessOrder.DownTimeDuringTheWay.ToString(Global.Provider);
                            estTB_DistanceOrig.Text = (correctCashlessOrder.Distance / 1000).ToString(Global.Provider);

                            estTB_ContractorHandsSumOrig.Text = correctCashlessOrder.ContractorSum.ToString(Global.Provider);
                            estTB_DriverHandsSumOrig.Text = correctCashlessOrder.DriverSum.ToString(Global.Provider);
                        }
                    }
				}
				catch (InternalException ex)
				{
					App._T_Log._SetLastAction(EnumLogType.Error, "FormCorrectCashlessOrder::Init <" + Global.get_OracleErrorText(ex) + ">");
				}
				catch (Exception ex)
				{
					App._T_Log._SetLastAction(EnumLogType.Error, "FormCorrectCashlessOrder::Init <" + ex.Message + ">");
				}


				// Builds the original duration text. For 1 day 0 h 5 min this gives "1 DAY.  0
				// HOUR. 5 MINUTE." (the separators come from CommonStrings). A zero hour count is
				// written only after a day part. Minutes are skipped when zero, and a span under
				// one minute gives an empty text.
				if (estDP_DateBeginOrig.Value > estDP_DateEndOrig.Value)
				{
					estTB_TimeOrig.Text = CommonStrings.WRONG_ORDER_TIME;
				}
				else
				{
					TimeSpan timeSpan = estDP_DateEndOrig.Value.Subtract(estDP_DateBeginOrig.Value);
					String s = "";
					if (timeSpan.Days > 0) { s += timeSpan.Days + " " + CommonStrings.DAY + ". "; }
					if (timeSpan.Hours > 0) { s += timeSpan.Hours + " " + CommonStrings.HOUR + ". "; }
					else if (s.Trim().Length != 0) { s += " 0 " + CommonStrings.HOUR + ". "; }
					if (timeSpan.Minutes > 0) { s += timeSpan.Minutes + " " + CommonStrings.MINUTE + "."; }
					estTB_TimeOrig.Text = s.Trim();
				}
				#endregion


                // Input patterns are set after the Orig values are loaded. Like the length limits,
                // they depend on the organization.
                estTB_Distance.RxList = App.LocalizedValues.DistanceRegex(stOrder == null ? null : stOrder.Organization);
                estTB_ContractorHandsSum.RxList = App.LocalizedValues.SumRegex(stOrder == null ? null : stOrder.Organization);
                estTB_DriverHandsSum.RxList = App.LocalizedValues.SumRegex(stOrder == null ? null : stOrder.Organization);

			    // Matches radioButton_CorrectOrder, which is checked by default: order data
			    // editable, both sums locked.
			    InitByOrig(true, false, false);
				bOK.Enter += Control_Enter;
				bOK.Leave += Control_Leave;
			}
			catch (Exception e)
			{
				App._T_Log._MessageError("FormCorrectCashlessOrder::Init::<" + e.Message + ">");
			}
			finally
			{
				// The splash is closed only if it is actually shown.
				if (App.SplasherAction.Shown) { App.SplasherAction.Close(); }
				Cursor.Current = c;
			}

		}
        /// <summary>
        /// Keeps the first Order found in a List&lt;object&gt; result. Any other result shape
        /// leaves orderOriginal null.
        /// </summary>
        private void pcGetOrderInfo_CallBack(object _obj)
        {
            orderOriginal = null;
            if (_obj is List<object>)
            {
                foreach (object item in (List<object>)_obj)
                {
                    if (item is Order)
                    {
                        orderOriginal = (Order)item;
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Keeps the first CorrectCashlessOrder found in a List&lt;object&gt; result, or leaves
        /// null.
        /// </summary>
        private void _json_PCGetCorrectCashlessOrder_CallBack(object _obj)
        {
            correctCashlessOrder = null;
            if (_obj is List<object>)
            {
                foreach (object item in (List<object>)_obj)
                {
                    if (item is CorrectCashlessOrder)
                    {
                        correctCashlessOrder = (CorrectCashlessOrder)item;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Restores every editable order field from its Orig counterpart and clears both sums and
        /// comments. Clearing a sum fires its TextChanged handler, but the Enabled assignments that
        /// follow decide the final state. The three flags enable the order panel, the contractor
        /// group and the driver group.
        /// </summary>
        private void InitByOrig(Boolean _bOrder, Boolean _bContractor, Boolean _bDriver)
        {
            estDP_DateBegin.Value = estDP_DateBeginOrig.Value;
            estDP_DateEnd.Value = estDP_DateEndOrig.Value;
            estTB_Time.Text = estTB_TimeOrig.Text;
            estTB_IdleTime.Text = estTB_IdleTimeOrig.Text;
            esT_TextBox_DownTimeWay.Text = esT_TextBox_DownTimeWayOrig.Text;
            estTB_Distance.Text = estTB_DistanceOrig.Text;
            estTB_ContractorHandsSum.Text = "";
            estTB_ContractorSumComment.Text = "";
            estTB_DriverHandsSum.Text = "";
            estTB_DriverSumComment.Text = "";

            panel_Order.Enabled = _bOrder;

            estTB_ContractorHandsSum.Enabled = _bContractor;
            label_ContractorHandsSum.Enabled = _bContractor;
            estTB_ContractorSumComment.Enabled = _bContractor;
            label_ContractorSumComment.Enabled = _bContractor;

            estTB_DriverHandsSum.Enabled = _bDriver;
            label_DriverHandsSum.Enabled = _bDriver;
            estTB_DriverSumComment.Enabled = _bDriver;
            label_DriverSumComment.Enabled = _bDriver;

            // Only in contractor mode is the driver sum prefilled with the original driver sum. It
            // equals the Orig text, so it neither enables OK nor unlocks the driver comment.
            if (_bOrder && _bContractor && !_bDriver) { estTB_DriverHandsSum.Text = estTB_DriverHandsSumOrig.Text; }

            // estDP_DateBegin carries the TimeBegin tag, so this refreshes the duration and the OK
            // state and also recalculates the sums from the restored values.
            ReconsiderTime(estDP_DateBegin);
        }

		/// <summary>
		/// KeyPreview is on, so this runs before the focused control. Enter and Down move forward
		/// and Up moves back, with Shift reversing each direction. Escape closes the dialog as
		/// Cancel.
		/// </summary>
		private void FormCorrectCashlessOrder_KeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Enter:
					e.Handled = true;
					((Control)sender).SelectNextControl(ActiveControl, !e.Shift, true, true, true);
					break;
				case Keys.Up:
					e.Handled = true;
					((Control)sender).SelectNextControl(ActiveControl, e.Shift, true, true, true);
					break;
				case Keys.Down:
					e.Handled = true;
					((Control)sender).SelectNextControl(ActiveControl, !e.Shift, true, true, true);
					break;
				case Keys.Escape:
					e.Handled = true;
					DialogResult = DialogResult.Cancel;
					break;
			}
		}

		/// <summary>
		/// Remembers the text on entry so _Validated can skip recalculation when nothing was
		/// changed.
		/// </summary>
		private void estDP_Control_Enter(object sender, EventArgs e)
		{
			try { sTemp = ((Control)sender).Text; }
			catch { sTemp = ""; }
			App._T_BorderPanel.setBorderPanel(sender);
		}
		private void Control_Leave(object sender, EventArgs e) { App._T_BorderPanel.setBorderPanel(null); }
		private void Control_Enter(object sender, EventArgs e) { App._T_BorderPanel.setBorderPanel(sender); }

        /// <summary>
        /// The result payload is not inspected. The finally block makes sure the wait in bYes_Click
        /// is released whenever this callback runs.
        /// </summary>
        private void _json_PCCorrectCashlessOrder_Callback(object _obj)
        {
            try
            { }
            finally
            {
                jsonAutoResetEvent.Set();
            }
            
        }

		private void bYes_Click(object sender, EventArgs e)
		{
			// An inverted time range or a distance that does not parse puts the focus back on the
			// offending control and sends nothing.
			if (estDP_DateBegin.Value > estDP_DateEnd.Value)
			{
				estDP_DateBegin.Focus();
				return;
			}
			if (Distance == null)
			{
				estTB_Distance.Focus();
				return;
			}
			Cursor c = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				App.SplasherAction.Show("");

				var command = new PCCorrectCashlessOrder
				{
					OrderId = stOrder.Id,
					StartDate = DateTimeBegin,
					FinishDate = DateTimeEnd,
					DownTime = IdleTime,
                    DownTimeDuringTheWay = DownTimeWay,
					Distance = Distance.Value
				};
                // The saldo flag is set only when the box is checked; otherwise the command keeps
                // its own default.
                if (CorrectSaldo)
                {
                    command.CorrectSaldo = true;
                }
                // For organizations passing CYVADEX_1392, each party gets either computed trip
                // details or manual values. Order mode sends both sets of details. Driver mode
                // sends contractor details plus the driver's manual sum. Contractor mode sends the
                // contractor's manual sum plus driver details. Hand mode sends both manual sums.
                if (VersionControl.CYVADEX_1392.IsValid(stOrder.OrganizationId))
                {
                    if (radioButton_CorrectOrder.Checked || radioButton_CorrectDriver.Checked)
                    {
                        command.ContractorTripDetails = ContractorTripDetails;
                    }
                    else
                    {
                        // A sum is sent only when it parses, and a comment only when it is
                        // non-empty after trimming.
                        if (ContractorHandsSum != null)
                        {
                            command.ContractorHandsSum = ContractorHandsSum.Value;
                        }
                        if (ContractorSumComment.Length != 0)
                        {
                            command.ContractorSumComments = ContractorSumComment;
                        }
                    }
                    if (radioButton_CorrectOrder.Checked || radioButton_CorrectContractor.Checked)
                    {
                        command.DriverTripDetails = DriverTripDetails;
                    }
                    else
                    {
                        if (DriverHandsSum != null)
                        {
                            command.DriverHandsSum = DriverHandsSum.Value;
                        }
                        if (DriverSumComment.Length != 0)
                        {
                            command.DriverSumComments = DriverSumComment;
                        }
                    }
                }
                else
                {
                    // Other organizations always send whatever manual sums and comments were
                    // entered, whichever mode is selected.
                    if (ContractorHandsSum != null)
                    {
                        command.ContractorHandsSum = ContractorHandsSum.Value;
                    }
                    if (ContractorSumComment.Length != 0)
                    {
                        command.ContractorSumComments = ContractorSumComment;
                    }
                    if (DriverHandsSum != null)
                    {
                        command.DriverHandsSum = DriverHandsSum.Value;
                    }
                    if (DriverSumComment.Length != 0)
                    {
                        command.DriverSumComments = DriverSumComment;
                    }
                }

			    JsonCommandResult jsonResult;
                int res = Global.Commander.action(command, true, _json_PCCorrectCashlessOrder_Callback, out jsonResult);
                if (res != 0)
                {
                    throw new InternalException(-res, jsonResult);
                }

                // Waits up to 300000 ms (five minutes) for the callback. The dialog is set to OK
                // whether the wait ended by signal or by timeout.
                jsonAutoResetEvent.WaitOne(5*60000, false);

				DialogResult = DialogResult.OK;
			}
			catch (InternalException i)
			{
				Cursor.Current = c;
                // Codes above 20000 are shown as server error text with an asterisk icon. All
                // other codes show the exception message as an error.
                if (i.Number > 20000)
                {
                    MessageBox.Show(Global.get_OracleErrorText(i), Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBox.Show(TopLevelControl, i.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
			}
			catch (Exception ex)
			{
				Cursor.Current = c;
                MessageBox.Show(TopLevelControl, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				App.SplasherAction.Close();
				Cursor.Current = c;
			}
		}


		/// <summary>
		/// Refreshes the duration text, the OK button state and, for tagged senders, the
		/// recalculated sums. When the range is inverted it shows the wrong-time text, clears the
		/// contractor sum and leaves the OK state as it was.
		/// </summary>
		private void ReconsiderTime(object sender)
		{
			if (estDP_DateBegin.Value > estDP_DateEnd.Value)
			{
				estTB_Time.Text = CommonStrings.WRONG_ORDER_TIME;
				estTB_ContractorHandsSum.Text = "";
			}
			else
			{
				TimeSpan timeSpan = estDP_DateEnd.Value.Subtract(estDP_DateBegin.Value);
                // The way downtime is taken in minutes. For example, 10:00 to 12:30 with 30 in
                // that box gives 2 h, shown as "2 HOUR." because zero minutes are skipped.
                if (DownTimeWay != null) { timeSpan = timeSpan.Subtract(TimeSpan.FromMinutes((double)DownTimeWay.Value)); }
				String s = "";
				if (timeSpan.Days > 0) { s += timeSpan.Days + " " + CommonStrings.DAY + ". "; }
				if (timeSpan.Hours > 0) { s += timeSpan.Hours + " " + CommonStrings.HOUR + ". "; }
				else if (s.Trim().Length != 0) { s += " 0 " + CommonStrings.HOUR + ". "; }
				if (timeSpan.Minutes > 0) { s += timeSpan.Minutes + " " + CommonStrings.MINUTE + "."; }
				estTB_Time.Text = s.Trim();

				// OK is enabled only when some value differs from its original. A sum counts only
				// when it is non-empty and differs from its Orig text, and any non-empty comment
				// counts.
				bOK.Enabled = estDP_DateBegin.Value != estDP_DateBeginOrig.Value || estDP_DateEnd.Value != estDP_DateEndOrig.Value ||
					estTB_Distance.Text != estTB_DistanceOrig.Text || estTB_IdleTime.Text != estTB_IdleTimeOrig.Text
                    || esT_TextBox_DownTimeWay.Text != esT_TextBox_DownTimeWayOrig.Text
                    || (estTB_ContractorHandsSum.Text.Length != 0 && estTB_ContractorHandsSum.Text != estTB_ContractorHandsSumOrig.Text)
                    || (estTB_ContractorSumComment.Text.Length != 0)
                    || (estTB_DriverHandsSum.Text.Length != 0 && estTB_DriverHandsSum.Text != estTB_DriverHandsSumOrig.Text)
                    || (estTB_DriverSumComment.Text.Length != 0);

				#region расчет стоимости заказа по новым параметрам
				if (((Control)sender).Tag is EnumControl)
				{
					if ((EnumControl)((Control)sender).Tag == EnumControl.TimeBegin ||
						(EnumControl)((Control)sender).Tag == EnumControl.TimeEnd ||
						(EnumControl)((Control)sender).Tag == EnumControl.IdleTime ||
                        (EnumControl)((Control)sender).Tag == EnumControl.DownTimeWay ||
						(EnumControl)((Control)sender).Tag == EnumControl.Distance)
					{
					    // Cleared first, so a calculation that fails or finds no details leaves
					    // nothing from an earlier edit to be sent.
					    ContractorTripDetails = null;
                        DriverTripDetails = null;

						try
						{
                            decimal i;
                            // Without a contractor client tariff, only the contractor sum is
                            // computed. It uses the contractor tariff, or the order tariff when
                            // none is set, with whole minutes of the full span (before the way
                            // downtime is subtracted), the distance in kilometres and a zero idle
                            // time passed as null.
                            if (String.IsNullOrEmpty(stOrder.IdContractorClientTariff))
                            {
                                String tariffId = stOrder.ContractorTariffId.Length == 0 ? stOrder.Tariff.Id : stOrder.ContractorTariffId;
                                decimal? timeSpent = Convert.ToDecimal(Math.Floor(estDP_DateEnd.Value.Subtract(estDP_DateBegin.Value).TotalMinutes));
                                // Distance holds the entered value times 1000, so dividing by 1000
                                // gives back the typed figure; for example, "12.5" becomes 12500
                                // and then 12.5.
                                decimal? distance = Distance == null ? null : (decimal?)Convert.ToDecimal(Distance.Value) / 1000;
                                decimal? idleTime = IdleTime == 0 ? null : (decimal?)IdleTime;
                                i = ListContractorTariff.get_TariffPaySum(tariffId, timeSpent, distance, idleTime, DownTimeWay);
                                // A zero cost is shown as an empty label.
                                label_ContractorSumNew.Text = i == 0 ? "" : i.ToString(Global.Provider);
                                label_DriverSumNew.Text = "";
                            }
                            else
                            {
                                // The edited values are written into the cloned order because
                                // get_Cost reads them from the order itself.
                                stOrder.Distance = Distance ?? 0;
                                stOrder.DownTime = IdleTime == 0 ? null : (decimal?)IdleTime;
                                stOrder.DownTimeDuringTheWay = DownTimeWay;

                                String resultInfo;
                                TripCostCalculationResult tripCostCalculationResult;
                                // The first call, with a null tariff id, gives the contractor cost
                                // and details. The second, with the client tariff id, gives the
                                // driver cost. Driver details are replaced only when that call
                                // returns a result.
                                i = ListContractorTariff.get_Cost(stOrder, DateTimeBegin, DateTimeEnd, out resultInfo, out tripCostCalculationResult, null);
                                ContractorTripDetails = tripCostCalculationResult == null ? null : tripCostCalculationResult.TripDetails;
                                label_ContractorSumNew.Text = i == 0 ? "" : i.ToString(Global.Provider);

                                i = ListContractorTariff.get_Cost(stOrder, DateTimeBegin, DateTimeEnd, out resultInfo, out tripCostCalculationResult, stOrder.IdClientTariff);
                                if (tripCostCalculationResult != null)
                                {
                                    DriverTripDetails = tripCostCalculationResult.TripDetails;
                                }
                                label_DriverSumNew.Text = i == 0 ? "" : i.ToString(Global.Provider);
                            }

						}
                        catch (InternalException i)
                        {
                            // On failure both new-sum labels are cleared. Trip details stay null
                            // unless the first calculation already finished before the error.
                            label_ContractorSumNew.Text = "";
                            label_DriverSumNew.Text = "";
                            MessageBox.Show(Global.get_OracleErrorText(i), CommonStrings.GET_TARIFF_PAY_SUM, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        catch (Exception ex)
                        {
                            label_ContractorSumNew.Text = "";
                            label_DriverSumNew.Text = "";
                            MessageBox.Show(TopLevelControl, ex.Message, CommonStrings.GET_TARIFF_PAY_SUM, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
					}
				}
				#endregion
			}
		}

		public DateTime DateTimeBegin { get { return estDP_DateBegin.Value; } }
		public DateTime DateTimeEnd { get { return estDP_DateEnd.Value; } }
		public Decimal? Distance
		{
			get
			{
				Decimal val;
				// Parsed with Global.Provider and multiplied by 1000. Empty or unparsable text
				// gives null, which blocks OK in bYes_Click.
				return Decimal.TryParse(estTB_Distance.Text.Trim(), System.Globalization.NumberStyles.Number, Global.Provider, out val) ? (Decimal?)val * 1000 : null;
			}
		}
		/// <summary>
		/// Null when the box is empty or unparsable; bYes_Click then leaves the contractor hands
		/// sum off the command.
		/// </summary>
		public Decimal? ContractorHandsSum
		{
			get
			{
				Decimal val;
                // Commas become dots before parsing with the invariant culture, so "150,50" and
                // "150.50" give the same sum whatever the current culture is.
                return Decimal.TryParse(estTB_ContractorHandsSum.Text.Trim().Replace(",", "."), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out val) ? (Decimal?)val : null;
			}
		}
		public Decimal? DriverHandsSum
		{
			get
			{
				Decimal val;
                return Decimal.TryParse(estTB_DriverHandsSum.Text.Trim().Replace(",", "."), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out val) ? (Decimal?)val : null;
			}
		}
		public Decimal IdleTime
		{
			get
			{
				Decimal val;
                // Returns 0 instead of null for empty or unparsable text. Callers treat 0 as "no
                // idle time" and pass null to the tariff code.
                return Decimal.TryParse(estTB_IdleTime.Text.Trim().Replace(",", "."), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out val) ? val : (Decimal)0;
			}
		}

        public Decimal? DownTimeWay
        {
            get
            {
                Decimal val;
                // Minutes of downtime on the way, null when empty. ReconsiderTime subtracts it
                // from the displayed duration.
                return Decimal.TryParse(esT_TextBox_DownTimeWay.Text.Trim().Replace(",", "."), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out val) ? (Decimal?)val : null;
            }
        }
        
		public String ContractorSumComment { get { return estTB_ContractorSumComment.Text.Trim(); } }
		public String DriverSumComment { get { return estTB_DriverSumComment.Text.Trim(); } }
        public Boolean CorrectSaldo { get { return checkBox_CorrectSaldo.Checked; } }
        /// <summary>
        /// Set by ReconsiderTime from the last successful cost calculation and read by bYes_Click
        /// when the contractor's trip details are sent.
        /// </summary>
        public TripDetails ContractorTripDetails { get; set; }
        public TripDetails DriverTripDetails { get; set; }
		/// <summary>
		/// Marks every key press on the OK button as handled; the form-level handler has already
		/// seen it because KeyPreview is on.
		/// </summary>
		private void bYes_KeyDown(object sender, KeyEventArgs e) { e.Handled = true; }

		/// <summary>
		/// Used as control Tags so ReconsiderTime can tell which edits call for a cost
		/// recalculation.
		/// </summary>
		internal enum EnumControl
		{
			TimeBegin,
			TimeEnd,
			IdleTime,
            DownTimeWay,
            Distance
		}

		/// <summary>
		/// Text of the control most recently entered, compared in _Validated. It starts empty, so
		/// the first validation of a non-empty control that was never entered still triggers a
		/// recalculation.
		/// </summary>
		private String sTemp = "";

        private void _Validated(object sender, EventArgs e)
        {
            // Skips recalculation when the text is unchanged since Enter, then updates sTemp so a
            // repeated Validated call for the same text does nothing.
            if (!(sender is Control) || sTemp == (sender as Control).Text) { return; }
            sTemp = (sender as Control).Text;
            ReconsiderTime(sender);
        }

	    /// <summary>
	    /// The comment unlocks only for a non-empty sum that differs from the original. Otherwise
	    /// the comment is cleared and locked, so it cannot be sent without its sum.
	    /// </summary>
	    private void estTB_ContractorHandsSum_TextChanged(object sender, EventArgs e)
	    {
            if (estTB_ContractorHandsSum.Text.Length != 0 && estTB_ContractorHandsSum.Text != estTB_ContractorHandsSumOrig.Text)
            {
                estTB_ContractorSumComment.Enabled = true;
                label_ContractorSumComment.Enabled = true;

            }
            else
            {
                estTB_ContractorSumComment.Text = "";
                estTB_ContractorSumComment.Enabled = false;
                label_ContractorSumComment.Enabled = false;
            }
	    }

        private void estTB_DriverHandsSum_TextChanged(object sender, EventArgs e)
        {
            if (estTB_DriverHandsSum.Text.Length != 0 && estTB_DriverHandsSum.Text != estTB_DriverHandsSumOrig.Text)
            {
                estTB_DriverSumComment.Enabled = true;
                label_DriverSumComment.Enabled = true;
            }
            else
            {
                estTB_DriverSumComment.Text = "";
                estTB_DriverSumComment.Enabled = false;
                label_DriverSumComment.Enabled = false;
            }
        }

        /// <summary>
        /// CheckedChanged fires on both the button being unchecked and the one being checked. The
        /// Checked guard makes only the newly selected mode reinitialise the form, with order data
        /// editable and both sums locked.
        /// </summary>
        private void radioButton_CorrectOrder_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_CorrectOrder.Checked)
            {
                InitByOrig(true, false, false);
            }
        }

        private void radioButton_CorrectDriver_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_CorrectDriver.Checked)
            {
                // Driver mode locks the order data and the contractor sum, leaving only the driver
                // sum and comment editable.
                InitByOrig(false, false, true);
            }
        }

        private void radioButton_CorrectContractor_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_CorrectContractor.Checked)
            {
                // Contractor mode leaves order data and the contractor sum editable and keeps the
                // driver sum at its original value.
                InitByOrig(true, true, false);
            }
        }

        private void radioButton_CorrecrOrderHand_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_CorrecrOrderHand.Checked)
            {
                // Hand mode unlocks all three groups.
                InitByOrig(true, true, true);
            }
        }

	    protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The wait handle is closed and nulled only when disposing, after the designer
            // components are released.
            if (disposing && jsonAutoResetEvent != null)
            {
                jsonAutoResetEvent.Close();
                jsonAutoResetEvent = null;
            }
            base.Dispose(disposing);
        }
	}
}
