/*
 * Shows a client card for one phone number: the operator picks city, organization and call office,
 * enters a number, and the form loads the stored client details, balance, grouped and detailed
 * account payments, order counts and recent orders through commands sent with
 * Commander.Instance.action. Each load clears one of the form's lists, sends a command whose
 * callback appends to that list or sets a field, and a refresh method then rebuilds the matching
 * grid from the list. When VersionControl.CYVADEX_3870 is valid, payments and balance are read per
 * client account chosen in cb_Account; otherwise they are read by phone id, number and call
 * office. The _init flag is raised during bulk refreshes so that account selection changes made by
 * code do not start a nested refresh. From the same form the operator can post a bonus operation,
 * send a storno for a payment, edit and save client details, and export any of the three grids.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading;
using System.Globalization;
using CYVADEX.Core;
using CYVADEX.ESTControls;
using CYVADEX.Forms;
using cyvadex.core.Storages;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Commands;
using cyvadex.core.Utils;
using cyvadex.core.Gui;
using cyvadex.core.Interfaces;
using CYVADEX.UserControls;

namespace CYVADEX.Forms
{
	/// <summary>
	/// The form keeps its data in private lists and in stPhone, and rebuilds the grids from them.
	/// After a storno, bonus or pay operation, the grids are reloaded by calling
	/// button_Refresh_Click rather than by editing rows in place.
	/// </summary>
	public class FormClientCard : System.Windows.Forms.Form
	{
		/// <summary>
		/// Filled by _json_PCGetClientPay_CallBack on the phone-based path and drawn by
		/// ClientPayRefresh into dGV_ClientPay. The callback only appends, so every load clears
		/// this list first.
		/// </summary>
		private readonly List<ClientPay> listClientPay = new List<ClientPay>();
		/// <summary>
		/// Per-pay-type totals for the phone-based path, appended by
		/// _json_PCGetClientPayTotal_CallBack and drawn by ClientPayTotalRefresh into
		/// dGV_ClientPayTotal.
		/// </summary>
		private readonly List<_ST_ClientPayTotal> listClientPayTotal = new List<_ST_ClientPayTotal>();
		/// <summary>
		/// Receives the payment fetched by the storno info menu item. cMenuItem_Click shows only
		/// element 0, and the list is emptied by button_Refresh_Click and ClearControlsAccount.
		/// </summary>
		private readonly List<Pay> listPayById = new List<Pay>();
		/// <summary>
		/// Orders from the last RefreshPhoneOrder request. _json_PCGetPhoneOrder_Callback clears it
		/// before adding, and RefreshPhoneOrder turns each entry into one row of
		/// dataGridView_PhoneOrder.
		/// </summary>
		private readonly List<Order> listPhoneOrder = new List<Order>();

		/// <summary>
		/// dtStart and dtEnd hold the period that last triggered a refresh. dTP_Validated and
		/// dTP_CloseUp compare them with the pickers and reload only when a value has changed.
		/// </summary>
		private DateTime dtStart = DateTime.Now;
		private DateTime dtEnd = DateTime.Now;
		/// <summary>
		/// The phone record currently on the card. Its Id stays empty until the number is found or
		/// saved, and most loads and actions check Id before they send any command.
		/// </summary>
		OrderPhone stPhone = new OrderPhone();
		private readonly System.Windows.Forms.Form parent;
		/// <summary>
		/// Balance shown in tB_Balance, set either by _json_PCGetClientBalance_CallBack or from the
		/// Saldo of the selected ClientAccount.
		/// </summary>
		decimal dBalance;
		/// <summary>
		/// A clone, so setting a space group separator and two decimal digits in InitControls
		/// leaves the shared Global.Provider unchanged. It is used to print the entered sum in
		/// label_Result.
		/// </summary>
		NumberFormatInfo currencyProvider = (NumberFormatInfo)Global.Provider.Clone();
		/// <summary>
		/// Built by InitCMenu. Each item's Tag (0, 1 or 2) picks the branch in cMenuItem_Click, and
		/// dGV_ClientPay_MouseClick enables the items by their index before showing the menu.
		/// </summary>
		private readonly ContextMenuStrip cmenu = new ContextMenuStrip();

		/// <summary>
		/// Set by the phone order and order count callbacks in their finally blocks, so
		/// RefreshPhoneOrder and RefreshPhoneOrderCount can wait on it for up to the JSON timeout.
		/// As an AutoResetEvent, it releases one waiter per Set and then resets.
		/// </summary>
		private AutoResetEvent jsonAutoResetEvent = new AutoResetEvent(false);

		/// <summary>
		/// Accounts returned by PCGetClientAccounts. RefreshAccounts clears the list before each
		/// request and then copies it into cb_Account.
		/// </summary>
		private List<ClientAccount> clientAccountList = new List<ClientAccount>();
		/// <summary>
		/// Every callback in this form receives the command result as a List&lt;object&gt; and
		/// keeps only items whose runtime type is exactly the expected type. Nulls and any other
		/// types are skipped, and this callback appends without clearing.
		/// </summary>
		private void _json_PCGetClientAccounts_CallBack(object _obj)
		{
			if (_obj != null && _obj.GetType() == typeof(List<object>))
				foreach (object obj in (List<object>)_obj)
					if (obj != null && obj.GetType() == typeof(ClientAccount))
						clientAccountList.Add((ClientAccount)obj);
		}
		/// <summary>
		/// The list is cleared here as well as in RefreshPhoneOrder, so a late or repeated callback
		/// cannot leave duplicates. The finally block sets the event even if the loop throws, so
		/// the waiting method is not held until the timeout.
		/// </summary>
		private void _json_PCGetPhoneOrder_Callback(object _obj)
		{
			try
			{
				listPhoneOrder.Clear();
				if (_obj != null && _obj.GetType() == typeof(List<object>))
					foreach (object obj in (List<object>)_obj)
						if (obj != null && obj.GetType() == typeof(cyvadex.core.Data.Order))
							listPhoneOrder.Add((cyvadex.core.Data.Order)obj);
			}
			finally
			{
				jsonAutoResetEvent.Set();
			}
		}
		/// <summary>
		/// Only the first _ST_PhoneOrderCount item is used because of the break. A missing or zero
		/// count is shown as an empty box rather than "0", so OrderCount 0 gives "" and 5 gives
		/// "5". The last order date is printed as dd.MM.yyyy HH:mm.
		/// </summary>
		private void _json_PCGetPhoneOrderCount_Callback(object _obj)
		{
			try
			{
				if (_obj != null && _obj.GetType() == typeof(List<object>))
					foreach (object obj in (List<object>)_obj)
						if (obj != null && obj.GetType() == typeof(cyvadex.core.Data._ST_PhoneOrderCount))
						{
							cyvadex.core.Data._ST_PhoneOrderCount count = (cyvadex.core.Data._ST_PhoneOrderCount)obj;
							textBox_AllOrderCount.Text = !count.AllOrderCount.HasValue || count.AllOrderCount.Value == 0 ? "" : count.AllOrderCount.Value.ToString();
							textBox_AllCancelOrderCount.Text = !count.AllCancelOrderCount.HasValue || count.AllCancelOrderCount.Value == 0 ? "" : count.AllCancelOrderCount.Value.ToString();
							textBox_OrderCount.Text = !count.OrderCount.HasValue || count.OrderCount.Value == 0 ? "" : count.OrderCount.Value.ToString();
							textBox_CancelOrderCount.Text = !count.CancelOrderCount.HasValue || count.CancelOrderCount.Value == 0 ? "" : count.CancelOrderCount.Value.ToString();
							textBox_PDAOrderCount.Text = !count.PDAOrderCount.HasValue || count.PDAOrderCount.Value == 0 ? "" : count.PDAOrderCount.Value.ToString();
							textBox_PDACancelOrderCount.Text = !count.PDACancelOrderCount.HasValue || count.PDACancelOrderCount.Value == 0 ? "" : count.PDACancelOrderCount.Value.ToString();
							textBox_AvgPaySum.Text = !count.AvgPaySum.HasValue || count.AvgPaySum.Value == 0 ? "" : count.AvgPaySum.Value.ToString();
							textBox_LastOrderDate.Text = count.LastOrderDate.HasValue ? count.LastOrderDate.Value.ToString("dd.MM.yyyy HH:mm") : "";
							break;
						}
			}
			finally
			{
				jsonAutoResetEvent.Set();
			}
		}
		/// <summary>
		/// Takes the first decimal in the result and stops. If none arrives, dBalance keeps the 0
		/// that RefreshBalance set before sending the command.
		/// </summary>
		private void _json_PCGetClientBalance_CallBack(object _obj)
		{
			if (_obj != null && _obj.GetType() == typeof(List<object>))
				foreach (object obj in (List<object>)_obj)
					if (obj != null && obj.GetType() == typeof(decimal))
					{
						dBalance = (decimal)obj;
						break;
					}
		}
		/// <summary>
		/// Appends ClientPay items for the phone-based detail grid. LoadClientPay clears the list
		/// before each request.
		/// </summary>
		private void _json_PCGetClientPay_CallBack(object _obj)
		{
			if (_obj != null && _obj.GetType() == typeof(List<object>))
				foreach (object obj in (List<object>)_obj)
					if (obj != null && obj.GetType() == typeof(ClientPay))
						listClientPay.Add((ClientPay)obj);
		}
		/// <summary>
		/// Appends Pay items for the account-based detail grid. LoadClientPay clears listPay before
		/// sending PCGetPayV2.
		/// </summary>
		private void _json_PCGetPay_CallBack(object _obj)
		{
			if (_obj != null && _obj.GetType() == typeof(List<object>))
				foreach (object obj in (List<object>)_obj)
					if (obj != null && obj.GetType() == typeof(Pay))
						listPay.Add((Pay)obj);
		}
		/// <summary>
		/// listPay and listPayTotal are the account-based counterparts of listClientPay and
		/// listClientPayTotal. ClientPayRefresh and ClientPayTotalRefresh choose between the two
		/// pairs with the same CYVADEX_3870 check.
		/// </summary>
		private readonly List<Pay> listPay = new List<Pay>();
		private readonly List<_ST_PayTotal> listPayTotal = new List<_ST_PayTotal>();

		/// <summary>
		/// True while the constructor or a bulk refresh runs. cb_Account_SelectedIndexChanged
		/// returns at once while it is set, so refilling the account list does not start another
		/// refresh.
		/// </summary>
		private bool _init = true;

		/// <summary>
		/// InitializeComponent creates the controls. InitControls then builds the grid columns, the
		/// period and the city list, and InitCMenu builds the payment context menu. When
		/// CYVADEX_3870 is not valid, the operation, sum and comment controls are moved to fixed
		/// positions and the account label and picker are hidden, because that path does not use
		/// accounts.
		/// </summary>
		public FormClientCard(System.Windows.Forms.Form _parent)
		{
			_init = true;
			parent = _parent;

			InitializeComponent();

			this.Icon = Properties.Resources.est_taxi;

			// Clear all
			InitControls();
			InitCMenu();

			// The points and size below position the pay panel controls for the layout without an
			// account picker.
			if (VersionControl.CYVADEX_3870.IsNotValid())
			{
				label2.Location = new System.Drawing.Point(-3, 0);
				cB_Operation.Location = new System.Drawing.Point(0, 16);

				label3.Location = new System.Drawing.Point(-3, 46);
				tB_Sum.Location = new System.Drawing.Point(66, 43);

				label4.Location = new System.Drawing.Point(-3, 81);
				tB_Comment.Location = new System.Drawing.Point(0, 97);
				tB_Comment.Size = new System.Drawing.Size(265, 69);

				labelAccount.Visible = false;
				cb_Account.Visible = false;
			}
			// Lowered only after all setup, since filling cB_City during InitControls can already
			// raise selection events.
			_init = false;
		}
		
		/// <summary>
		/// Clears the items first so a second call does not duplicate them. The item order must
		/// match the indices 0, 1 and 2 that dGV_ClientPay_MouseClick enables, and the Tag values
		/// must match the branches in cMenuItem_Click.
		/// </summary>
		private void InitCMenu()
		{
			cmenu.Items.Clear();
			ToolStripMenuItem m = null;

			m = new ToolStripMenuItem(LocalizationStrings.CommonStrings.PAY_STORNO);
			m.Click += cMenuItem_Click;
			m.Tag = 0;
			cmenu.Items.Add(m);
			
			m = new ToolStripMenuItem(LocalizationStrings.CommonStrings.PAY_STORNO_INFO);
			m.Click += cMenuItem_Click;
			m.Tag = 1;
			cmenu.Items.Add(m);


			m = new ToolStripMenuItem(LocalizationStrings.CommonStrings.ACCOUNT_CLIENT_BONUS_ORDER_HANDS);
			m.Click += cMenuItem_Click;
			m.Tag = 2;
			cmenu.Items.Add(m);
		}

		/// <summary>
		/// Appends the payment fetched by id for the storno info menu item.
		/// </summary>
		private void _json_PCGetPayById_CallBack(object _obj)
		{
			if (_obj != null && _obj.GetType() == typeof(List<object>))
				foreach (object obj in (List<object>)_obj)
					if (obj != null && obj.GetType() == typeof(Pay))
						listPayById.Add((Pay)obj);
		}
		/// <summary>
		/// Acts on the Pay stored in the Tag of the selected row of dGV_ClientPay. Tag 0 sends a
		/// storno after an access check and a confirming FormPayStorno dialog. Tag 1 fetches the
		/// payment named by PayStornoId and shows its details. Tag 2 posts a manual bonus through
		/// FormClientBonusOrderHands. The storno and bonus branches reload the card with
		/// button_Refresh_Click on success, and errors in any branch are logged and shown in a
		/// message box.
		/// </summary>
		private void cMenuItem_Click(object sender, EventArgs e)
		{
			Pay iPay = dGV_ClientPay.SelectedRows[0].Tag as Pay;

			if (sender == null || sender.GetType() != typeof(ToolStripMenuItem) || iPay == null)
				return;

			if ((int)((ToolStripMenuItem)sender).Tag == 0)
			{
				// The right is checked before the dialog opens, so an operator without
				// ACCOUNT_PAY_STORNO only sees the warning.
				if (!Access.CheckAction(EnumDBAction.ACCOUNT_PAY_STORNO))
				{
					MessageBox.Show(this, LocalizationStrings.CommonStrings.ACCESS_DENIED, LocalizationStrings.CommonStrings.PAY_STORNO, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				FormPayStorno dlgStorno = new FormPayStorno(iPay);
				if (dlgStorno.ShowDialog(this) == DialogResult.Yes)
				{
					try
					{
						_JSON_PCPayStorno cmd_PCPayStorno = new _JSON_PCPayStorno();
						cmd_PCPayStorno.PayId = iPay.Id;
						// The reason text is sent only when the dialog returned a non-empty
						// description; otherwise PayText is left unset.
						if (dlgStorno.Description.Length != 0)
							cmd_PCPayStorno.PayText = dlgStorno.Description;

						JsonCommandResult cmdResult;
						// action returns 0 on success. Any other code is negated into an
						// InternalException, so the catch below logs the text built by
						// Global.get_OracleErrorText and shows it.
						int iResult = Commander.Instance.action(cmd_PCPayStorno, true, out cmdResult);
						if (iResult != 0)
							throw new InternalException(-iResult, cmdResult);
						// Reloads totals, details and balance so the storno row and its colour
						// appear at once.
						button_Refresh_Click(sender, e);
					}
					catch (InternalException err)
					{
						App._T_Log._SetLastAction(EnumLogType.Error, "PayStorno <" + Global.get_OracleErrorText(err) + ">");
						MessageBox.Show(this, Global.get_OracleErrorText(err), LocalizationStrings.CommonStrings.PAY_STORNO, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					catch (System.Exception err)
					{
						App._T_Log._SetLastAction(EnumLogType.Error, "PayStorno <" + err.Message + ">");
						MessageBox.Show(this, err.Message, LocalizationStrings.CommonStrings.PAY_STORNO, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
			// PayStornoId of the selected payment names the related storno payment, and that
			// payment is what this branch fetches and shows.
			if ((int)((ToolStripMenuItem)sender).Tag == 1)
			{
				Pay iPayById = null;

				try
				{
					_JSON_PCGetPayById cmd_PCGetPayById = new _JSON_PCGetPayById();
					cmd_PCGetPayById.PayId = iPay.PayStornoId;
					JsonCommandResult cmdResult = null;
					int iResult = Commander.Instance.action(cmd_PCGetPayById, true, _json_PCGetPayById_CallBack, out cmdResult);
					if (iResult != 0)
						throw new InternalException(-iResult, cmdResult);

					// Only the first fetched payment is shown. If nothing came back, iPayById
					// stays null and no message box appears.
					if (listPayById.Count > 0)
						iPayById = listPayById[0];
				}
				catch (InternalException err)
				{
					App._T_Log._SetLastAction(EnumLogType.Error, LocalizationStrings.CommonStrings.PAY_STORNO_INFO + " <" + Global.get_OracleErrorText(err) + ">");
					MessageBox.Show(this, Global.get_OracleErrorText(err), LocalizationStrings.CommonStrings.PAY_STORNO_INFO, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				catch (System.Exception err)
				{
					App._T_Log._SetLastAction(EnumLogType.Error, LocalizationStrings.CommonStrings.PAY_STORNO_INFO + " <" + err.Message + ">");
					MessageBox.Show(this, err.Message, LocalizationStrings.CommonStrings.PAY_STORNO_INFO, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				if (iPayById != null)
				{
					// Builds one "label: tab value" line per field. A missing pay type or user
					// prints an empty value, and the sum uses the N format of the current culture.
					string info = "";
					info += LocalizationStrings.CommonStrings.PAY_TYPE + ": \t" + (iPayById.PayType == null ? "" : iPayById.PayType.Name) + "\n";
					info += LocalizationStrings.CommonStrings.PAY_DATE + ": \t" + iPayById.PayDateTime.ToString("dd.MM.yyyy HH:mm:ss") + "\n";
					info += LocalizationStrings.CommonStrings.PAY_SUM + ": \t" + iPayById.Sum.ToString("N") + "\n";
					info += LocalizationStrings.CommonStrings.USER + ": \t" + (iPayById.User == null ? "" : iPayById.User.prpFullName) + "\n";
					info += LocalizationStrings.CommonStrings.COMMENT + ": \t" + iPayById.Text + "\n";

					MessageBox.Show(this, info, LocalizationStrings.CommonStrings.PAY_STORNO_INFO, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			if ((int)((ToolStripMenuItem)sender).Tag == 2)
			{
				// The same ACCOUNT_CLIENT_BONUS_ORDER_HANDS right also guards button_Make_Click.
				if (!Access.CheckAction(EnumDBAction.ACCOUNT_CLIENT_BONUS_ORDER_HANDS))
				{
					MessageBox.Show(this, LocalizationStrings.CommonStrings.ACCESS_DENIED, LocalizationStrings.CommonStrings.ACCOUNT_CLIENT_BONUS_ORDER_HANDS, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				// The dialog receives the payment text. The command gets the payment's order id
				// only when it has one, the dialog's BonusSum converted to double, and the call
				// office from cB_ClientOffice.
				FormClientBonusOrderHands dlgBonusHands = new FormClientBonusOrderHands(iPay.Text);
				if (dlgBonusHands.ShowDialog(this) == DialogResult.Yes)
				{
					try
					{
						PCClientBonusOrderHands cmd = new PCClientBonusOrderHands();
						if (iPay.OrderId.Length != 0)
							cmd.OrderId = iPay.OrderId;
						cmd.ClientTransferSum = (double)dlgBonusHands.BonusSum;
						cmd.ClientOfficeId = ClientOfficeId;

						JsonCommandResult cmdResult;
						int iResult = Commander.Instance.action(cmd, true, out cmdResult);
						if (iResult != 0)
							throw new InternalException(-iResult, cmdResult);
						button_Refresh_Click(sender, e);
					}
					catch (InternalException err)
					{
						App._T_Log._SetLastAction(EnumLogType.Error, "ClientBonusOrderHands <" + Global.get_OracleErrorText(err) + ">");
						MessageBox.Show(this, Global.get_OracleErrorText(err), LocalizationStrings.CommonStrings.ACCOUNT_CLIENT_BONUS_ORDER_HANDS, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					catch (System.Exception err)
					{
						App._T_Log._SetLastAction(EnumLogType.Error, "ClientBonusOrderHands <" + err.Message + ">");
						MessageBox.Show(this, err.Message, LocalizationStrings.CommonStrings.ACCOUNT_CLIENT_BONUS_ORDER_HANDS, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
		}

		/// <summary>
		/// Column names and widths come from App._T_Options. The names are also used as keys when
		/// cells are written, so a column must exist here before any refresh writes to it. A
		/// column's Tag holds a System.Type, which the totals loops read to decide what to sum: the
		/// DB and CR sums are double in both pay grids, and in the totals grid the difference
		/// column is double and the count column is int.
		/// </summary>
		private void InitControls()
		{
			// These settings only affect how sums are printed in label_Result.
			currencyProvider.NumberGroupSeparator = " ";
			currencyProvider.NumberDecimalDigits = 2;

			int iCol = 0;
			// Client pay
			#region "Client pay"
			// List pay
			iCol = dGV_ClientPay.Columns.Add(App._T_Options.CN_ACCOUNT_PAY_DT.Name,
				App._T_Options.CN_ACCOUNT_PAY_DT.Name);
			dGV_ClientPay.Columns[iCol].Width = App._T_Options.CN_ACCOUNT_PAY_DT.Width;
			dGV_ClientPay.Columns[iCol].SortMode = DataGridViewColumnSortMode.Automatic;

			iCol = dGV_ClientPay.Columns.Add(App._T_Options.CN_ACCOUNT_PAY_PAY_TYPE.Name,
				App._T_Options.CN_ACCOUNT_PAY_PAY_TYPE.Name);
			dGV_ClientPay.Columns[iCol].Width = App._T_Options.CN_ACCOUNT_PAY_PAY_TYPE.Width;
			dGV_ClientPay.Columns[iCol].SortMode = DataGridViewColumnSortMode.Automatic;

			iCol = dGV_ClientPay.Columns.Add(App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DB.Name,
				App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DB.Name);
			dGV_ClientPay.Columns[iCol].ToolTipText = App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DB.ToolTipText;
			dGV_ClientPay.Columns[iCol].Width = App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DB.Width;
			dGV_ClientPay.Columns[iCol].SortMode = DataGridViewColumnSortMode.Automatic;
			dGV_ClientPay.Columns[iCol].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			dGV_ClientPay.Columns[iCol].Tag = typeof(double);

			iCol = dGV_ClientPay.Columns.Add(App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_CR.Name,
				App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_CR.Name);
			dGV_ClientPay.Columns[iCol].ToolTipText = App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_CR.ToolTipText;
			dGV_ClientPay.Columns[iCol].Width = App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_CR.Width;
			dGV_ClientPay.Columns[iCol].SortMode = DataGridViewColumnSortMode.Automatic;
			dGV_ClientPay.Columns[iCol].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			dGV_ClientPay.Columns[iCol].Tag = typeof(double);

			iCol = dGV_ClientPay.Columns.Add(App._T_Options.CN_ACCOUNT_PAY_PAY_TEXT.Name,
				App._T_Options.CN_ACCOUNT_PAY_PAY_TEXT.Name);
			dGV_ClientPay.Columns[iCol].Width = App._T_Options.CN_ACCOUNT_PAY_PAY_TEXT.Width;
			dGV_ClientPay.Columns[iCol].SortMode = DataGridViewColumnSortMode.Automatic;

			iCol = dGV_ClientPay.Columns.Add(App._T_Options.CN_ACCOUNT_PAY_USER.Name,
				App._T_Options.CN_ACCOUNT_PAY_USER.Name);
			dGV_ClientPay.Columns[iCol].Width = App._T_Options.CN_ACCOUNT_PAY_USER.Width;
			dGV_ClientPay.Columns[iCol].SortMode = DataGridViewColumnSortMode.Automatic;
			// Sorting by payment date is the starting order. dGV_ClientPay_SortCompare keeps the
			// TOTAL row apart from the data rows and breaks date ties by Pay.iId.
			dGV_ClientPay.Sort(dGV_ClientPay.Columns[App._T_Options.CN_ACCOUNT_PAY_DT.Name], ListSortDirection.Ascending);
			#endregion

			#region "Подытоги наличных/безнала заявок"
			// Сортировка группировка
			iCol = dGV_ClientPayTotal.Columns.Add(App._T_Options.CN_ACCOUNT_PAY_PAY_TYPE.Name,
				App._T_Options.CN_ACCOUNT_PAY_PAY_TYPE.Name);
			dGV_ClientPayTotal.Columns[iCol].Width = App._T_Options.CN_ACCOUNT_PAY_PAY_TYPE.Width;
			dGV_ClientPayTotal.Columns[iCol].SortMode = DataGridViewColumnSortMode.Automatic;

			iCol = dGV_ClientPayTotal.Columns.Add(App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DB.Name,
				App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DB.Name);
			dGV_ClientPayTotal.Columns[iCol].ToolTipText = App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DB.ToolTipText;
			dGV_ClientPayTotal.Columns[iCol].Width = App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DB.Width;
			dGV_ClientPayTotal.Columns[iCol].SortMode = DataGridViewColumnSortMode.Automatic;
			dGV_ClientPayTotal.Columns[iCol].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			dGV_ClientPayTotal.Columns[iCol].Tag = typeof(double);

			iCol = dGV_ClientPayTotal.Columns.Add(App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_CR.Name,
				App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_CR.Name);
			dGV_ClientPayTotal.Columns[iCol].ToolTipText = App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_CR.ToolTipText;
			dGV_ClientPayTotal.Columns[iCol].Width = App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_CR.Width;
			dGV_ClientPayTotal.Columns[iCol].SortMode = DataGridViewColumnSortMode.Automatic;
			dGV_ClientPayTotal.Columns[iCol].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			dGV_ClientPayTotal.Columns[iCol].Tag = typeof(double);

			iCol = dGV_ClientPayTotal.Columns.Add(App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DIF.Name,
				App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DIF.Name);
			dGV_ClientPayTotal.Columns[iCol].ToolTipText = App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DIF.ToolTipText;
			dGV_ClientPayTotal.Columns[iCol].Width = App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DIF.Width;
			dGV_ClientPayTotal.Columns[iCol].SortMode = DataGridViewColumnSortMode.Automatic;
			dGV_ClientPayTotal.Columns[iCol].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			dGV_ClientPayTotal.Columns[iCol].Tag = typeof(double);

			iCol = dGV_ClientPayTotal.Columns.Add(App._T_Options.CN_ACCOUNT_PAY_COUNT.Name,
				App._T_Options.CN_ACCOUNT_PAY_COUNT.Name);
			dGV_ClientPayTotal.Columns[iCol].ToolTipText = App._T_Options.CN_ACCOUNT_PAY_COUNT.ToolTipText;
			dGV_ClientPayTotal.Columns[iCol].Width = App._T_Options.CN_ACCOUNT_PAY_COUNT.Width;
			dGV_ClientPayTotal.Columns[iCol].SortMode = DataGridViewColumnSortMode.Automatic;
			dGV_ClientPayTotal.Columns[iCol].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			dGV_ClientPayTotal.Columns[iCol].Tag = typeof(int);
			// The totals grid starts sorted by pay type name, and the same SortCompare handler is
			// attached to it in InitializeComponent.
			dGV_ClientPayTotal.Sort(dGV_ClientPayTotal.Columns[App._T_Options.CN_ACCOUNT_PAY_PAY_TYPE.Name], ListSortDirection.Ascending);
			#endregion

			#region "Период"
			// The payment period starts at midnight of the database clock's date and ends at the
			// next midnight, so at 14:30 on some day it covers 00:00 of that day to 00:00 of the
			// next. The order pickers get the same two values.
			DateTime dtNow = Clock.DBDateTime;
			dTP_Start.Value = new DateTime(dtNow.Year, dtNow.Month, dtNow.Day);
			dTP_Start.KeyUp += new KeyEventHandler(dTP_KeyUp);
			dTP_Start.CloseUp += new EventHandler(dTP_CloseUp);
			dTP_Start.Validated += new EventHandler(dTP_Validated);
			dateTimePicker_Begin.Value = dTP_Start.Value;

			// This local dtEnd hides the field of the same name, so the fields keep the
			// DateTime.Now values they were given at construction. The first Validated or CloseUp
			// on a picker therefore finds a difference and refreshes.
			DateTime dtEnd = dTP_Start.Value;
			dtEnd = dtEnd.AddDays(1);
			dTP_End.Value = dtEnd;
			dTP_End.KeyUp += new KeyEventHandler(dTP_KeyUp);
			dTP_End.CloseUp += new EventHandler(dTP_CloseUp);
			dTP_End.Validated += new EventHandler(dTP_Validated);
			dateTimePicker_End.Value = dTP_End.Value;



			#endregion
			#region "Операция начисления"
			// Selecting the first operation also colours tB_Sum through
			// cB_Operation_SelectedIndexChanged.
			cB_Operation.SelectedIndex = 0;
			#endregion
			#region "Клиентский текущий телефон"
			// The phone box is tagged as the phone order component. Enter and a completed choice
			// both go to EST_tB_PhoneNum_evChoiceComplete. Its pattern list starts empty and is
			// filled by cB_Organization_SelectedIndexChanged.
			EST_tB_PhoneNum.Tag = new EST_ObjectTag(_ET_OrderComponents.Phone);
			EST_tB_PhoneNum.KeyDown += new KeyEventHandler(EST_tB_PhoneNum_KeyDown);
			EST_tB_PhoneNum.evChoiceComplete += new _EH_ControlChoiceComplete(EST_tB_PhoneNum_evChoiceComplete);

			EST_tB_PhoneNum.PhList = new List<PhoneNumberPattern>();
			EST_tB_PhoneNum.Focus();

			#endregion
			#region "Filters"

			tB_Balance.Text = "";

			cB_City.Items.Clear();
			cB_Organization.Items.Clear();
			cB_ClientOffice.Items.Clear();

			// Cities from ListAllowableCity.FindAll(false, true) are sorted by name. The first
			// city whose Id matches the current office's CityId becomes the selection, which
			// raises cB_City_SelectedIndexChanged and fills the organization list.
			List<City> lstCitySort = new List<City>();
			foreach (City cs in ListAllowableCity.FindAll(false, true))
				lstCitySort.Add(cs);
			lstCitySort.Sort(City.CompareByName);
			foreach (City cs in lstCitySort)
			{
				cB_City.Items.Add(cs);
				if (cB_City.SelectedItem == null && cs.Id == ListOffice.CurrentOffice.CityId)
					cB_City.SelectedItem = cs;
			}

			// A single city is selected and locked. With several or none, the picker is enabled
			// only if ListOrganization.IsSupervised("") returns true.
			if (cB_City.Items.Count == 1)
			{
				cB_City.SelectedIndex = 0;
				cB_City.Enabled = false;
			}
			else
				cB_City.Enabled = ListOrganization.IsSupervised("");
			#endregion
			#region "список последних заявок"
			// The service and status columns are narrow fixed-width image columns with empty
			// header text, so their names are given only as tooltips. Their cells hold Cell
			// objects drawn by dataGridView_PhoneOrder_CellPainting.
			iCol = dataGridView_PhoneOrder.Columns.Add(App._T_Options.CN_ORDER_SERVICE.Name, "");
			dataGridView_PhoneOrder.Columns[iCol].Width = 17;
			dataGridView_PhoneOrder.Columns[iCol].Resizable = DataGridViewTriState.False;
			dataGridView_PhoneOrder.Columns[iCol].SortMode = DataGridViewColumnSortMode.Automatic;
			dataGridView_PhoneOrder.Columns[iCol].ToolTipText = App._T_Options.CN_ORDER_SERVICE.Name;

			iCol = dataGridView_PhoneOrder.Columns.Add(App._T_Options.CN_ORDER_SERVICE_LEVEL.Name, "");
			dataGridView_PhoneOrder.Columns[iCol].Width = 26;
			dataGridView_PhoneOrder.Columns[iCol].Resizable = DataGridViewTriState.False;
			dataGridView_PhoneOrder.Columns[iCol].SortMode = DataGridViewColumnSortMode.Automatic;
			dataGridView_PhoneOrder.Columns[iCol].ToolTipText = App._T_Options.CN_ORDER_SERVICE_LEVEL.Name;
			// Hidden at first; RefreshPhoneOrder sets its visibility from
			// VersionControl.Tariff_2_0 for the selected organization.
			dataGridView_PhoneOrder.Columns[iCol].Visible = false;

			iCol = dataGridView_PhoneOrder.Columns.Add(App._T_Options.CN_ORDER_OFFICE.Name,
				App._T_Options.CN_ORDER_OFFICE.Name);
			dataGridView_PhoneOrder.Columns[iCol].Width = App._T_Options.CN_ORDER_OFFICE.Width;
			dataGridView_PhoneOrder.Columns[iCol].Resizable = DataGridViewTriState.False;
			dataGridView_PhoneOrder.Columns[iCol].SortMode = DataGridViewColumnSortMode.Automatic;
			dataGridView_PhoneOrder.Columns[iCol].ToolTipText = App._T_Options.CN_ORDER_OFFICE.ToolTipText;

			iCol = dataGridView_PhoneOrder.Columns.Add(App._T_Options.CN_DRIVER_CALLSIGN.Name,
				App._T_Options.CN_DRIVER_CALLSIGN.Name);
			dataGridView_PhoneOrder.Columns[iCol].Width = App._T_Options.CN_DRIVER_CALLSIGN.Width;
			dataGridView_PhoneOrder.Columns[iCol].SortMode = DataGridViewColumnSortMode.Automatic;
			dataGridView_PhoneOrder.Columns[iCol].ToolTipText = App._T_Options.CN_DRIVER_CALLSIGN.ToolTipText;

			iCol = dataGridView_PhoneOrder.Columns.Add(App._T_Options.CN_ORDER_CAR.Name,
				App._T_Options.CN_ORDER_CAR.Name);
			dataGridView_PhoneOrder.Columns[iCol].Width = App._T_Options.CN_ORDER_CAR.Width;
			dataGridView_PhoneOrder.Columns[iCol].SortMode = DataGridViewColumnSortMode.Automatic;
			dataGridView_PhoneOrder.Columns[iCol].ToolTipText = App._T_Options.CN_ORDER_CAR.ToolTipText;

			iCol = dataGridView_PhoneOrder.Columns.Add(App._T_Options.CN_ORDER_STATUS.Name, "");
			dataGridView_PhoneOrder.Columns[iCol].Width = 25;
			dataGridView_PhoneOrder.Columns[iCol].SortMode = DataGridViewColumnSortMode.Automatic;
			dataGridView_PhoneOrder.Columns[iCol].ToolTipText = App._T_Options.CN_ORDER_STATUS.ToolTipText;
			dataGridView_PhoneOrder.Columns[iCol].Resizable = DataGridViewTriState.False;

			iCol = dataGridView_PhoneOrder.Columns.Add(App._T_Options.CN_ORDER_ADDRESS_FROM.Name,
				App._T_Options.CN_ORDER_ADDRESS_FROM.Name);
			dataGridView_PhoneOrder.Columns[iCol].Width = 300;
			dataGridView_PhoneOrder.Columns[iCol].SortMode = DataGridViewColumnSortMode.Automatic;
			dataGridView_PhoneOrder.Columns[iCol].ToolTipText = App._T_Options.CN_ORDER_ADDRESS_FROM.ToolTipText;

			iCol = dataGridView_PhoneOrder.Columns.Add(App._T_Options.CN_ORDER_ADDRESS_TO.Name,
				App._T_Options.CN_ORDER_ADDRESS_TO.Name);
			dataGridView_PhoneOrder.Columns[iCol].Width = 300;
			dataGridView_PhoneOrder.Columns[iCol].SortMode = DataGridViewColumnSortMode.Automatic;
			dataGridView_PhoneOrder.Columns[iCol].ToolTipText = App._T_Options.CN_ORDER_ADDRESS_TO.ToolTipText;

			iCol = dataGridView_PhoneOrder.Columns.Add(App._T_Options.CN_ORDER_LAST_CHANGE_STATUS_DT.Name,
				App._T_Options.CN_ORDER_LAST_CHANGE_STATUS_DT.Name);
			dataGridView_PhoneOrder.Columns[iCol].Width = 120;
			dataGridView_PhoneOrder.Columns[iCol].Resizable = DataGridViewTriState.False;
			dataGridView_PhoneOrder.Columns[iCol].SortMode = DataGridViewColumnSortMode.Automatic;
			dataGridView_PhoneOrder.Columns[iCol].ToolTipText = App._T_Options.CN_ORDER_LAST_CHANGE_STATUS_DT.ToolTipText;

			iCol = dataGridView_PhoneOrder.Columns.Add(App._T_Options.CN_ORDER_PAY_SUM.Name,
				App._T_Options.CN_ORDER_PAY_SUM.Name);
			dataGridView_PhoneOrder.Columns[iCol].Width = App._T_Options.CN_ORDER_PAY_SUM.Width;
			dataGridView_PhoneOrder.Columns[iCol].SortMode = DataGridViewColumnSortMode.Automatic;
			dataGridView_PhoneOrder.Columns[iCol].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			dataGridView_PhoneOrder.Columns[iCol].ToolTipText = App._T_Options.CN_ORDER_PAY_SUM.ToolTipText;

			iCol = dataGridView_PhoneOrder.Columns.Add(App._T_Options.CN_ORDER_CANCEL_DESCRIPTION.Name,
				App._T_Options.CN_ORDER_CANCEL_DESCRIPTION.Name);
			dataGridView_PhoneOrder.Columns[iCol].Width = App._T_Options.CN_ORDER_CANCEL_DESCRIPTION.Width;
			dataGridView_PhoneOrder.Columns[iCol].MinimumWidth = App._T_Options.CN_ORDER_CANCEL_DESCRIPTION.Width;
			dataGridView_PhoneOrder.Columns[iCol].SortMode = DataGridViewColumnSortMode.Automatic;
			dataGridView_PhoneOrder.Columns[iCol].ToolTipText = App._T_Options.CN_ORDER_CANCEL_DESCRIPTION.ToolTipText;

			// Newest orders first, by the time of their last status change.
			dataGridView_PhoneOrder.Sort(dataGridView_PhoneOrder.Columns[App._T_Options.CN_ORDER_LAST_CHANGE_STATUS_DT.Name], ListSortDirection.Descending);
			#endregion
			#region "Client Data"
			// Save and Make stay disabled until CheckButtonSave and tB_Sum_TextChanged find valid
			// input.
			comboBox_Gender.Enabled = true;
			button_Save.Enabled = false;
			button_Make.Enabled = false;
			#endregion

		}

		// При изменении телефона
		private void EST_tB_PhoneNum_evChoiceComplete(object _sender, bool _bValidated)
		{
			string sPhoneNumber = ListPhoneNumberPattern.convert_PatternToDB(EST_tB_PhoneNum.Text, CityId, Organization);

			// By operator precedence this reads as "_sender == null || (number changed && number
			// not empty)".
			if (_sender == null || stPhone.Number != sPhoneNumber && !string.IsNullOrEmpty(sPhoneNumber))
			{
				// Copies the matching phone record into stPhone. The fields below are then filled
				// from it, and an absent birth date is shown as DateTime.MinValue, which the save
				// code treats as "no date".
				stPhone.CopyOf(ListContractorPhone.get_OrderPhoneByNumber(sPhoneNumber, CityId, OrganizationId));

				textBox_ClientFirstName.Text = stPhone.ClientFirstName;
				textBox_ClientMiddleName.Text = stPhone.ClientMiddleName;
				textBox_ClientLastName.Text = stPhone.ClientLastName;
				textBox_ClientEmail.Text = stPhone.ClientEmail;
				textBox_OrganizationName.Text = stPhone.OrganizationName;
				if (stPhone.stInfoByContractor.BirthDate.HasValue)
					EST_MDP_BirthDate.Value = stPhone.stInfoByContractor.BirthDate.Value;
				else
					EST_MDP_BirthDate.Value = DateTime.MinValue;

				// Item 0 of comboBox_Gender stands for stored gender -1, so the stored value is
				// shifted up by one: 0 selects item 1 and 1 selects item 2.
				comboBox_Gender.SelectedIndex = stPhone.ClientGender + 1;

				// Cell numbers get accounts, a full refresh, the payments tab and the pay panel.
				// Other types have the tab detached and the panel hidden.
				if (EST_tB_PhoneNum.PhListCurrent != null && EST_tB_PhoneNum.PhListCurrent.PhoneType == EnumPhoneType.Cell)
				{
					RefreshAccounts();
					button_Refresh_Click(_sender, EventArgs.Empty);

					// A null Parent means the tab was detached by the else branch on an earlier
					// number. It is put back at the front and selected.
					if (tabPage_CellPhonePays.Parent == null)
					{
						tabControl1.TabPages.Insert(0, tabPage_CellPhonePays);
						tabControl1.SelectedIndex = 0;
					}

					panel_ClientPay.Visible = true;
				}
				else
				{
					tabPage_CellPhonePays.Parent = null;

					panel_ClientPay.Visible = false;
				}

				// Order counts and the order list are reloaded for every number that passes the
				// check above, whatever its phone type.
				RefreshPhoneOrderCount(); 
				RefreshPhoneOrder();

				// On the account path the pay panel needs a selected account. On the phone path it
				// needs a saved phone id, and so does Save.
				if (VersionControl.CYVADEX_3870.IsValid())
				{
					var account = (this.cb_Account.SelectedItem as ClientAccount);
					this.panel_ClientPay.Enabled = account != null;
				}
				else
				{
					button_Save.Enabled = !string.IsNullOrWhiteSpace(stPhone.Id);
					panel_ClientPay.Enabled = !string.IsNullOrWhiteSpace(stPhone.Id);
				}
			}
			else
				button_Save.Enabled = false;
		}

		private void EST_tB_PhoneNum_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter forces the reload, then moves focus to the organization name when both
			// organization and first name are empty, so a new client can be typed in, and
			// otherwise to the sum.
			if ((e.KeyCode & Keys.KeyCode) == Keys.Enter)
			{
				EST_tB_PhoneNum_evChoiceComplete(sender, true);
				if (this.textBox_OrganizationName.Text.Length == 0
					&& this.textBox_ClientFirstName.Text.Length == 0)
					this.textBox_OrganizationName.Focus();
				else
					this.tB_Sum.Focus();
			}
		}

		#region "Обработчики событий формы"

		/// <summary>
		/// KeyPreview is on, so the form sees these keys before the focused control. Every key here
		/// acts only while the pay panel is enabled, and Handled stops the control from also
		/// processing a handled key.
		/// </summary>
		private void FormClientCard_KeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode & Keys.KeyCode)
			{
				case Keys.F1:
					if (panel_ClientPay.Enabled)
					{
						// F1 focuses the account picker, or cycles its selection if it already has
						// focus, wrapping from the last item back to 0; with 3 accounts, index 2
						// goes to 0.
						if (cb_Account.Focused)
						{
							if (cb_Account.Items.Count > 0)
								cb_Account.SelectedIndex = cb_Account.SelectedIndex == cb_Account.Items.Count - 1 ? 0 : cb_Account.SelectedIndex + 1;
						}
						else
							cb_Account.Focus();
						e.Handled = true;
					}
					break;
				case Keys.F2:
					if (panel_ClientPay.Enabled)
					{
						// F2 handles the operation picker in the same way as F1 handles the
						// account picker.
						if (cB_Operation.Focused)
						{
							if (cB_Operation.Items.Count > 0)
								cB_Operation.SelectedIndex = cB_Operation.SelectedIndex == cB_Operation.Items.Count - 1 ? 0 : cB_Operation.SelectedIndex + 1;
						}
						else
							cB_Operation.Focus();
						e.Handled = true;
					}
					break;
				case Keys.F3: // Сумма
					if (panel_ClientPay.Enabled)
					{
						if (!tB_Sum.Focused)
							tB_Sum.Focus();
						e.Handled = true;
					}
					break;
				case Keys.F4: // Комментарий
					if (panel_ClientPay.Enabled)
					{
						if (!tB_Comment.Focused)
							tB_Comment.Focus();
						e.Handled = true;
					}
					break;
				// F5 focuses Make and runs it directly, with the same checks as a click.
				case Keys.F5: // Операция начисления
					if (panel_ClientPay.Enabled)
					{
						if (!button_Make.Focused)
							button_Make.Focus();
						button_Make_Click(sender, e);
						e.Handled = true;
					}
					break;

				default:
					break;
			}
		}

		/// <summary>
		/// Saves pending client edits first, so a new number gets a phone id. It then checks in
		/// order: the phone id, a selected operation, a call office, a sum that parses with
		/// Global.Provider, and the bonus right, stopping at the first failure and focusing the
		/// control involved. Operation index 0 sends PayTypeId 54 and any other index sends 59. The
		/// result, or the error in red, goes to label_Result, and a success reloads the card and
		/// clears sum and comment.
		/// </summary>
		private void button_Make_Click(object sender, EventArgs e)
		{
			if (button_Save.Enabled)
				button_Save_Click(sender, e);
			if (stPhone.Id.Length == 0)
			{
				EST_tB_PhoneNum.Focus();
				return;
			}
			if (cB_Operation.SelectedIndex == -1)
			{
				cB_Operation.Select();
				cB_Operation.DroppedDown = true;
				return;
			}
			if (ClientOfficeId.Length == 0)
			{
				MessageBox.Show(this, LocalizationStrings.CommonStrings.CALL_OFFICE_REQUIRED, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				cB_ClientOffice.Select();
				cB_ClientOffice.DroppedDown = true;
				return;
			}
			decimal decSum;
			// decSum is assigned here, before the try block, so the catch handlers can print it.
			if (!decimal.TryParse(tB_Sum.Text, System.Globalization.NumberStyles.Number, Global.Provider, out decSum))
			{
				tB_Sum.Select();
				return;
			}
			if (!Access.CheckAction(EnumDBAction.ACCOUNT_CLIENT_BONUS_ORDER_HANDS))
			{
				MessageBox.Show(this, LocalizationStrings.CommonStrings.ACCESS_DENIED, button_Make.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			try
			{
				BaseCommand commander = null;
				
				_JSON_PCClientStimul cklientStimul = new _JSON_PCClientStimul();
				// When CYVADEX_3870 is valid, the command object is replaced with
				// _JSON_PCClientStimulv2. The assignment shows it is assignable to
				// _JSON_PCClientStimul, so the fields set below go to the v2 command.
				if (VersionControl.CYVADEX_3870.IsValid())
				{
					cklientStimul = new _JSON_PCClientStimulv2();
				}


				var account = (this.cb_Account.SelectedItem as ClientAccount);
				// The account branch identifies the client by ClientAccountId only. If
				// CYVADEX_3870 is valid but no account is selected, the else branch fills the
				// phone, number and office fields on the v2 instance created above.
				if (VersionControl.CYVADEX_3870.IsValid() && account != null)
				{
					cklientStimul.ClientAccountId = account.ClientAccountId;
					cklientStimul.PayTypeId = cB_Operation.SelectedIndex == 0 ? 54 : 59;
					cklientStimul.Sum = decSum;
					if (tB_Comment.Text.Length != 0)
						cklientStimul.Text = tB_Comment.Text;

					commander = cklientStimul;
				}
				else
				{
					if (stPhone.Id.Length != 0)
						cklientStimul.PhoneId = stPhone.Id;
					cklientStimul.PhoneNumber = stPhone.Number;
					cklientStimul.PayTypeId = cB_Operation.SelectedIndex == 0 ? 54 : 59;
					cklientStimul.Sum = decSum;
					if (tB_Comment.Text.Length != 0)
						cklientStimul.Text = tB_Comment.Text;
					cklientStimul.ClientOfficeId = ClientOfficeId;

					commander = cklientStimul;
				}

				if (commander != null)
				{
					JsonCommandResult cmdResult;
					int iResult = Commander.Instance.action(commander, true, out cmdResult);
					if (iResult != 0)
						throw new InternalException(-iResult, cmdResult);
				}

				// The reload happens before label_Result is set, because button_Refresh_Click runs
				// LoadClientPayTotal, which empties label_Result.
				button_Refresh_Click(sender, e);
				label_Result.BackColor = SystemColors.Control;
				label_Result.Text = LocalizationStrings.CommonStrings.PAY_COMPLETE + "\r\n" + "(" + cB_Operation.SelectedItem + ": " + decSum.ToString(currencyProvider) + ")";
				tB_Sum.Text = "";
				tB_Sum.Select();
				tB_Comment.Text = "";
			}
			catch(InternalException err)
			{
				App._T_Log._SetLastAction(EnumLogType.Error, LocalizationStrings.CommonStrings.PAY_NOT_COMPLETE + 
					" (" + cB_Operation.SelectedItem + ": " + decSum.ToString(currencyProvider) + 
					") <" + Global.get_OracleErrorText(err) + ">");
				label_Result.BackColor = Color.Red;
				label_Result.Text = LocalizationStrings.CommonStrings.PAY_NOT_COMPLETE + 
					"\r\n" + "(" + cB_Operation.SelectedItem + ": " + decSum.ToString(currencyProvider) + ")" + 
					"\r\n" + "<" + Global.get_OracleErrorText(err) + ">";
			}
			catch (System.Exception err)
			{
				App._T_Log._SetLastAction(EnumLogType.Error, LocalizationStrings.CommonStrings.PAY_NOT_COMPLETE + 
					" (" + cB_Operation.SelectedItem + ": " + decSum.ToString(currencyProvider) + 
					") <" + err.Message + ">");
				label_Result.BackColor = Color.Red;
				label_Result.Text = LocalizationStrings.CommonStrings.PAY_NOT_COMPLETE + 
					"\r\n" + "(" + cB_Operation.SelectedItem + ": " + decSum.ToString(currencyProvider) + ")" +
					"\r\n" + "<" + err.Message + ">";
			}
		}

		/// <summary>
		/// Does nothing when CYVADEX_3870 is not valid. Otherwise it clears and disables the
		/// picker, the account list and Make, and stops if there is no phone id. It then asks for
		/// the phone's accounts in the chosen city and office. Setting SelectedIndex raises
		/// cb_Account_SelectedIndexChanged, which starts a refresh unless _init is set. Errors,
		/// including a non-zero result, are only logged, after the picker has been filled with
		/// whatever arrived.
		/// </summary>
		private void RefreshAccounts(int selectedIndex = -1)
		{
			if (VersionControl.CYVADEX_3870.IsNotValid())
				return;

			try
			{
				JsonCommandResult cmdResult;
				int iResult = -1;

				cb_Account.Items.Clear();
				clientAccountList.Clear();
				cb_Account.Enabled = false;
				button_Make.Enabled = false;
				if (string.IsNullOrEmpty(stPhone.Id))
					return;

				PCGetClientAccounts cmd = new PCGetClientAccounts();
				if (CityId.Length != 0)
					cmd.CityId = CityId;
				cmd.ClientOfficeId = ClientOfficeId;
				cmd.PhoneId = stPhone.Id;

				// The callback appends to clientAccountList, which is copied into the picker
				// below.
				iResult = Commander.Instance.action(cmd, true, _json_PCGetClientAccounts_CallBack, out cmdResult);

				foreach (ClientAccount account in clientAccountList)
				{
					cb_Account.Items.Add(account);
				}
				
				// The picker is enabled only when there is a choice to make, which means more than
				// one account. The pay panel needs at least one account.
				cb_Account.Enabled = cb_Account.Items.Count > 1;
				panel_ClientPay.Enabled = cb_Account.Items.Count != 0;

				if (cb_Account.Items.Count > 0 && cb_Account.SelectedIndex == -1)
					cb_Account.SelectedIndex = 0;
				button_Make.Enabled = cb_Account.Items.Count > 0;

				if (cb_Account.Enabled)
				{
					// Restores the caller's index when it is in range and otherwise falls back to
					// 0. With 3 accounts, selectedIndex 2 stays 2, while 5 or -1 gives 0.
					cb_Account.SelectedIndex = selectedIndex == -1 ? 0 : selectedIndex <= cb_Account.Items.Count - 1 ? selectedIndex : 0;
				}

				if (iResult != 0)
					throw new InternalException("Ошибка при обновлении списка счетов");
			}
			catch (System.Exception err)
			{
				string sMessage = "<ClientCard::RefreshAccounts> " + err.Message;
				Global.Logger.MessageError(sMessage);
			}
		}

		/// <summary>
		/// Needs the ACCOUNT_CLIENT_ACCOUNT right and a phone id; without either the box shows
		/// "???". The account path reloads the accounts, keeping the current index, and takes the
		/// selected account's Saldo, so no account leaves iResult at -1 and shows "???". The phone
		/// path asks the server for the balance with Date set to null. A success is printed with
		/// the current culture's N format plus a trailing space, and tB_Balance_TextChanged colours
		/// it.
		/// </summary>
		private void RefreshBalance()
		{
			try
			{
				if (Access.CheckAction(EnumDBAction.ACCOUNT_CLIENT_ACCOUNT) && stPhone.Id.Length != 0)
				{
					int iResult = -1;
					dBalance = 0;
					if (VersionControl.CYVADEX_3870.IsValid())
					{
						RefreshAccounts(this.cb_Account.SelectedIndex);

						var account = this.cb_Account.SelectedItem as ClientAccount;
						if (account != null)
						{
							iResult = 0;
							dBalance = account.Saldo;
						}
					}
					else
					{
						_JSON_PCGetClientBalance cmdPC = new _JSON_PCGetClientBalance();
						cmdPC.PhoneId = stPhone.Id;
						cmdPC.PhoneNumber = stPhone.Number;
						cmdPC.Date = null;
						if (ClientOfficeId.Length != 0)
							cmdPC.ClientOfficeId = ClientOfficeId;
						JsonCommandResult cmdResult;
						iResult = Commander.Instance.action(cmdPC, true, _json_PCGetClientBalance_CallBack, out cmdResult);
					}

					if (iResult != 0)
					{
						tB_Balance.Text = "???";
						return;
					}

					tB_Balance.Text = string.Format("{0:N} ", dBalance);
				}
				else
					tB_Balance.Text = "???";
			}
			catch (System.Exception err)
			{
				string sMessage = "<ClientCard::RefreshBalance> " + err.Message;
				Global.Logger.MessageError(sMessage);
			}
		}

		/// <summary>
		/// Fills listPay on the account-based path or listClientPay on the phone-based path.
		/// Failures are only logged, leaving the list empty. An empty _sPayTypeId means no pay-type
		/// filter, and PayDirectionType.Both sends no DB_CR value.
		/// </summary>
		private void LoadClientPay(string _sPayTypeId, PayDirectionType payDirectionType)
		{
			// listClientPay is cleared on both paths, and listPay is cleared on the account path
			// below, so a denied right or an early return leaves the detail list empty.
			listClientPay.Clear();

			if (!Access.CheckAction(EnumDBAction.ACCOUNT_CLIENT_PAY))
				return;
			try
			{
				JsonCommandResult cmdResult;
				int iResult = -1;
				if (VersionControl.CYVADEX_3870.IsValid())
				{
					listPay.Clear();

					if (this.cb_Account.SelectedItem == null && !(this.cb_Account.SelectedItem is ClientAccount))
						return;

					// PCGetPayV2 is held in a PCGetPay variable, and the fields set below are
					// declared on that type.
					PCGetPay cmd = new PCGetPayV2();
					
					cmd.AccountId = (this.cb_Account.SelectedItem as ClientAccount).ClientAccountId;
					cmd.WithStorno = checkBox_WithStorno.Checked;
					if(payDirectionType != PayDirectionType.Both)
						cmd.DB_CR = payDirectionType == PayDirectionType.Debet ? "DB" : "CR";
					if (_sPayTypeId.Length != 0)
						cmd.PayTypeId = _sPayTypeId;
					// Both paths use the payment pickers' period, and both pass the With storno
					// check box state through WithStorno.
					cmd.BeginDate = dTP_Start.Value;
					cmd.EndDate = dTP_End.Value;

					iResult = Commander.Instance.action(cmd, true, this._json_PCGetPay_CallBack, out cmdResult);
				}
				else
				{

					_JSON_PCGetClientPay cmd = new _JSON_PCGetClientPay();

					if (!string.IsNullOrEmpty(stPhone.Id))
					{
						cmd.PhoneId = stPhone.Id;
					}
					cmd.PhoneNumber = stPhone.Number;
					cmd.BeginDate = dTP_Start.Value;
					cmd.EndDate = dTP_End.Value;
					if (_sPayTypeId.Length != 0)
						cmd.PayTypeId = _sPayTypeId;
					if (payDirectionType != PayDirectionType.Both)
						cmd.DB_CR = payDirectionType == PayDirectionType.Debet ? "DB" : "CR";
					cmd.WithStorno = checkBox_WithStorno.Checked;

					if (!string.IsNullOrEmpty(this.ClientOfficeId))
					{
						cmd.ClientOfficeId = this.ClientOfficeId;
					}

					iResult = Commander.Instance.action(cmd, true, _json_PCGetClientPay_CallBack, out cmdResult);

				}

				if (iResult != 0)
					throw new InternalException( -iResult, cmdResult);
			}
			catch (InternalException err)
			{
				App._T_Log._SetLastAction(EnumLogType.Error, "LoadClientPay <" + Global.get_OracleErrorText(err) + ">");
			}
			catch (System.Exception err)
			{
				App._T_Log._SetLastAction(EnumLogType.Error, "LoadClientPay <" + err.Message + ">");
			}
		}
		
		/// <summary>
		/// Remembers the selected row index and rebuilds the detail grid. Row 0 is a frozen total
		/// row with a thicker divider that shows the pay type filter ("all" when _sPayTypeId is
		/// empty), and label_PayFilter repeats the filter. Then it adds one row per payment from
		/// listPay or listClientPay, fills row 0 with column totals, re-applies the current sort
		/// and reselects the remembered index if it still exists. Any exception is logged and
		/// leaves the grid as far as it got.
		/// </summary>
		private void ClientPayRefresh(string _sPayTypeId)
		{
			try
			{
				int old_row = dGV_ClientPay.SelectedRows.Count == 0 ? 0 : dGV_ClientPay.SelectedRows[0].Index;

				dGV_ClientPay.Rows.Clear();
				int iRow = 0;
				iRow = dGV_ClientPay.Rows.Add();
				dGV_ClientPay.Rows[iRow].Frozen = true;
				dGV_ClientPay.Rows[iRow].DividerHeight = 2;
				// A non-empty pay type id is looked up in ListPayType for its display name.
				dGV_ClientPay[App._T_Options.CN_ACCOUNT_PAY_PAY_TYPE.Name, iRow].Value = _sPayTypeId.Length == 0 ?
					LocalizationStrings.CommonStrings.OPERATION_ALL : ListPayType.Find(_sPayTypeId).Name;
				label_PayFilter.Text = LocalizationStrings.CommonStrings.PAY_TYPE + ": " + (_sPayTypeId.Length == 0 ?
					LocalizationStrings.CommonStrings.OPERATION_ALL : ListPayType.Find(_sPayTypeId).Name);

				if (VersionControl.CYVADEX_3870.IsValid())
				{
					foreach (Pay pay in this.listPay)
					{
						iRow = dGV_ClientPay.Rows.Add();
						dGV_ClientPay[App._T_Options.CN_ACCOUNT_PAY_DT.Name, iRow].Value = pay.PayDateTime;
						// When the payment's type cannot be resolved, the raw id is shown as
						// "id_pay_type=" followed by the id.
						dGV_ClientPay[App._T_Options.CN_ACCOUNT_PAY_PAY_TYPE.Name, iRow].Value = pay.PayType == null ? "id_pay_type=" + pay.PayTypeId : pay.PayType.Name;

						// Debet sums go to the DB column and every other direction to the CR
						// column, so each data row fills exactly one of the two.
						if(pay.DirectionType == PayDirectionType.Debet)
							dGV_ClientPay[App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DB.Name, iRow].Value = pay.Sum;
						else
							dGV_ClientPay[App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_CR.Name, iRow].Value = pay.Sum;

						dGV_ClientPay[App._T_Options.CN_ACCOUNT_PAY_PAY_TEXT.Name, iRow].Value = pay.Text;
						// The user name is shown only when the payment has a UserId and that user
						// resolves.
						dGV_ClientPay[App._T_Options.CN_ACCOUNT_PAY_USER.Name, iRow].Value = pay.UserId.Length == 0 ? "" : pay.User == null ? "" : pay.User.prpFullName;

						// Payments linked to a storno are tinted by StornoTypeId: "1" in light red
						// with red selection text, "2" in light blue with blue selection text.
						// Other values keep the default colours.
						if (pay.PayStornoId.Length != 0)
						{
							if (pay.StornoTypeId == "1")
							{
								dGV_ClientPay.Rows[iRow].DefaultCellStyle.ForeColor = Color.FromArgb(255, 128, 128);
								dGV_ClientPay.Rows[iRow].DefaultCellStyle.SelectionForeColor = Color.Red;
							}
							if (pay.StornoTypeId == "2")
							{
								dGV_ClientPay.Rows[iRow].DefaultCellStyle.ForeColor = Color.FromArgb(128, 128, 255);
								dGV_ClientPay.Rows[iRow].DefaultCellStyle.SelectionForeColor = Color.Blue;
							}
						}

						// The Tag keeps the Pay object for the context menu, double-click and
						// SortCompare tie-breaks.
						dGV_ClientPay.Rows[iRow].Tag = pay;
					}
				}
				else
				{
					foreach (ClientPay pay in this.listClientPay)
					{
						iRow = dGV_ClientPay.Rows.Add();
						dGV_ClientPay[App._T_Options.CN_ACCOUNT_PAY_DT.Name, iRow].Value = pay.PayDateTime;
						dGV_ClientPay[App._T_Options.CN_ACCOUNT_PAY_PAY_TYPE.Name, iRow].Value = pay.PayType == null ? "id_pay_type=" + pay.PayTypeId : pay.PayType.Name;

						if (pay.DirectionType == PayDirectionType.Debet)
							dGV_ClientPay[App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DB.Name, iRow].Value = pay.Sum;
						else
							dGV_ClientPay[App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_CR.Name, iRow].Value = pay.Sum;

						dGV_ClientPay[App._T_Options.CN_ACCOUNT_PAY_PAY_TEXT.Name, iRow].Value = pay.Text;
						dGV_ClientPay[App._T_Options.CN_ACCOUNT_PAY_USER.Name, iRow].Value = pay.UserId.Length == 0 ? "" : pay.User == null ? "" : pay.User.prpFullName;

						if (pay.PayStornoId.Length != 0)
						{
							if (pay.StornoTypeId == "1")
							{
								dGV_ClientPay.Rows[iRow].DefaultCellStyle.ForeColor = Color.FromArgb(255, 128, 128);
								dGV_ClientPay.Rows[iRow].DefaultCellStyle.SelectionForeColor = Color.Red;
							}
							if (pay.StornoTypeId == "2")
							{
								dGV_ClientPay.Rows[iRow].DefaultCellStyle.ForeColor = Color.FromArgb(128, 128, 255);
								dGV_ClientPay.Rows[iRow].DefaultCellStyle.SelectionForeColor = Color.Blue;
							}
						}

						dGV_ClientPay.Rows[iRow].Tag = pay;
					}
				}

				// The string tag is how dGV_ClientPay_SortCompare recognises the total row.
				if (dGV_ClientPay.Rows.Count > 0)
					dGV_ClientPay.Rows[0].Tag = LocalizationStrings.CommonStrings.TOTAL;

				// Rebuilds row 0 as per-column sums over rows 1..n. A column is summed only when
				// its Tag holds the type TimeSpan, int, UInt32 or double. The first non-null
				// cell seeds the total and later cells are added to it, so a column with no values
				// stays null rather than showing 0.
				for (int iCol = 0; iCol < dGV_ClientPay.Columns.Count; iCol++)
				{
					for (iRow = 1; iRow < dGV_ClientPay.Rows.Count; iRow++)
					{
						try
						{
							// InitControls stores System.Type instances such as typeof(double) in
							// the Tag, so each test compares the Tag against the column's type.
							if ((dGV_ClientPay.Columns[iCol].Tag as Type) == typeof(TimeSpan) && dGV_ClientPay[iCol, iRow].Value != null)
							{
								if (dGV_ClientPay[iCol, 0].Value == null)
									dGV_ClientPay[iCol, 0].Value = dGV_ClientPay[iCol, iRow].Value;
								else
									dGV_ClientPay[iCol, 0].Value = ((TimeSpan)dGV_ClientPay[iCol, 0].Value)
									.Add((TimeSpan)dGV_ClientPay[iCol, iRow].Value);
							}
							else if ((dGV_ClientPay.Columns[iCol].Tag as Type) == typeof(int) && dGV_ClientPay[iCol, iRow].Value != null)
							{
								if (dGV_ClientPay[iCol, 0].Value == null)
									dGV_ClientPay[iCol, 0].Value = dGV_ClientPay[iCol, iRow].Value;
								else
									dGV_ClientPay[iCol, 0].Value = (int)dGV_ClientPay[iCol, 0].Value
									+ (int)dGV_ClientPay[iCol, iRow].Value;
							}
							else if ((dGV_ClientPay.Columns[iCol].Tag as Type) == typeof(UInt32) && dGV_ClientPay[iCol, iRow].Value != null)
							{
								if (dGV_ClientPay[iCol, 0].Value == null)
									dGV_ClientPay[iCol, 0].Value = dGV_ClientPay[iCol, iRow].Value;
								else
									dGV_ClientPay[iCol, 0].Value = (UInt32)dGV_ClientPay[iCol, 0].Value
									+ (UInt32)dGV_ClientPay[iCol, iRow].Value;
							}
							else if ((dGV_ClientPay.Columns[iCol].Tag as Type) == typeof(double) && dGV_ClientPay[iCol, iRow].Value != null)
							{
								if (dGV_ClientPay[iCol, 0].Value == null)
									dGV_ClientPay[iCol, 0].Value = dGV_ClientPay[iCol, iRow].Value;
								else
									dGV_ClientPay[iCol, 0].Value = (double)dGV_ClientPay[iCol, 0].Value
									+ (double)dGV_ClientPay[iCol, iRow].Value;
							}
						}
						catch (System.Exception err)
						{
							App._T_Log._SetLastAction(EnumLogType.Error, "FDriverCard::ClientPayRefresh(1)::[<" + err.Message + ">]");
						}
					}
				}

				// Rows added after a sort are not placed by it, so the grid is sorted again in its
				// current column and direction. SortOrder.None leaves the order as added.
				if (dGV_ClientPay.SortedColumn != null)
				{
					switch (dGV_ClientPay.SortOrder)
					{
						case SortOrder.None: break;
						case SortOrder.Ascending: dGV_ClientPay.Sort(dGV_ClientPay.SortedColumn, ListSortDirection.Ascending); break;
						case SortOrder.Descending: dGV_ClientPay.Sort(dGV_ClientPay.SortedColumn, ListSortDirection.Descending); break;
					}
				}
				// Reselects by position: if row 5 was selected and only 3 rows remain, nothing is
				// selected.
				if (dGV_ClientPay.RowCount > old_row)
					dGV_ClientPay.Rows[old_row].Selected = true;
			}
			catch (System.Exception err)
			{
				App._T_Log._SetLastAction(EnumLogType.Error, "FormClientCard::ClientPayRefresh(2)::<" + err.Message + ">");
			}
		}

		/// <summary>
		/// Make is enabled when the sum parses as a number with Global.Provider and, on the account
		/// path, an account is selected. cB_Organization_SelectedIndexChanged also calls this with
		/// a null sender after changing the sum regex list.
		/// </summary>
		private void tB_Sum_TextChanged(object sender, EventArgs e)
		{
			double result;
			var resparse = double.TryParse(tB_Sum.Text, System.Globalization.NumberStyles.Number, Global.Provider, out result);
			if (VersionControl.CYVADEX_3870.IsValid())
			{
				var account = (this.cb_Account.SelectedItem as ClientAccount);
				this.button_Make.Enabled = account != null && resparse;
			}
			else
				button_Make.Enabled = resparse;
		}

		/// <summary>
		/// Used by both pay grids. Each row tagged TOTAL gets a fixed result whose sign follows the
		/// grid's SortOrder. The grid reverses comparison results for descending sorts, so the
		/// TOTAL row keeps the same place in either direction. When either value is null the event
		/// is left unhandled and the grid's default comparison applies.
		/// </summary>
		private void dGV_ClientPay_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
		{
			if (e.RowIndex1 == e.RowIndex2)
				return;

			DataGridView dGV = (DataGridView)sender;

			if (dGV.Rows[e.RowIndex1].Tag != null
				&& dGV.Rows[e.RowIndex1].Tag.GetType() == typeof(string)
				&& (string)dGV.Rows[e.RowIndex1].Tag == LocalizationStrings.CommonStrings.TOTAL)
			{
				e.SortResult = dGV.SortOrder == System.Windows.Forms.SortOrder.Ascending ? -1 : 1;
				e.Handled = true;
				return;
			}

			if (dGV.Rows[e.RowIndex2].Tag != null
				&& dGV.Rows[e.RowIndex2].Tag.GetType() == typeof(string)
				&& (string)dGV.Rows[e.RowIndex2].Tag == LocalizationStrings.CommonStrings.TOTAL)
			{
				e.SortResult = dGV.SortOrder == System.Windows.Forms.SortOrder.Ascending ? 1 : -1;
				e.Handled = true;
				return;
			}

			if (e.CellValue1 == null || e.CellValue2 == null)
				return;

			// Only the date column is compared here. Equal dates are ordered by the iId of the Pay
			// objects in the row tags, and a failed cast is written to the console, leaving the
			// default comparison in place.
			if (e.Column.Name == App._T_Options.CN_ACCOUNT_PAY_DT.Name)
			{
				try
				{
					e.SortResult = ((DateTime)e.CellValue1).CompareTo((DateTime)e.CellValue2);
					if (e.SortResult == 0 && dGV.Rows[e.RowIndex1].Tag != null && dGV.Rows[e.RowIndex2].Tag != null)
					{
						e.SortResult = e.SortResult = ((Pay)(dGV.Rows[e.RowIndex1].Tag)).iId.CompareTo(
							((Pay)(dGV.Rows[e.RowIndex2].Tag)).iId);
					}
					e.Handled = true;
				}
				catch (System.Exception err)
				{
					Console.WriteLine("EST.FormClientCard::dGV_ClientPay_SortCompare[" + err.Message + "]");
				}
			}

		}

		/// <summary>
		/// The text is parsed with the current culture and its default number styles, which allow a
		/// trailing space. A value of 0 or below, such as "-15.00 ", turns the box OrangeRed, while
		/// "???" fails to parse and keeps the normal colour.
		/// </summary>
		private void tB_Balance_TextChanged(object sender, EventArgs e)
		{
			double iBalance;
			if (double.TryParse(tB_Balance.Text, out iBalance) && iBalance <= 0)
				tB_Balance.ForeColor = Color.OrangeRed;
			else
				tB_Balance.ForeColor = SystemColors.WindowText;
		}

		/// <summary>
		/// Shared by both pay grids. Double values are printed with the current culture's N format,
		/// so 1500.5 becomes "1,500.50" under an English culture. Other values keep the grid's
		/// default formatting.
		/// </summary>
		private void dGV_ClientPay_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			DataGridView dGV = (DataGridView)sender;

			if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && e.Value != null && e.Value.GetType() == typeof(double))
			{
				if (dGV[e.ColumnIndex, e.RowIndex].Value == null)
				{
					e.Value = "";
				}
				else
				{
					e.Value = String.Format("{0:N}", (double)dGV[e.ColumnIndex, e.RowIndex].Value);
					e.FormattingApplied = true;
				}
			}
		}

		/// <summary>
		/// Does nothing without a phone id. The title is the tab text, the number, the current
		/// filter label and the payment period, trimmed, and the whole dGV_ClientPay grid, total
		/// row included, goes to Export.
		/// </summary>
		private void buttonExcel2007_Click(object sender, EventArgs e)
		{
			if (stPhone.Id.Length == 0) return;
			string exportTitle = tabPage_CellPhonePays.Text;
			exportTitle += " (";
			exportTitle += stPhone.Number;
			exportTitle += ", " + label_PayFilter.Text;
			exportTitle += ")";

			DateTime dtBegin = dTP_Start.Value;
			DateTime dtEnd = dTP_End.Value;

			exportTitle += " " + LocalizationStrings.CommonStrings.DATE_FROM + " " +
				dtBegin.ToShortDateString() + " " + dtBegin.ToShortTimeString() + " " +
				LocalizationStrings.CommonStrings.DATE_TO + " " +
				dtEnd.ToShortDateString() + " " + dtEnd.ToShortTimeString() + " ";

			exportTitle = exportTitle.Trim();

			try
			{
				Export exp = new Export(dGV_ClientPay, "General export", exportTitle);
				exp.Create();
			}
			catch (System.Exception exc)
			{
				MessageBox.Show("Exception caught: " + exc.Message);
			}
		}

		/// <summary>
		/// Colours the sum box by operation: index 0 green, index 1 orange, and no selection or any
		/// other index the normal window colour.
		/// </summary>
		private void cB_Operation_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cB_Operation.SelectedIndex == -1)
			{
				tB_Sum.BackColor = SystemColors.Window;
			}
			else
			{
				switch (cB_Operation.SelectedIndex)
				{
					case 0:
						tB_Sum.BackColor = Color.FromArgb(127, 255, 127);
						break;
					case 1:
						tB_Sum.BackColor = Color.FromArgb(255, 127, 0);
						break;
					default:
						tB_Sum.BackColor = SystemColors.Window;
						break;
				}
			}
		}

		/// <summary>
		/// Full reload of the payment side. It requires a call office, then clears every list,
		/// reloads and draws the totals, empties the detail grid and reloads the balance. _init
		/// stays set throughout, so account selection changes made by RefreshBalance through
		/// RefreshAccounts do not re-enter this method.
		/// </summary>
		private void button_Refresh_Click(object sender, EventArgs e)
		{
			_init = true;
			if (ClientOfficeId.Length == 0)
			{
				MessageBox.Show(this, LocalizationStrings.CommonStrings.CALL_OFFICE_REQUIRED, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				cB_ClientOffice.Select();
				cB_ClientOffice.DroppedDown = true;
				return;
			}
			listClientPay.Clear();
			listClientPayTotal.Clear();
			listPay.Clear();
			listPayById.Clear();
			listPayTotal.Clear();
			listPhoneOrder.Clear();
			
			// Totals come first. The detail grid is filled only on a double-click in the totals
			// grid, so here it is reset to an empty filter.
			LoadClientPayTotal();
			ClientPayTotalRefresh();

			ClearClientPay();

			

			RefreshBalance();
			_init = false;
		}
		/// <summary>
		/// Appends phone-based totals; LoadClientPayTotal clears the list first.
		/// </summary>
		private void _json_PCGetClientPayTotal_CallBack(object _obj)
		{
			if (_obj != null && _obj.GetType() == typeof(List<object>))
				foreach (object obj in (List<object>)_obj)
					if (obj != null && obj.GetType() == typeof(_ST_ClientPayTotal))
						listClientPayTotal.Add((_ST_ClientPayTotal)obj);
		}
		/// <summary>
		/// Appends account-based totals; LoadClientPayTotal clears the list on that path.
		/// </summary>
		private void _json_PCGetPayTotal_CallBack(object _obj)
		{
			if (_obj != null && _obj.GetType() == typeof(List<object>))
				foreach (object obj in (List<object>)_obj)
					if (obj != null && obj.GetType() == typeof(_ST_PayTotal))
						this.listPayTotal.Add((_ST_PayTotal)obj);
		}

		/// <summary>
		/// Resets sum, comment and result label each time, then needs a phone id and the
		/// ACCOUNT_CLIENT_PAY right. It asks for totals over the whole payment period with no pay
		/// type, direction or account type filter, only the storno flag. The account path stops if
		/// no account is selected. Errors are written to both the action log and Global.Logger.
		/// </summary>
		private void LoadClientPayTotal()
		{
			tB_Sum.Text = "";
			tB_Comment.Text = "";
			label_Result.Text = "";

			this.listClientPayTotal.Clear();
			if (string.IsNullOrEmpty(stPhone.Id))
				return;

			if (!Access.CheckAction(EnumDBAction.ACCOUNT_CLIENT_PAY))
				return;
			try
			{
				JsonCommandResult cmdResult;
				int iResult = -1;
				if (VersionControl.CYVADEX_3870.IsValid())
				{
					this.listPayTotal.Clear();

					if ((this.cb_Account.SelectedItem == null) || !(this.cb_Account.SelectedItem is ClientAccount))
						return;

					var account = (this.cb_Account.SelectedItem as ClientAccount);

					PCGetPayTotal cmd = new PCGetPayTotalv2();
					cmd.AccountId = account.ClientAccountId;
					cmd.BeginDate = dTP_Start.Value;
					cmd.EndDate = dTP_End.Value;
					cmd.PayTypeId = null;
					cmd.DB_CR = null;
					cmd.WithStorno = checkBox_WithStorno.Checked;
					cmd.AccountType = null;

					iResult = Commander.Instance.action(cmd, true, this._json_PCGetPayTotal_CallBack, out cmdResult);

				}
				else
				{
					_JSON_PCGetClientPayTotal cmd = new _JSON_PCGetClientPayTotal();
					cmd.PhoneId = stPhone.Id;
					cmd.PhoneNumber = stPhone.Number;
					cmd.BeginDate = dTP_Start.Value;
					cmd.EndDate = dTP_End.Value;
					cmd.PayTypeId = null;
					cmd.DB_CR = null;
					cmd.WithStorno = checkBox_WithStorno.Checked;
					cmd.AccountType = null;
					cmd.ClientOfficeId = ClientOfficeId;
					iResult = Commander.Instance.action(cmd, true, _json_PCGetClientPayTotal_CallBack, out cmdResult);

				}

				if (iResult != 0)
					throw new InternalException(-iResult, cmdResult);
			}
			catch (InternalException err)
			{
				App._T_Log._SetLastAction(EnumLogType.Error, "LoadClientPayTotal <" + Global.get_OracleErrorText(err) + ">");
				Global.Logger.MessageError("LoadClientPayTotal <" + Global.get_OracleErrorText(err) + ">");
			}
			catch (System.Exception err)
			{
				App._T_Log._SetLastAction(EnumLogType.Error, "LoadClientPayTotal <" + err.Message + ">");
				Global.Logger.MessageError("LoadClientPayTotal <" + err.Message + ">");
			}
		}
		/// <summary>
		/// Rebuilds the totals grid: a frozen row 0 tagged TOTAL and labelled "all", then one row
		/// per total from listPayTotal or listClientPayTotal. Each row's difference is SumCr minus
		/// SumDb, so CR 300 and DB 120 give 180. Row 0 then receives per-column sums for columns
		/// whose Tag is TimeSpan, int, UInt32 or double; the pay type column has no Tag and is not
		/// summed. Row 0 is selected at the end.
		/// </summary>
		private void ClientPayTotalRefresh()
		{
			try
			{
				int old_row = dGV_ClientPayTotal.SelectedRows.Count == 0 ? 0 : dGV_ClientPayTotal.SelectedRows[0].Index;
				dGV_ClientPayTotal.Rows.Clear();
				int iRow = 0;
				iRow = dGV_ClientPayTotal.Rows.Add();
				dGV_ClientPayTotal.Rows[iRow].Frozen = true;
				dGV_ClientPayTotal.Rows[iRow].DividerHeight = 2;
				dGV_ClientPayTotal.Rows[iRow].Tag = LocalizationStrings.CommonStrings.TOTAL;
				dGV_ClientPayTotal[App._T_Options.CN_ACCOUNT_PAY_PAY_TYPE.Name, iRow].Value = LocalizationStrings.CommonStrings.OPERATION_ALL;
				if (VersionControl.CYVADEX_3870.IsValid())
				{
					foreach (_ST_PayTotal payTotal in this.listPayTotal)
					{
						iRow = dGV_ClientPayTotal.Rows.Add();
						// The Tag keeps the total object so dGV_PayTotal_MouseDoubleClick can read
						// its PayTypeId.
						dGV_ClientPayTotal.Rows[iRow].Tag = payTotal;

						dGV_ClientPayTotal[App._T_Options.CN_ACCOUNT_PAY_PAY_TYPE.Name, iRow].Value = payTotal.PayType == null ? "id_pay_type=" + payTotal.PayTypeId : payTotal.PayType.Name;
						dGV_ClientPayTotal[App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DB.Name, iRow].Value = payTotal.SumDb;
						dGV_ClientPayTotal[App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_CR.Name, iRow].Value = payTotal.SumCr;
						dGV_ClientPayTotal[App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DIF.Name, iRow].Value = payTotal.SumCr - payTotal.SumDb;
						dGV_ClientPayTotal[App._T_Options.CN_ACCOUNT_PAY_COUNT.Name, iRow].Value = payTotal.Count;

					}
				}
				else
				{
					foreach (_ST_ClientPayTotal payTotal in this.listClientPayTotal)
					{
						iRow = dGV_ClientPayTotal.Rows.Add();
						dGV_ClientPayTotal.Rows[iRow].Tag = payTotal;

						dGV_ClientPayTotal[App._T_Options.CN_ACCOUNT_PAY_PAY_TYPE.Name, iRow].Value = payTotal.PayType == null ? "id_pay_type=" + payTotal.PayTypeId : payTotal.PayType.Name;
						dGV_ClientPayTotal[App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DB.Name, iRow].Value = payTotal.SumDb;
						dGV_ClientPayTotal[App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_CR.Name, iRow].Value = payTotal.SumCr;
						dGV_ClientPayTotal[App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DIF.Name, iRow].Value = payTotal.SumCr - payTotal.SumDb;
						dGV_ClientPayTotal[App._T_Options.CN_ACCOUNT_PAY_COUNT.Name, iRow].Value = payTotal.Count;

					}
				}
				for (int iCol = 0; iCol < dGV_ClientPayTotal.Columns.Count; iCol++)
				{
					for (iRow = 1; iRow < dGV_ClientPayTotal.Rows.Count; iRow++)
					{
						if (dGV_ClientPayTotal[iCol, iRow].Value != null)
						{
							// The first non-null cell seeds row 0 and later cells are added to it.
							// A column with no values stays null instead of showing 0.
							bool isNull = (dGV_ClientPayTotal[iCol, 0].Value == null);
							try
							{
								if ((dGV_ClientPayTotal.Columns[iCol].Tag as Type) == typeof(TimeSpan))
								{
									if (isNull)
										dGV_ClientPayTotal[iCol, 0].Value = dGV_ClientPayTotal[iCol, iRow].Value;
									else
										dGV_ClientPayTotal[iCol, 0].Value = ((TimeSpan)dGV_ClientPayTotal[iCol, 0].Value)
										.Add((TimeSpan)dGV_ClientPayTotal[iCol, iRow].Value);
								}
								else if ((dGV_ClientPayTotal.Columns[iCol].Tag as Type) == typeof(int))
								{
									if (isNull)
										dGV_ClientPayTotal[iCol, 0].Value = dGV_ClientPayTotal[iCol, iRow].Value;
									else
										dGV_ClientPayTotal[iCol, 0].Value = (int)dGV_ClientPayTotal[iCol, 0].Value
										+ (int)dGV_ClientPayTotal[iCol, iRow].Value;
								}
								else if ((dGV_ClientPayTotal.Columns[iCol].Tag as Type) == typeof(UInt32))
								{
									if (isNull)
										dGV_ClientPayTotal[iCol, 0].Value = dGV_ClientPayTotal[iCol, iRow].Value;
									else
										dGV_ClientPayTotal[iCol, 0].Value = (UInt32)dGV_ClientPayTotal[iCol, 0].Value
										+ (UInt32)dGV_ClientPayTotal[iCol, iRow].Value;
								}
								else if ((dGV_ClientPayTotal.Columns[iCol].Tag as Type) == typeof(double))
								{
									if (isNull)
										dGV_ClientPayTotal[iCol, 0].Value = dGV_ClientPayTotal[iCol, iRow].Value;
									else
										dGV_ClientPayTotal[iCol, 0].Value = (double)dGV_ClientPayTotal[iCol, 0].Value
										+ (double)dGV_ClientPayTotal[iCol, iRow].Value;
								}
							}
							catch (System.Exception err)
							{
								App._T_Log._SetLastAction(EnumLogType.Error, "FAccountPay::ClientPayRefresh(1)::[<" + err.Message + ">]");
							}
						}
					}
					// The grid is sorted again in its current column and direction once the totals
					// are filled.
					if (dGV_ClientPayTotal.SortedColumn != null)
					{
						switch (dGV_ClientPayTotal.SortOrder)
						{
							case SortOrder.None: break;
							case SortOrder.Ascending: dGV_ClientPayTotal.Sort(dGV_ClientPayTotal.SortedColumn, ListSortDirection.Ascending); break;
							case SortOrder.Descending: dGV_ClientPayTotal.Sort(dGV_ClientPayTotal.SortedColumn, ListSortDirection.Descending); break;
						}
					}
				}
				dGV_ClientPayTotal.Rows[0].Selected = true;
			}
			catch (System.Exception err)
			{
				App._T_Log._SetLastAction(EnumLogType.Error, "FormClientCard::ClientPayRefresh(2)::<" + err.Message + ">");
			}
		}
		/// <summary>
		/// Empties the detail list and filter label and redraws the grid with no pay type filter.
		/// The callers clear listPay beforehand, so on either path only the total row remains.
		/// </summary>
		private void ClearClientPay()
		{
			listClientPay.Clear();
			label_PayFilter.Text = "";

			ClientPayRefresh("");
		}

		/// <summary>
		/// Both selection handlers rerun the full refresh.
		/// </summary>
		private void cB_PayType_SelectionChangeCommitted(object sender, EventArgs e)
		{
			button_Refresh_Click(sender, e);
		}

		private void cB_DB_CR_SelectedIndexChanged(object sender, EventArgs e)
		{
			button_Refresh_Click(sender, e);
		}

		/// <summary>
		/// A left double-click on a payment that has an order id focuses the owner window and
		/// filters its order view by that id. This happens only when the parent passed to the
		/// constructor is exactly an FMain.
		/// </summary>
		private void dGV_ClientPay_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (sender == null || sender.GetType() != typeof(DataGridView)) return;
			DataGridView dGV = (DataGridView)sender;
			if (e.Button == MouseButtons.Left)
			{
				DataGridView.HitTestInfo hit = dGV.HitTest(e.X, e.Y);
				if (hit.Type == DataGridViewHitTestType.Cell && hit.ColumnIndex >= 0 && hit.RowIndex >= 0)
				{
					Pay iTag = dGV.Rows[hit.RowIndex].Tag as Pay;
					if (dGV.Rows[hit.RowIndex].Tag != null && iTag != null
						&& iTag.OrderId.Length != 0)
					{
						FMain window = parent != null && parent.GetType() == typeof(FMain) ? (FMain)parent : null;
						if (window != null)
						{
							window.Focus();
							window.TopInfo.FilterInit(iTag.OrderId);
						}
					}
				}
			}
		}

		/// <summary>
		/// Toggling storno visibility changes what every payment command returns, so the whole card
		/// is reloaded.
		/// </summary>
		private void checkBox_WithStorno_CheckedChanged(object sender, EventArgs e)
		{
			this.button_Refresh_Click(sender, e);
		}

		/// <summary>
		/// Stores the new values before refreshing, so a repeated Validated or CloseUp with the
		/// same dates does nothing.
		/// </summary>
		private void dTP_Validated(object sender, EventArgs e)
		{
			if (dtStart == dTP_Start.Value && dtEnd == dTP_End.Value)
				return;
			dtStart = dTP_Start.Value;
			dtEnd = dTP_End.Value;
			button_Refresh_Click(sender, EventArgs.Empty);
		}

		/// <summary>
		/// Enter moves focus to the next control, and Shift+Enter to the previous one.
		/// </summary>
		private void dTP_KeyUp(object sender, KeyEventArgs e)
		{
			if ((e.KeyCode & Keys.KeyCode) == Keys.Enter && sender != null)
				this.SelectNextControl(((Control)sender), !e.Shift, true, true, true);
		}

		private void dTP_CloseUp(object sender, EventArgs e)
		{
			if (dtStart == dTP_Start.Value && dtEnd == dTP_End.Value)
				return;
			dtStart = dTP_Start.Value;
			dtEnd = dTP_End.Value;
			button_Refresh_Click(sender, EventArgs.Empty);
		}

		/// <summary>
		/// Any mouse button selects the row under the cursor. A right click on the account path
		/// opens the context menu for payments whose type allows storno. Storno is enabled only for
		/// payments not yet linked to a storno, storno info only for linked ones, and the bonus
		/// item only when the payment has an order. The menu opens at the click point converted to
		/// screen coordinates.
		/// </summary>
		private void dGV_ClientPay_MouseClick(object sender, MouseEventArgs e)
		{
			if (sender == null || sender.GetType() != typeof(DataGridView)) return;
			DataGridView dGV = (DataGridView)sender;
			DataGridView.HitTestInfo hit = dGV.HitTest(e.X, e.Y);
			if (hit.Type == DataGridViewHitTestType.Cell)
				dGV.Rows[hit.RowIndex].Selected = true;

			if (e.Button == MouseButtons.Right && VersionControl.CYVADEX_3870.IsValid())
			{
				// hit.RowIndex is -1 when the click lands outside the rows, so it is checked
				// before the index is used.
				Pay pay = hit.RowIndex >= 0 ? dGV.Rows[hit.RowIndex].Tag as Pay : null;
				if (hit.RowIndex >= 0 && pay != null && pay.PayType != null && pay.PayType.CanStorno)
				{
					cmenu.Items[0].Enabled = pay.PayStornoId.Length == 0;
					cmenu.Items[1].Enabled = pay.PayStornoId.Length != 0;
					cmenu.Items[2].Enabled = pay.OrderId.Length != 0;


					cmenu.Show(dGV.PointToScreen(e.Location));
				}

			}
		}

		/// <summary>
		/// A left double-click on a totals row loads and shows the matching payments. The clicked
		/// column sets the direction: the DB column gives debit, the CR column gives credit, and
		/// any other column gives both. A typed total row filters by its PayTypeId, and the TOTAL
		/// row loads every type, so double-clicking the CR cell of the TOTAL row calls
		/// LoadClientPay("", Credit).
		/// </summary>
		private void dGV_PayTotal_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (sender == null || sender.GetType() != typeof(DataGridView)) return;
			DataGridView dGV = (DataGridView)sender;
			if (e.Button == MouseButtons.Left)
			{
				DataGridView.HitTestInfo hit = dGV.HitTest(e.X, e.Y);
				if (hit.Type == DataGridViewHitTestType.Cell && hit.ColumnIndex >= 0 && hit.RowIndex >= 0
					&& dGV.Rows[hit.RowIndex].Tag != null)
				{
					if (dGV.Rows[hit.RowIndex].Tag.GetType() == typeof(_ST_ClientPayTotal))
					{
						PayDirectionType payType = PayDirectionType.Both;
						if (dGV.Columns[hit.ColumnIndex].Name == App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DB.Name)
							payType = PayDirectionType.Debet;
						else if (dGV.Columns[hit.ColumnIndex].Name == App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_CR.Name)
							payType = PayDirectionType.Credit;

						LoadClientPay(((_ST_ClientPayTotal)dGV.Rows[hit.RowIndex].Tag).PayTypeId, payType);
						ClientPayRefresh(((_ST_ClientPayTotal)dGV.Rows[hit.RowIndex].Tag).PayTypeId);
					}
					else if (dGV.Rows[hit.RowIndex].Tag.GetType() == typeof(string)
						&& (string)dGV.Rows[hit.RowIndex].Tag == LocalizationStrings.CommonStrings.TOTAL)
					{
						PayDirectionType payType = PayDirectionType.Both;
						if (dGV.Columns[hit.ColumnIndex].Name == App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DB.Name)
							payType = PayDirectionType.Debet;
						else if (dGV.Columns[hit.ColumnIndex].Name == App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_CR.Name)
							payType = PayDirectionType.Credit;

						LoadClientPay("", payType);
						ClientPayRefresh("");
					}
					else if (dGV.Rows[hit.RowIndex].Tag.GetType() == typeof(_ST_PayTotal))
					{
						PayDirectionType payType = PayDirectionType.Both;
						if (dGV.Columns[hit.ColumnIndex].Name == App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DB.Name)
							payType = PayDirectionType.Debet;
						else if (dGV.Columns[hit.ColumnIndex].Name == App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_CR.Name)
							payType = PayDirectionType.Credit;

						LoadClientPay(((_ST_PayTotal)dGV.Rows[hit.RowIndex].Tag).PayTypeId, payType);
						ClientPayRefresh(((_ST_PayTotal)dGV.Rows[hit.RowIndex].Tag).PayTypeId);
					} 
				}
			}
		}

		/// <summary>
		/// Exports the totals grid with the typed number and the payment period in the title.
		/// </summary>
		private void button2_Click(object sender, EventArgs e)
		{
			string exportTitle = LocalizationStrings.CommonStrings.CLIENT_CARD_GROUPED;
			exportTitle += " (";
			exportTitle += EST_tB_PhoneNum.Text;
			exportTitle += ")";

			DateTime dtBegin = dTP_Start.Value;
			DateTime dtEnd = dTP_End.Value;

			exportTitle += " " + LocalizationStrings.CommonStrings.DATE_FROM + " " +
				dtBegin.ToShortDateString() + " " + dtBegin.ToShortTimeString() + " " +
				LocalizationStrings.CommonStrings.DATE_TO + " " +
				dtEnd.ToShortDateString() + " " + dtEnd.ToShortTimeString() + " ";

			exportTitle = exportTitle.Trim();

			try
			{
				Export exp = new Export(dGV_ClientPayTotal, "General export", exportTitle);
				exp.Create();
			}
			catch (System.Exception exc)
			{
				MessageBox.Show("Exception caught: " + exc.Message);
			}
		}

		/// <summary>
		/// Any edit of the client fields re-evaluates whether Save may be pressed.
		/// </summary>
		private void textBox_OrganizationName_TextChanged(object sender, EventArgs e)
		{
			CheckButtonSave();
		}

		private void textBox_ClientName_TextChanged(object sender, EventArgs e)
		{
			CheckButtonSave();
		}

		/// <summary>
		/// A completed mask loads the number at once, without waiting for Enter.
		/// </summary>
		private void EST_tB_PhoneNum_TextChanged(object sender, EventArgs e)
		{
			if (EST_tB_PhoneNum.MaskCompleted)
				EST_tB_PhoneNum_evChoiceComplete(sender, true);
			CheckButtonSave();
		}
		/// <summary>
		/// Save is enabled when Phone.IsEmailValid accepts the email, the phone mask is complete,
		/// and either a name, email, organization or birth date differs from stPhone or the phone
		/// has no id yet. In addition, the birth date must be empty or no later than today's date
		/// on the database clock. A loaded, saved record with unchanged fields keeps Save disabled,
		/// while changing the first name enables it unless the birth date is in the future.
		/// </summary>
		private void CheckButtonSave()
		{
			DateTime dtNewBirthDate = EST_MDP_BirthDate.Value;
			DateTime? dtNewBirthDateNullable = null;
			// The masked picker uses DateTime.MinValue for an empty date, which becomes null here
			// so it can be compared with the nullable stored birth date.
			if (dtNewBirthDate != DateTime.MinValue)
				dtNewBirthDateNullable = dtNewBirthDate;

			button_Save.Enabled = Phone.IsEmailValid(textBox_ClientEmail.Text) && EST_tB_PhoneNum.MaskCompleted
				&& ((textBox_ClientFirstName.Text != stPhone.ClientFirstName
				|| textBox_ClientMiddleName.Text != stPhone.ClientMiddleName
				|| textBox_ClientLastName.Text != stPhone.ClientLastName
				|| textBox_ClientEmail.Text != stPhone.ClientEmail
				|| textBox_OrganizationName.Text != stPhone.OrganizationName
				|| dtNewBirthDateNullable != stPhone.ClientBirthDate
				) || stPhone.Id.Length == 0) && (dtNewBirthDateNullable == null || dtNewBirthDateNullable <= cyvadex.core.Utils.Clock.DBDateTime.Date);
		}

		/// <summary>
		/// Disables Save to block a second press, applies the form fields to a copy of stPhone and
		/// sends it to _List_Orders.CreateOrUpdatePhone. The returned id and the new fields are
		/// copied back only after that call succeeds, so a failure leaves stPhone unchanged. Errors
		/// numbered above 20000 are shown as information with the Oracle text, and other errors as
		/// errors. CheckButtonSave runs at the end in every case.
		/// </summary>
		private void button_Save_Click(object sender, EventArgs e)
		{
			try
			{
				button_Save.Enabled = false;
				OrderPhone stNewPhone = (OrderPhone)stPhone.CopyOf();

				stNewPhone.ClientFirstName = textBox_ClientFirstName.Text;
				stNewPhone.ClientMiddleName = textBox_ClientMiddleName.Text;
				stNewPhone.ClientLastName = textBox_ClientLastName.Text;
				stNewPhone.ClientEmail = textBox_ClientEmail.Text;
				stNewPhone.OrganizationName = textBox_OrganizationName.Text;
				DateTime dtNewBirthDate = EST_MDP_BirthDate.Value;
				if (dtNewBirthDate != DateTime.MinValue)
					stNewPhone.stInfoByContractor.BirthDate = dtNewBirthDate;
				else
					stNewPhone.stInfoByContractor.BirthDate = null;
				// Reverses the +1 shift used when loading: item 2 is stored as 1 and item 1 as 0,
				// while item 0 or no selection is stored as -1.
				stNewPhone.ClientGender = comboBox_Gender.SelectedIndex == -1 ? -1 : comboBox_Gender.SelectedIndex - 1;

				stPhone.Id = _List_Orders.CreateOrUpdatePhone(stNewPhone, true).Id;
				stPhone.ClientFirstName = stNewPhone.ClientFirstName;
				stPhone.ClientMiddleName = stNewPhone.ClientMiddleName;
				stPhone.ClientLastName = stNewPhone.ClientLastName;
				stPhone.ClientEmail = stNewPhone.ClientEmail;
				stPhone.OrganizationName = stNewPhone.OrganizationName;
				stPhone.stInfoByContractor.BirthDate = stNewPhone.stInfoByContractor.BirthDate;
				stPhone.ClientGender = stNewPhone.ClientGender;
			}
			catch (InternalException err)
			{
				if (err.Number > 20000)
					MessageBox.Show(Global.get_OracleErrorText(err), LocalizationStrings.CommonStrings.SAVE_CHANGED, MessageBoxButtons.OK, MessageBoxIcon.Information);
				else
					MessageBox.Show(err.Message, LocalizationStrings.CommonStrings.SAVE_CHANGED, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (System.Exception err)
			{
				MessageBox.Show(err.Message, LocalizationStrings.CommonStrings.SAVE_CHANGED, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			CheckButtonSave();
		}

		/// <summary>
		/// Enter on organization or last name goes to the first name, and from there to the middle
		/// name.
		/// </summary>
		private void textBox_OrganizationName_KeyDown(object sender, KeyEventArgs e)
		{
			if ((e.KeyCode & Keys.KeyCode) == Keys.Enter)
				this.textBox_ClientFirstName.Focus();
		}

		private void tB_Sum_KeyDown(object sender, KeyEventArgs e)
		{
			if ((e.KeyCode & Keys.KeyCode) == Keys.Enter)
				this.tB_Comment.Focus();
		}

		/// <summary>
		/// Raised only by a user choice. Clearing the office tints the box red and clears the
		/// account controls without reloading. Choosing one restores the colour and clears with a
		/// reload of the phone and the whole card. Order counts and the Save state are updated
		/// afterwards in both cases.
		/// </summary>
		private void cB_ClientOffice_SelectedIndexCommited(object sender, EventArgs e)
		{
			if (cB_ClientOffice.SelectedIndex == -1)
			{
				cB_ClientOffice.BackColor = Color.FromArgb(255, 128, 128);
				ClearControlsAccount();
			}
			else
			{
				cB_ClientOffice.BackColor = SystemColors.Window;
				Office iOfficeC = (Office)cB_ClientOffice.SelectedItem;
				ClearControlsAccount(true);
			}
			RefreshPhoneOrderCount();
			CheckButtonSave();
		}

		/// <summary>
		/// These properties return "" when nothing is selected, and callers test Length == 0 for
		/// that case. Organization looks the item up again by id on each access and returns null
		/// without a selection.
		/// </summary>
		private string ClientOfficeId
		{
			get { return cB_ClientOffice.SelectedIndex == -1 ? "" : ((Office)cB_ClientOffice.SelectedItem).Id; }
		}
		private string CityId
		{
			get { return cB_City.SelectedIndex == -1 ? "" : ((City)cB_City.SelectedItem).Id; }
		}
		private string OrganizationId
		{
			get { return cB_Organization.SelectedIndex == -1 ? "" : ((Organization)cB_Organization.SelectedItem).Id; }
		}
		private Organization Organization
		{
			get
			{
				if (!string.IsNullOrEmpty(OrganizationId))
					return ListOrganization.Get().Find(OrganizationId);
				return null;
			}
		}
		/// <summary>
		/// Lists the allowable organizations of the selected city that
		/// ListOrganization.IsSupervised accepts, and preselects the current office's organization.
		/// A single organization is selected and locked; none leaves the picker disabled. Clearing
		/// the items before refilling also empties the office list.
		/// </summary>
		private void cB_City_SelectedIndexChanged(object sender, EventArgs e)
		{
			cB_Organization.Items.Clear();
			cB_ClientOffice.Items.Clear();
			foreach (AllowableOrganization iOrg in ListOrganization.GetAllowableOrganization())
			{
				if (iOrg.CityId == CityId)
					if (ListOrganization.IsSupervised(iOrg.Id))
					{
						cB_Organization.Items.Add(iOrg.Organization);
						if (cB_Organization.SelectedItem == null && iOrg.Id == ListOffice.CurrentOffice.OrganizationId)
							cB_Organization.SelectedItem = iOrg.Organization;
					}
			}

			if (cB_Organization.Items.Count == 1)
			{
				cB_Organization.SelectedIndex = 0;
				cB_Organization.Enabled = false;
			}
			else
				cB_Organization.Enabled = cB_Organization.Items.Count > 1;

			this.ClearControlsAccount();
		}

		/// <summary>
		/// Rebuilds the phone patterns from the organization's cell and hot-line patterns for its
		/// town and city, sorted with PhonePatternComparer. It then lists the organization's call
		/// offices once each. A single office is selected and locked. Otherwise nothing is selected
		/// and the box is tinted red until the user commits a choice. Setting SelectedIndex from
		/// code does not raise SelectionChangeCommitted, so ClearControlsAccount is called directly
		/// at the end.
		/// </summary>
		private void cB_Organization_SelectedIndexChanged(object sender, EventArgs e)
		{
			EST_tB_PhoneNum.PhList.Clear();
			if (Organization != null)
			{
				EST_tB_PhoneNum.PhList.AddRange(ListPhoneNumberPattern.getList(EnumPhoneType.Cell, Organization.TownId, Organization.CityId));
				EST_tB_PhoneNum.PhList.AddRange(ListPhoneNumberPattern.getList(EnumPhoneType.OfficeHotLine, Organization.TownId, Organization.CityId));
				EST_tB_PhoneNum.PhList.Sort(new PhonePatternComparer());
			}

			cB_ClientOffice.Items.Clear();
			// Collects office ids first so that an office listed twice by ListOffice.Get() appears
			// once in the box.
			List<string> offices = new List<string>();
			foreach (Office office in ListOffice.Get())
			{
				if (office.IsCallOffice && office.OrganizationId == OrganizationId && !offices.Contains(office.Id))
					offices.Add(office.Id);
			}

			foreach (string officeId in offices)
			{
				Office office = ListOffice.Get().Find(officeId);
				if (office != null)
					cB_ClientOffice.Items.Add(office);
			}
			if (cB_ClientOffice.Items.Count == 1)
			{
				cB_ClientOffice.SelectedIndex = 0;
				cB_ClientOffice.Enabled = false;
			}
			else
			{
				cB_ClientOffice.SelectedIndex = -1;
				cB_ClientOffice.BackColor = Color.FromArgb(255, 128, 128);
				cB_ClientOffice.Enabled = true;
			}
			// The sum box's accepted input is set from the organization's regex list, and Make is
			// re-evaluated against it.
			tB_Sum.RxList = App.LocalizedValues.SumRegex(Organization);
			this.tB_Sum_TextChanged(null, EventArgs.Empty);

			ClearControlsAccount();
		}

		private void textBox_ClientFirstName_KeyDown(object sender, KeyEventArgs e)
		{
			if ((e.KeyCode & Keys.KeyCode) == Keys.Enter)
				this.textBox_ClientMiddleName.Focus();
		}

		private void textBox_ClientMiddleName_KeyDown(object sender, KeyEventArgs e)
		{
			if ((e.KeyCode & Keys.KeyCode) == Keys.Enter)
			{
				EST_MDP_BirthDate.Focus();
			}
		}

		private void textBox_ClientLastName_KeyDown(object sender, KeyEventArgs e)
		{
			if ((e.KeyCode & Keys.KeyCode) == Keys.Enter)
				this.textBox_ClientFirstName.Focus();
		}

		/// <summary>
		/// Re-checks Save first. Enter then opens the gender list, or saves when the gender box is
		/// disabled and Save is enabled.
		/// </summary>
		private void EST_MDP_BirthDate_KeyDown(object sender, KeyEventArgs e)
		{
			CheckButtonSave();
			if ((e.KeyCode & Keys.KeyCode) == Keys.Enter)
			{
				if (comboBox_Gender.Enabled)
				{
					comboBox_Gender.Focus();
					comboBox_Gender.DroppedDown = true;
				}
				else if (button_Save.Enabled)
					button_Save_Click(sender, e);
			}
		}
		/// <summary>
		/// Empties every count box first, so they stay blank when there is no phone id or office or
		/// when the request fails. The callback fills them, and this method waits on
		/// jsonAutoResetEvent for up to GuiTimers.get_JSON_Timeout() for it.
		/// </summary>
		private void RefreshPhoneOrderCount()
		{
			textBox_AllOrderCount.Text = "";
			textBox_AllCancelOrderCount.Text = "";

			textBox_OrderCount.Text = "";
			textBox_CancelOrderCount.Text = "";

			textBox_PDAOrderCount.Text = "";
			textBox_PDACancelOrderCount.Text = "";

			textBox_AvgPaySum.Text = "";
			textBox_LastOrderDate.Text = "";

			if (stPhone.Id.Length != 0 && ClientOfficeId.Length != 0)
			{
				try
				{
					_JSON_PCGetPhoneOrderCount cmdPC = new _JSON_PCGetPhoneOrderCount();
					cmdPC.PhoneId = stPhone.Id;
					cmdPC.OfficeCallId = ClientOfficeId;

					JsonCommandResult cmdResult;
					int iResult = Commander.Instance.action(cmdPC, true, _json_PCGetPhoneOrderCount_Callback, out cmdResult);
					if (iResult != 0)
						throw new InternalException(-iResult, cmdResult);
					jsonAutoResetEvent.WaitOne(GuiTimers.get_JSON_Timeout(), false); // Ждем обработки запроса
				}
				catch (InternalException err)
				{
					App._T_Log._SetLastAction(EnumLogType.Error,
						LocalizationStrings.CommonStrings.PHONE_ORDER_COUNT_GET + ": " + Global.get_OracleErrorText(err));
				}
				catch (System.Exception err)
				{
					App._T_Log._SetLastAction(EnumLogType.Error,
						LocalizationStrings.CommonStrings.PHONE_ORDER_COUNT_GET + ": " + err.Message);
				}
			}
		}
		/// <summary>
		/// Clears the list and the grid, then asks for this phone's orders in the selected call
		/// office over the order pickers' period, with PeriodWidth 2. It waits for the callback on
		/// jsonAutoResetEvent before building one row per order. Rows hold Cell objects for the
		/// service, service level, status and from-address columns, with plain values elsewhere,
		/// and each row's Tag holds the Order.
		/// </summary>
		private void RefreshPhoneOrder()
		{
			listPhoneOrder.Clear();
			dataGridView_PhoneOrder.Rows.Clear();
			if (stPhone.Id.Length != 0 && ClientOfficeId.Length != 0)
			{
				try
				{
					_JSON_PCGetPhoneOrder cmdPC = new _JSON_PCGetPhoneOrder();
					cmdPC.PhoneId = stPhone.Id;
					cmdPC.OfficeCallId = ClientOfficeId;
					cmdPC.PeriodWidth = 2;
					cmdPC.BeginDate = dateTimePicker_Begin.Value;
					cmdPC.EndDate = dateTimePicker_End.Value;

					JsonCommandResult cmdResult;
					int iResult = Commander.Instance.action(cmdPC, true, _json_PCGetPhoneOrder_Callback, out cmdResult);
					if (iResult != 0)
						throw new InternalException(-iResult, cmdResult);
					jsonAutoResetEvent.WaitOne(GuiTimers.get_JSON_Timeout(), false); // Ждем обработки запроса
				}
				catch (InternalException err)
				{
					App._T_Log._SetLastAction(EnumLogType.Error,
						LocalizationStrings.CommonStrings.PHONE_ORDER_GET + ": " + Global.get_OracleErrorText(err));
				}
				catch (System.Exception err)
				{
					App._T_Log._SetLastAction(EnumLogType.Error,
						LocalizationStrings.CommonStrings.PHONE_ORDER_GET + ": " + err.Message);
				}
			}
			int iRow;
			DataGridViewColumn iColumn;
			foreach (cyvadex.core.Data.Order iOrder in listPhoneOrder)
			{
				iRow = dataGridView_PhoneOrder.Rows.Add();
				dataGridView_PhoneOrder.Rows[iRow].Tag = iOrder;

				Cell cServiceType = new Cell();
				cServiceType.DataType = EnumCellDataType.IMAGE_WITH_TOOLTIP;
				cServiceType.Image = App._T_Options.get_ServiceImage(iOrder.ServiceImageType);
				cServiceType.backColor = App._T_Options.get_ServicePayType_BackColor(iOrder.IsCashless, iOrder.IsInterCity, false, iOrder.OnlyWoman);
				cServiceType.tfFlag = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
				cServiceType.sToolTip = ListService.Find(iOrder.ServiceType).Name;
				// The service sort key combines parts by scale: parent service times 10^9, plus
				// service times 10^8, plus IsAdvance as a number times 10^7, plus the seconds
				// since TimeTo. Parent 2, service 3, advance 1 and 50 seconds give 2,310,000,050.
				// Each part outranks the next only while the lower parts stay below its
				// multiplier.
				cServiceType.iSortValue = Convert.ToInt64(iOrder.ServiceParentType) * 1000 * 1000 * 1000;
				cServiceType.iSortValue += Convert.ToInt64(iOrder.ServiceType) * 100 * 1000 * 1000;
				cServiceType.iSortValue += Convert.ToInt64(iOrder.IsAdvance) * 10 * 1000 * 1000;
				TimeSpan tscServiceType = DateTime.Now.Subtract(iOrder.TimeTo);
				cServiceType.iSortValue += Convert.ToInt64(tscServiceType.TotalSeconds);

				dataGridView_PhoneOrder[App._T_Options.CN_ORDER_SERVICE.Name, iRow].Value = cServiceType;

				Cell cServiceLevel = new Cell();
				cServiceLevel.DataType = EnumCellDataType.TEXT_WITH_TOOLTIP;
				cServiceLevel.tfFlag = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
				// The tooltip and background colour come from the office's service level for the
				// order's client tariff, and the text from the tariff name. The column is shown
				// only when Tariff_2_0 is valid for the selected organization.
				OfficeServiceLevel oSLevel = ListOfficeServiceLevel.Get().Find(iOrder.OfficeId, iOrder.IdClientTariff);
				if (oSLevel != null && oSLevel.ServiceLevel != null)
				{
					cServiceLevel.sToolTip = oSLevel.ServiceLevel.ServiceLevelName;
					cServiceLevel.backColor = oSLevel.ServiceLevel.Color;
				}
				ClientTariff2 ct = ListClientTariff2.Get().Find(iOrder.IdClientTariff);
				if (ct != null)
					cServiceLevel.sText = ct.ClientTariffName;
				DataGridViewColumn colServiceLevel = dataGridView_PhoneOrder.Columns[App._T_Options.CN_ORDER_SERVICE_LEVEL.Name];
				if (colServiceLevel != null)
					colServiceLevel.Visible = VersionControl.Tariff_2_0.IsValid(Organization.Id);
				dataGridView_PhoneOrder[App._T_Options.CN_ORDER_SERVICE_LEVEL.Name, iRow].Value = cServiceLevel;

				dataGridView_PhoneOrder[App._T_Options.CN_ORDER_OFFICE.Name, iRow].Value = iOrder.OfficeName;

				dataGridView_PhoneOrder[App._T_Options.CN_DRIVER_CALLSIGN.Name, iRow].Value = iOrder.CallsignName;
				dataGridView_PhoneOrder[App._T_Options.CN_ORDER_CAR.Name, iRow].Value = iOrder.CarName;
				Cell cOrderStatus = new Cell();
				cOrderStatus.DataType = EnumCellDataType.IMAGE_WITH_TOOLTIP;
				cOrderStatus.Image = CellContent.get_OrderStatusImage(iOrder);
				// The status key puts priority first, times 10^13, and then subtracts ten times
				// the remaining seconds. Priority 3 with 120 s remaining gives 30,000,000,000,000
				// - 1,200 = 29,999,999,998,800.
				cOrderStatus.iSortValue = (long)_List_Orders.get_OrderStatusPriority(iOrder) * 10000000000000;
				cOrderStatus.iSortValue += -(long)(iOrder.GetRemainderTime(DateTime.Now).TotalSeconds * 10);
				dataGridView_PhoneOrder[App._T_Options.CN_ORDER_STATUS.Name, iRow].Value = cOrderStatus;

				// The from-address cell collects up to three images in order: spam first, then the
				// app-client source icon, then the star rating, each taking the next free slot.
				Cell cAddressFrom = new Cell();
				cAddressFrom.DataType = EnumCellDataType.Text;
				if (iOrder.IsSpam)
				{
					cAddressFrom.DataType = EnumCellDataType.TEXT_WITH_IMAGES;
					CellImage spamImage = new CellImage();
					spamImage.Id = "order_source_spam";
					spamImage.Image = App._T_Options.order_source_spam;
					cAddressFrom.Image = spamImage;
				}
				if (iOrder.OrderSource == EnumOrderSource.AppClient)
				{
					cAddressFrom.DataType = EnumCellDataType.TEXT_WITH_IMAGES;
					CellImage csrcImage = new CellImage();
					// For app-client orders the icon depends on the order flags: the
					// TaggingStatusConfirmed bit wins, then TaggingStatusDeclined, and with
					// neither set a third icon is used.
					if (((int)iOrder.OrderFlag & (int)EnumOrderFlag.TaggingStatusConfirmed) == (int)EnumOrderFlag.TaggingStatusConfirmed)
					{
						csrcImage.Id = "order_source_cellphone1";
						csrcImage.Image = App._T_Options.order_source_cellphone1;
					}
					else
						if (((int)iOrder.OrderFlag & (int)EnumOrderFlag.TaggingStatusDeclined) == (int)EnumOrderFlag.TaggingStatusDeclined)
						{
							csrcImage.Id = "order_source_cellphone3";
							csrcImage.Image = App._T_Options.order_source_cellphone3;
						}
						else
						{
							csrcImage.Id = "order_source_cellphone2";
							csrcImage.Image = App._T_Options.order_source_cellphone2;
						}
					if (cAddressFrom.Image == null)
						cAddressFrom.Image = csrcImage;
					else
						cAddressFrom.Image2 = csrcImage;
				}
				CellImage cImage = null;
				// Star rate 0 adds no image, 1 and 2 have their own icons, and any other value
				// uses the three-star icon.
				switch (iOrder.StarRate)
				{
					case 1:
						cAddressFrom.DataType = EnumCellDataType.TEXT_WITH_IMAGES;
						cImage = new CellImage();
						cImage.Id = "order_source_1star";
						cImage.Image = App._T_Options.order_source_1star;
						break;
					case 2:
						cAddressFrom.DataType = EnumCellDataType.TEXT_WITH_IMAGES;
						cImage = new CellImage();
						cImage.Id = "order_source_2star";
						cImage.Image = App._T_Options.order_source_2star;
						break;
					case 0:
						break;
					default:
						cAddressFrom.DataType = EnumCellDataType.TEXT_WITH_IMAGES;
						cImage = new CellImage();
						cImage.Id = "order_source_3star";
						cImage.Image = App._T_Options.order_source_3star;
						break;
				}
				if (cImage != null)
				{
					if (cAddressFrom.Image == null)
						cAddressFrom.Image = cImage;
					else if (cAddressFrom.Image2 == null)
						cAddressFrom.Image2 = cImage;
					else
						cAddressFrom.Image3 = cImage;
				}
				cAddressFrom.sText = iOrder.AddressFrom.Street;

				dataGridView_PhoneOrder[App._T_Options.CN_ORDER_ADDRESS_FROM.Name, iRow].Value = cAddressFrom;
				dataGridView_PhoneOrder[App._T_Options.CN_ORDER_ADDRESS_TO.Name, iRow].Value = iOrder.AddressTo.Street;
				dataGridView_PhoneOrder[App._T_Options.CN_ORDER_LAST_CHANGE_STATUS_DT.Name, iRow].Value = iOrder.DateOfStatusLastChange;
				dataGridView_PhoneOrder[App._T_Options.CN_ORDER_PAY_SUM.Name, iRow].Value = iOrder.PaySumClose;
				dataGridView_PhoneOrder[App._T_Options.CN_ORDER_CANCEL_DESCRIPTION.Name, iRow].Value = iOrder.CancelDescription;
			}

			// Re-applies the grid's current sort to the new rows, falling back to descending
			// unless the order is ascending.
			if (dataGridView_PhoneOrder.SortedColumn != null)
				dataGridView_PhoneOrder.Sort(dataGridView_PhoneOrder.SortedColumn,
					dataGridView_PhoneOrder.SortOrder == SortOrder.Ascending ?
					ListSortDirection.Ascending : ListSortDirection.Descending);
		}

		private void button3_Click(object sender, EventArgs e)
		{
			RefreshPhoneOrder();
		}
		/// <summary>
		/// GetThumbnailImage requires an abort callback, and returning false means the thumbnail is
		/// never aborted.
		/// </summary>
		public bool ThumbnailCallback()
		{
			return false;
		}

		/// <summary>
		/// Draws Cell values itself and leaves every other value to the grid. It paints the cell's
		/// background colour, then draws according to DataType, copies the Cell tooltip to the grid
		/// cell and marks the paint handled.
		/// </summary>
		private void dataGridView_PhoneOrder_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			if (sender.GetType() != typeof(DataGridView))
				return;
			DataGridView dataGridView = (DataGridView)sender;
			if (e.Value != null && e.Value.GetType() == typeof(Cell))
			{

				Cell cell = (Cell)e.Value;
				e.CellStyle.BackColor = cell.backColor;
				e.CellStyle.SelectionForeColor = cell.foreColorSelected;
				e.PaintBackground(e.CellBounds, dataGridView[e.ColumnIndex, e.RowIndex].Selected);
				Rectangle tempRect = new Rectangle(e.CellBounds.Location, e.CellBounds.Size);
				switch (cell.DataType)
				{
					case EnumCellDataType.TEXT_WITH_IMAGES:
						TextRenderer.DrawText(e.Graphics, cell.sText, e.CellStyle.Font, tempRect,
							dataGridView[e.ColumnIndex, e.RowIndex].Selected ? cell.foreColorSelected : cell.foreColor, cell.tfFlag);
						// Images are placed from the right edge with a 2 px gap each, and images
						// whose width or height is 1 are skipped. In a 300 px cell with three 16
						// px images, they start at x = 282, 264 and 246.
						int currentWidth = 0;
						if (cell.Image != null && cell.Image.Image != null && cell.Image.Width != 1 && cell.Image.Height != 1)
						{
							currentWidth = cell.Image.Width;
							int imagePositionX = e.CellBounds.Width - currentWidth - 2;
							int imagePositionY = (e.CellBounds.Height - cell.Image.Height) / 2;
							e.Graphics.DrawImage(cell.Image.Image, tempRect.X + imagePositionX, tempRect.Y + imagePositionY,
								currentWidth, cell.Image.Height);
						}
						if (cell.Image2 != null && cell.Image2.Image != null && cell.Image2.Width != 1 && cell.Image2.Height != 1)
						{
							int imagePositionX = e.CellBounds.Width - cell.Image2.Width - 2;
							imagePositionX -= (currentWidth + 2);
							currentWidth += cell.Image2.Width + 2;
							int imagePositionY2 = (e.CellBounds.Height - cell.Image2.Height) / 2;
							e.Graphics.DrawImage(cell.Image2.Image, tempRect.X + imagePositionX, tempRect.Y + imagePositionY2,
								cell.Image2.Width, cell.Image2.Height);
						}
						if (cell.Image3 != null && cell.Image3.Image != null && cell.Image3.Width != 1 && cell.Image3.Height != 1)
						{
							int imagePositionX = e.CellBounds.Width - cell.Image3.Width - 2;
							imagePositionX -= (currentWidth + 2);
							currentWidth += cell.Image3.Width + 2;
							int imagePositionY2 = (e.CellBounds.Height - cell.Image3.Height) / 2;
							e.Graphics.DrawImage(cell.Image3.Image, tempRect.X + imagePositionX, tempRect.Y + imagePositionY2,
								cell.Image3.Width, cell.Image3.Height);
						}
						break;
					case EnumCellDataType.TEXT_WITH_TOOLTIP:
						TextRenderer.DrawText(e.Graphics, cell.sText, e.CellStyle.Font, tempRect,
							dataGridView[e.ColumnIndex, e.RowIndex].Selected ? cell.foreColorSelected : cell.foreColor, cell.tfFlag);
						break;
					case EnumCellDataType.IMAGE_WITH_TOOLTIP:
						if (cell.Image != null && cell.Image.Image != null)
						{
							// The image is scaled to the cell size minus one pixel, centred on the
							// cell's background colour and disposed after drawing.
							System.Drawing.Image.GetThumbnailImageAbort myCallback = new System.Drawing.Image.GetThumbnailImageAbort(ThumbnailCallback);
							System.Drawing.Image imageThumb = cell.Image.Image.GetThumbnailImage(e.CellBounds.Width - 1, e.CellBounds.Height - 1, myCallback, IntPtr.Zero);
							if (imageThumb != null)
							{
								int imagePositionX = (e.CellBounds.Width - imageThumb.Width) / 2;
								int imagePositionY = (e.CellBounds.Height - imageThumb.Height) / 2;
								if (cell.backColor != Color.Empty)
									e.Graphics.FillRectangle(new SolidBrush(cell.backColor), tempRect.X + imagePositionX, tempRect.Y + imagePositionY, imageThumb.Width, imageThumb.Height);
								e.Graphics.DrawImage(imageThumb, tempRect.X + imagePositionX, tempRect.Y + imagePositionY,
									imageThumb.Width, imageThumb.Height);
								imageThumb.Dispose();
							}
						}
						break;
				}
				if (!string.IsNullOrEmpty(cell.sToolTip))
					dataGridView[e.ColumnIndex, e.RowIndex].ToolTipText = cell.sToolTip;
				e.Handled = true;
			}
		}

		/// <summary>
		/// A left double-click on an order row with an id focuses the owner FMain and filters its
		/// order view by that id.
		/// </summary>
		private void dataGridView_PhoneOrder_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (sender == null || sender.GetType() != typeof(DataGridView)) return;
			DataGridView dataGridView = (DataGridView)sender;
			if (e.Button == MouseButtons.Left)
			{
				DataGridView.HitTestInfo hit = dataGridView.HitTest(e.X, e.Y);
				if (hit.Type == DataGridViewHitTestType.Cell && hit.ColumnIndex >= 0 && hit.RowIndex >= 0
					&& dataGridView.Rows[hit.RowIndex].Tag != null
					&& dataGridView.Rows[hit.RowIndex].Tag.GetType() == typeof(cyvadex.core.Data.Order)
					&& ((cyvadex.core.Data.Order)dataGridView.Rows[hit.RowIndex].Tag).Id.Length != 0)
				{
					FMain window = parent != null && parent.GetType() == typeof(FMain) ? (FMain)parent : null;
					if (window != null)
					{
						window.Focus();
						window.TopInfo.FilterInit(((cyvadex.core.Data.Order)dataGridView.Rows[hit.RowIndex].Tag).Id);
					}
				}
			}
		}

		/// <summary>
		/// Enter saves when the current input passes CheckButtonSave.
		/// </summary>
		private void comboBox_Gender_KeyDown(object sender, KeyEventArgs e)
		{
			CheckButtonSave();
			if ((e.KeyCode & Keys.KeyCode) == Keys.Enter && button_Save.Enabled)
				button_Save_Click(sender, e);
		}

		/// <summary>
		/// Exports the order grid with the typed number and the order pickers' period in the title.
		/// </summary>
		private void button_ExcelPhoneOrder_Click(object sender, EventArgs e)
		{
			string exportTitle = tabPage2.Text + " (";
			exportTitle += EST_tB_PhoneNum.Text;
			exportTitle += ")";

			DateTime dtBegin = dateTimePicker_Begin.Value;
			DateTime dtEnd = dateTimePicker_End.Value;

			exportTitle += " " + LocalizationStrings.CommonStrings.DATE_FROM + " " +
				dtBegin.ToShortDateString() + " " + dtBegin.ToShortTimeString() + " " +
				LocalizationStrings.CommonStrings.DATE_TO + " " +
				dtEnd.ToShortDateString() + " " + dtEnd.ToShortTimeString() + " ";

			exportTitle = exportTitle.Trim();

			try
			{
				Export exp = new Export(dataGridView_PhoneOrder, "General export", exportTitle);
				exp.Create();
			}
			catch (System.Exception exc)
			{
				MessageBox.Show("Exception caught: " + exc.Message);
			}
		}

		private void textBox_ClientEmail_TextChanged(object sender, EventArgs e)
		{
			CheckButtonSave();
		}

		/// <summary>
		/// Ignored while _init is set. Otherwise it shows the chosen account's Saldo at once, and
		/// reloads the card only when the picker is enabled, which means more than one account
		/// exists.
		/// </summary>
		private void cb_Account_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this._init)
				return;
			if (cb_Account.SelectedItem != null)
			{
				if (cb_Account.SelectedItem is ClientAccount)
				{
					this.dBalance = (cb_Account.SelectedItem as ClientAccount).Saldo;
					tB_Balance.Text = string.Format("{0:N} ", this.dBalance);
				}
				if(cb_Account.Enabled)
					this.button_Refresh_Click(sender, e);
			}
		}

		/// <summary>
		/// Empties the account picker, balance, sum, comment and every list, then redraws totals
		/// and details. On the account path LoadClientPayTotal returns early because the picker has
		/// just been cleared. With refreshAccount, a complete number is reloaded through
		/// evChoiceComplete with a null sender, which bypasses its "number changed" check, and then
		/// the whole card is refreshed. _init is held for the duration, so account selection
		/// changes made meanwhile do not refresh again.
		/// </summary>
		private void ClearControlsAccount(bool refreshAccount = false)
		{
			this._init = true;
			this.cb_Account.Items.Clear();
			this.tB_Balance.Clear();
			this.tB_Sum.Clear();
			this.tB_Comment.Clear();
			this.listClientPay.Clear();
			this.listClientPayTotal.Clear();
			this.listPay.Clear();
			this.listPayById.Clear();
			this.listPayTotal.Clear();
			this.listPhoneOrder.Clear();

			LoadClientPayTotal();
			ClientPayTotalRefresh();

			ClearClientPay();

			if (refreshAccount)
			{
				if (EST_tB_PhoneNum.MaskCompleted)
					EST_tB_PhoneNum_evChoiceComplete(null, true);

				this.button_Refresh_Click(null, null);
			}

			this._init = false;
		}

		#endregion

		#region Dispose
		/// <summary>
		/// Beyond the designer components, this closes jsonAutoResetEvent and clears the reference,
		/// drops stPhone and disposes splitContainer1 directly.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			if (disposing)
			{ 
				if (jsonAutoResetEvent != null)
				{
					jsonAutoResetEvent.Close();
					jsonAutoResetEvent = null;
				}
				if (stPhone != null)
					stPhone = null;
				if (splitContainer1 != null)
					splitContainer1.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Designer code. Beyond layout, it wires the events the form depends on: both pay grids
		/// share the CellFormatting and SortCompare handlers, the office box uses
		/// SelectionChangeCommitted so that only user choices reload, the form has KeyPreview for
		/// the F1 to F5 shortcuts, and the birth date picker starts at DateTime(0), the "no date"
		/// value.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormClientCard));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
			this.cB_Operation = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.tB_Comment = new System.Windows.Forms.TextBox();
			this.button_Make = new System.Windows.Forms.Button();
			this.label_Account = new System.Windows.Forms.Label();
			this.tB_Balance = new System.Windows.Forms.TextBox();
			this.panel_ClientPay = new System.Windows.Forms.Panel();
			this.labelAccount = new System.Windows.Forms.Label();
			this.cb_Account = new System.Windows.Forms.ComboBox();
			this.tB_Sum = new CYVADEX.ESTControls.EST_TextBox();
			this.label_Result = new System.Windows.Forms.Label();
			this.panel4 = new System.Windows.Forms.Panel();
			this.checkBox_WithStorno = new System.Windows.Forms.CheckBox();
			this.button2 = new System.Windows.Forms.Button();
			this.label7 = new System.Windows.Forms.Label();
			this.button_Refresh = new System.Windows.Forms.Button();
			this.dTP_Start = new System.Windows.Forms.DateTimePicker();
			this.label8 = new System.Windows.Forms.Label();
			this.dTP_End = new System.Windows.Forms.DateTimePicker();
			this.label_PhoneOrganizationName = new System.Windows.Forms.Label();
			this.label_PhoneClientName = new System.Windows.Forms.Label();
			this.textBox_OrganizationName = new System.Windows.Forms.TextBox();
			this.textBox_ClientFirstName = new System.Windows.Forms.TextBox();
			this.button_Save = new System.Windows.Forms.Button();
			this.label9 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.cB_ClientOffice = new System.Windows.Forms.ComboBox();
			this.label12 = new System.Windows.Forms.Label();
			this.cB_City = new System.Windows.Forms.ComboBox();
			this.label13 = new System.Windows.Forms.Label();
			this.cB_Organization = new System.Windows.Forms.ComboBox();
			this.label14 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.textBox_ClientMiddleName = new System.Windows.Forms.TextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.textBox_ClientLastName = new System.Windows.Forms.TextBox();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage_CellPhonePays = new System.Windows.Forms.TabPage();
			this.splitContainer1 = new CYVADEX.ESTControls.cSplitContainer();
			this.dGV_ClientPayTotal = new System.Windows.Forms.DataGridView();
			this.dGV_ClientPay = new System.Windows.Forms.DataGridView();
			this.panel2 = new System.Windows.Forms.Panel();
			this.label_PayFilter = new System.Windows.Forms.Label();
			this.buttonExcel2007 = new System.Windows.Forms.Button();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.dataGridView_PhoneOrder = new System.Windows.Forms.DataGridView();
			this.panel1 = new System.Windows.Forms.Panel();
			this.button_ExcelPhoneOrder = new System.Windows.Forms.Button();
			this.label19 = new System.Windows.Forms.Label();
			this.button3 = new System.Windows.Forms.Button();
			this.dateTimePicker_Begin = new System.Windows.Forms.DateTimePicker();
			this.label20 = new System.Windows.Forms.Label();
			this.dateTimePicker_End = new System.Windows.Forms.DateTimePicker();
			this.textBox_AvgPaySum = new System.Windows.Forms.TextBox();
			this.textBox_PDACancelOrderCount = new System.Windows.Forms.TextBox();
			this.textBox_AllCancelOrderCount = new System.Windows.Forms.TextBox();
			this.textBox_CancelOrderCount = new System.Windows.Forms.TextBox();
			this.textBox_PDAOrderCount = new System.Windows.Forms.TextBox();
			this.textBox_AllOrderCount = new System.Windows.Forms.TextBox();
			this.textBox_LastOrderDate = new System.Windows.Forms.TextBox();
			this.textBox_OrderCount = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.label_Sex = new System.Windows.Forms.Label();
			this.comboBox_Gender = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.textBox_ClientEmail = new System.Windows.Forms.TextBox();
			this.EST_MDP_BirthDate = new CYVADEX.ESTControls.EST_MaskedDatePicker();
			this.EST_tB_PhoneNum = new CYVADEX.ESTControls.EST_TextBox();
			this.panel_ClientPay.SuspendLayout();
			this.panel4.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPage_CellPhonePays.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dGV_ClientPayTotal)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dGV_ClientPay)).BeginInit();
			this.panel2.SuspendLayout();
			this.tabPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_PhoneOrder)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// cB_Operation
			// 
			this.cB_Operation.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.cB_Operation.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cB_Operation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cB_Operation.FormattingEnabled = true;
			this.cB_Operation.Items.AddRange(new object[] {
			resources.GetString("cB_Operation.Items"),
			resources.GetString("cB_Operation.Items1")});
			resources.ApplyResources(this.cB_Operation, "cB_Operation");
			this.cB_Operation.Name = "cB_Operation";
			this.cB_Operation.SelectedIndexChanged += new System.EventHandler(this.cB_Operation_SelectedIndexChanged);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// tB_Comment
			// 
			resources.ApplyResources(this.tB_Comment, "tB_Comment");
			this.tB_Comment.Name = "tB_Comment";
			// 
			// button_Make
			// 
			resources.ApplyResources(this.button_Make, "button_Make");
			this.button_Make.Name = "button_Make";
			this.button_Make.UseVisualStyleBackColor = true;
			this.button_Make.Click += new System.EventHandler(this.button_Make_Click);
			// 
			// label_Account
			// 
			resources.ApplyResources(this.label_Account, "label_Account");
			this.label_Account.Name = "label_Account";
			// 
			// tB_Balance
			// 
			resources.ApplyResources(this.tB_Balance, "tB_Balance");
			this.tB_Balance.BackColor = System.Drawing.SystemColors.Window;
			this.tB_Balance.ForeColor = System.Drawing.Color.OrangeRed;
			this.tB_Balance.Name = "tB_Balance";
			this.tB_Balance.ReadOnly = true;
			this.tB_Balance.TabStop = false;
			this.tB_Balance.TextChanged += new System.EventHandler(this.tB_Balance_TextChanged);
			// 
			// panel_ClientPay
			// 
			resources.ApplyResources(this.panel_ClientPay, "panel_ClientPay");
			this.panel_ClientPay.Controls.Add(this.labelAccount);
			this.panel_ClientPay.Controls.Add(this.cb_Account);
			this.panel_ClientPay.Controls.Add(this.tB_Sum);
			this.panel_ClientPay.Controls.Add(this.label2);
			this.panel_ClientPay.Controls.Add(this.label3);
			this.panel_ClientPay.Controls.Add(this.label4);
			this.panel_ClientPay.Controls.Add(this.cB_Operation);
			this.panel_ClientPay.Controls.Add(this.tB_Comment);
			this.panel_ClientPay.Controls.Add(this.button_Make);
			this.panel_ClientPay.Controls.Add(this.label_Result);
			this.panel_ClientPay.Controls.Add(this.label_Account);
			this.panel_ClientPay.Controls.Add(this.tB_Balance);
			this.panel_ClientPay.Name = "panel_ClientPay";
			// 
			// labelAccount
			// 
			resources.ApplyResources(this.labelAccount, "labelAccount");
			this.labelAccount.Name = "labelAccount";
			// 
			// cb_Account
			// 
			this.cb_Account.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.cb_Account.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cb_Account.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cb_Account, "cb_Account");
			this.cb_Account.FormattingEnabled = true;
			this.cb_Account.Name = "cb_Account";
			this.cb_Account.SelectedIndexChanged += new System.EventHandler(this.cb_Account_SelectedIndexChanged);
			// 
			// tB_Sum
			// 
			this.tB_Sum.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
			resources.ApplyResources(this.tB_Sum, "tB_Sum");
			this.tB_Sum.Name = "tB_Sum";
			this.tB_Sum.PhList = null;
			this.tB_Sum.PhListCurrent = null;
			this.tB_Sum.RxList = null;
			this.tB_Sum.TextOrigin = "";
			this.tB_Sum.TextChanged += new System.EventHandler(this.tB_Sum_TextChanged);
			this.tB_Sum.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tB_Sum_KeyDown);
			// 
			// label_Result
			// 
			resources.ApplyResources(this.label_Result, "label_Result");
			this.label_Result.Name = "label_Result";
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.checkBox_WithStorno);
			this.panel4.Controls.Add(this.button2);
			this.panel4.Controls.Add(this.label7);
			this.panel4.Controls.Add(this.button_Refresh);
			this.panel4.Controls.Add(this.dTP_Start);
			this.panel4.Controls.Add(this.label8);
			this.panel4.Controls.Add(this.dTP_End);
			resources.ApplyResources(this.panel4, "panel4");
			this.panel4.Name = "panel4";
			// 
			// checkBox_WithStorno
			// 
			resources.ApplyResources(this.checkBox_WithStorno, "checkBox_WithStorno");
			this.checkBox_WithStorno.Name = "checkBox_WithStorno";
			this.checkBox_WithStorno.UseVisualStyleBackColor = true;
			this.checkBox_WithStorno.CheckedChanged += new System.EventHandler(this.checkBox_WithStorno_CheckedChanged);
			// 
			// button2
			// 
			resources.ApplyResources(this.button2, "button2");
			this.button2.Image = global::CYVADEX.Properties.Resources.Excel2007;
			this.button2.Name = "button2";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// button_Refresh
			// 
			resources.ApplyResources(this.button_Refresh, "button_Refresh");
			this.button_Refresh.Name = "button_Refresh";
			this.button_Refresh.UseVisualStyleBackColor = true;
			this.button_Refresh.Click += new System.EventHandler(this.button_Refresh_Click);
			// 
			// dTP_Start
			// 
			resources.ApplyResources(this.dTP_Start, "dTP_Start");
			this.dTP_Start.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dTP_Start.Name = "dTP_Start";
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// dTP_End
			// 
			resources.ApplyResources(this.dTP_End, "dTP_End");
			this.dTP_End.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dTP_End.Name = "dTP_End";
			// 
			// label_PhoneOrganizationName
			// 
			resources.ApplyResources(this.label_PhoneOrganizationName, "label_PhoneOrganizationName");
			this.label_PhoneOrganizationName.Name = "label_PhoneOrganizationName";
			// 
			// label_PhoneClientName
			// 
			resources.ApplyResources(this.label_PhoneClientName, "label_PhoneClientName");
			this.label_PhoneClientName.Name = "label_PhoneClientName";
			// 
			// textBox_OrganizationName
			// 
			resources.ApplyResources(this.textBox_OrganizationName, "textBox_OrganizationName");
			this.textBox_OrganizationName.Name = "textBox_OrganizationName";
			this.textBox_OrganizationName.TextChanged += new System.EventHandler(this.textBox_OrganizationName_TextChanged);
			this.textBox_OrganizationName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_OrganizationName_KeyDown);
			// 
			// textBox_ClientFirstName
			// 
			resources.ApplyResources(this.textBox_ClientFirstName, "textBox_ClientFirstName");
			this.textBox_ClientFirstName.Name = "textBox_ClientFirstName";
			this.textBox_ClientFirstName.TextChanged += new System.EventHandler(this.textBox_ClientName_TextChanged);
			this.textBox_ClientFirstName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_ClientFirstName_KeyDown);
			// 
			// button_Save
			// 
			resources.ApplyResources(this.button_Save, "button_Save");
			this.button_Save.Name = "button_Save";
			this.button_Save.UseVisualStyleBackColor = true;
			this.button_Save.Click += new System.EventHandler(this.button_Save_Click);
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// label11
			// 
			resources.ApplyResources(this.label11, "label11");
			this.label11.Name = "label11";
			// 
			// cB_ClientOffice
			// 
			this.cB_ClientOffice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cB_ClientOffice.FormattingEnabled = true;
			resources.ApplyResources(this.cB_ClientOffice, "cB_ClientOffice");
			this.cB_ClientOffice.Name = "cB_ClientOffice";
			this.cB_ClientOffice.SelectionChangeCommitted += new System.EventHandler(this.cB_ClientOffice_SelectedIndexCommited);
			// 
			// label12
			// 
			resources.ApplyResources(this.label12, "label12");
			this.label12.Name = "label12";
			// 
			// cB_City
			// 
			this.cB_City.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cB_City.FormattingEnabled = true;
			resources.ApplyResources(this.cB_City, "cB_City");
			this.cB_City.Name = "cB_City";
			this.cB_City.SelectedIndexChanged += new System.EventHandler(this.cB_City_SelectedIndexChanged);
			// 
			// label13
			// 
			resources.ApplyResources(this.label13, "label13");
			this.label13.Name = "label13";
			// 
			// cB_Organization
			// 
			this.cB_Organization.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cB_Organization.FormattingEnabled = true;
			resources.ApplyResources(this.cB_Organization, "cB_Organization");
			this.cB_Organization.Name = "cB_Organization";
			this.cB_Organization.SelectedIndexChanged += new System.EventHandler(this.cB_Organization_SelectedIndexChanged);
			// 
			// label14
			// 
			resources.ApplyResources(this.label14, "label14");
			this.label14.Name = "label14";
			// 
			// label15
			// 
			resources.ApplyResources(this.label15, "label15");
			this.label15.Name = "label15";
			// 
			// textBox_ClientMiddleName
			// 
			resources.ApplyResources(this.textBox_ClientMiddleName, "textBox_ClientMiddleName");
			this.textBox_ClientMiddleName.Name = "textBox_ClientMiddleName";
			this.textBox_ClientMiddleName.TextChanged += new System.EventHandler(this.textBox_ClientName_TextChanged);
			this.textBox_ClientMiddleName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_ClientMiddleName_KeyDown);
			// 
			// label16
			// 
			resources.ApplyResources(this.label16, "label16");
			this.label16.Name = "label16";
			// 
			// textBox_ClientLastName
			// 
			resources.ApplyResources(this.textBox_ClientLastName, "textBox_ClientLastName");
			this.textBox_ClientLastName.Name = "textBox_ClientLastName";
			this.textBox_ClientLastName.TextChanged += new System.EventHandler(this.textBox_ClientName_TextChanged);
			this.textBox_ClientLastName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_ClientLastName_KeyDown);
			// 
			// tabControl1
			// 
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.tabControl1.Controls.Add(this.tabPage_CellPhonePays);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			// 
			// tabPage_CellPhonePays
			// 
			this.tabPage_CellPhonePays.Controls.Add(this.splitContainer1);
			this.tabPage_CellPhonePays.Controls.Add(this.panel4);
			resources.ApplyResources(this.tabPage_CellPhonePays, "tabPage_CellPhonePays");
			this.tabPage_CellPhonePays.Name = "tabPage_CellPhonePays";
			this.tabPage_CellPhonePays.UseVisualStyleBackColor = true;
			// 
			// splitContainer1
			// 
			resources.ApplyResources(this.splitContainer1, "splitContainer1");
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.dGV_ClientPayTotal);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.dGV_ClientPay);
			this.splitContainer1.Panel2.Controls.Add(this.panel2);
			// 
			// dGV_ClientPayTotal
			// 
			this.dGV_ClientPayTotal.AllowUserToAddRows = false;
			this.dGV_ClientPayTotal.AllowUserToDeleteRows = false;
			this.dGV_ClientPayTotal.AllowUserToOrderColumns = true;
			this.dGV_ClientPayTotal.AllowUserToResizeRows = false;
			this.dGV_ClientPayTotal.BorderStyle = System.Windows.Forms.BorderStyle.None;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dGV_ClientPayTotal.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dGV_ClientPayTotal.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dGV_ClientPayTotal.DefaultCellStyle = dataGridViewCellStyle2;
			resources.ApplyResources(this.dGV_ClientPayTotal, "dGV_ClientPayTotal");
			this.dGV_ClientPayTotal.MultiSelect = false;
			this.dGV_ClientPayTotal.Name = "dGV_ClientPayTotal";
			this.dGV_ClientPayTotal.ReadOnly = true;
			this.dGV_ClientPayTotal.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dGV_ClientPayTotal.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.dGV_ClientPayTotal.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.dGV_ClientPayTotal.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.dGV_ClientPayTotal.RowTemplate.Height = 17;
			this.dGV_ClientPayTotal.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dGV_ClientPayTotal.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dGV_ClientPay_CellFormatting);
			this.dGV_ClientPayTotal.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.dGV_ClientPay_SortCompare);
			this.dGV_ClientPayTotal.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.dGV_PayTotal_MouseDoubleClick);
			// 
			// dGV_ClientPay
			// 
			this.dGV_ClientPay.AllowUserToAddRows = false;
			this.dGV_ClientPay.AllowUserToDeleteRows = false;
			this.dGV_ClientPay.AllowUserToOrderColumns = true;
			this.dGV_ClientPay.AllowUserToResizeRows = false;
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dGV_ClientPay.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
			this.dGV_ClientPay.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dGV_ClientPay.DefaultCellStyle = dataGridViewCellStyle5;
			resources.ApplyResources(this.dGV_ClientPay, "dGV_ClientPay");
			this.dGV_ClientPay.MultiSelect = false;
			this.dGV_ClientPay.Name = "dGV_ClientPay";
			this.dGV_ClientPay.ReadOnly = true;
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dGV_ClientPay.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
			this.dGV_ClientPay.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.dGV_ClientPay.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.dGV_ClientPay.RowTemplate.Height = 17;
			this.dGV_ClientPay.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dGV_ClientPay.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dGV_ClientPay_CellFormatting);
			this.dGV_ClientPay.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.dGV_ClientPay_SortCompare);
			this.dGV_ClientPay.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dGV_ClientPay_MouseClick);
			this.dGV_ClientPay.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.dGV_ClientPay_MouseDoubleClick);
			// 
			// panel2
			// 
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel2.Controls.Add(this.label_PayFilter);
			this.panel2.Controls.Add(this.buttonExcel2007);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			// 
			// label_PayFilter
			// 
			resources.ApplyResources(this.label_PayFilter, "label_PayFilter");
			this.label_PayFilter.Name = "label_PayFilter";
			// 
			// buttonExcel2007
			// 
			resources.ApplyResources(this.buttonExcel2007, "buttonExcel2007");
			this.buttonExcel2007.Image = global::CYVADEX.Properties.Resources.Excel2007;
			this.buttonExcel2007.Name = "buttonExcel2007";
			this.buttonExcel2007.UseVisualStyleBackColor = true;
			this.buttonExcel2007.Click += new System.EventHandler(this.buttonExcel2007_Click);
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.dataGridView_PhoneOrder);
			this.tabPage2.Controls.Add(this.panel1);
			resources.ApplyResources(this.tabPage2, "tabPage2");
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// dataGridView_PhoneOrder
			// 
			this.dataGridView_PhoneOrder.AllowUserToAddRows = false;
			this.dataGridView_PhoneOrder.AllowUserToDeleteRows = false;
			this.dataGridView_PhoneOrder.AllowUserToOrderColumns = true;
			this.dataGridView_PhoneOrder.AllowUserToResizeRows = false;
			this.dataGridView_PhoneOrder.BorderStyle = System.Windows.Forms.BorderStyle.None;
			dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridView_PhoneOrder.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
			this.dataGridView_PhoneOrder.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridView_PhoneOrder.DefaultCellStyle = dataGridViewCellStyle8;
			resources.ApplyResources(this.dataGridView_PhoneOrder, "dataGridView_PhoneOrder");
			this.dataGridView_PhoneOrder.MultiSelect = false;
			this.dataGridView_PhoneOrder.Name = "dataGridView_PhoneOrder";
			this.dataGridView_PhoneOrder.ReadOnly = true;
			this.dataGridView_PhoneOrder.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
			dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridView_PhoneOrder.RowHeadersDefaultCellStyle = dataGridViewCellStyle9;
			this.dataGridView_PhoneOrder.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.dataGridView_PhoneOrder.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.dataGridView_PhoneOrder.RowTemplate.Height = 17;
			this.dataGridView_PhoneOrder.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView_PhoneOrder.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView_PhoneOrder_CellPainting);
			this.dataGridView_PhoneOrder.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.dataGridView_PhoneOrder_MouseDoubleClick);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.button_ExcelPhoneOrder);
			this.panel1.Controls.Add(this.label19);
			this.panel1.Controls.Add(this.button3);
			this.panel1.Controls.Add(this.dateTimePicker_Begin);
			this.panel1.Controls.Add(this.label20);
			this.panel1.Controls.Add(this.dateTimePicker_End);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// button_ExcelPhoneOrder
			// 
			resources.ApplyResources(this.button_ExcelPhoneOrder, "button_ExcelPhoneOrder");
			this.button_ExcelPhoneOrder.Image = global::CYVADEX.Properties.Resources.Excel2007;
			this.button_ExcelPhoneOrder.Name = "button_ExcelPhoneOrder";
			this.button_ExcelPhoneOrder.UseVisualStyleBackColor = true;
			this.button_ExcelPhoneOrder.Click += new System.EventHandler(this.button_ExcelPhoneOrder_Click);
			// 
			// label19
			// 
			resources.ApplyResources(this.label19, "label19");
			this.label19.Name = "label19";
			// 
			// button3
			// 
			resources.ApplyResources(this.button3, "button3");
			this.button3.Name = "button3";
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// dateTimePicker_Begin
			// 
			resources.ApplyResources(this.dateTimePicker_Begin, "dateTimePicker_Begin");
			this.dateTimePicker_Begin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePicker_Begin.Name = "dateTimePicker_Begin";
			// 
			// label20
			// 
			resources.ApplyResources(this.label20, "label20");
			this.label20.Name = "label20";
			// 
			// dateTimePicker_End
			// 
			resources.ApplyResources(this.dateTimePicker_End, "dateTimePicker_End");
			this.dateTimePicker_End.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePicker_End.Name = "dateTimePicker_End";
			// 
			// textBox_AvgPaySum
			// 
			this.textBox_AvgPaySum.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.textBox_AvgPaySum, "textBox_AvgPaySum");
			this.textBox_AvgPaySum.Name = "textBox_AvgPaySum";
			this.textBox_AvgPaySum.ReadOnly = true;
			// 
			// textBox_PDACancelOrderCount
			// 
			this.textBox_PDACancelOrderCount.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.textBox_PDACancelOrderCount, "textBox_PDACancelOrderCount");
			this.textBox_PDACancelOrderCount.Name = "textBox_PDACancelOrderCount";
			this.textBox_PDACancelOrderCount.ReadOnly = true;
			// 
			// textBox_AllCancelOrderCount
			// 
			this.textBox_AllCancelOrderCount.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.textBox_AllCancelOrderCount, "textBox_AllCancelOrderCount");
			this.textBox_AllCancelOrderCount.Name = "textBox_AllCancelOrderCount";
			this.textBox_AllCancelOrderCount.ReadOnly = true;
			// 
			// textBox_CancelOrderCount
			// 
			this.textBox_CancelOrderCount.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.textBox_CancelOrderCount, "textBox_CancelOrderCount");
			this.textBox_CancelOrderCount.Name = "textBox_CancelOrderCount";
			this.textBox_CancelOrderCount.ReadOnly = true;
			// 
			// textBox_PDAOrderCount
			// 
			this.textBox_PDAOrderCount.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.textBox_PDAOrderCount, "textBox_PDAOrderCount");
			this.textBox_PDAOrderCount.Name = "textBox_PDAOrderCount";
			this.textBox_PDAOrderCount.ReadOnly = true;
			// 
			// textBox_AllOrderCount
			// 
			this.textBox_AllOrderCount.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.textBox_AllOrderCount, "textBox_AllOrderCount");
			this.textBox_AllOrderCount.Name = "textBox_AllOrderCount";
			this.textBox_AllOrderCount.ReadOnly = true;
			// 
			// textBox_LastOrderDate
			// 
			this.textBox_LastOrderDate.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.textBox_LastOrderDate, "textBox_LastOrderDate");
			this.textBox_LastOrderDate.Name = "textBox_LastOrderDate";
			this.textBox_LastOrderDate.ReadOnly = true;
			// 
			// textBox_OrderCount
			// 
			this.textBox_OrderCount.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.textBox_OrderCount, "textBox_OrderCount");
			this.textBox_OrderCount.Name = "textBox_OrderCount";
			this.textBox_OrderCount.ReadOnly = true;
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// label21
			// 
			resources.ApplyResources(this.label21, "label21");
			this.label21.Name = "label21";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// label18
			// 
			resources.ApplyResources(this.label18, "label18");
			this.label18.Name = "label18";
			// 
			// label_Sex
			// 
			resources.ApplyResources(this.label_Sex, "label_Sex");
			this.label_Sex.Name = "label_Sex";
			// 
			// comboBox_Gender
			// 
			this.comboBox_Gender.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Gender.FormattingEnabled = true;
			this.comboBox_Gender.Items.AddRange(new object[] {
			resources.GetString("comboBox_Gender.Items"),
			resources.GetString("comboBox_Gender.Items1"),
			resources.GetString("comboBox_Gender.Items2")});
			resources.ApplyResources(this.comboBox_Gender, "comboBox_Gender");
			this.comboBox_Gender.Name = "comboBox_Gender";
			this.comboBox_Gender.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox_Gender_KeyDown);
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// textBox_ClientEmail
			// 
			resources.ApplyResources(this.textBox_ClientEmail, "textBox_ClientEmail");
			this.textBox_ClientEmail.Name = "textBox_ClientEmail";
			this.textBox_ClientEmail.TextChanged += new System.EventHandler(this.textBox_ClientEmail_TextChanged);
			// 
			// EST_MDP_BirthDate
			// 
			this.EST_MDP_BirthDate.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
			resources.ApplyResources(this.EST_MDP_BirthDate, "EST_MDP_BirthDate");
			this.EST_MDP_BirthDate.MaxTextCount = 32767;
			this.EST_MDP_BirthDate.Name = "EST_MDP_BirthDate";
			this.EST_MDP_BirthDate.SelectionStart = 0;
			this.EST_MDP_BirthDate.Value = new System.DateTime(((long)(0)));
			this.EST_MDP_BirthDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.EST_MDP_BirthDate_KeyDown);
			// 
			// EST_tB_PhoneNum
			// 
			this.EST_tB_PhoneNum.BackColor = System.Drawing.Color.White;
			this.EST_tB_PhoneNum.CheckRegexOnExit = true;
			this.EST_tB_PhoneNum.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
			this.EST_tB_PhoneNum.ForeColor = System.Drawing.SystemColors.ControlText;
			this.EST_tB_PhoneNum.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
			resources.ApplyResources(this.EST_tB_PhoneNum, "EST_tB_PhoneNum");
			this.EST_tB_PhoneNum.Name = "EST_tB_PhoneNum";
			this.EST_tB_PhoneNum.PhList = null;
			this.EST_tB_PhoneNum.PhListCurrent = null;
			this.EST_tB_PhoneNum.RxList = null;
			this.EST_tB_PhoneNum.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludePromptAndLiterals;
			this.EST_tB_PhoneNum.TextOrigin = "";
			this.EST_tB_PhoneNum.TextChanged += new System.EventHandler(this.EST_tB_PhoneNum_TextChanged);
			// 
			// FormClientCard
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.textBox_ClientEmail);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.textBox_AvgPaySum);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.textBox_LastOrderDate);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.textBox_PDACancelOrderCount);
			this.Controls.Add(this.label21);
			this.Controls.Add(this.EST_MDP_BirthDate);
			this.Controls.Add(this.textBox_PDAOrderCount);
			this.Controls.Add(this.textBox_CancelOrderCount);
			this.Controls.Add(this.textBox_AllCancelOrderCount);
			this.Controls.Add(this.label_Sex);
			this.Controls.Add(this.label14);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cB_City);
			this.Controls.Add(this.textBox_OrderCount);
			this.Controls.Add(this.cB_Organization);
			this.Controls.Add(this.textBox_AllOrderCount);
			this.Controls.Add(this.comboBox_Gender);
			this.Controls.Add(this.cB_ClientOffice);
			this.Controls.Add(this.label18);
			this.Controls.Add(this.button_Save);
			this.Controls.Add(this.textBox_ClientLastName);
			this.Controls.Add(this.textBox_ClientMiddleName);
			this.Controls.Add(this.textBox_ClientFirstName);
			this.Controls.Add(this.textBox_OrganizationName);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label16);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.label15);
			this.Controls.Add(this.label13);
			this.Controls.Add(this.label_PhoneClientName);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.label_PhoneOrganizationName);
			this.Controls.Add(this.EST_tB_PhoneNum);
			this.Controls.Add(this.panel_ClientPay);
			this.KeyPreview = true;
			this.Name = "FormClientCard";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormClientCard_KeyDown);
			this.panel_ClientPay.ResumeLayout(false);
			this.panel_ClientPay.PerformLayout();
			this.panel4.ResumeLayout(false);
			this.panel4.PerformLayout();
			this.tabControl1.ResumeLayout(false);
			this.tabPage_CellPhonePays.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dGV_ClientPayTotal)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dGV_ClientPay)).EndInit();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_PhoneOrder)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		/// <summary>
		/// Designer component container; Dispose disposes it only when it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ComboBox cB_Operation;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox tB_Comment;
		private System.Windows.Forms.Button button_Make;
		private System.Windows.Forms.Label label_Account;
		private System.Windows.Forms.TextBox tB_Balance;
		private System.Windows.Forms.DataGridView dGV_ClientPay;
		private System.Windows.Forms.Panel panel_ClientPay;
		/// <summary>
		/// A masked text box from ESTControls. Its RxList is set per organization, and its text is
		/// parsed with Global.Provider by tB_Sum_TextChanged and button_Make_Click.
		/// </summary>
		private CYVADEX.ESTControls.EST_TextBox tB_Sum;
		private System.Windows.Forms.Label label_Result;
		private CYVADEX.ESTControls.cSplitContainer splitContainer1;
		private System.Windows.Forms.DataGridView dGV_ClientPayTotal;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label_PayFilter;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.CheckBox checkBox_WithStorno;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Button button_Refresh;
		private System.Windows.Forms.DateTimePicker dTP_Start;
		private System.Windows.Forms.Button buttonExcel2007;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.DateTimePicker dTP_End;
		private CYVADEX.ESTControls.EST_TextBox EST_tB_PhoneNum;
		private System.Windows.Forms.Label label_PhoneOrganizationName;
		private System.Windows.Forms.Label label_PhoneClientName;
		private System.Windows.Forms.TextBox textBox_OrganizationName;
		private System.Windows.Forms.TextBox textBox_ClientFirstName;
		private System.Windows.Forms.Button button_Save;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.ComboBox cB_ClientOffice;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.ComboBox cB_City;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.ComboBox cB_Organization;
		private CYVADEX.ESTControls.EST_MaskedDatePicker EST_MDP_BirthDate;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.TextBox textBox_ClientMiddleName;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.TextBox textBox_ClientLastName;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage_CellPhonePays;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.TextBox textBox_AvgPaySum;
		private System.Windows.Forms.TextBox textBox_CancelOrderCount;
		private System.Windows.Forms.TextBox textBox_OrderCount;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Button button_ExcelPhoneOrder;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.DateTimePicker dateTimePicker_Begin;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.DateTimePicker dateTimePicker_End;
		private System.Windows.Forms.DataGridView dataGridView_PhoneOrder;
		private System.Windows.Forms.TextBox textBox_LastOrderDate;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.TextBox textBox_PDACancelOrderCount;
		private System.Windows.Forms.TextBox textBox_AllCancelOrderCount;
		private System.Windows.Forms.TextBox textBox_PDAOrderCount;
		private System.Windows.Forms.TextBox textBox_AllOrderCount;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label_Sex;
		private System.Windows.Forms.ComboBox comboBox_Gender;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox textBox_ClientEmail;
		private System.Windows.Forms.Label labelAccount;
		/// <summary>
		/// Holds ClientAccount objects filled by RefreshAccounts, and is hidden when CYVADEX_3870
		/// is not valid.
		/// </summary>
		private System.Windows.Forms.ComboBox cb_Account;
	}
}
