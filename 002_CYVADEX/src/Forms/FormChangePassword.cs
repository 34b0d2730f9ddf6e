/*
 * Lets the logged-in user replace their database password. The constructor fills the login from
 * the current connection settings. The OK handler checks the typed current password against the
 * one held in Core._T_ORACLE_CON and requires a non-empty new password typed twice identically. It
 * then sends a PCUpdateStaff command carrying a salted hash, and on success updates the session
 * password and closes with OK. Enter moves focus between fields and can trigger OK, and a checkbox
 * toggles masking of all three password boxes.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using CYVADEX;
using cyvadex.core;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Storages;
using cyvadex.core.Utils;


namespace CYVADEX.Forms
{
    public partial class FormChangePassword : Office2007Form 
    {
        public FormChangePassword()
        {
            InitializeComponent();
            this.Icon = CYVADEX.Properties.Resources.est_taxi;
            // The login box is prefilled from the active connection, so the user only types
            // passwords.
            textBoxX_Login.Text = Core._T_ORACLE_CON.sLogin;
        }

        //------------------------------------------------------------------
        private void bOk_Click(object sender, EventArgs e)
        {
            // The old password is checked against the plain password kept for the session, so no
            // server call is needed to validate it.
            if(textBoxX_Password.Text != Core._T_ORACLE_CON.sPassword)
            {
                MessageBox.Show(this, LocalizationStrings.CommonStrings.CHANGE_PASSWORD_ERROR_1, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                textBoxX_Password.Focus();
                textBoxX_Password.SelectAll();
                return;
            }

            if(textBoxX_PasswordNew.Text.Length == 0)
            {
                MessageBox.Show(this, LocalizationStrings.CommonStrings.CHANGE_PASSWORD_ERROR_2, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                textBoxX_PasswordNew.Focus();
                return;
            }

            if (textBoxX_PasswordNew.Text != textBoxX_PasswordNewReplay.Text)
            {
                MessageBox.Show(this, LocalizationStrings.CommonStrings.CHANGE_PASSWORD_ERROR_3, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                textBoxX_PasswordNewReplay.Focus();
                textBoxX_PasswordNewReplay.SelectAll();
                return;
            }

            try
            {

                // Looks up the staff record for the current user, because the command needs both
                // the record and its id.
                var staff = ListStaff.Get().Find(Global.UserId);
                if (staff == null)
                    throw new InternalException("такой пользователь не найден");

                var salt = Core._T_ORACLE_CON.sSalt;
                // The new password plus the connection's salt is hashed as UTF-8 MD5 and
                // upper-cased, and the same salt is sent alongside the hash.
                var password_hash = Security.getMd5Hash(textBoxX_PasswordNew.Text + salt, Encoding.UTF8).ToUpper();
                var ayser_id = Global.UserId;

                var command = new PCUpdateStaff()
                {
                    Staff = staff,
                    StaffId = staff.Id,
                    ChangeUserPasswordSub = new ChangeUserPasswordSub()
                    {
                        PassHash = password_hash,
                        Salt = salt,
                        UserId = ayser_id
                    }
                };
                JsonCommandResult res;
                // A non-zero result is a failure. Negating it gives the exception number, so a
                // result of -20001 becomes 20001 and is reported through the Oracle error text
                // below.
                var com_res = Core.Commander.Instance.action(command, true, out res);
                if (com_res != 0)
                    throw new InternalException(-com_res, res);
                // a later reconnect logs in again with the session's password
                Core._T_ORACLE_CON.sPassword = textBoxX_PasswordNew.Text;

            }
            catch (InternalException ex)
            {
                Cursor.Current = Cursors.Default;

                // Numbers above 20000 are formatted by Global.get_OracleErrorText, and anything
                // else, such as the missing-user case, logs the plain message. The dialog stays
                // open for another try.
                if (ex.Number > 20000)
                    App._T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Error, this.Text + ": " + Global.get_OracleErrorText(ex));
                else
                    App._T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Error, this.Text + ": " + ex.Message);
                return;
            }

            Cursor.Current = Cursors.Default;
            MessageBox.Show(this, LocalizationStrings.CommonStrings.CHANGE_PASSWORD_COMPLETED, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        //------------------------------------------------------------------
        private void FChangePassword_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter on a non-button control moves focus forward, or backward with Shift, wrapping
            // around. Landing on buttonX1 also runs the OK handler.
            if (e.KeyCode == Keys.Return && ActiveControl.GetType() != typeof(ButtonX))
            {
                SelectNextControl(ActiveControl, !e.Shift, true, true, true);
                e.Handled = true;

                if (ActiveControl == buttonX1)
                    bOk_Click(sender, EventArgs.Empty);
            }
        }

        private void FChangePassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marks the Enter character (code 13) handled so it is not processed further after
            // KeyDown has moved focus.
            if (e.KeyChar == 13)
                e.Handled = true;
        }

        #region Event Handlers

        private void esT_CheckBox_ShowPassword_CheckedChanged(object sender, EventArgs e)
        {
            // A checked box shows plain text. Both new-password boxes copy the first box's setting
            // so all three stay in sync.
            textBoxX_Password.UseSystemPasswordChar = !checkBoxX_ShowPassword.Checked;
            textBoxX_PasswordNew.UseSystemPasswordChar = textBoxX_Password.UseSystemPasswordChar;
            textBoxX_PasswordNewReplay.UseSystemPasswordChar = textBoxX_Password.UseSystemPasswordChar;
        }

        private void buttonX2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion
    }
}
