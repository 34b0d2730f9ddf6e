/*
 * Handles the staff property control's grid and button events. It edits the selected
 * employment-history record through a dialog and sends the change as a JSON command, and it opens
 * the photo, block, PDA and message dialogs for the current object. It also shows the balance of
 * the chosen account and releases resources on disposal. The update button's enabled state is set
 * by the grid's selection handler, and the click handler rechecks the same conditions before
 * acting. Shared state includes estObject, _isReadOnly and the grid rows' Tag objects.
 */
using System;
using System.Windows.Forms;

using System.Drawing;

using cyvadex.core;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using cyvadex.core.Utils;

using CYVADEX.Core;
using CYVADEX.Core.Interfaces;

using NLog;



namespace CYVADEX.UserControls
{
    public partial class UCStaffProperty : UserControl, IProperty
    {
        private void dGV_StaffHistory_SelectionChanged(object sender, EventArgs e)
        {
            // Enabled only when the control is editable and the first selected row's Tag is
            // exactly an _ST_StaffHistory (GetType equality, so derived types do not qualify) with
            // both AcceptDate and DismissDate set. A record without a dismiss date cannot be
            // edited here.
            toolStripButton_UpdateStaffHistory.Enabled =
                (!_isReadOnly &&
                dGV_StaffHistory.SelectedRows != null && dGV_StaffHistory.SelectedRows.Count > 0 && dGV_StaffHistory.SelectedRows[0].Tag != null &&
                dGV_StaffHistory.SelectedRows[0].Tag.GetType() == typeof(_ST_StaffHistory) &&
                ((_ST_StaffHistory)dGV_StaffHistory.SelectedRows[0].Tag).AcceptDate != null &&
                ((_ST_StaffHistory)dGV_StaffHistory.SelectedRows[0].Tag).DismissDate != null);
        }

        private void toolStripButton_UpdateStaffHistory_Click(object sender, EventArgs e)
        {
            // Repeats the enable test so the .Value reads below never run on a null date, even if
            // the button state is out of step with the selection.
            if (!_isReadOnly && dGV_StaffHistory.SelectedRows != null && dGV_StaffHistory.SelectedRows.Count > 0 && dGV_StaffHistory.SelectedRows[0].Tag != null &&
                dGV_StaffHistory.SelectedRows[0].Tag.GetType() == typeof(_ST_StaffHistory) &&
                ((_ST_StaffHistory)dGV_StaffHistory.SelectedRows[0].Tag).AcceptDate != null &&
                ((_ST_StaffHistory)dGV_StaffHistory.SelectedRows[0].Tag).DismissDate != null)
            {
                _ST_StaffHistory StaffHistoryRecord = (_ST_StaffHistory)dGV_StaffHistory.SelectedRows[0].Tag;
                using (CYVADEX.Forms.FormDismissStaff frm = new CYVADEX.Forms.FormDismissStaff())
                {
                    frm.AcceptDate = StaffHistoryRecord.AcceptDate.Value;
                    frm.DismissDate = StaffHistoryRecord.DismissDate.Value;
                    frm.StaffDismissTypeId = StaffHistoryRecord.StaffDismissTypeId;
                    frm.DismissInfo = StaffHistoryRecord.DismissInfo;
                    if (DialogResult.OK == frm.ShowDialog(this))
                    {
                        // A command is sent only when at least one of the four fields differs, so
                        // pressing OK without changing anything does nothing.
                        if (frm.AcceptDate != StaffHistoryRecord.AcceptDate.Value ||
                            frm.DismissDate != StaffHistoryRecord.DismissDate.Value ||
                            frm.StaffDismissTypeId != StaffHistoryRecord.StaffDismissTypeId ||
                            frm.DismissInfo != StaffHistoryRecord.DismissInfo)
                        {
                            // A new record with the original Id and the dialog values is built
                            // rather than modifying the row's Tag object, so the grid's data stays
                            // as it was if the command fails.
                            _ST_StaffHistory updatedStaffHistoryRecord = new _ST_StaffHistory();
                            updatedStaffHistoryRecord.Id = StaffHistoryRecord.Id;
                            updatedStaffHistoryRecord.AcceptDate = frm.AcceptDate;
                            updatedStaffHistoryRecord.DismissDate = frm.DismissDate;
                            updatedStaffHistoryRecord.StaffDismissTypeId = frm.StaffDismissTypeId;
                            updatedStaffHistoryRecord.DismissInfo = frm.DismissInfo;
                            try
                            {
                                _JSON_PCUpdateStaffHistory command = new _JSON_PCUpdateStaffHistory();
                                command.StaffHistory = updatedStaffHistoryRecord;

                                JsonCommandResult res;
                                // A nonzero return is an error code. It is negated into an
                                // InternalException together with the result, so the handler below
                                // can show the error text; for example, er = 5 becomes
                                // InternalException(-5, res).
                                int er = Commander.Instance.action(command, true, out res);
                                if (er != 0)
                                {
                                    throw new InternalException(-er, res);
                                }
                                // Reached only when the command succeeded, so the grid is
                                // refreshed only after a successful update.
                                this.LoadStaffHistory();
                            }
                            catch (InternalException ex)
                            {
                                // Errors reported through InternalException are shown with an
                                // information icon, and any other exception is shown as an error.
                                MessageBox.Show(Global.get_OracleErrorText(ex), LocalizationStrings.CommonStrings.UPDATE_STAFF_HISTORY,
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, LocalizationStrings.CommonStrings.UPDATE_STAFF_HISTORY,
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                }
            }
        }

        #region кнопки документа-фотографии и Квадраты
        private void button_DocPhoto_Click(object sender, EventArgs e)
        {
            CYVADEX.Forms.FormDocPhotos f = new CYVADEX.Forms.FormDocPhotos(estObject.Id, 0);
            f.ShowDialog();
        }

        private void btnBlocks_Click(object sender, EventArgs e)
        {
            // The blocks and PDA buttons open the same property form for the current object and
            // differ only in the object type passed.
            CYVADEX.Forms.FObjectProperty fop = new CYVADEX.Forms.FObjectProperty(estObject, EnumDBObjectType.StaffEditBlocks);
            fop.ShowDialog();
        }
        #endregion

        private void btnPDA_Click(object sender, EventArgs e)
        {
            CYVADEX.Forms.FObjectProperty fop = new CYVADEX.Forms.FObjectProperty(estObject, EnumDBObjectType.StaffEditPDA);
            fop.ShowDialog();
        }

        private void cbAccount_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // Returning early leaves label_Balance with whatever text it already had.
                if (VersionControl.CYVADEX_3870.IsNotValid() || cbAccount.Items.Count < 1)
                {
                    //на старых серверных версиях поддерживается только одна валюта
                    //соответственно пользователь не может выбирать счета
                    return;
                }

                Staff staff = estObject as Staff;
                if (staff == null)
                {
                    return;
                }

                decimal Balance= 0;
                Currency Currency = null;

                // Drivers' accounts are expected as DriverAccount items and other staff's as
                // StaffAccount. If the selected item is of another type or null, the balance stays
                // 0 and the currency stays null.
                if (staff.IsDriver)
                {
                    DriverAccount selectedDriverAccount = cbAccount.SelectedItem as DriverAccount;
                    if (selectedDriverAccount != null)
                    {
                        Balance = selectedDriverAccount.AccountSaldo;
                        Currency = ListCurrency.GetCurrencyByCode(selectedDriverAccount.AccountCurrency);
                    }
                }
                else
                {
                    StaffAccount selectedStaffAccount = cbAccount.SelectedItem as StaffAccount;
                    if (selectedStaffAccount != null)
                    {
                        Balance = selectedStaffAccount.AccountSaldo;
                        Currency = ListCurrency.GetCurrencyByCode(selectedStaffAccount.AccountCurrency);
                    }
                }

                // A zero or negative balance is drawn in red; for example, 0 is red and 12.5 uses
                // the normal text color.
                label_Balance.ForeColor = Balance > 0 ? SystemColors.ControlText : Color.Red;
                // N formatting gives two decimals with culture grouping, so 1234.5 shows as
                // 1,234.50 in an English culture. A null currency leaves the name part empty.
                label_Balance.Text = String.Format(LocalizationStrings.CommonStrings.BALANCE + ": {0:N} {1}", Balance, Currency?.MinName);
            }
            catch (Exception ex)
            {
                // Failures are only logged, so the user sees no message and the label keeps its
                // previous content.
                string strErr = "<StaffProperty::cbAccount_SelectionChangeCommitted> " + ex.Message;
                Global.Logger.MessageError(strErr);
            }
        }

        private void bSendMessage_Click(object sender, EventArgs e)
        {
            try
            {
                Staff staff = estObject as Staff;

                // The null-conditional check covers both an object that is not Staff and a staff
                // member with no Id.
                if (String.IsNullOrEmpty(staff?.Id))
                {
                    return;
                }

                var form = new CYVADEX.Forms.FormMessageList(staff.prpCallsignNameFull, "-1", staff.Id, "");
                form.ShowDialog(this);
            }
            catch (Exception ex)
            {
                Global.Logger.MessageException(EnumLogType.Error, ex);
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // The event is closed and then set to null, so a second Dispose call skips it instead
            // of closing it again.
            if (disposing)
            {
                if (jsonAutoResetEvent != null)
                {
                    jsonAutoResetEvent.Close();
                    jsonAutoResetEvent = null;
                }
                
                if (splitContainer1 != null)
                    splitContainer1.Dispose();

                if (splitContainer_PeriodPayment != null)
                    splitContainer_PeriodPayment.Dispose();
            }
            // The base class is disposed last, after this control's own resources.
            base.Dispose(disposing);
        }
    }
}
