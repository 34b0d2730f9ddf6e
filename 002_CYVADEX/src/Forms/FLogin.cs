/*
 * A login dialog that finds a JSON server, loads the list of offices from it, signs the user in
 * and picks a role, leaving the result in App.Settings, Global and Core._T_ORACLE_CON. The
 * constructor fills the fields from saved settings. FLogin_Load then either runs b_tns_Click
 * directly, or first looks for a server with a UDP broadcast on a background thread. b_tns_Click
 * connects to the server, fills the office list and closes the connection again. It also sets
 * Commander.Instance.IP and Port, which Connect needs before it can reconnect and log in.
 * bOk_Click runs Connect on the first press; if the user has several roles, the second press
 * applies the chosen role.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using CYVADEX.App;
using CYVADEX.Core;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Utils;

namespace CYVADEX.Forms
{
    public class FLogin : Form
    {
        /// <summary>
        /// Background thread running SecondThreadFunction; FLogin_Load starts it and aborts it
        /// after at most about one second.
        /// </summary>
        private Thread ListenerThread;
        /// <summary>
        /// Broadcast socket shared by the listener thread and the UI thread. It is created lazily
        /// on the first send and closed by FLogin_Load and by Dispose.
        /// </summary>
        private UdpClient udp = null;
        /// <summary>
        /// Re-entry guard for cbAutoStart_CheckedChanged, because that handler sets other
        /// checkboxes that raise the same event.
        /// </summary>
        private bool _init;
        private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Non-empty login and password arguments are shown in fields that are locked against
		/// editing. Otherwise the login set by InitializeComponent from
		/// Properties.Settings.Default.Login is cleared.
		/// </summary>
		public FLogin(string sLogin, string sPassword)
		{
			InitializeComponent();

			this.Icon = CYVADEX.Properties.Resources.est_taxi;

			App.Settings.Load();
			// Both arguments must be non-empty to lock the fields; a null argument throws on
			// Length.
			if ((sLogin.Length != 0) && (sPassword.Length != 0))
			{
				tB_Login.Text = sLogin;
				tB_Login.ReadOnly = true;
				tB_Login.Enabled = false;
				tB_Password.Text = sPassword;
				tB_Password.ReadOnly = true;
				tB_Password.Enabled = false;
			}
			else tB_Login.Text = "";

			// The office list is empty until b_tns_Click fills it from the server.
			comboBox_Office.Items.Clear();
			cB_tnsDataSource.Items.Clear();
			foreach (App.Settings._ST_DataSource s in App.Settings.DataSourceList)
				cB_tnsDataSource.Items.Add(s);
			cB_tnsDataSource.Text = App.Settings.DataSource;
			// An empty saved data source falls back to the default text.
			if (cB_tnsDataSource.Text.Length == 0)
				cB_tnsDataSource.Text = "server";

			textBox_JSON_Server.Text = App.Settings.JSONServer;
			// A stored port of 0 is replaced by the default 7600 and written back to settings
			// before it is shown.
			if (App.Settings.JSONPort == 0)
				App.Settings.JSONPort = 7600;
			textBox_JSON_Port.Text = App.Settings.JSONPort.ToString();

			// Hooks focus events on every leaf control so the focused one gets a border panel.
			InitBorder(this);

			if (System.Windows.Forms.Application.ProductVersion.Contains("199."))
			{
				tB_Login.Text = "administrator";
				tB_Password.Text = "123";
			}

			// Fixes the dialog width and keeps the debug group hidden and disabled.
			Width = 285;
			gbDebug.Visible = false;
			gbDebug.Enabled = false;
		}

        /// <summary>
        /// Recursive: only controls without children get Enter/Leave handlers, so panels and group
        /// boxes are walked through but not hooked themselves.
        /// </summary>
        private void InitBorder(Control ctrl)
        {
            if (!ctrl.HasChildren)
            {
                ctrl.Enter += this.onControlEnter;
                ctrl.Leave += this.onControlLeave;
            }
            else
            {
                foreach (Control c in ctrl.Controls)
                    InitBorder(c);
            }
        }

        /// <summary>
        /// Runs on ListenerThread. It sends a broadcast on every active IPv4 interface that is not
        /// loopback, then waits for replies. The first IPv4 reply is stored in
        /// App.Settings.JSONServerTemp and JSONPortTemp, which FLogin_Load polls. A second reply
        /// sets ShowButtonTNS and ends the loop. The first-reply check depends on FLogin_Load
        /// clearing JSONServerTemp before it starts the thread.
        /// </summary>
        public void SecondThreadFunction() {
            // поиск доступных в сети json-серверов
            List<IPAddress> broadcastAddrList = new List<IPAddress>();

            foreach (NetworkInterface netInterface in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (netInterface.NetworkInterfaceType != NetworkInterfaceType.Loopback &&
                    netInterface.OperationalStatus == OperationalStatus.Up &&
                    netInterface.Supports(NetworkInterfaceComponent.IPv4))
                {
                    foreach (var ip in netInterface.GetIPProperties().UnicastAddresses)
                    {
                        if (ip.Address.AddressFamily == AddressFamily.InterNetwork)
                        {
                            var ipAddrBytes = ip.IPv4Mask.GetAddressBytes();

                            byte[] bytes = ip.Address.GetAddressBytes();
                            for (int i = 0; i < bytes.Length; i++)
                                bytes[i] = (byte)(bytes[i] | (ipAddrBytes[i] ^ 0xff));

                            broadcastAddrList.Add(new IPAddress(bytes));
                        }
                    }
                }
            }

          // The probe is a fixed ASCII prefix followed by the product version, sent to the JSON
          // port (7600 when the setting is 0).
          byte[] message = Encoding.ASCII.GetBytes("telterio " + Application.ProductVersion);
          foreach (var addr in broadcastAddrList)
          {
              // The socket is created only once, and only if there is at least one broadcast
              // address to send to.
              if (udp == null)
              {
                  udp = new UdpClient();
                  udp.EnableBroadcast = true;
              }
              udp.Send(message, message.Length,
                  new IPEndPoint(addr, (App.Settings.JSONPort == 0) ? 7600 : App.Settings.JSONPort));
          }

          // With no usable interface nothing was sent, so the thread ends without listening.
          if (udp == null)
              return;

          byte[] receiveBytes = null;
          IPEndPoint from = null;
          // Receive blocks until a datagram arrives; the loop ends only on a second IPv4 reply, or
          // when FLogin_Load aborts the thread or closes the socket.
          while (true)
          {
              receiveBytes = null;
              from = new IPEndPoint(IPAddress.Any, 0);
              receiveBytes = udp.Receive(ref from);
              Console.WriteLine($"{from} - {Encoding.ASCII.GetString(receiveBytes)}");

              if (from.AddressFamily == AddressFamily.InterNetwork)
              {
                  // Only the first responder's address and source port are kept as the temporary
                  // server.
                  if (App.Settings.JSONServerTemp.Length == 0)
                  {
                      App.Settings.JSONServerTemp = from.Address.ToString();
                      App.Settings.JSONPortTemp = from.Port;
                  }
                  else
                  {
                      // Several servers answered, so the TNS button is made visible and the user
                      // can choose a server by hand.
                      App.Settings.ShowButtonTNS = true;
                      break;
                  }
              }
          }
      }

      /// <summary>
      /// Roles of the current user, refilled by _json_PCGetUserRole_CallBack during Connect.
      /// </summary>
      private readonly List<AccessUserRole> listUserRole = new List<AccessUserRole>();

        // событие обработки получения ролей текущего юзера во время логина
        private void _json_PCGetUserRole_CallBack(object _obj)
        {
            listUserRole.Clear();

            // Replaces listUserRole with the AccessUserRole items of a List<object> result. The
            // type checks are exact, so other shapes or subclasses are dropped, and a null result
            // leaves the list empty.
            if (_obj != null && _obj.GetType() == typeof(List<object>))
            {
                foreach (object o in (List<object>)_obj)
                {
                    if (o != null && o.GetType() == typeof(AccessUserRole))
                        listUserRole.Add((AccessUserRole)o);
                }
            }
        }

        /// <summary>
        /// Offices returned by _JSON_PCGetAccessOffice, refilled by
        /// _json_PCGetAccessOffice_CallBack in b_tns_Click.
        /// </summary>
        private readonly List<AccessOffice> listAccessOffice = new List<AccessOffice>();

      // событие обработки получения списка офисов
      private void _json_PCGetAccessOffice_CallBack(object _obj)
      {
          // Cleared first so a repeat request replaces the list instead of appending to it; items
          // that are not exactly AccessOffice are skipped.
          listAccessOffice.Clear();

          if (_obj != null && _obj.GetType() == typeof(List<object>))
          {
              foreach (object o in (List<object>)_obj)
              {
                  if (o != null && o.GetType() == typeof(AccessOffice))
                      listAccessOffice.Add((AccessOffice)o);
              }
          }
      }

      /// <summary>
      /// Has two modes, chosen by panel_user.Enabled. While it is enabled, the press validates the
      /// fields and calls Connect. Connect disables it when the user has several roles, so the next
      /// press applies the selected role and closes the dialog.
      /// </summary>
      private void bOk_Click(object sender, EventArgs e)
        {
            if (tB_Login.Text.Trim().Length == 0)
            {
                tB_Login.Focus();
                return;
            }
            if (tB_Password.Text.Trim().Length == 0)
            {
                tB_Password.Focus();
                return;
            }
            // An office with an id is required. Without one, an error is logged and the office
            // list is opened for the user.
            if ((comboBox_Office.SelectedItem == null) || string.IsNullOrEmpty(((Office)comboBox_Office.SelectedItem).Id))
            {
                Global.Logger.MessageError("<FLogin::bOk_Click> Не указан office-id: " +
                    ((comboBox_Office.SelectedItem == null) ? "" : ((Office)comboBox_Office.SelectedItem).Name));
                comboBox_Office.Focus();
                comboBox_Office.DroppedDown = true;
                return;
            }

            if (!panel_user.Enabled)
            {
                try
                {
                    if (comboBox_Role.SelectedItem == null)
                        return;

                    // The chosen role is stored globally before it is sent, so it is already set
                    // even if the server call fails.
                    cyvadex.core.Utils.Global.RoleId = ((UserRole)comboBox_Role.SelectedItem).Id;

                    // The role command is sent only when Core._T_ORACLE_CON.RoleId is non-empty,
                    // and it uses that value. A nonzero result is logged and thrown, so
                    // DialogResult stays unset and the dialog remains open.
                    if (Core._T_ORACLE_CON.RoleId.Length > 0)
                    {
                        JsonCommandResult result;
                        PCSetCurrentUserRole cmd = new PCSetCurrentUserRole();
                        cmd.RoleId = Core._T_ORACLE_CON.RoleId;
                        int res = Commander.Instance.action(cmd, true, out result);
                        if (res != 0)
                        {
                            Global.Logger.MessageError("FLogin SetCurrentUserRole [" + Global.get_OracleErrorText(new InternalException(-res, result)) + "]");
                            throw new InternalException(-res, result); 
                        }
                    }

                    // Setting DialogResult on a modal form closes it with OK.
                    DialogResult = DialogResult.OK;
                }
                catch (InternalException ex)
                {
                    string msg = "";
                    // Error numbers above 20000 get their text from Global.get_OracleErrorText;
                    // all others show the exception message.
                    if (ex.Number > 20000)
                        msg = Global.get_OracleErrorText(ex);
                    else
                        msg = ex.Message;
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show(msg, LocalizationStrings.CommonStrings.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Returns focus to the first empty field, or selects the password, so the user
                    // can retry.
                    FLogin_Activated(sender, EventArgs.Empty);
                }
                catch (Exception ex)
                {
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show(ex.Message, LocalizationStrings.CommonStrings.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    FLogin_Activated(sender, EventArgs.Empty);
                }
            }
            else
            {
                // First press: office name and id come from the selected Office, and the trimmed
                // login is passed with the untrimmed password.
                Connect(cB_tnsDataSource.Text,
                    (comboBox_Office.SelectedItem == null) ? "" : ((Office)comboBox_Office.SelectedItem).Name,
                    textBox_JSON_Server.Text, textBox_JSON_Port.Text, tB_Login.Text.Trim(), tB_Password.Text,
                    (comboBox_Office.SelectedItem == null) ? "" : ((Office)comboBox_Office.SelectedItem).Id);
            }
		}

        /// <summary>
        /// Saves the connection choices, stores the credentials and office id globally, and then
        /// logs in again through Commander.Instance. It then loads the roles and decides how the
        /// dialog ends. Settings are saved before connecting, so they persist even when the login
        /// fails.
        /// </summary>
        private void Connect(string dataSource, string officeName, string DSJSONServer, string DSJSONPort, string login, string password, string officeId)
        {
            App.Settings.DataSource = dataSource;
            App.Settings.OfficeName = officeName;
            App.Settings.DSJSONServer = DSJSONServer;
            App.Settings.DSJSONPort = DSJSONPort;
            App.Settings.Save();

            Properties.Settings.Default.Save();
            Cursor.Current = Cursors.WaitCursor;

            string lg = login;
            string pw = password;

            // These fields are read by the login commands below via Core._T_ORACLE_CON.
            Core._T_ORACLE_CON.sLogin = lg;
            Core._T_ORACLE_CON.sPassword = pw;
            Global.OfficeId = officeId;

            // IP and Port are set only by b_tns_Click. Without them no login or role query runs
            // and control falls through to the role count check.
            if ((Core.Commander.Instance.IP.Length != 0) && (Core.Commander.Instance.Port != 0))
            {
                if (Core.Commander.Instance.Connect(Core.Commander.Instance.IP, Core.Commander.Instance.Port))
                {
                    // Clears the connection state from the previous attempt before the salt
                    // request.
                    Core._T_ORACLE_CON.ClearSettings();

                    PCGetSalt getsalt = new PCGetSalt();
                    getsalt.Login = Core._T_ORACLE_CON.sLogin;
                    Core._T_ORACLE_CON.sPasswordHash = "";

                    // получим соль юзера

                    JsonCommandResult result_getsalt;

                    try
                    {
                        // action_Login runs unless the salt request returns -1, and it reuses
                        // result_getsalt for its own result. Any nonzero final code becomes an
                        // InternalException built from the negated code.
                        int res = Commander.Instance.action(getsalt, true, out result_getsalt);

                        if (res != -1)
                            res = Commander.Instance.action_Login(Core._T_ORACLE_CON.sLogin, Core._T_ORACLE_CON.sPasswordHash, Global.OfficeId, out result_getsalt);

                        if (res != 0)
                        {
                            Global.Logger.MessageInfo("FLogin action_Login [" + Global.get_OracleErrorText(new InternalException(-res, result_getsalt)) + "]");

                            throw new InternalException(-res, result_getsalt);
                        }
                    }
                    catch (InternalException ex)
                    {
                        string msg = "";
                        if (ex.Number > 20000)
                            msg = Global.get_OracleErrorText(ex);
                        else
                            msg = ex.Message;
                        // Every failure path closes the connection, restores the cursor, shows the
                        // message and resets focus, so the user can retry with the same form.
                        Commander.Instance.close();

                        Cursor.Current = Cursors.Default;
                        MessageBox.Show(msg, LocalizationStrings.CommonStrings.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        FLogin_Activated(null, EventArgs.Empty);
                        return;
                    }
                    catch (Exception ex)
                    {
                        Commander.Instance.close();
                        Cursor.Current = Cursors.Default;
                        MessageBox.Show(ex.Message, LocalizationStrings.CommonStrings.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        FLogin_Activated(null, EventArgs.Empty);
                        return;
                    }

                    // Reached only after a successful login; the server address is logged.
                    Global.Logger.MessageInfo(LocalizationStrings.CommonStrings.CONNECT_SUCCESS + " " + Core.Commander.Instance.IP + ":" + Core.Commander.Instance.Port);

                    Cursor.Current = Cursors.Default;

                    try
                    {
                        comboBox_Role.Items.Clear();

                        listUserRole.Clear();

                        PCGetUserRole cmd = new PCGetUserRole();
                        JsonCommandResult result;
                        // The callback fills listUserRole during the call, so the loop below sees
                        // the roles returned by this request.
                        int res = Commander.Instance.action(cmd, true, new cyvadex.core.Interfaces.delegate_JSON_ActionResult(_json_PCGetUserRole_CallBack), out result);
                        if (res != 0)
                            throw new InternalException(-res, result);

                        foreach (AccessUserRole r in listUserRole)
                        {
                            UserRole x = new UserRole();
                            x.Id = r.RoleId;
                            x.Name = r.RoleName;
                            comboBox_Role.Items.Add(x);
                        }
                    }
                    catch (InternalException ex)
                    {
                        // Error number 904 is tolerated: roles collected so far stay in the combo
                        // and the flow goes on. Any other error closes the connection and returns.
                        if (ex.Number != 904)
                        {
                            string msg = "";
                            if (ex.Number > 20000)
                                msg = Global.get_OracleErrorText(ex);
                            else
                                msg = ex.Message;
                            Commander.Instance.close();

                            Cursor.Current = Cursors.Default;
                            MessageBox.Show(msg, LocalizationStrings.CommonStrings.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            FLogin_Activated(null, EventArgs.Empty);
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        Commander.Instance.close();

                        Cursor.Current = Cursors.Default;
                        MessageBox.Show(ex.Message, LocalizationStrings.CommonStrings.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        FLogin_Activated(null, EventArgs.Empty);
                        return;
                    }
                }
                else
                {
                    Commander.Instance.close();

                    Cursor.Current = Cursors.Default;
                    MessageBox.Show(LocalizationStrings.CommonStrings.CONNECT_ERROR_SERVER + " " +
                        Core.Commander.Instance.IP + ":" + Core.Commander.Instance.Port, LocalizationStrings.CommonStrings.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    FLogin_Activated(null, EventArgs.Empty);
                    return;
                }
            }

            // Demo mode skips role choice with a fixed role id and closes the dialog.
            if (App.Settings.DemoMode == 1)
            {
                Global.RoleId = "1";
                DialogResult = DialogResult.OK;
                return;
            }

            // Role count decides the outcome: 0 closes the connection and shows a message, 1 picks
            // that role and closes the dialog, more than 1 switches bOk_Click into role-selection
            // mode.
            int n = comboBox_Role.Items.Count;
            if (n == 0)
            {
                // The user panel stays enabled, so the next OK press runs Connect again instead of
                // the role branch.
                panel_user.Enabled = true;
                comboBox_Role.Enabled = false;

                Commander.Instance.close();
                MessageBox.Show(this, "Пользователь не имеет прав на вход в систему,\r\nт.к. ему не выдано ни одной роли.");
            }
            else if (n == 1)
            {
                Global.RoleId = ((UserRole)comboBox_Role.Items[0]).Id;
                DialogResult = DialogResult.OK;
            }
            else
            {
                // Locking panel_user and the TNS button makes the next OK press take the role
                // branch in bOk_Click with the first role preselected.
                panel_user.Enabled = false;
                b_tns.Enabled = false;
                comboBox_Role.Enabled = true;
                comboBox_Role.Focus();
                comboBox_Role.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Also called directly after errors to set focus. Empty data source gets focus first, then
        /// an empty login; otherwise the whole password is selected so typing replaces it.
        /// </summary>
        private void FLogin_Activated(object sender, EventArgs e)
        {
            if (cB_tnsDataSource.Text.Length == 0)
                cB_tnsDataSource.Focus();
            else if (tB_Login.Text.Trim().Length == 0)
                tB_Login.Focus();
            else
            {
                tB_Password.Focus();
                tB_Password.SelectionStart = 0;
                tB_Password.SelectionLength = tB_Password.Text.Length;
            }
        }

        /// <summary>
        /// Toggles the server settings panel. While the panel is shown, the user panel and OK are
        /// disabled. When the panel is hidden again, the form connects to the chosen server, fills
        /// the office list, sets Commander.Instance.IP and Port for Connect, and closes the
        /// connection.
        /// </summary>
        private void b_tns_Click(object sender, EventArgs e)
        {
            p_tns.Visible = !p_tns.Visible;
            panel_user.Enabled = !p_tns.Visible;
            bOk.Enabled = !p_tns.Visible;
            // The form grows or shrinks by the panel height; e.g. a 120-pixel panel adds 120 on
            // show and removes 120 on hide.
            Height += (p_tns.Visible ? 1 : -1) * p_tns.Height;
            b_tns.Text = p_tns.Visible ? "<<<<" : ">>>>";

            if (!p_tns.Visible)
            {
                try
                {
                    b_tns.Enabled = false;
                    textBox_JSON_Server.Text = textBox_JSON_Server.Text.Replace(',', '.').Trim();

                    comboBox_Office.Items.Clear();
                    comboBox_Office_debug.Items.Clear();
                    comboBox_Office.SelectedIndex = -1;
                    Cursor.Current = Cursors.WaitCursor;
                    Global.OfficeId = "";

                    // A server entered by hand overrides a discovered one: JSONServer and JSONPort
                    // are copied into the temporary values used below.
                    if (App.Settings.JSONServer.Length > 0)
                    {
                        App.Settings.JSONServerTemp = App.Settings.JSONServer;
                        App.Settings.JSONPortTemp = App.Settings.JSONPort;
                    }

                    // With no server or with port 0, the connect block is skipped without an
                    // error, and the office list stays empty.
                    if (App.Settings.JSONServerTemp.Length > 0 && App.Settings.JSONPortTemp != 0)
                    {
                        Core.Commander.Instance.IP = App.Settings.JSONServerTemp;
                        Core.Commander.Instance.Port = App.Settings.JSONPortTemp;

                        if (Core.Commander.Instance.Connect(Core.Commander.Instance.IP, Core.Commander.Instance.Port))
                        {
                            // bLocked is set once the connection is open, before the office
                            // request.
                            Core._T_ORACLE_CON.bLocked = true;

                            _JSON_PCGetAccessOffice cmd = new _JSON_PCGetAccessOffice();

                            Core.Commander.Instance.action(cmd, true,
                                new cyvadex.core.Interfaces.delegate_JSON_ActionResult(_json_PCGetAccessOffice_CallBack));

                            // If offices are limited to an organization and the first request
                            // returned none, the connection is reopened and the request is sent
                            // once more.
                            if ((!App.Settings.ShowAllOffice) && (App.Settings.OrganizationId.Length > 0)
                               && listAccessOffice.Count == 0)
                            {
                                Core.Commander.Instance.close();

                                Core.Commander.Instance.Connect(Core.Commander.Instance.IP, Core.Commander.Instance.Port);

                                Core.Commander.Instance.action(new _JSON_PCGetAccessOffice(), true,
                                    new cyvadex.core.Interfaces.delegate_JSON_ActionResult(_json_PCGetAccessOffice_CallBack));
                            }

                            // Offices are sorted by name before they are added, so index 0 is the
                            // first office by name.
                            listAccessOffice.Sort(new Comparison<AccessOffice>(AccessOffice.CompareByOfficeName));
                            foreach (AccessOffice r in listAccessOffice)
                            {
                                Office x = new Office(true);
                                x.Id = r.Id;
                                x.Name = r.OfficeName;
                                comboBox_Office.Items.Add(x);
                            }

                            // The connection used for the office list is closed here; Connect
                            // opens a new one for the login.
                            Core.Commander.Instance.close();
                        }
                        else
                            throw new Exception(LocalizationStrings.CommonStrings.CONNECT_ERROR_SERVER + " " +
                                Core.Commander.Instance.IP + ":" + Core.Commander.Instance.Port);
                    }

                    // Defaults to the first office; the list is selectable only when there is more
                    // than one office.
                    if (comboBox_Office.Items.Count > 0)
                        comboBox_Office.SelectedIndex = 0;

                    comboBox_Office.Enabled = (comboBox_Office.Items.Count > 1);

                    // A saved office name that matches an entry replaces the default selection.
                    for (int i = 0; i < comboBox_Office.Items.Count; i++)
                        if (((Office)comboBox_Office.Items[i]).Name == App.Settings.OfficeName)
                        {
                            comboBox_Office.SelectedIndex = i;
                            break;
                        }

                    // The title is rebuilt from the resource text with the product version
                    // appended; versions containing "199." also get a marker and force the TNS
                    // button visible.
                    System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(FLogin));
                    this.Text = resources.GetString("$this.Text") + " [" + Application.ProductVersion + "]";
                    if (Application.ProductVersion.Contains("199."))
                    {
                        this.Text += " !ТЕСТОВАЯ СБОРКА";
                        App.Settings.ShowButtonTNS = true;
                    }

                    tB_Login.Focus();
                    bOk.Enabled = true;
                }
                catch (Exception ex)
                {
                    // Any failure closes the connection, shows a warning and disables OK until a
                    // later toggle succeeds.
                    Cursor.Current = Cursors.Default;
                    Commander.Instance.close();

                    MessageBox.Show(
                        LocalizationStrings.CommonStrings.CONNECT_ERROR + "\n" + LocalizationStrings.CommonStrings.ERROR + ": " +
                        ex.Message
                        , LocalizationStrings.CommonStrings.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    bOk.Enabled = false;
                }
                finally
                {
                    // The TNS button is re-enabled even after errors, so the user can try another
                    // server.
                    b_tns.Enabled = true;
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Enter moves focus like Tab, and Shift+Enter moves it back. It does not move focus when
        /// the focused control is a button. This works because KeyPreview sends keys to the form
        /// first.
        /// </summary>
        private void FLogin_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Return) && (ActiveControl.GetType() != typeof(Button)))
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                this.SelectNextControl(ActiveControl, !e.Shift, true, true, true);
                // An office list with a single entry is skipped, since it needs no choice.
                if (ActiveControl == comboBox_Office && comboBox_Office.Items.Count == 1)
                {
                    this.SelectNextControl(ActiveControl, !e.Shift, true, true, true);
                }
                // Landing on OK or the TNS button presses that button at once.
                if (ActiveControl == bOk)
                    this.bOk_Click(sender, EventArgs.Empty);
                if (ActiveControl == b_tns)
                    this.b_tns_Click(sender, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Passes the focused control to _T_BorderPanel.setBorderPanel; onControlLeave passes null.
        /// </summary>
        private void onControlEnter(object sender, EventArgs e)
        {
            _T_BorderPanel.setBorderPanel(sender);
        }

        private void onControlLeave(object sender, EventArgs e)
        {
            _T_BorderPanel.setBorderPanel(null);
        }

        /// <summary>
        /// Choosing a saved data source copies its server and port into the text boxes, and their
        /// TextChanged handlers store them in App.Settings.
        /// </summary>
        private void cB_tnsDataSource_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (cB_tnsDataSource.SelectedItem != null)
            {
                textBox_JSON_Server.Text = ((App.Settings._ST_DataSource)cB_tnsDataSource.SelectedItem).sJSONServer;
                textBox_JSON_Port.Text = ((App.Settings._ST_DataSource)cB_tnsDataSource.SelectedItem).sJSONPort;
            }
        }

        /// <summary>
        /// When a data source, server and port are all present, the form connects automatically
        /// only in AutoConnect or demo mode. Demo mode fills fixed credentials and presses OK. With
        /// no server set, a UDP search runs first and the form connects to whatever server answers.
        /// </summary>
        private void FLogin_Load(object sender, EventArgs e) {
            if (cB_tnsDataSource.Text.Length > 0 &&
                    textBox_JSON_Server.Text.Length > 0 &&
                    textBox_JSON_Port.Text.Length > 0) {
                // b_tns_Click runs its connection branch only when this toggle leaves the settings
                // panel hidden.
                if (App.Settings.AutoConnect || App.Settings.DemoMode == 1) {
                    // файл конфигурации xml не пуст - имитируем нажатие кнопки TNS для 
                    // получения списка доступных офисов
                    this.b_tns_Click(null, EventArgs.Empty);

                    b_tns.Visible = App.Settings.ShowButtonTNS;
                    if (App.Settings.DemoMode == 1)
                    {
                      tB_Login.Text = "demo";
                      tB_Password.Text = "demo";
                      bOk_Click(null, EventArgs.Empty);
                    }
                }
            }
            else {
                // ищем сервер с которым установлено соединение для udp                    

                if (textBox_JSON_Server.Text.Length == 0) {

                    // The temporary server is cleared so SecondThreadFunction stores the first
                    // reply, and the temporary port is preset to the default.
                    App.Settings.JSONServerTemp = "";
                    App.Settings.JSONPortTemp = 7600;

                    ListenerThread = new Thread(new ThreadStart(SecondThreadFunction));
                    ListenerThread.Priority = ThreadPriority.Highest;
                    ListenerThread.Start();
                    System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
                    sw.Start();
                    // Polls every 100 ms for up to 1000 ms, stopping early once a server has
                    // replied.
                    while ((sw.ElapsedMilliseconds < 1000) && (App.Settings.JSONServerTemp.Length == 0))
                      Thread.Sleep(100);
                    ListenerThread.Abort();
                    if (udp != null)
                      udp.Close();
                    // A server was found. Its address goes into the server box only when the TNS
                    // button will be shown; either way b_tns_Click connects using the temporary
                    // values.
                    if (App.Settings.JSONServerTemp.Length > 0) {
                      if (App.Settings.ShowButtonTNS)
                        textBox_JSON_Server.Text = App.Settings.JSONServerTemp;
                      this.b_tns_Click(null, EventArgs.Empty);
                      b_tns.Visible = App.Settings.ShowButtonTNS;
                    }
                }
            }
        }

        /// <summary>
        /// Every edit goes into App.Settings.JSONServer at once; b_tns_Click reads it from there.
        /// </summary>
        private void textBox_JSON_Server_TextChanged(object sender, EventArgs e)
        {
            App.Settings.JSONServer = textBox_JSON_Server.Text;
        }

        private void textBox_JSON_Port_TextChanged(object sender, EventArgs e)
        {
            int port;
            // Text that is not a number stores 0, e.g. "76a0" gives port 0, and b_tns_Click then
            // skips the connection.
            App.Settings.JSONPort = int.TryParse(textBox_JSON_Port.Text, out port) ? port : 0;
        }

        /// <summary>
        /// The button's DialogResult is Cancel and it is also the form's CancelButton, so this
        /// handler and Esc both close the dialog after Clock.Stop.
        /// </summary>
        private void bCancel_Click(object sender, EventArgs e)
        {
            Clock.Stop();
        }

        private void comboBox_Office_debug_SelectionChangeCommitted(object sender, EventArgs e)
        {
          comboBox_Office.SelectedItem = comboBox_Office_debug.SelectedItem;
        }

        private void bFastConnect_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handles all autostart checkboxes, chosen by their Tag. Listed tags do nothing,
        /// "reference" enables comboBoxSelectRef, and "Analizer" and "order" clear each other. Any
        /// other tag shows a message and disables that checkbox.
        /// </summary>
        private void cbAutoStart_CheckedChanged(object sender, EventArgs e)
        {
            if (_init) return;   
            CheckBox cb = sender as CheckBox; if (cb == null) return;

            // The flag is set before any checkbox is changed, so the CheckedChanged event raised
            // by those changes returns at once.
            _init = true;
            string tag = cb.Tag as string;
            switch (tag)
            {
                case "FConfigValue":
                case "TariffSettingsView":
                case "FAccountPay":
                case "FDriverCard":
                case "ClientCard":
                case "ContractorCard":
                case "Demand":
                    break;
                case "reference": comboBoxSelectRef.Enabled = cb.Checked; break;
                case "Analizer": cbOrder.Checked = false; break;
                case "order": cbAnalizer.Checked = false; break;
                default:
                    MessageBox.Show("Не реализован автозапуск для '" + (cb.Tag as string) + "'");
                    cb.Enabled = false;
                    break;
            }
            _init = false;
        }

        /// <summary>
        /// Besides the designer components, the discovery socket is closed and cleared, in case
        /// FLogin_Load did not close it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && udp != null)
            {
                udp.Close();
                udp = null;
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FLogin));
            this.labelUserName = new System.Windows.Forms.Label();
            this.labelPassword = new System.Windows.Forms.Label();
            this.bCancel = new System.Windows.Forms.Button();
            this.bOk = new System.Windows.Forms.Button();
            this.tB_Password = new System.Windows.Forms.TextBox();
            this.tB_Login = new System.Windows.Forms.TextBox();
            this.labelServer = new System.Windows.Forms.Label();
            this.b_tns = new System.Windows.Forms.Button();
            this.p_tns = new System.Windows.Forms.Panel();
            this.textBox_JSON_Port = new System.Windows.Forms.TextBox();
            this.textBox_JSON_Server = new System.Windows.Forms.TextBox();
            this.labelPort = new System.Windows.Forms.Label();
            this.labelIPAddress = new System.Windows.Forms.Label();
            this.cB_tnsDataSource = new System.Windows.Forms.ComboBox();
            this.comboBox_Office = new System.Windows.Forms.ComboBox();
            this.labelOffice = new System.Windows.Forms.Label();
            this.panel_user = new System.Windows.Forms.Panel();
            this.comboBox_Office_debug = new System.Windows.Forms.ComboBox();
            this.labelRole = new System.Windows.Forms.Label();
            this.comboBox_Role = new System.Windows.Forms.ComboBox();
            this.gbDebug = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbOrder = new System.Windows.Forms.CheckBox();
            this.cbTariffSettings = new System.Windows.Forms.CheckBox();
            this.comboBoxSelectRef = new System.Windows.Forms.ComboBox();
            this.cbAnalizer = new System.Windows.Forms.CheckBox();
            this.cbConfValue = new System.Windows.Forms.CheckBox();
            this.cbContractorCard = new System.Windows.Forms.CheckBox();
            this.cbDemand = new System.Windows.Forms.CheckBox();
            this.cbDriverPay = new System.Windows.Forms.CheckBox();
            this.cbClientCard = new System.Windows.Forms.CheckBox();
            this.cbAccountPay = new System.Windows.Forms.CheckBox();
            this.cbRef = new System.Windows.Forms.CheckBox();
            this.bFastConnect_Custom1 = new System.Windows.Forms.Button();
            this.bFastConnect_Navigator = new System.Windows.Forms.Button();
            this.bFastConnect_EST = new System.Windows.Forms.Button();
            this.bFastConnect_Max = new System.Windows.Forms.Button();
            this.bFastConnect_Dev = new System.Windows.Forms.Button();
            this.p_tns.SuspendLayout();
            this.panel_user.SuspendLayout();
            this.gbDebug.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelUserName
            // 
            resources.ApplyResources(this.labelUserName, "labelUserName");
            this.labelUserName.Name = "labelUserName";
            // 
            // labelPassword
            // 
            resources.ApplyResources(this.labelPassword, "labelPassword");
            this.labelPassword.Name = "labelPassword";
            // 
            // bCancel
            // 
            resources.ApplyResources(this.bCancel, "bCancel");
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Name = "bCancel";
            this.bCancel.UseVisualStyleBackColor = true;
            this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
            // 
            // bOk
            // 
            resources.ApplyResources(this.bOk, "bOk");
            this.bOk.Name = "bOk";
            this.bOk.UseVisualStyleBackColor = true;
            this.bOk.Click += new System.EventHandler(this.bOk_Click);
            // 
            // tB_Password
            // 
            resources.ApplyResources(this.tB_Password, "tB_Password");
            this.tB_Password.Name = "tB_Password";
            this.tB_Password.UseSystemPasswordChar = true;
            // 
            // tB_Login
            // 
            resources.ApplyResources(this.tB_Login, "tB_Login");
            this.tB_Login.Name = "tB_Login";
            this.tB_Login.Text = CYVADEX.Properties.Settings.Default.Login;
            // 
            // labelServer
            // 
            resources.ApplyResources(this.labelServer, "labelServer");
            this.labelServer.Name = "labelServer";
            // 
            // b_tns
            // 
            resources.ApplyResources(this.b_tns, "b_tns");
            this.b_tns.Name = "b_tns";
            this.b_tns.UseVisualStyleBackColor = true;
            this.b_tns.Click += new System.EventHandler(this.b_tns_Click);
            // 
            // p_tns
            // 
            resources.ApplyResources(this.p_tns, "p_tns");
            this.p_tns.Controls.Add(this.textBox_JSON_Port);
            this.p_tns.Controls.Add(this.textBox_JSON_Server);
            this.p_tns.Controls.Add(this.labelPort);
            this.p_tns.Controls.Add(this.labelIPAddress);
            this.p_tns.Controls.Add(this.cB_tnsDataSource);
            this.p_tns.Controls.Add(this.labelServer);
            this.p_tns.Name = "p_tns";
            // 
            // textBox_JSON_Port
            // 
            resources.ApplyResources(this.textBox_JSON_Port, "textBox_JSON_Port");
            this.textBox_JSON_Port.Name = "textBox_JSON_Port";
            this.textBox_JSON_Port.TextChanged += new System.EventHandler(this.textBox_JSON_Port_TextChanged);
            // 
            // textBox_JSON_Server
            // 
            resources.ApplyResources(this.textBox_JSON_Server, "textBox_JSON_Server");
            this.textBox_JSON_Server.Name = "textBox_JSON_Server";
            this.textBox_JSON_Server.TextChanged += new System.EventHandler(this.textBox_JSON_Server_TextChanged);
            // 
            // labelPort
            // 
            resources.ApplyResources(this.labelPort, "labelPort");
            this.labelPort.Name = "labelPort";
            // 
            // labelIPAddress
            // 
            resources.ApplyResources(this.labelIPAddress, "labelIPAddress");
            this.labelIPAddress.Name = "labelIPAddress";
            // 
            // cB_tnsDataSource
            // 
            this.cB_tnsDataSource.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cB_tnsDataSource.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cB_tnsDataSource.FormattingEnabled = true;
            resources.ApplyResources(this.cB_tnsDataSource, "cB_tnsDataSource");
            this.cB_tnsDataSource.Name = "cB_tnsDataSource";
            this.cB_tnsDataSource.Sorted = true;
            this.cB_tnsDataSource.SelectionChangeCommitted += new System.EventHandler(this.cB_tnsDataSource_SelectionChangeCommitted);
            // 
            // comboBox_Office
            // 
            this.comboBox_Office.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Office.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_Office, "comboBox_Office");
            this.comboBox_Office.Name = "comboBox_Office";
            // 
            // labelOffice
            // 
            resources.ApplyResources(this.labelOffice, "labelOffice");
            this.labelOffice.Name = "labelOffice";
            // 
            // panel_user
            // 
            this.panel_user.Controls.Add(this.comboBox_Office_debug);
            this.panel_user.Controls.Add(this.labelUserName);
            this.panel_user.Controls.Add(this.comboBox_Office);
            this.panel_user.Controls.Add(this.tB_Login);
            this.panel_user.Controls.Add(this.tB_Password);
            this.panel_user.Controls.Add(this.labelPassword);
            this.panel_user.Controls.Add(this.labelOffice);
            resources.ApplyResources(this.panel_user, "panel_user");
            this.panel_user.Name = "panel_user";
            // 
            // comboBox_Office_debug
            // 
            this.comboBox_Office_debug.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBox_Office_debug.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBox_Office_debug.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_Office_debug, "comboBox_Office_debug");
            this.comboBox_Office_debug.Name = "comboBox_Office_debug";
            this.comboBox_Office_debug.Sorted = true;
            this.comboBox_Office_debug.SelectionChangeCommitted += new System.EventHandler(this.comboBox_Office_debug_SelectionChangeCommitted);
            // 
            // labelRole
            // 
            resources.ApplyResources(this.labelRole, "labelRole");
            this.labelRole.Name = "labelRole";
            // 
            // comboBox_Role
            // 
            this.comboBox_Role.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBox_Role, "comboBox_Role");
            this.comboBox_Role.FormattingEnabled = true;
            this.comboBox_Role.Name = "comboBox_Role";
            // 
            // gbDebug
            // 
            resources.ApplyResources(this.gbDebug, "gbDebug");
            this.gbDebug.Controls.Add(this.groupBox1);
            this.gbDebug.Controls.Add(this.bFastConnect_Custom1);
            this.gbDebug.Controls.Add(this.bFastConnect_Navigator);
            this.gbDebug.Controls.Add(this.bFastConnect_EST);
            this.gbDebug.Controls.Add(this.bFastConnect_Max);
            this.gbDebug.Controls.Add(this.bFastConnect_Dev);
            this.gbDebug.Name = "gbDebug";
            this.gbDebug.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbOrder);
            this.groupBox1.Controls.Add(this.cbTariffSettings);
            this.groupBox1.Controls.Add(this.comboBoxSelectRef);
            this.groupBox1.Controls.Add(this.cbAnalizer);
            this.groupBox1.Controls.Add(this.cbConfValue);
            this.groupBox1.Controls.Add(this.cbContractorCard);
            this.groupBox1.Controls.Add(this.cbDemand);
            this.groupBox1.Controls.Add(this.cbDriverPay);
            this.groupBox1.Controls.Add(this.cbClientCard);
            this.groupBox1.Controls.Add(this.cbAccountPay);
            this.groupBox1.Controls.Add(this.cbRef);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // cbOrder
            // 
            resources.ApplyResources(this.cbOrder, "cbOrder");
            this.cbOrder.Name = "cbOrder";
            this.cbOrder.Tag = "order";
            this.cbOrder.UseVisualStyleBackColor = true;
            this.cbOrder.CheckedChanged += new System.EventHandler(this.cbAutoStart_CheckedChanged);
            // 
            // cbTariffSettings
            // 
            resources.ApplyResources(this.cbTariffSettings, "cbTariffSettings");
            this.cbTariffSettings.Name = "cbTariffSettings";
            this.cbTariffSettings.Tag = "TariffSettingsView";
            this.cbTariffSettings.UseVisualStyleBackColor = true;
            this.cbTariffSettings.CheckedChanged += new System.EventHandler(this.cbAutoStart_CheckedChanged);
            // 
            // comboBoxSelectRef
            // 
            this.comboBoxSelectRef.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxSelectRef, "comboBoxSelectRef");
            this.comboBoxSelectRef.FormattingEnabled = true;
            this.comboBoxSelectRef.Items.AddRange(new object[] {
            resources.GetString("comboBoxSelectRef.Items"),
            resources.GetString("comboBoxSelectRef.Items1"),
            resources.GetString("comboBoxSelectRef.Items2"),
            resources.GetString("comboBoxSelectRef.Items3"),
            resources.GetString("comboBoxSelectRef.Items4"),
            resources.GetString("comboBoxSelectRef.Items5"),
            resources.GetString("comboBoxSelectRef.Items6"),
            resources.GetString("comboBoxSelectRef.Items7"),
            resources.GetString("comboBoxSelectRef.Items8"),
            resources.GetString("comboBoxSelectRef.Items9"),
            resources.GetString("comboBoxSelectRef.Items10")});
            this.comboBoxSelectRef.Name = "comboBoxSelectRef";
            // 
            // cbAnalizer
            // 
            resources.ApplyResources(this.cbAnalizer, "cbAnalizer");
            this.cbAnalizer.Name = "cbAnalizer";
            this.cbAnalizer.Tag = "Analizer";
            this.cbAnalizer.UseVisualStyleBackColor = true;
            this.cbAnalizer.CheckedChanged += new System.EventHandler(this.cbAutoStart_CheckedChanged);
            // 
            // cbConfValue
            // 
            resources.ApplyResources(this.cbConfValue, "cbConfValue");
            this.cbConfValue.Name = "cbConfValue";
            this.cbConfValue.Tag = "FConfigValue";
            this.cbConfValue.UseVisualStyleBackColor = true;
            this.cbConfValue.CheckedChanged += new System.EventHandler(this.cbAutoStart_CheckedChanged);
            // 
            // cbContractorCard
            // 
            resources.ApplyResources(this.cbContractorCard, "cbContractorCard");
            this.cbContractorCard.Name = "cbContractorCard";
            this.cbContractorCard.Tag = "ContractorCard";
            this.cbContractorCard.UseVisualStyleBackColor = true;
            this.cbContractorCard.CheckedChanged += new System.EventHandler(this.cbAutoStart_CheckedChanged);
            // 
            // cbDemand
            // 
            resources.ApplyResources(this.cbDemand, "cbDemand");
            this.cbDemand.Name = "cbDemand";
            this.cbDemand.Tag = "Demand";
            this.cbDemand.UseVisualStyleBackColor = true;
            this.cbDemand.CheckedChanged += new System.EventHandler(this.cbAutoStart_CheckedChanged);
            // 
            // cbDriverPay
            // 
            resources.ApplyResources(this.cbDriverPay, "cbDriverPay");
            this.cbDriverPay.Name = "cbDriverPay";
            this.cbDriverPay.Tag = "FDriverCard";
            this.cbDriverPay.UseVisualStyleBackColor = true;
            this.cbDriverPay.CheckedChanged += new System.EventHandler(this.cbAutoStart_CheckedChanged);
            // 
            // cbClientCard
            // 
            resources.ApplyResources(this.cbClientCard, "cbClientCard");
            this.cbClientCard.Name = "cbClientCard";
            this.cbClientCard.Tag = "ClientCard";
            this.cbClientCard.UseVisualStyleBackColor = true;
            this.cbClientCard.CheckedChanged += new System.EventHandler(this.cbAutoStart_CheckedChanged);
            // 
            // cbAccountPay
            // 
            resources.ApplyResources(this.cbAccountPay, "cbAccountPay");
            this.cbAccountPay.Name = "cbAccountPay";
            this.cbAccountPay.Tag = "FAccountPay";
            this.cbAccountPay.UseVisualStyleBackColor = true;
            this.cbAccountPay.CheckedChanged += new System.EventHandler(this.cbAutoStart_CheckedChanged);
            // 
            // cbRef
            // 
            resources.ApplyResources(this.cbRef, "cbRef");
            this.cbRef.Name = "cbRef";
            this.cbRef.Tag = "reference";
            this.cbRef.UseVisualStyleBackColor = true;
            this.cbRef.CheckedChanged += new System.EventHandler(this.cbAutoStart_CheckedChanged);
            // 
            // bFastConnect_Custom1
            // 
            resources.ApplyResources(this.bFastConnect_Custom1, "bFastConnect_Custom1");
            this.bFastConnect_Custom1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.bFastConnect_Custom1.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.bFastConnect_Custom1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.bFastConnect_Custom1.Name = "bFastConnect_Custom1";
            this.bFastConnect_Custom1.Tag = "custom";
            this.bFastConnect_Custom1.UseVisualStyleBackColor = false;
            this.bFastConnect_Custom1.Click += new System.EventHandler(this.bFastConnect_Click);
            // 
            // bFastConnect_Navigator
            // 
            resources.ApplyResources(this.bFastConnect_Navigator, "bFastConnect_Navigator");
            this.bFastConnect_Navigator.Name = "bFastConnect_Navigator";
            this.bFastConnect_Navigator.Tag = "8.11";
            this.bFastConnect_Navigator.UseVisualStyleBackColor = true;
            this.bFastConnect_Navigator.Click += new System.EventHandler(this.bFastConnect_Click);
            // 
            // bFastConnect_EST
            // 
            resources.ApplyResources(this.bFastConnect_EST, "bFastConnect_EST");
            this.bFastConnect_EST.Name = "bFastConnect_EST";
            this.bFastConnect_EST.Tag = "8.15";
            this.bFastConnect_EST.UseVisualStyleBackColor = true;
            this.bFastConnect_EST.Click += new System.EventHandler(this.bFastConnect_Click);
            // 
            // bFastConnect_Max
            // 
            resources.ApplyResources(this.bFastConnect_Max, "bFastConnect_Max");
            this.bFastConnect_Max.Name = "bFastConnect_Max";
            this.bFastConnect_Max.Tag = "8.12";
            this.bFastConnect_Max.UseVisualStyleBackColor = true;
            this.bFastConnect_Max.Click += new System.EventHandler(this.bFastConnect_Click);
            // 
            // bFastConnect_Dev
            // 
            resources.ApplyResources(this.bFastConnect_Dev, "bFastConnect_Dev");
            this.bFastConnect_Dev.Name = "bFastConnect_Dev";
            this.bFastConnect_Dev.Tag = "8.14";
            this.bFastConnect_Dev.UseVisualStyleBackColor = true;
            this.bFastConnect_Dev.Click += new System.EventHandler(this.bFastConnect_Click);
            // 
            // FLogin
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancel;
            this.Controls.Add(this.gbDebug);
            this.Controls.Add(this.bOk);
            this.Controls.Add(this.comboBox_Role);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.panel_user);
            this.Controls.Add(this.p_tns);
            this.Controls.Add(this.labelRole);
            this.Controls.Add(this.b_tns);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FLogin";
            this.Activated += new System.EventHandler(this.FLogin_Activated);
            this.Load += new System.EventHandler(this.FLogin_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FLogin_KeyDown);
            this.p_tns.ResumeLayout(false);
            this.p_tns.PerformLayout();
            this.panel_user.ResumeLayout(false);
            this.panel_user.PerformLayout();
            this.gbDebug.ResumeLayout(false);
            this.gbDebug.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

		private System.Windows.Forms.TextBox tB_Login;
        private System.Windows.Forms.Label labelUserName;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.Button bCancel;
        private System.Windows.Forms.Button bOk;
        private System.Windows.Forms.TextBox tB_Password;
        private System.Windows.Forms.Label labelServer;
		private System.Windows.Forms.Button b_tns;
		/// <summary>
		/// Server settings panel toggled by b_tns; its height is added to or removed from the form
		/// height.
		/// </summary>
		private System.Windows.Forms.Panel p_tns;
		private System.Windows.Forms.ComboBox cB_tnsDataSource;
        private System.Windows.Forms.ComboBox comboBox_Office;
        private System.Windows.Forms.Label labelOffice;
        /// <summary>
        /// Login, password and office inputs; its Enabled state tells bOk_Click which of its two
        /// modes to use.
        /// </summary>
        private System.Windows.Forms.Panel panel_user;
        /// <summary>
        /// Filled by Connect from listUserRole; the selection is used only in the role-selection
        /// press of OK.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBox_Role;
        private System.Windows.Forms.Label labelRole;
        private System.Windows.Forms.TextBox textBox_JSON_Port;
        private System.Windows.Forms.TextBox textBox_JSON_Server;
        private System.Windows.Forms.Label labelPort;
        private System.Windows.Forms.Label labelIPAddress;
        private System.Windows.Forms.ComboBox comboBox_Office_debug;
		/// <summary>
		/// Fast-connect buttons and autostart checkboxes; the constructor hides and disables this
		/// group.
		/// </summary>
		private System.Windows.Forms.GroupBox gbDebug;
		private System.Windows.Forms.Button bFastConnect_Custom1;
		private System.Windows.Forms.Button bFastConnect_Navigator;
		private System.Windows.Forms.Button bFastConnect_EST;
		private System.Windows.Forms.Button bFastConnect_Max;
		private System.Windows.Forms.Button bFastConnect_Dev;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox cbTariffSettings;
		private System.Windows.Forms.ComboBox comboBoxSelectRef;
		private System.Windows.Forms.CheckBox cbAnalizer;
		private System.Windows.Forms.CheckBox cbConfValue;
		private System.Windows.Forms.CheckBox cbContractorCard;
		private System.Windows.Forms.CheckBox cbDemand;
		private System.Windows.Forms.CheckBox cbDriverPay;
		private System.Windows.Forms.CheckBox cbClientCard;
		private System.Windows.Forms.CheckBox cbAccountPay;
		private System.Windows.Forms.CheckBox cbRef;
		private System.Windows.Forms.CheckBox cbOrder;
    }
}
