/*
 * Drives the transfer-sum text box of the order-taking control. While the user types, TextChanged
 * strips a stray leading zero, caps the amount at the client's balance with the order and at the
 * office maximum, resets the preset buttons and passes the one whose label matches to
 * button_transfer_sum_CheckedChanged. On leaving the box, the amount is rounded to a step of the
 * office minimum, saved to stOrder.ClientTransferSum and the trip discount, and readiness is
 * re-checked. _oldValueSumm carries the previous text between TextChanged calls. Dispose also
 * aborts Lock and drops stOrderOrig.
 */
using cyvadex.core.Data;
using CYVADEX.ESTControls;
using CYVADEX.Forms;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using System;
using System.Drawing;
using cyvadex.core;

namespace CYVADEX.UserControls
{
    public partial class UCOrderTake : System.Windows.Forms.UserControl
    {
        #region Минимальная сумма списания. 

        private void EST_tB_Transfer_Summ_TextChanged(object sender, EventArgs e)
        {
            try
            {

                // Leading-zero cleanup runs only when the previous text was zero, e.g. typing "5"
                // after "0" gives "05", which becomes "5"; text equal to a preset button label is
                // left as it is.
                if (this._oldValueSumm == "0" || this._oldValueSumm == "0,0")
                {
                    bool isContains = false;
                    foreach (var button in transferSumButtons)
                    {
                        if (button.Text == EST_tB_Transfer_Summ.Text)
                        {
                            isContains = true;
                            break;
                        }
                    }
                    if (EST_tB_Transfer_Summ.Text == "00" || EST_tB_Transfer_Summ.Text == "00,0")
                    {
                        EST_tB_Transfer_Summ.Text = "0";
                    }
                    if (EST_tB_Transfer_Summ.Text != "0," && EST_tB_Transfer_Summ.Text != "0" && EST_tB_Transfer_Summ.Text != "0,0" && isContains == false)

                    {
                        // Only a zero followed by a digit is removed, so "0,5" keeps its zero
                        // while "07" becomes "7".
                        if (EST_tB_Transfer_Summ.Text.Length > 1 && EST_tB_Transfer_Summ.Text[0] == '0' && char.IsDigit(EST_tB_Transfer_Summ.Text[1]))
                            EST_tB_Transfer_Summ.Text = EST_tB_Transfer_Summ.Text.Substring(1);
                    }
                    if (!isContains)
                    {
                        // Assigning Text puts the caret at the start, so it is moved back to the
                        // end to let typing continue.
                        EST_tB_Transfer_Summ.SelectionStart = EST_tB_Transfer_Summ.TextLength;
                    }
                }

                if (EST_tB_Transfer_Summ.Text != "0" && EST_tB_Transfer_Summ.Text != "0,0" && !String.IsNullOrEmpty(EST_tB_Transfer_Summ.Text))
                {
                    EST_tB_Transfer_Summ.BackColor = System.Drawing.Color.LightGreen;
                    // Dots become commas because Convert.ToDecimal parses with the current
                    // culture, which here is expected to use a comma separator.
                    decimal sum = Convert.ToDecimal(EST_tB_Transfer_Summ.Text.Replace(".",","));
                    decimal clientSum = stOrder.ClientBalanceWithOrder;
                    // Example: balance 300, typed 500 gives text "300"; assigning a new Text
                    // raises TextChanged again, which re-enters this handler with the capped
                    // value.
                    if (sum > clientSum)
                    {
                        sum = clientSum;
                        // InvariantCulture prints a dot, which is swapped back to a comma to match
                        // the parse above.
                        EST_tB_Transfer_Summ.Text = sum.ToString(System.Globalization.CultureInfo.InvariantCulture).Replace(".", ",");
                    }

                    //ограничение на максимальную сумму списания
                    decimal officeSum = _selectedOffice.MaximumTransferSum(stOrder.CityId);
                    // The office maximum is applied after the balance cap, so the lower of the two
                    // limits wins.
                    if (sum > officeSum)
                    {
                        sum = officeSum;
                        EST_tB_Transfer_Summ.Text = sum.ToString(System.Globalization.CultureInfo.InvariantCulture).Replace(".", ",");
                    }
                }
                else { EST_tB_Transfer_Summ.BackColor = System.Drawing.Color.White; }
                // Stored before the button loop so the next TextChanged sees this text as the
                // previous value.
                this._oldValueSumm = EST_tB_Transfer_Summ.Text;
                foreach (var button in transferSumButtons)
                {
                    button.ForeColor = Color.Black;
                    button.BackgroundImage = null;
                    button.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
                    button.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
                    button.Height = this.EST_tb_ContractorCard.Height;

                    // Only the first button whose label equals the text is passed on; the loop
                    // stops there.
                    if (button.Text == _oldValueSumm)
                    {
                        button_transfer_sum_CheckedChanged(button, EventArgs.Empty);
                        break;
                    }
                }
            }
            catch(OverflowException ex)
            {
                // Overflow and format errors, e.g. text "abc" or a very long number, are only
                // logged and the box keeps the text.
                Global.Logger.MessageError("<uc.OrderTake::EST_tB_Transfer_Summ_TextChanged> OverflowException EST_tB_Transfer_Summ.Text=" + EST_tB_Transfer_Summ.Text+"    "+ex.Message + "\n" + ex.StackTrace);
            }
            catch (FormatException ex) 
            {
                Global.Logger.MessageError("<uc.OrderTake::EST_tB_Transfer_Summ_TextChanged> FormatException EST_tB_Transfer_Summ.Text=" + EST_tB_Transfer_Summ.Text + "    " + ex.Message + "\n" + ex.StackTrace);
            }
            catch (ArgumentNullException ex) {
                Global.Logger.MessageError("<uc.OrderTake::EST_tB_Transfer_Summ_TextChanged> ArgumentNullException EST_tB_Transfer_Summ.Text=" + EST_tB_Transfer_Summ.Text + "    " + ex.Message + "\n" + ex.StackTrace); }

            catch (Exception ex)
            {
                // Unexpected exceptions are also reported to the remote server before being logged
                // locally.
                Global.Logger.MessageExceptionToRemoteServer(ex,"<uc.OrderTake::EST_tB_Transfer_Summ_TextChanged> ");
                Global.Logger.MessageError("<uc.OrderTake::EST_tB_Transfer_Summ_TextChanged> EST_tB_Transfer_Summ.Text=" + EST_tB_Transfer_Summ.Text + "    " + ex.Message + "\n" + ex.StackTrace);
            }
            
        }

        private void EST_tB_Transfer_Summ_Leave(object sender, EventArgs e)
        {
            try
            {
                //копируем в кнопки только если остановились и отодвинулись от поля ввода
                if (string.IsNullOrEmpty(EST_tB_Transfer_Summ.Text))
                {
                    // Empty text becomes "0" so the conversions below never receive an empty
                    // string.
                    EST_tB_Transfer_Summ.Text = "0";
                }
                if (EST_tB_Transfer_Summ.Text != "0" && EST_tB_Transfer_Summ.Text != "0,0" && !String.IsNullOrEmpty(EST_tB_Transfer_Summ.Text))
                {
                    EST_tB_Transfer_Summ.BackColor = System.Drawing.Color.LightGreen;
                    // Unlike TextChanged, no dot-to-comma replacement is done before this
                    // conversion.
                    decimal sum = Convert.ToDecimal(EST_tB_Transfer_Summ.Text);
                    decimal previous = 0;
                    if (_selectedOffice != null)
                    {
                        // Walks steps 0, min, 2·min… up to the office maximum; the first step
                        // above the sum decides the rounding. Example with min 50: sum 120 gives
                        // diffs 20 and 30, so 100; sum 130 gives 30 and 20, so 150, unless 150
                        // exceeds the client balance, then 100. A tie rounds down. A sum above the
                        // maximum leaves the text unchanged.
                        for (decimal current = 0; current <= _selectedOffice.MaximumTransferSum(stOrder.CityId); current += _selectedOffice.MinimumTransferSum(stOrder.CityId))
                        {
                            if (current > sum) // если ввели сумму больше чем есть одна из предлагаемых сумм списания - то округляем
                            {
                                var previousDiff = Math.Abs(sum - (current - _selectedOffice.MinimumTransferSum(stOrder.CityId)));
                                var currentDiff = Math.Abs(sum - current);
                                if (previousDiff <= currentDiff || current > stOrder.ClientBalanceWithOrder) // если разница меньше то округляем до предыдущей, иначе до текущей
                                {
                                    previous = current - _selectedOffice.MinimumTransferSum(stOrder.CityId);
                                    EST_tB_Transfer_Summ.Text = previous.ToString();
                                    break;
                                }
                                else
                                {
                                    previous = current;
                                    EST_tB_Transfer_Summ.Text = current.ToString();
                                    break;
                                }
                            }
                            previous = current;
                        }
                    }
                }
                else { EST_tB_Transfer_Summ.BackColor = System.Drawing.Color.White; }
                
                // Buttons match on the current-culture text of the decimal; text ending in a
                // comma, such as "100,", does not select the "100" button.
                decimal enterValue = Convert.ToDecimal(this.EST_tB_Transfer_Summ.Text);
                foreach (var button in transferSumButtons)
                {
                    button.ForeColor = Color.Black;
                    button.BackgroundImage = null;
                    button.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
                    button.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
                    button.Height = this.EST_tb_ContractorCard.Height;
                    if (button.Text == enterValue.ToString() && this.EST_tB_Transfer_Summ.Text != button.Text+",")
                    {
                        this.button_transfer_sum_CheckedChanged(button, EventArgs.Empty);
                        this.EST_tB_Transfer_Summ.SelectionStart = EST_tB_Transfer_Summ.TextLength;
                        break;
                    }
                }
                // A zero amount puts the caret at the start so the next digit typed gets the
                // leading-zero cleanup.
                if (EST_tB_Transfer_Summ.Text == "0")
                {
                    EST_tB_Transfer_Summ.SelectionStart = 0;
                }
                
                stOrder.ClientTransferSum = (float)Convert.ToDouble(EST_tB_Transfer_Summ.Text);
                OnCompleteStateChange(_List_Orders.IsReadyToTake(stOrder, stOrderOrig,this.Mode));
                float result;
                // The value is overwritten again only when float.TryParse succeeds.
                if (float.TryParse(EST_tB_Transfer_Summ.Text, out result))
                {
                    stOrder.ClientTransferSum = result;
                }
                if (stOrder.TripCostCalculationResult != null && stOrder.TripCostCalculationResult.TripDetails != null)
                {
                    // The trip discount follows the transfer sum and is 0 when no sum is set.
                    stOrder.TripCostCalculationResult.TripDetails.Discount = stOrder.ClientTransferSum.HasValue ? (decimal)stOrder.ClientTransferSum.Value : 0;
                }
            }
            catch (Exception ex)
            {
                Global.Logger.MessageError("<uc.OrderTake::EST_tB_Transfer_Summ_TextChanged> " + ex.Message + "\n" + ex.StackTrace); 
            }
        }

        private void EST_tB_Transfer_Summ_Enter(object sender, EventArgs e)
        {
            // Selecting the whole text on entry lets the first keystroke replace the old amount.
            EST_tB_Transfer_Summ.SelectionStart = 0;
            EST_tB_Transfer_Summ.SelectionLength = EST_tB_Transfer_Summ.TextLength;
        }
        #endregion

        /// <summary>
        /// Disposes designer components, then, when disposing, aborts and releases Lock and drops
        /// the stOrderOrig reference before calling the base Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Graceful shutdown
            if (disposing)
            {
                if (Lock != null)
                {
                    Lock.Abort();
                    Lock = null;
                }

                if (stOrderOrig != null)
                    stOrderOrig = null;
            }

            base.Dispose(disposing);
        }
    }
}
