/*
 * Shows the message history for an order, or for a driver or user when there is no order, and lets
 * the current user write and send a new message. The constructor fixes three ids and decides which
 * send buttons are visible and enabled. The Shown event loads the grid through RefreshMessageList.
 * Selecting an unread message addressed to the current user offers to mark it read and then
 * reloads the grid. Each send button checks the text, calls ListMessage.SetMessage with its own
 * recipient arguments, and logs the outcome through App._T_Log. An order id of "" or "-1" means no
 * order: the history is then filtered by driver and user, and only the Send button can appear.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using cyvadex.core.Utils;

namespace CYVADEX.Forms
{
    /// <summary>
    /// The three readonly ids set at construction drive both the history query and every send, so
    /// reopening the form is the only way to change the counterpart.
    /// </summary>
    public class FormMessageList : Office2007Form
    {
        #region  --------------------- Constructor ---------------------

        /// <summary>
        /// Both "" and "-1" count as no order here. Every SetMessage call turns "-1" into "" but
        /// passes "" through unchanged.
        /// </summary>
        private readonly string _sMessageOrderId;
        /// <summary>
        /// Send prefers this as the recipient, the Driver button sends to it, and the Dispatcher
        /// button uses it to find the driver's office.
        /// </summary>
        private readonly string _sMessageDriverId;
        /// <summary>
        /// Send uses this as the recipient only when the driver id is empty.
        /// </summary>
        private readonly string _sMessageUserId;

        /// <summary>
        /// sCaption, sOrderId, sDriverId and sUserId must be non-null, because their Length is read
        /// here and in the handlers.
        /// </summary>
        public FormMessageList(string sCaption, string sOrderId, string sDriverId, string sUserId)
        {
            _sMessageOrderId = sOrderId;
            _sMessageDriverId = sDriverId;
            _sMessageUserId = sUserId;

            InitializeComponent();

            // A caption such as "A1" is appended to the resource title as " (A1)". An empty
            // caption leaves the title unchanged.
            Text += (sCaption.Length == 0 ? "" : " (" + sCaption + ")");

            // The Driver, Dispatcher and Client buttons are shown only for a real order. The
            // Driver button is also disabled when no driver id was given.
            buttonX_Driver.Visible = (sOrderId.Length != 0) && (sOrderId != "-1");
            buttonX_Driver.Enabled = (sOrderId.Length != 0) && (sOrderId != "-1") && (sDriverId.Length != 0);
            buttonX_Dispatcher.Visible = (sOrderId.Length != 0) && (sOrderId != "-1");
            // With an order present, the Dispatcher button is still disabled for users whose
            // RoleId is "2", "8" or "9".
            buttonX_Dispatcher.Enabled = (sOrderId.Length != 0) && (sOrderId != "-1") &&
                                         (CYVADEX.Core._T_ORACLE_CON.RoleId != "2" &&
                                          CYVADEX.Core._T_ORACLE_CON.RoleId != "8" &&
                                          CYVADEX.Core._T_ORACLE_CON.RoleId != "9");
            buttonX_Client.Visible = (sOrderId.Length != 0) && (sOrderId != "-1");
            buttonX_Client.Enabled = (sOrderId.Length != 0) && (sOrderId != "-1");
            // Send is the opposite case: it appears only without an order and only when there is a
            // driver or user to address. So it never shows together with the three order buttons.
            buttonX_Send.Visible = ((sDriverId.Length != 0) || (sUserId.Length != 0)) && ((sOrderId.Length == 0) || (sOrderId == "-1"));
            tB_MessageText.Text = "";
        }

        private void RefreshMessageList()
        {
            // Rows.Clear below drops the selection, so the selected message's id is saved first to
            // restore it after the reload.
            string sMessageId = "";

            if (dataGridViewX_Message.SelectedRows.Count > 0 && dataGridViewX_Message.SelectedRows[0].Tag != null &&
                dataGridViewX_Message.SelectedRows[0].Tag.GetType() == typeof(cyvadex.core.Data.Message))
            {
                sMessageId = ((cyvadex.core.Data.Message) dataGridViewX_Message.SelectedRows[0].Tag).Id;
            }

            dataGridViewX_Message.Rows.Clear();

            // The order id is always passed, but the driver and user ids only in no-order mode.
            // For example, order "15" queries ("15", "", ""), while order "-1" with driver "7" and
            // user "3" queries ("-1", "7", "3").
            foreach (var t in cyvadex.core.Storages.ListMessage.GetMessageHistory(_sMessageOrderId, (_sMessageOrderId.Length == 0 || _sMessageOrderId == "-1" ? _sMessageDriverId : ""), (_sMessageOrderId.Length == 0 || _sMessageOrderId == "-1" ? _sMessageUserId : "")))
            {
                // Each message adds two rows tagged with the same Message. The first is a
                // light-gray header with the status image, a tooltip with status info and action
                // date, and "from => to (create date)". The second holds the body at 10 points,
                // with CR and LF turned into spaces. If an exception occurs, it is logged and the
                // rest of that message is skipped, so a header row can remain without its body
                // row.
                try
                {
                    int i = dataGridViewX_Message.Rows.Add();
                    dataGridViewX_Message[0, i].Value = t.StatusImage;
                    dataGridViewX_Message[0, i].ToolTipText = t.StatusInfo + (t.ActionDate == null ? "" : "\r\n" + t.ActionDate);
                    dataGridViewX_Message[1, i].Value = t.ClientFrom + " => " + t.ClentTo + " (" + t.CreateDate.ToString() + ")";
                    dataGridViewX_Message.Rows[i].DefaultCellStyle.BackColor = Color.LightGray;
                    dataGridViewX_Message.Rows[i].Tag = t;

                    i = dataGridViewX_Message.Rows.Add();
                    dataGridViewX_Message[1, i].Value = t.Text.Replace("\r", " ").Replace("\n", " ");
                    dataGridViewX_Message.Rows[i].DefaultCellStyle.Font = new Font(dataGridViewX_Message.DefaultCellStyle.Font.FontFamily, 10);
                    dataGridViewX_Message.Rows[i].Tag = t;
                }
                catch (Exception ex)
                {
                    Global.Logger.MessageException(cyvadex.core.Enums.EnumLogType.Error, ex);
                }
            }

            // With no rows at all, nothing is selected or scrolled.
            if (dataGridViewX_Message.Rows.Count <= 0) return;

            bool bFinded = false;

            if (sMessageId.Length != 0)
            {
                // The scan runs backwards, so for the saved id the body row, added second, is
                // found before its header.
                for (int index = (dataGridViewX_Message.Rows.Count - 1); index >= 0; index--)
                {
                    if (dataGridViewX_Message.Rows[index].Tag == null || dataGridViewX_Message.Rows[index].Tag.GetType() != typeof(cyvadex.core.Data.Message) ||
                        ((cyvadex.core.Data.Message) dataGridViewX_Message.Rows[index].Tag).Id != sMessageId)
                    {
                        continue;
                    }

                    bFinded = true;

                    // The row is scrolled into view before its cell is selected. Under
                    // FullRowSelect this selects the whole row and raises SelectionChanged, which
                    // can prompt again for an unread message.
                    dataGridViewX_Message.FirstDisplayedScrollingRowIndex = index;
                    dataGridViewX_Message[0, index].Selected = true;

                    break;
                }
            }

            if (bFinded) return;

            // When there was no previous selection or it is gone, the last row is selected. That
            // is the body of the last message returned.
            dataGridViewX_Message.FirstDisplayedScrollingRowIndex = (dataGridViewX_Message.Rows.Count - 1);
            dataGridViewX_Message[0, (dataGridViewX_Message.Rows.Count - 1)].Selected = true;
        }

        /// <summary>
        /// Returns the raw, untrimmed text. Every send passes it as the message body, even though
        /// only its trimmed length is checked.
        /// </summary>
        public string MessageText
        {
            get { return tB_MessageText.Text; }
        }

        #endregion

        #region  --------------------- MessageText events ---------------------

        /// <summary>
        /// Only the listed letter ranges (Latin and Cyrillic, including ё/Ё), digits, space, the
        /// listed punctuation and backspace (8) get through. Any other key character, Enter
        /// included, is swallowed by setting Handled.
        /// </summary>
        private void tB_MessageText_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar >= 'a' && e.KeyChar <= 'я') ||
                (e.KeyChar >= 'А' && e.KeyChar <= 'Я') ||
                (e.KeyChar >= 'a' && e.KeyChar <= 'z') ||
                (e.KeyChar >= 'A' && e.KeyChar <= 'Z') ||
                e.KeyChar == ' ' || e.KeyChar == ':' || e.KeyChar == ';' ||
                e.KeyChar == '.' || e.KeyChar == ',' ||
                e.KeyChar == '!' || e.KeyChar == '?' ||
                e.KeyChar == '(' || e.KeyChar == ')' ||
                e.KeyChar == '-' || e.KeyChar == '*' || e.KeyChar == '+' ||
                e.KeyChar == 8 || e.KeyChar == 'ё' || e.KeyChar == 'Ё' ||
                (e.KeyChar >= '0' && e.KeyChar <= '9')
                )
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        #endregion

        #region  --------------------- Buttons events ---------------------

        // Send
        private void buttonX_Send_Click(object sender, EventArgs e)
        {
            // Empty or whitespace-only text sends nothing. It refocuses the box and leaves the
            // dialog open.
            if (tB_MessageText.Text.Trim().Length == 0)
            {
                tB_MessageText.Select();
                return;
            }

            try
            {
                // A driver id takes priority over a user id. The recipient sits in the third
                // argument for a driver and in the fourth for a user.
                if (_sMessageDriverId.Length != 0)
                {
                    cyvadex.core.Storages.ListMessage.SetMessage("", Global.UserId, _sMessageDriverId, "", MessageText, (_sMessageOrderId == "-1" ? "" : _sMessageOrderId));
                }
                else if (_sMessageUserId.Length != 0)
                {
                    cyvadex.core.Storages.ListMessage.SetMessage("", Global.UserId, "", _sMessageUserId, MessageText, (_sMessageOrderId == "-1" ? "" : _sMessageOrderId));
                }

                App._T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Info, LocalizationStrings.CommonStrings.MESSAGE + " " + LocalizationStrings.CommonStrings.MESSAGE_SENT);
            }
            catch (cyvadex.core.Data.InternalException ex)
            {
                App._T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Error, LocalizationStrings.CommonStrings.MESSAGE + " " + LocalizationStrings.CommonStrings.MESSAGE_NOT_SENT + ": <" + Global.get_OracleErrorText(ex) + ">");
            }
            catch (Exception ex)
            {
                App._T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Error, LocalizationStrings.CommonStrings.MESSAGE + " " + LocalizationStrings.CommonStrings.MESSAGE_NOT_SENT + ": <" + ex.Message + ">");
            }
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Only a row tagged with a Message is considered, and only when it is addressed to
        /// Global.UserId and not yet Read. The status changes only after the user confirms with
        /// Yes.
        /// </summary>
        private void dataGridViewX_Message_SelectionChanged(object sender, EventArgs e)
        {
            if (dataGridViewX_Message.SelectedRows.Count <= 0 || dataGridViewX_Message.SelectedRows[0].Tag == null ||
                dataGridViewX_Message.SelectedRows[0].Tag.GetType() != typeof(cyvadex.core.Data.Message))
            {
                return;
            }

            cyvadex.core.Data.Message oMessage = (cyvadex.core.Data.Message) dataGridViewX_Message.SelectedRows[0].Tag;

            if (oMessage.UserToId != Global.UserId || oMessage.Status == cyvadex.core.Enums.EnumMessageStatus.Read) return;

            if (MessageBox.Show(this, LocalizationStrings.CommonStrings.MESSAGE_SET_STATUS_READ, groupPanel2.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                MessageBoxDefaultButton.Button1) != DialogResult.Yes) return;

            try
            {
                // The reload rebuilds both rows and reselects the same message. This handler then
                // returns without a new prompt only if the reloaded status is Read.
                cyvadex.core.Storages.ListMessage.SetMessageStatus(oMessage.Id, cyvadex.core.Enums.EnumMessageStatus.Read);

                RefreshMessageList();
            }
            catch (cyvadex.core.Data.InternalException ex)
            {
                MessageBox.Show(Global.get_OracleErrorText(ex), groupPanel2.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, groupPanel2.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The history is loaded on the first display rather than in the constructor.
        /// </summary>
        private void FormMessageList_Shown(object sender, EventArgs e)
        {
            RefreshMessageList();
        }

        /// <summary>
        /// Masking with Keys.KeyCode drops modifier bits, so Escape with or without Shift, Ctrl or
        /// Alt cancels the dialog.
        /// </summary>
        private void tB_MessageText_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode & Keys.KeyCode)
            {
                case Keys.Escape:
                    DialogResult = DialogResult.Cancel;
                    break;
            }
        }

        // Driver
        private void buttonX_Driver_Click(object sender, EventArgs e)
        {
            if (tB_MessageText.Text.Trim().Length == 0)
            {
                tB_MessageText.Select();
                return;
            }

            // This repeats the constructor's rule that the button is disabled without a driver id.
            if (_sMessageDriverId.Length == 0) return;

            try
            {
                cyvadex.core.Storages.ListMessage.SetMessage("", Global.UserId, _sMessageDriverId, "", MessageText, (_sMessageOrderId == "-1" ? "" : _sMessageOrderId));
                App._T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Info, LocalizationStrings.CommonStrings.MESSAGE_TO_DRIVER + " " + LocalizationStrings.CommonStrings.MESSAGE_SENT);
            }
            catch (cyvadex.core.Data.InternalException ex)
            {
                App._T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Error, LocalizationStrings.CommonStrings.MESSAGE + " " + LocalizationStrings.CommonStrings.MESSAGE_NOT_SENT + ": <" + Global.get_OracleErrorText(ex) + ">");
            }
            catch (Exception ex)
            {
                App._T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Error, LocalizationStrings.CommonStrings.MESSAGE + " " + LocalizationStrings.CommonStrings.MESSAGE_NOT_SENT + ": <" + ex.Message + ">");
            }

            DialogResult = DialogResult.OK;
        }

        // Dispatcher
        private void buttonX_Dispatcher_Click(object sender, EventArgs e)
        {
            if (tB_MessageText.Text.Trim().Length == 0)
            {
                tB_MessageText.Select();
                return;
            }

            try
            {
                // The recipient is looked up rather than given. It is the user on a shift with id
                // "2" in the driver's office, else one with id "8". If the driver is not found or
                // neither shift exists, an error box appears and the dialog stays open.
                string sUserId = "";

                cyvadex.core.Data.Staff oDriver = cyvadex.core.Storages.ListStaff.Get().Find(_sMessageDriverId);

                if (oDriver != null)
                {
                    cyvadex.core.Data._ST_UserShift oShift = null;

                    if (sUserId.Length == 0)
                    {
                        oShift = cyvadex.core.Storages._List_UserShift.Find(oDriver.OfficeId, "2");

                        if (oShift != null) sUserId = oShift.UserId;
                    }

                    if (sUserId.Length == 0)
                    {
                        oShift = cyvadex.core.Storages._List_UserShift.Find(oDriver.OfficeId, "8");

                        if (oShift != null) sUserId = oShift.UserId;
                    }
                }

                // Only this path leaves the dialog open on a failed send. Exceptions below are
                // logged and still close it with OK.
                if (sUserId.Length != 0)
                {
                    cyvadex.core.Storages.ListMessage.SetMessage("", Global.UserId, "", sUserId, MessageText, (_sMessageOrderId == "-1" ? "" : _sMessageOrderId));
                    App._T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Info, LocalizationStrings.CommonStrings.MESSAGE_TO_DISPATCHER + " " + LocalizationStrings.CommonStrings.MESSAGE_SENT);
                }
                else
                {
                    MessageBox.Show(LocalizationStrings.CommonStrings.MESSAGE_TO_DISPATCHER_ERROR, groupPanel2.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            catch (cyvadex.core.Data.InternalException ex)
            {
                App._T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Error, LocalizationStrings.CommonStrings.MESSAGE_TO_DISPATCHER + " " + LocalizationStrings.CommonStrings.MESSAGE_NOT_SENT + ": <" + Global.get_OracleErrorText(ex) + ">");
            }
            catch (Exception ex)
            {
                App._T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Error, LocalizationStrings.CommonStrings.MESSAGE_TO_DISPATCHER + " " + LocalizationStrings.CommonStrings.MESSAGE_NOT_SENT + ": <" + ex.Message + ">");
            }
            DialogResult = DialogResult.OK;
        }

        // Client
        private void buttonX_Client_Click(object sender, EventArgs e)
        {
            if (tB_MessageText.Text.Trim().Length == 0)
            {
                tB_MessageText.Select();
                return;
            }

            try
            {
                // Both recipient ids are empty, so the order id alone identifies the target. For
                // order "-1" even that becomes "".
                cyvadex.core.Storages.ListMessage.SetMessage("", Global.UserId, "", "", MessageText, (_sMessageOrderId == "-1" ? "" : _sMessageOrderId));
                App._T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Info, LocalizationStrings.CommonStrings.MESSAGE_TO_CLIENT + " " + LocalizationStrings.CommonStrings.MESSAGE_SENT);
            }
            catch (cyvadex.core.Data.InternalException ex)
            {
                App._T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Error, LocalizationStrings.CommonStrings.MESSAGE_TO_CLIENT + " " + LocalizationStrings.CommonStrings.MESSAGE_NOT_SENT + ": <" + Global.get_OracleErrorText(ex) + ">");
            }
            catch (Exception ex)
            {
                App._T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Error, LocalizationStrings.CommonStrings.MESSAGE_TO_CLIENT + " " + LocalizationStrings.CommonStrings.MESSAGE_NOT_SENT + ": <" + ex.Message + ">");
            }
            DialogResult = DialogResult.OK;
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.ButtonX buttonX_Send;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.Controls.TextBoxX tB_MessageText;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
        private DevComponents.DotNetBar.Controls.DataGridViewX dataGridViewX_Message;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewImageColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private DevComponents.DotNetBar.ButtonX buttonX_Driver;
        private DevComponents.DotNetBar.ButtonX buttonX_Dispatcher;
        private DevComponents.DotNetBar.ButtonX buttonX_Client;

        /// <summary>
        /// The components container is disposed only on an explicit dispose and only when it
        /// exists, before the base form releases the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sizes, positions and texts come from the form's resources. The code adds the image and
        /// fill-width columns to a read-only, single-select, full-row grid, turns on KeyPreview,
        /// and wires every click, key, selection and Shown handler used above.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMessageList));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.buttonX_Send = new DevComponents.DotNetBar.ButtonX();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tB_MessageText = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dataGridViewX_Message = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.Column1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonX_Driver = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_Dispatcher = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_Client = new DevComponents.DotNetBar.ButtonX();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupPanel1.SuspendLayout();
            this.groupPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX_Message)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonX_Send
            // 
            resources.ApplyResources(this.buttonX_Send, "buttonX_Send");
            this.buttonX_Send.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_Send.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_Send.Name = "buttonX_Send";
            this.buttonX_Send.Click += new System.EventHandler(this.buttonX_Send_Click);
            // 
            // groupPanel1
            // 
            resources.ApplyResources(this.groupPanel1, "groupPanel1");
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.tB_MessageText);
            this.groupPanel1.Name = "groupPanel1";
            // 
            // 
            // 
            this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.Class = "";
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupPanel1.StyleMouseDown.Class = "";
            // 
            // 
            // 
            this.groupPanel1.StyleMouseOver.Class = "";
            // 
            // tB_MessageText
            // 
            resources.ApplyResources(this.tB_MessageText, "tB_MessageText");
            // 
            // 
            // 
            this.tB_MessageText.Border.Class = "TextBoxBorder";
            this.tB_MessageText.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("tB_MessageText.ButtonCustom.DisplayPosition")));
            this.tB_MessageText.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("tB_MessageText.ButtonCustom.Image")));
            this.tB_MessageText.ButtonCustom.Text = resources.GetString("tB_MessageText.ButtonCustom.Text");
            this.tB_MessageText.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("tB_MessageText.ButtonCustom2.DisplayPosition")));
            this.tB_MessageText.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("tB_MessageText.ButtonCustom2.Image")));
            this.tB_MessageText.ButtonCustom2.Text = resources.GetString("tB_MessageText.ButtonCustom2.Text");
            this.tB_MessageText.Name = "tB_MessageText";
            this.tB_MessageText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tB_MessageText_KeyPress);
            this.tB_MessageText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tB_MessageText_KeyUp);
            // 
            // groupPanel2
            // 
            resources.ApplyResources(this.groupPanel2, "groupPanel2");
            this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel2.Controls.Add(this.dataGridViewX_Message);
            this.groupPanel2.Name = "groupPanel2";
            // 
            // 
            // 
            this.groupPanel2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel2.Style.BackColorGradientAngle = 90;
            this.groupPanel2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderBottomWidth = 1;
            this.groupPanel2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderLeftWidth = 1;
            this.groupPanel2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderRightWidth = 1;
            this.groupPanel2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderTopWidth = 1;
            this.groupPanel2.Style.Class = "";
            this.groupPanel2.Style.CornerDiameter = 4;
            this.groupPanel2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel2.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupPanel2.StyleMouseDown.Class = "";
            // 
            // 
            // 
            this.groupPanel2.StyleMouseOver.Class = "";
            // 
            // dataGridViewX_Message
            // 
            resources.ApplyResources(this.dataGridViewX_Message, "dataGridViewX_Message");
            this.dataGridViewX_Message.AllowUserToAddRows = false;
            this.dataGridViewX_Message.AllowUserToDeleteRows = false;
            this.dataGridViewX_Message.AllowUserToResizeColumns = false;
            this.dataGridViewX_Message.AllowUserToResizeRows = false;
            this.dataGridViewX_Message.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewX_Message.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dataGridViewX_Message.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewX_Message.ColumnHeadersVisible = false;
            this.dataGridViewX_Message.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewX_Message.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewX_Message.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dataGridViewX_Message.MultiSelect = false;
            this.dataGridViewX_Message.Name = "dataGridViewX_Message";
            this.dataGridViewX_Message.ReadOnly = true;
            this.dataGridViewX_Message.RowHeadersVisible = false;
            this.dataGridViewX_Message.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridViewX_Message.RowTemplate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewX_Message.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewX_Message.ShowCellErrors = false;
            this.dataGridViewX_Message.ShowEditingIcon = false;
            this.dataGridViewX_Message.ShowRowErrors = false;
            this.dataGridViewX_Message.SelectionChanged += new System.EventHandler(this.dataGridViewX_Message_SelectionChanged);
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column1.Frozen = true;
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Image = ((System.Drawing.Image)(resources.GetObject("Column1.Image")));
            this.Column1.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // buttonX_Driver
            // 
            resources.ApplyResources(this.buttonX_Driver, "buttonX_Driver");
            this.buttonX_Driver.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_Driver.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_Driver.Name = "buttonX_Driver";
            this.buttonX_Driver.Click += new System.EventHandler(this.buttonX_Driver_Click);
            // 
            // buttonX_Dispatcher
            // 
            resources.ApplyResources(this.buttonX_Dispatcher, "buttonX_Dispatcher");
            this.buttonX_Dispatcher.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_Dispatcher.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_Dispatcher.Name = "buttonX_Dispatcher";
            this.buttonX_Dispatcher.Click += new System.EventHandler(this.buttonX_Dispatcher_Click);
            // 
            // buttonX_Client
            // 
            resources.ApplyResources(this.buttonX_Client, "buttonX_Client");
            this.buttonX_Client.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_Client.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_Client.Name = "buttonX_Client";
            this.buttonX_Client.Click += new System.EventHandler(this.buttonX_Client_Click);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // FormMessageList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupPanel2);
            this.Controls.Add(this.groupPanel1);
            this.Controls.Add(this.buttonX_Client);
            this.Controls.Add(this.buttonX_Dispatcher);
            this.Controls.Add(this.buttonX_Driver);
            this.Controls.Add(this.buttonX_Send);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMessageList";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.FormMessageList_Shown);
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX_Message)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
