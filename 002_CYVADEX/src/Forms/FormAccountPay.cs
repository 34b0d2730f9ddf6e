/*
 * Shows payments on an organization's accounts for a chosen date range. The user picks a city, an
 * organization in that city and an account, and a refresh fetches per-class totals and three
 * balances into the upper grid and empties the lower grid. Double-clicking a totals row loads that
 * class's individual payments into the lower grid, which can be narrowed with double-click column
 * filters and has a right-click menu to reverse a payment or describe a reversal. Each server call
 * goes through Global.Commander.action with a callback that fills one of the form's lists, and the
 * refresh methods copy those lists into grid rows.
 */
using CYVADEX.App;
using CYVADEX.CYVADEXControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using cyvadex.core.Data;
using cyvadex.core;
using cyvadex.core.Commands;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using CYVADEX.ESTControls;
namespace CYVADEX.Forms
{
    /// <summary>
    /// The form keeps the most recently fetched data in lists. AccountPayTotalRefresh and
    /// AccountPayRefresh rebuild the grids from those lists, so each load method must run before
    /// its matching refresh method.
    /// </summary>
    public class FormAccountPay : Form
    {
        /// <summary>
        /// Stored only so that dGV_Pay_MouseDoubleClick can hand an order id to the owning window.
        /// The order id is used only when this owner is an FMain.
        /// </summary>
        private Form parent;
        /// <summary>
        /// Dispose releases this container together with splitContainer1, but only when the
        /// container is non-null.
        /// </summary>
        System.ComponentModel.IContainer components;
        //
        private List<cyvadex.core.Data.CreditOrgAccount> listAccount = new List<cyvadex.core.Data.CreditOrgAccount>();// дополнительные счета
        /// <summary>
        /// Filled by pcGetSpecialOrgAccount_CallBack and renamed by InitSpecialAccount. InitAccount
        /// adds only the entries whose OrganziationId equals the selected organization to
        /// cB_Account.
        /// </summary>
        private List<cyvadex.core.Data.SpecialOrgAccount> listSpecialAccount = new List<cyvadex.core.Data.SpecialOrgAccount>();// дополнительные спец. счета
        //
        private List<cyvadex.core.Data.Pay> listPay = new List<cyvadex.core.Data.Pay>();// информация по операциям
        /// <summary>
        /// Filled by _json_PCGetPayTotal_CallBack. Each entry becomes one row below the frozen
        /// totals row of dGV_PayTotal.
        /// </summary>
        private List<_ST_PayTotal> listPayTotal = new List<_ST_PayTotal>();// информация по классам операций
        /// <summary>
        /// Holds the result of the single-payment lookup in the context menu. Its callback empties
        /// it first, so a failed lookup leaves nothing to show.
        /// </summary>
        private List<cyvadex.core.Data.Pay> listPayById = new List<cyvadex.core.Data.Pay>();// отдельная операция
        // menu
        private ContextMenuStrip cmenu = new ContextMenuStrip();
        //
        private List<DataGridViewFilter> listFilter = new List<DataGridViewFilter>();
        /// <summary>
        /// Pay type currently loaded into dGV_Pay. An empty string means all types, and the payment
        /// grid's totals row then reads "all operations" instead of a type name.
        /// </summary>
        private string sPayTypeId = "";
        private System.Windows.Forms.GroupBox groupBoxAccountPay;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DateTimePicker dTP_Start;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.DateTimePicker dTP_End;
        private System.Windows.Forms.Label label8;
        /// <summary>
        /// The selected index, not the item itself, chooses account_query_type in both loaders.
        /// Reordering the fixed entries in InitAccount changes which query each one runs.
        /// </summary>
        private ComboBox cB_Account;
        private Label label9;
        private Button button_Refresh;
        private ComboBox cB_AccountType;
        /// <summary>
        /// The item order must match the PayDirectionType property: index 0 is both directions, 1
        /// is debit and 2 is credit.
        /// </summary>
        private ComboBox cB_DB_CR;
        private Label label11;
        private Label label_AccountType;
        private TextBox textBox_SaldoEnd;
        private TextBox textBox_SaldoBegin;
        private Label label4;
        private Label label3;
        private Label label2;
        private TextBox textBox_SaldoCurrent;
        private TextBox textBox_Result;
        private Label label5;
        private CheckBox checkBox_WithStorno;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusHelp;
        private ToolStripStatusLabel toolStripStatusWhoIs;
        private cSplitContainer splitContainer1;
        private DataGridView dGV_PayTotal;
        private Panel panel3;
        private Button button1;
        private DataGridView dGV_Pay;
        private Panel panel2;
        private Label labelCount;
        private Button buttonResetFilter;
        private Label label_PayContextFilter;
        private Label label_PayFilter;
        private Button buttonExcel2007;
        /// <summary>
        /// Changing the selection refills cB_Organization through cB_City_SelectedIndexChanged and
        /// discards all loaded data.
        /// </summary>
        private ComboBox cB_City;
        private Label label6;
        private ComboBox cB_Organization;
        private Label label10;
        // organization account list
        private List<OrgAccount> _orgAccountList = new List<OrgAccount>();
        /// <summary>
        /// InitializeComponent must come first because InitControls adds columns and items to the
        /// controls it creates. InitControls also selects a city, which fills the organization list
        /// before InitAccount builds the account list.
        /// </summary>
        public FormAccountPay(Form _parent)
        {
            parent = _parent;
            InitializeComponent();
            this.Icon = CYVADEX.Properties.Resources.cyvadex_taxi;
            this.InitControls();
            this.InitCMenu();
        }

        /// <summary>
        /// Reloads the organization's accounts. It leaves the list empty and returns when no
        /// organization is selected. Failures are logged and reported through Global.Logger without
        /// being rethrown, so the list may be empty or only partly filled afterwards.
        /// </summary>
        private void InitOrgAccountList()
        {
            try
            {
                _orgAccountList.Clear();
                if (string.IsNullOrEmpty(OrganizationId))
                    return;

                PCGetOrgAccount c = new PCGetOrgAccount();
                c.OrgId = OrganizationId;
                JsonCommandResult r;
                // The callback appends each returned OrgAccount. A nonzero result code becomes an
                // InternalException that carries the negated code and the command result, so both
                // failure kinds end in the same logging.
                int ce = Global.Commander.action(c, true, _json_PCGetOrgAccount_CallBack, out r);
                if (ce != 0)
                    throw new InternalException(-ce, r);
            }
            catch (InternalException ie)
            {
                _T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Error, "InitOrgAccountList <" + Global.get_OracleErrorText(ie) + ">");
                string ResultErrorDescription = "<FAccountPay::InitOrgAccountList> " + Global.get_OracleErrorText(ie);
                Global.Logger.MessageError(ResultErrorDescription);
            }
            catch (Exception e)
            {
                _T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Error, "InitOrgAccountList <" + e.Message + ">");
                string ResultErrorDescription = "<FAccountPay::InitOrgAccountList> " + e.Message;
                Global.Logger.MessageError(ResultErrorDescription);
            }
        }
        /// <summary>
        /// Only a List&lt;object&gt; is accepted. Elements are matched by exact type, so null
        /// entries and objects of any derived or other type are skipped.
        /// </summary>
        private void _json_PCGetOrgAccount_CallBack(object _obj)
        {
            if (_obj == null || _obj.GetType() != typeof(List<object>))
                return;

            foreach (object obj in (List<object>)_obj)
                if (obj != null && obj.GetType() == typeof(OrgAccount))
                    _orgAccountList.Add((OrgAccount)obj);
        }

        /// <summary>
        /// Builds the columns of both grids, sets their widths and sort modes, sets the default
        /// dates and fills the account-type, city and account lists. A column's Tag records its
        /// value type, and the refresh methods use that Tag to decide whether and how to total the
        /// column into row 0. Columns without a Tag are never totalled.
        /// </summary>
        private void InitControls()
        {
            //
            int iColumn = 0;
            //
            iColumn = dGV_Pay.Columns.Add(_T_Options.CN_ACCOUNT_PAY_DT.Name, _T_Options.CN_ACCOUNT_PAY_DT.Name);
            dGV_Pay.Columns[iColumn].Width = _T_Options.CN_ACCOUNT_PAY_DT.Width;
            dGV_Pay.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
            dGV_Pay.Columns[iColumn].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            //
            iColumn = dGV_Pay.Columns.Add(_T_Options.CN_ACCOUNT_PAY_PAY_TYPE.Name, _T_Options.CN_ACCOUNT_PAY_PAY_TYPE.Name);
            dGV_Pay.Columns[iColumn].Width = _T_Options.CN_ACCOUNT_PAY_PAY_TYPE.Width;
            dGV_Pay.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
            // The pay type column starts hidden. LoadAccountPay shows it only when all pay types
            // are loaded, since a single-type list would repeat one value in every row.
            dGV_Pay.Columns[iColumn].Visible = false;
            //
            iColumn = dGV_Pay.Columns.Add(_T_Options.CN_ACCOUNT_PAY_SALDO_BEGIN.Name, _T_Options.CN_ACCOUNT_PAY_SALDO_BEGIN.Name);
            dGV_Pay.Columns[iColumn].ToolTipText = _T_Options.CN_ACCOUNT_PAY_SALDO_BEGIN.ToolTipText;
            dGV_Pay.Columns[iColumn].Width = _T_Options.CN_ACCOUNT_PAY_SALDO_BEGIN.Width;
            dGV_Pay.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
            dGV_Pay.Columns[iColumn].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // Although this column is tagged as double, AccountPayRefresh does not sum it. The
            // totals row copies the opening balance of the first data row instead.
            dGV_Pay.Columns[iColumn].Tag = typeof(double);
            dGV_Pay.Columns[iColumn].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            // 
            iColumn = dGV_Pay.Columns.Add(_T_Options.CN_ACCOUNT_PAY_PAY_SUM_DB.Name, _T_Options.CN_ACCOUNT_PAY_PAY_SUM_DB.Name);
            dGV_Pay.Columns[iColumn].ToolTipText = _T_Options.CN_ACCOUNT_PAY_PAY_SUM_DB.ToolTipText;
            dGV_Pay.Columns[iColumn].Width = _T_Options.CN_ACCOUNT_PAY_PAY_SUM_DB.Width;
            dGV_Pay.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
            dGV_Pay.Columns[iColumn].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dGV_Pay.Columns[iColumn].Tag = typeof(double);
            dGV_Pay.Columns[iColumn].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            // 
            iColumn = dGV_Pay.Columns.Add(_T_Options.CN_ACCOUNT_PAY_PAY_SUM_CR.Name, _T_Options.CN_ACCOUNT_PAY_PAY_SUM_CR.Name);
            dGV_Pay.Columns[iColumn].ToolTipText = _T_Options.CN_ACCOUNT_PAY_PAY_SUM_CR.ToolTipText;
            dGV_Pay.Columns[iColumn].Width = _T_Options.CN_ACCOUNT_PAY_PAY_SUM_CR.Width;
            dGV_Pay.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
            dGV_Pay.Columns[iColumn].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dGV_Pay.Columns[iColumn].Tag = typeof(double);
            dGV_Pay.Columns[iColumn].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            //
            iColumn = dGV_Pay.Columns.Add(_T_Options.CN_ACCOUNT_PAY_SALDO_END.Name, _T_Options.CN_ACCOUNT_PAY_SALDO_END.Name);
            dGV_Pay.Columns[iColumn].ToolTipText = _T_Options.CN_ACCOUNT_PAY_SALDO_END.ToolTipText;
            dGV_Pay.Columns[iColumn].Width = _T_Options.CN_ACCOUNT_PAY_SALDO_END.Width;
            dGV_Pay.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
            dGV_Pay.Columns[iColumn].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // Like the opening balance, this closing-balance column is not summed. The totals row
            // takes the value from the last data row.
            dGV_Pay.Columns[iColumn].Tag = typeof(double);
            dGV_Pay.Columns[iColumn].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            //
            iColumn = dGV_Pay.Columns.Add(_T_Options.CN_ACCOUNT_PAY_CONTRACTOR_NAME.Name, _T_Options.CN_ACCOUNT_PAY_CONTRACTOR_NAME.Name);
            dGV_Pay.Columns[iColumn].ToolTipText = _T_Options.CN_ACCOUNT_PAY_CONTRACTOR_NAME.ToolTipText;
            dGV_Pay.Columns[iColumn].Width = _T_Options.CN_ACCOUNT_PAY_CONTRACTOR_NAME.Width;
            dGV_Pay.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
            //
            iColumn = dGV_Pay.Columns.Add(_T_Options.CN_ACCOUNT_PAY_USER.Name, _T_Options.CN_ACCOUNT_PAY_USER.Name);
            dGV_Pay.Columns[iColumn].ToolTipText = _T_Options.CN_ACCOUNT_PAY_USER.ToolTipText;
            dGV_Pay.Columns[iColumn].Width = _T_Options.CN_ACCOUNT_PAY_USER.Width;
            dGV_Pay.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
            //
            iColumn = dGV_Pay.Columns.Add(_T_Options.CN_ACCOUNT_PAY_PAY_TEXT.Name, _T_Options.CN_ACCOUNT_PAY_PAY_TEXT.Name);
            dGV_Pay.Columns[iColumn].Width = _T_Options.CN_ACCOUNT_PAY_PAY_TEXT.Width;
            dGV_Pay.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
            //
            dGV_Pay.Sort(dGV_Pay.Columns[_T_Options.CN_ACCOUNT_PAY_DT.Name], ListSortDirection.Ascending);
            //
            //
            iColumn = dGV_PayTotal.Columns.Add(_T_Options.CN_ACCOUNT_PAY_PAY_TYPE.Name, _T_Options.CN_ACCOUNT_PAY_PAY_TYPE.Name);
            dGV_PayTotal.Columns[iColumn].Width = _T_Options.CN_ACCOUNT_PAY_PAY_TYPE.Width;
            dGV_PayTotal.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            iColumn = dGV_PayTotal.Columns.Add(_T_Options.CN_ACCOUNT_PAY_PAY_SUM_DB.Name, _T_Options.CN_ACCOUNT_PAY_PAY_SUM_DB.Name);
            dGV_PayTotal.Columns[iColumn].ToolTipText = _T_Options.CN_ACCOUNT_PAY_PAY_SUM_DB.ToolTipText;
            dGV_PayTotal.Columns[iColumn].Width = _T_Options.CN_ACCOUNT_PAY_PAY_SUM_DB.Width;
            dGV_PayTotal.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
            dGV_PayTotal.Columns[iColumn].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dGV_PayTotal.Columns[iColumn].Tag = typeof(double);
            // 
            iColumn = dGV_PayTotal.Columns.Add(_T_Options.CN_ACCOUNT_PAY_PAY_SUM_CR.Name, _T_Options.CN_ACCOUNT_PAY_PAY_SUM_CR.Name);
            dGV_PayTotal.Columns[iColumn].ToolTipText = _T_Options.CN_ACCOUNT_PAY_PAY_SUM_CR.ToolTipText;
            dGV_PayTotal.Columns[iColumn].Width = _T_Options.CN_ACCOUNT_PAY_PAY_SUM_CR.Width;
            dGV_PayTotal.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
            dGV_PayTotal.Columns[iColumn].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dGV_PayTotal.Columns[iColumn].Tag = typeof(double);
            //
            iColumn = dGV_PayTotal.Columns.Add(_T_Options.CN_ACCOUNT_PAY_PAY_SUM_DIF.Name, _T_Options.CN_ACCOUNT_PAY_PAY_SUM_DIF.Name);
            dGV_PayTotal.Columns[iColumn].ToolTipText = _T_Options.CN_ACCOUNT_PAY_PAY_SUM_DIF.ToolTipText;
            dGV_PayTotal.Columns[iColumn].Width = _T_Options.CN_ACCOUNT_PAY_PAY_SUM_DIF.Width;
            dGV_PayTotal.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
            dGV_PayTotal.Columns[iColumn].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dGV_PayTotal.Columns[iColumn].Tag = typeof(double);
            //
            iColumn = dGV_PayTotal.Columns.Add(_T_Options.CN_ACCOUNT_PAY_COUNT.Name, _T_Options.CN_ACCOUNT_PAY_COUNT.Name);
            dGV_PayTotal.Columns[iColumn].ToolTipText = _T_Options.CN_ACCOUNT_PAY_COUNT.ToolTipText;
            dGV_PayTotal.Columns[iColumn].Width = _T_Options.CN_ACCOUNT_PAY_COUNT.Width;
            dGV_PayTotal.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
            dGV_PayTotal.Columns[iColumn].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // Tagged int, so the totals row adds these cells through the Int32 branch. A cell
            // holding a different boxed numeric type would fail the unboxing cast and be logged
            // instead of added.
            dGV_PayTotal.Columns[iColumn].Tag = typeof(int);
            //
            dGV_PayTotal.Sort(dGV_PayTotal.Columns[_T_Options.CN_ACCOUNT_PAY_PAY_TYPE.Name], ListSortDirection.Ascending);
            //
            DateTime c = Clock.DBDateTimeLast;
            // Sets the range to a whole day. For example, a database clock of day D at 14:20 gives
            // a start of D 00:00 and an end of D+1 00:00.
            dTP_Start.Value = new DateTime(c.Year, c.Month, c.Day);
            // Pressing Enter in either date picker moves focus to the next control.
            dTP_Start.KeyUp += new KeyEventHandler(dTP_KeyUp);
            dTP_Start.CloseUp += new EventHandler(dTP_CloseUp);
            dTP_Start.Validated += new EventHandler(dTP_Validated);
            //
            dTP_End.Value = dTP_Start.Value.AddDays(1);
            dTP_End.KeyUp += new KeyEventHandler(dTP_KeyUp);
            dTP_End.CloseUp += new EventHandler(dTP_CloseUp);
            dTP_End.Validated += new EventHandler(dTP_Validated);
            //
            //
            cB_DB_CR.SelectedIndex = 0;
            // The first entry, "all", has no Id set. The loaders send AccountType.Id only when
            // cB_Account is not at index 0 and the Id is not empty.
            cB_AccountType.Items.Clear();
            //
            _ST_AccountType _t = new _ST_AccountType();
            _t.Name = LocalizationStrings.CommonStrings.ALL;
            cB_AccountType.Items.Add(_t);
            //
            _t = new _ST_AccountType();
            // These Ids are sent unchanged as the command's AccountType. Only their display names
            // come from localized strings.
            _t.Id = "003";
            _t.Name = LocalizationStrings.CommonStrings.ACCOUNT_TYPE_3;
            cB_AccountType.Items.Add(_t);
            //
            _t = new _ST_AccountType();
            _t.Id = "004";
            _t.Name = LocalizationStrings.CommonStrings.ACCOUNT_TYPE_4;
            cB_AccountType.Items.Add(_t);
            //
            _t = new _ST_AccountType();
            _t.Id = "005";
            _t.Name = LocalizationStrings.CommonStrings.ACCOUNT_TYPE_5;
            cB_AccountType.Items.Add(_t);
            //
            _t = new _ST_AccountType();
            _t.Id = "006";
            _t.Name = LocalizationStrings.CommonStrings.ACCOUNT_TYPE_6;
            cB_AccountType.Items.Add(_t);
            //
            //

            cB_AccountType.SelectedIndex = 0;
            //
            // НЕ показывать дополнительные типы счетов
            cB_AccountType.Visible = false;
            // Both the combo and its label start hidden. cB_Account_SelectionChangeCommitted shows
            // them whenever an account other than the first is chosen.
            label_AccountType.Visible = false;
            //
            toolStripStatusWhoIs.Text = "";
            toolStripStatusHelp.Text = "";
            // 
            cB_City.Items.Clear();
            cB_Organization.Items.Clear();
            // Город
            List<City> _allCities = new List<City>();
            // The allowable cities are copied into a separate list so they can be sorted by name
            // before they are added to the combo.
            foreach (City ct in ListAllowableCity.FindAll(true, true))
                _allCities.Add(ct);
            _allCities.Sort(City.CompareByName);

            // The first city whose Id matches the current office's city becomes the selection.
            // Setting SelectedItem raises SelectedIndexChanged, so cB_City_SelectedIndexChanged
            // fills cB_Organization while this loop is still running.
            foreach (City ct in _allCities)
            {
                this.cB_City.Items.Add(ct);
                if (this.cB_City.SelectedItem == null && ct.Id == ListOffice.CurrentOffice.CityId)
                    this.cB_City.SelectedItem = ct;
            }
            if (this.cB_City.Items.Count == 1)
            {
                // With a single city, this selection raises the organization refill if the loop
                // above did not already select that city. The combo is then locked because there
                // is nothing to choose.
                this.cB_City.SelectedIndex = 0;
                this.cB_City.Enabled = false;
            }
            else
            {
                // Id пуст - показать список всех городов вне зависимости от привилегий
                this.cB_City.Enabled = ListOrganization.IsSupervised("");
            }
            // Город + организация
            {
                // задать список счетов - спец-счета и доп-счета
                if (VersionControl.CYVADEX_3870.IsNotValid())
                {
                    // The credit and special account lists are loaded once here, for all
                    // organizations, and InitAccount later filters them by the selected
                    // organization. When CYVADEX_3870 is valid, both methods only clear their
                    // lists.
                    this.InitCreditAccount();
                    this.InitSpecialAccount();
                }
            }
            //
            this.InitAccount();
            //

        }

        /// <summary>
        /// Collects SpecialOrgAccount objects from a List&lt;object&gt; result. Null entries and
        /// other exact types are skipped.
        /// </summary>
        void pcGetSpecialOrgAccount_CallBack(object _obj)
        {
            if (_obj == null || _obj.GetType() != typeof(List<object>))
                return;

            foreach (object obj in (List<object>)_obj)
                if (obj != null && obj.GetType() == typeof(SpecialOrgAccount))
                    listSpecialAccount.Add((SpecialOrgAccount)obj);
        }

        /// <summary>
        /// Collects CreditOrgAccount objects from a List&lt;object&gt; result. Null entries and
        /// other exact types are skipped.
        /// </summary>
        private void _json_PCGetCreditOrgAccount_CallBack(object _obj)
        {
            if (_obj == null || _obj.GetType() != typeof(List<object>))
                return;

            foreach (object obj in (List<object>)_obj)
                if (obj != null && obj.GetType() == typeof(CreditOrgAccount))
                    listAccount.Add((CreditOrgAccount)obj);
        }

        /// <summary>
        /// Requires the PAY_READ right; without it the list simply stays empty. Errors are only
        /// logged, so the form opens even when the lookup fails.
        /// </summary>
        private void InitSpecialAccount()
        {
            //
            listSpecialAccount.Clear();
            //
            if (Access.CheckAction(cyvadex.core.Enums.EnumDBAction.PAY_READ))
            {
                try
                {
                    if (VersionControl.CYVADEX_3870.IsValid())
                        return;

                    PCGetSpecialOrgAccount c = new PCGetSpecialOrgAccount();
                    // A null organization requests special accounts across organizations.
                    // InitAccount filters them by OrganziationId when it builds the account combo.
                    c.OrganizationId = null;
                    JsonCommandResult r;
                    int ce = Global.Commander.action(c, true, pcGetSpecialOrgAccount_CallBack, out r);
                    if (ce != 0)
                        throw new InternalException(-ce, r);
                    //
                    int index = listSpecialAccount.Count;
                    // Each name is rewritten for display. For example, a name X becomes the
                    // lowercase localized word for account, then "X" in quotes, then the localized
                    // special-account label in parentheses. The list was cleared at the start of
                    // the method, so repeated calls never wrap a name twice.
                    while (index-- > 0)
                    {
                        listSpecialAccount[index].Name = LocalizationStrings.CommonStrings.ACCOUNT.ToLower() + " \"" + listSpecialAccount[index].Name + "\" (" + LocalizationStrings.CommonStrings.ACCOUNT_TYPE_SPECIAL + ")";
                    }
                }
                catch (InternalException ie)
                {
                    _T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Error, "InitSpecialAccount <" + Global.get_OracleErrorText(ie) + ">");
                }
                catch (Exception e)
                {
                    _T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Error, "InitSpecialAccount <" + e.Message + ">");
                }
            }
        }

        /// <summary>
        /// Same pattern as InitSpecialAccount, but for credit accounts. It needs PAY_READ, errors
        /// are only logged, and nothing is fetched when CYVADEX_3870 is valid.
        /// </summary>
        private void InitCreditAccount()
        {
            //
            listAccount.Clear();
            //
            if (Access.CheckAction(cyvadex.core.Enums.EnumDBAction.PAY_READ))
            {
                try
                {
                    if (VersionControl.CYVADEX_3870.IsValid())
                        return;

                    _JSON_PCGetCreditOrgAccount c = new _JSON_PCGetCreditOrgAccount();
                    c.OrganizationId = null;
                    JsonCommandResult r;
                    int ce = Global.Commander.action(c, true, _json_PCGetCreditOrgAccount_CallBack, out r);
                    if (ce != 0)
                        throw new InternalException(-ce, r);
                    int index = listAccount.Count;
                    while (index-- > 0)
                    {
                        // Wraps each credit account name in the same display form, using the
                        // credit-account label in parentheses.
                        listAccount[index].Name = LocalizationStrings.CommonStrings.ACCOUNT.ToLower() + " \"" + listAccount[index].Name + "\" (" + LocalizationStrings.CommonStrings.ACCOUNT_TYPE_CREDIT + ")";
                    }
                }
                catch (InternalException ie)
                {
                    _T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Error, "InitCreditAccount <" + Global.get_OracleErrorText(ie) + ">");
                }
                catch (Exception e)
                {
                    _T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Error, "InitCreditAccount <" + e.Message + ">");
                }
            }
        }
  
        /// <summary>
        /// Rebuilds cB_Account. Without CYVADEX_3870, indexes 0, 1 and 2 are fixed entries with
        /// empty Ids, followed by the selected organization's credit and special accounts. With it,
        /// the organization's accounts are fetched again and wrapped one by one. The loaders map
        /// the selected index to account_query_type: 0 gives 2, 1 gives 3, 2 gives 4, and any later
        /// index gives 1.
        /// </summary>
        private void InitAccount()
        {
            try
            {
                cB_Account.Items.Clear();
                //
                _ST_Account _acc = new _ST_Account();
                // This first entry is added only in the non-CYVADEX_3870 branch. In the other
                // branch, every item comes from _orgAccountList.
                _acc.Id = "";
                _acc.Name = LocalizationStrings.CommonStrings.ACCOUNT_TYPE_CYVADEX;
                if (VersionControl.CYVADEX_3870.IsValid())
                {
                    // Runs on every call, so switching organization refetches that organization's
                    // accounts before the combo is filled.
                    this.InitOrgAccountList();
                    this.InitCreditAccount();
                    this.InitSpecialAccount();
                }
                // правило showing
                if (Access.CheckAction(cyvadex.core.Enums.EnumDBAction.PAY_READ))
                {
                    if (VersionControl.CYVADEX_3870.IsNotValid())
                    {
                        cB_Account.Items.Add(_acc);
                        // наличные
                        _acc = new _ST_Account();
                        _acc.Id = "";
                        _acc.Name = LocalizationStrings.CommonStrings.ACCOUNT_TYPE_CASH;
                        cB_Account.Items.Add(_acc);
                        // доп. счет
                        _acc = new _ST_Account();
                        _acc.Id = "";
                        _acc.Name = LocalizationStrings.CommonStrings.ACCOUNT_TYPE_ORG;
                        cB_Account.Items.Add(_acc);
                        // Only accounts whose OrganziationId equals the selected organization are
                        // offered. An organization with no matching accounts gets just the three
                        // fixed entries.
                        foreach (CreditOrgAccount orgAcc in listAccount)
                            if (orgAcc.OrganziationId == OrganizationId)
                                cB_Account.Items.Add(orgAcc);
                        // спец-счета
                        foreach (SpecialOrgAccount orgAcc in listSpecialAccount)
                            if (orgAcc.OrganziationId == OrganizationId)
                                cB_Account.Items.Add(orgAcc);
                    }
                    else
                    {
                        // Uses OrgAccount's own comparison to order the list. Each entry is shown
                        // by its ToString text and keeps its Id, which the loaders send as
                        // AccountId.
                        _orgAccountList.Sort();
                        foreach (OrgAccount acc in _orgAccountList)
                        {
                            _acc = new _ST_Account();
                            _acc.Id = acc.Id;
                            _acc.Name = acc.ToString();
                            cB_Account.Items.Add(_acc);
                        }
                    }
                }
                // If no item was added (no PAY_READ right, or no accounts), setting index 0 throws
                // ArgumentOutOfRangeException. That exception is caught below and logged with the
                // InitCreditAccount prefix, leaving the combo empty.
                cB_Account.SelectedIndex = 0;
            }
            catch (InternalException ie)
            {
                _T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Error, "InitCreditAccount <" + Global.get_OracleErrorText(ie) + ">");
            }
            catch (Exception e)
            {
                _T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Error, "InitCreditAccount <" + e.Message + ">");
            }
        }
        /// <summary>
        /// The item order matters: cMenuItem_Click switches on each item's Tag, and
        /// dGV_Pay_MouseClick enables Items[0] and Items[1] by position.
        /// </summary>
        private void InitCMenu()
        {
            cmenu.Items.Clear();
            ToolStripMenuItem mi = null;
            //
            mi = new ToolStripMenuItem(LocalizationStrings.CommonStrings.PAY_STORNO);
            mi.Click += new EventHandler(this.cMenuItem_Click);
            mi.Tag = 0;
            cmenu.Items.Add(mi);
            //
            mi = new ToolStripMenuItem(LocalizationStrings.CommonStrings.PAY_STORNO_INFO);
            mi.Click += new EventHandler(this.cMenuItem_Click);
            mi.Tag = 1;
            cmenu.Items.Add(mi);
        }
        /// <summary>
        /// The list is emptied before the type check, so an unexpected or null result leaves it
        /// empty. The info command then shows no message box.
        /// </summary>
        private void _json_PCGetPayById_CallBack(object _obj)
        {
            listPayById.Clear();
            if (_obj == null || _obj.GetType() != typeof(List<object>))
                return;
            foreach (object obj in (List<object>)_obj)
                if (obj != null && obj.GetType() == typeof(Pay))
                    listPayById.Add((Pay)obj);
        }

        /// <summary>
        /// Acts on the first selected row of dGV_Pay. dGV_Pay_MouseClick selects the row under the
        /// cursor before it opens this menu, so that row is the one clicked.
        /// </summary>
        private void cMenuItem_Click(object sender, EventArgs e)
        {
            if (sender == null || sender.GetType() != typeof(ToolStripMenuItem))
                return;
            // The totals row carries a string Tag, so it is rejected here along with any row that
            // has no Pay attached.
            if (dGV_Pay.SelectedRows[0].Tag == null || dGV_Pay.SelectedRows[0].Tag.GetType() != typeof(Pay))
                return;
            //
            switch ((int)((ToolStripMenuItem)sender).Tag)
            {
                // PAY_STORNO
                case 0:
                {
                    //
                    if (Access.CheckAction(cyvadex.core.Enums.EnumDBAction.ACCOUNT_PAY_STORNO))
                    {
                        // The reversal goes ahead only when the dialog returns DialogResult.Yes.
                        // Any other result leaves the payment untouched.
                        FormPayStorno f = new FormPayStorno((Pay)dGV_Pay.SelectedRows[0].Tag);
                        if (f.ShowDialog(this) == DialogResult.Yes)
                        {
                            // сторно платежа
                            try
                            {
                                _JSON_PCPayStorno c = new _JSON_PCPayStorno();
                                // The payment to reverse is identified by its Id. A comment is
                                // sent only when the dialog returned a non-empty description.
                                c.PayId = ((Pay)dGV_Pay.SelectedRows[0].Tag).Id;
                                if (f.Description.Length != 0)
                                    c.PayText = f.Description;
                                JsonCommandResult r;
                                int ce = Global.Commander.action(c, true, out r);
                                //
                                if (ce != 0)
                                    throw new InternalException(-ce, r);
                                //
                                this.LoadAccountPay(((Pay)dGV_Pay.SelectedRows[0].Tag).PayTypeId, PayDirectionType.Both);
                                // After a successful reversal, the payments of the same pay type
                                // are reloaded in both directions and the grid is rebuilt. Column
                                // filters are cleared by LoadAccountPay, while the totals grid and
                                // balances keep their earlier values.
                                this.AccountPayRefresh();
                            }
                            catch (InternalException ie)
                            {
                                _T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Error, "PayStorno <" + Global.get_OracleErrorText(ie) + ">");
                            }
                            catch (Exception exc)
                            {
                                _T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Error, "PayStorno <" + exc.Message + ">");
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, LocalizationStrings.CommonStrings.ACCESS_DENIED, LocalizationStrings.CommonStrings.PAY_STORNO, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    break;
                }

                // PAY_STORNO_INFO
                case 1:
                {
                    // Looks up the payment named by PayStornoId and shows only the first result.
                    // If the lookup fails or returns nothing, no message appears.
                    Pay p = null;
                    // info сторно платежа
                    try
                    {
                        _JSON_PCGetPayById c = new _JSON_PCGetPayById();
                        c.PayId = ((Pay)dGV_Pay.SelectedRows[0].Tag).PayStornoId;
                        JsonCommandResult r;
                        int ce = Global.Commander.action(c, true, this._json_PCGetPayById_CallBack, out r);
                        //
                        if (ce != 0)
                            throw new InternalException(-ce, r);
                        //
                        if (listPayById.Count > 0)
                            p = listPayById[0];
                    }
                    catch (InternalException ie)
                    {
                        _T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Error, "PayStornoInfo <" + Global.get_OracleErrorText(ie) + ">");
                    }
                    catch (Exception exc)
                    {
                        _T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Error, "PayStornoInfo <" + exc.Message + ">");
                    }
                    //
                    if (p != null)
                    {
                        string _s = "";
                        //
                        _s += LocalizationStrings.CommonStrings.PAY_TYPE + ": \t" + (p.PayType == null ? "" : p.PayType.Name) + "\n";
                        // Builds a tab-separated, newline-joined summary. Missing PayType or User
                        // objects show as empty text instead of raising an error.
                        _s += LocalizationStrings.CommonStrings.PAY_DATE + ": \t" + p.PayDateTime.ToString("dd.MM.yyyy HH:mm:ss") + "\n";
                        _s += LocalizationStrings.CommonStrings.PAY_SUM + ": \t" + p.Sum.ToString("N") + "\n";
                        _s += LocalizationStrings.CommonStrings.USER + ": \t" + (p.User == null ? "" : p.User.prpFullName) + "\n";
                        _s += LocalizationStrings.CommonStrings.COMMENT + ": \t" + p.Text + "\n";
                        //
                        MessageBox.Show(this, _s, LocalizationStrings.CommonStrings.PAY_STORNO_INFO, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    break;
                }
            }
            return;
        }

        /// <summary>
        /// Wired to cB_AccountType. A committed choice reruns the full refresh, because the account
        /// type is part of both queries.
        /// </summary>
        private void cB_PayClass_SelectionChangeCommitted(object sender, EventArgs e)
        {
            this.button_Refresh_Click(sender, e);
        }
        
        private void cB_PayType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            this.button_Refresh_Click(sender, e);
        }

        /// <summary>
        /// Wired to SelectionChangeCommitted, so only user choices trigger the refresh, not
        /// programmatic index changes such as the one in InitControls.
        /// </summary>
        private void cB_DB_CR_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.button_Refresh_Click(sender, e);
        }

        /// <summary>
        /// Appends each _ST_PayTotal from a List&lt;object&gt; result. The list is cleared by
        /// LoadAccountPayTotal, not here.
        /// </summary>
        private void _json_PCGetPayTotal_CallBack(object _obj)
        {
            if (_obj == null || _obj.GetType() != typeof(List<object>))
                return;

            foreach (object obj in (List<object>)_obj)
                if (obj != null && obj.GetType() == typeof(_ST_PayTotal))
                    listPayTotal.Add((_ST_PayTotal)obj);
        }
        /// <summary>
        /// Fetches per-class totals into listPayTotal and fills the begin, end, result and current
        /// balance boxes. The command needs PAY_READ, while the balances use the rights checked
        /// below. Fetch errors are logged and leave listPayTotal empty, but the balances are still
        /// computed.
        /// </summary>
        private void LoadAccountPayTotal()
        {
            listPayTotal.Clear();

            int account_query_type = 0;
            // Example: with cB_Account at index 1, account_query_type is 3. With index 5, which is
            // past the three fixed entries, it is 1.
            switch (cB_Account.SelectedIndex)
            {
                case 0:
                    account_query_type = 2;
                    break;
                case 1:
                    account_query_type = 3;
                    break;
                case 2:
                    account_query_type = 4;
                    break;
                default:
                    account_query_type = 1;
                    break;
            }

            if (account_query_type == 0)
                return;

            if (Access.CheckAction(cyvadex.core.Enums.EnumDBAction.PAY_READ))
            {
                try
                {
                    PCGetPayTotal c = null;

                    // The v2 command gets neither AccountQueryType nor OrganizationId. It relies
                    // on AccountId and the remaining filters set below.
                    if (VersionControl.CYVADEX_3870.IsValid())
                        c = new PCGetPayTotalv2();
                    else
                    {
                        c = new PCGetPayTotal();
                        c.AccountQueryType = account_query_type;

                        if (!string.IsNullOrEmpty(OrganizationId))
                            c.OrganizationId = OrganizationId;
                    }
                    // The fixed entries have empty Ids, so for them AccountId is left unset and
                    // the query type alone selects the account.
                    if (((_ST_Account)this.cB_Account.SelectedItem).Id.Length != 0)
                        c.AccountId = ((_ST_Account)this.cB_Account.SelectedItem).Id;

                    c.BeginDate = this.dTP_Start.Value;
                    c.EndDate = this.dTP_End.Value;
                    c.PayTypeId = null;
                    // Both directions sends no DB_CR at all. Debit sends "DB" and credit sends
                    // "CR".
                    if (this.PayDirectionType != PayDirectionType.Both)
                        c.DB_CR = (this.PayDirectionType == PayDirectionType.Debet) ? "DB" : "CR";
                    c.WithStorno = this.checkBox_WithStorno.Checked;
                    // Index 0 never sends an account type. The "all" entry, with its empty Id, is
                    // skipped for every index.
                    if (cB_Account.SelectedIndex != 0 && AccountType.Id.Length != 0)
                        c.AccountType = AccountType.Id;
                    JsonCommandResult r;
                    int res = Global.Commander.action(c, true, this._json_PCGetPayTotal_CallBack, out r);
                    if (res != 0)
                        throw new InternalException(-res, r);
                }
                catch (InternalException ie)
                {
                    _T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Error, "LoadAccountPayTotal <" + Global.get_OracleErrorText(ie) + ">");
                }
                catch (Exception e)
                {
                    _T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Error, "LoadAccountPayTotal <" + e.Message + ">");
                }
            }
            // Balance rights differ by query type: type 3 needs ORG_ACCOUNT_TOTAL and the others
            // need ACCOUNT_PAY_LIST. Without the right, or with no account in the box (an
            // organization without accounts), all three balances show "???".
            if (this.cB_Account.SelectedItem != null && (
                (account_query_type == 1 && Access.CheckAction(cyvadex.core.Enums.EnumDBAction.PAY_READ))
                    || (account_query_type == 2 && Access.CheckAction(cyvadex.core.Enums.EnumDBAction.PAY_READ))
                    || (account_query_type == 3 && Access.CheckAction(cyvadex.core.Enums.EnumDBAction.ACCOUNT_ORG_ACCOUNT_GET))
                    || (account_query_type == 4 && Access.CheckAction(cyvadex.core.Enums.EnumDBAction.PAY_READ))
                ))
            {
                // Three balance lookups share the same query type, organization and account, and
                // differ only by date: start date, end date and null, which is shown as the
                // current balance. Any lookup that returns no value shows "???".
                Nullable<decimal> decB = _List_PayClass.get_AccountBalance(account_query_type
                    , OrganizationId
                    , ""
                    , ((_ST_Account)this.cB_Account.SelectedItem).Id
                    , this.dTP_Start.Value
                    );
                // Formats with "{0:N}" plus a trailing space. For example, 1234.5 becomes
                // "1,234.50 " under en-US settings; the separators follow the current culture.
                this.textBox_SaldoBegin.Text = decB.HasValue ? (String.Format("{0:N} ", decB.Value)) : "???";
                
                Nullable<decimal> decE = _List_PayClass.get_AccountBalance(account_query_type
                    , OrganizationId
                    , ""
                    , ((_ST_Account)this.cB_Account.SelectedItem).Id
                    , this.dTP_End.Value
                    );
                this.textBox_SaldoEnd.Text = decE.HasValue ? (String.Format("{0:N} ", decE.Value)) : "???";
                
                try
                {
                    this.textBox_Result.Text = (String.Format("{0:N} ", (Convert.ToDouble(this.textBox_SaldoEnd.Text) - Convert.ToDouble(this.textBox_SaldoBegin.Text))));
                }
                catch
                {
                    this.textBox_Result.Text = "???";
                }
                
                decB = _List_PayClass.get_AccountBalance(account_query_type
                    , OrganizationId
                    , ""
                    , ((_ST_Account)this.cB_Account.SelectedItem).Id
                    , null
                    );
                this.textBox_SaldoCurrent.Text = decB.HasValue ? (String.Format("{0:N} ", decB.Value)) : "???";
            }
            else
            {
                // The result box is not reset here, so it keeps whatever it last showed.
                this.textBox_SaldoBegin.Text = "???";
                this.textBox_SaldoEnd.Text = "???";
                this.textBox_SaldoCurrent.Text = "???";
            }
        }
        /// <summary>
        /// Rebuilds dGV_PayTotal from listPayTotal. Row 0 is a frozen totals row tagged with the
        /// TOTAL string, followed by one row per _ST_PayTotal. Each typed column is then
        /// accumulated into row 0, and the grid's current sort is reapplied. Errors are logged and
        /// leave the grid partly built.
        /// </summary>
        private void AccountPayTotalRefresh()
        {
            try
            {
                int index_selected_row = (this.dGV_PayTotal.SelectedRows.Count == 0) ? 0 : this.dGV_PayTotal.SelectedRows[0].Index;
                this.dGV_PayTotal.Rows.Clear();
                //
                int i = 0;
                i = this.dGV_PayTotal.Rows.Add();
                this.dGV_PayTotal.Rows[i].Frozen = true;
                this.dGV_PayTotal.Rows[i].DividerHeight = 2;
                this.dGV_PayTotal.Rows[i].Tag = LocalizationStrings.CommonStrings.TOTAL;
                this.dGV_PayTotal[_T_Options.CN_ACCOUNT_PAY_PAY_TYPE.Name, i].Value = LocalizationStrings.CommonStrings.OPERATION_ALL;
                //
                foreach (_ST_PayTotal payTotal in this.listPayTotal)
                {
                    i = this.dGV_PayTotal.Rows.Add();
                    this.dGV_PayTotal.Rows[i].Tag = payTotal;
                    // A pay type that could not be resolved is shown as "id_pay_type=" followed by
                    // its raw id, so the row is still identifiable.
                    this.dGV_PayTotal[_T_Options.CN_ACCOUNT_PAY_PAY_TYPE.Name, i].Value = (payTotal.PayType == null) ? ("id_pay_type=" + payTotal.PayTypeId) : payTotal.PayType.Name;
                    this.dGV_PayTotal[_T_Options.CN_ACCOUNT_PAY_PAY_SUM_DB.Name, i].Value = payTotal.SumDb;
                    this.dGV_PayTotal[_T_Options.CN_ACCOUNT_PAY_PAY_SUM_CR.Name, i].Value = payTotal.SumCr;
                    // Example: SumDb 300 and SumCr 500 give a difference of 200, while SumDb 500
                    // and SumCr 300 give -200.
                    this.dGV_PayTotal[_T_Options.CN_ACCOUNT_PAY_PAY_SUM_DIF.Name, i].Value = payTotal.SumCr - payTotal.SumDb;
                    this.dGV_PayTotal[_T_Options.CN_ACCOUNT_PAY_COUNT.Name, i].Value = payTotal.Count;
                }
                // Row 0 starts with empty cells, so the first non-null value is copied and later
                // values are added. Example: debit cells of 100 and 50 leave 150 in row 0. Null
                // cells and columns without a Tag are skipped, and a failed cast is logged for
                // that cell only.
                for (int j = 0; j < this.dGV_PayTotal.Columns.Count; j++)
                {
                    for (i = 1; i < this.dGV_PayTotal.Rows.Count; i++)
                    {
                        try
                        {
                            if ((this.dGV_PayTotal.Columns[j].Tag == typeof(TimeSpan)) && (this.dGV_PayTotal[j, i].Value != null))
                            {
                                if (this.dGV_PayTotal[j, 0].Value == null) { this.dGV_PayTotal[j, 0].Value = this.dGV_PayTotal[j, i].Value; }
                                else { this.dGV_PayTotal[j, 0].Value = ((TimeSpan)this.dGV_PayTotal[j, 0].Value).Add((TimeSpan)this.dGV_PayTotal[j, i].Value); }
                            }
                            else if ((this.dGV_PayTotal.Columns[j].Tag == typeof(Int32)) && (this.dGV_PayTotal[j, i].Value != null))
                            {
                                if (this.dGV_PayTotal[j, 0].Value == null) { this.dGV_PayTotal[j, 0].Value = this.dGV_PayTotal[j, i].Value; }
                                else { this.dGV_PayTotal[j, 0].Value = ((Int32)this.dGV_PayTotal[j, 0].Value) + ((Int32)this.dGV_PayTotal[j, i].Value); }
                            }
                            else if ((this.dGV_PayTotal.Columns[j].Tag == typeof(UInt32)) && (this.dGV_PayTotal[j, i].Value != null))
                            {
                                if (this.dGV_PayTotal[j, 0].Value == null) { this.dGV_PayTotal[j, 0].Value = this.dGV_PayTotal[j, i].Value; }
                                else { this.dGV_PayTotal[j, 0].Value = ((UInt32)this.dGV_PayTotal[j, 0].Value) + ((UInt32)this.dGV_PayTotal[j, i].Value); }
                            }
                            else if ((this.dGV_PayTotal.Columns[j].Tag == typeof(double)) && (this.dGV_PayTotal[j, i].Value != null))
                            {
                                if (this.dGV_PayTotal[j, 0].Value == null) { this.dGV_PayTotal[j, 0].Value = this.dGV_PayTotal[j, i].Value; }
                                else { this.dGV_PayTotal[j, 0].Value = ((double)this.dGV_PayTotal[j, 0].Value) + ((double)this.dGV_PayTotal[j, i].Value); }
                            }
                        }
                        catch (Exception e)
                        {
                            _T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Error, "FAccountPay::AccountPayRefresh(1)::[<" + e.Message + ">]");
                        }
                    }
                    // Rebuilding rows does not re-sort them, so the user's current sort column and
                    // direction are applied again. dGV_Pay_SortCompare keeps the totals row at the
                    // top.
                    if (this.dGV_PayTotal.SortedColumn != null)
                    {
                        switch (dGV_PayTotal.SortOrder)
                        {
                            case SortOrder.None: break;

                            case SortOrder.Ascending:
                                this.dGV_PayTotal.Sort(dGV_PayTotal.SortedColumn, ListSortDirection.Ascending);
                                break;

                            case SortOrder.Descending:
                                this.dGV_PayTotal.Sort(dGV_PayTotal.SortedColumn, ListSortDirection.Descending);
                                break;
                        }
                    }
                }
                // Selects the totals row, which the sort comparer keeps at index 0.
                this.dGV_PayTotal.Rows[0].Selected = true;
            }
            catch (Exception e)
            {
                _T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Error, "FormAccountPay::AccountPayRefresh(2)::<" + e.Message + ">");
            }
        }
        /// <summary>
        /// Empties the payment grid to just its totals row showing all operations. listFilter is
        /// kept, so the context filter label still lists any active filters.
        /// </summary>
        private void ClearAccountPay()
        {
            listPay.Clear();
            this.label_PayFilter.Text = "";
            this.sPayTypeId = "";
            AccountPayRefresh();
        }
        /// <summary>
        /// Appends each Pay from a List&lt;object&gt; result. LoadAccountPay clears the list before
        /// the request.
        /// </summary>
        private void _json_PCGetPay_CallBack(object _obj) 
        {
            if (_obj == null || _obj.GetType() != typeof(List<object>))
                return;
            foreach (object obj in (List<object>)_obj)
                if (obj != null && obj.GetType() == typeof(Pay))
                    listPay.Add((Pay)obj);
        }

		/// <summary>
		/// Loads payments of one pay type (or all types when given an empty id) in the given
		/// direction into listPay, using the same date, account and reversal filters as the totals.
		/// Column filters are cleared. Unlike LoadAccountPayTotal, it does not check PAY_READ, and
		/// it sets AccountQueryType and OrganizationId for both command variants. Errors are logged
		/// and leave listPay empty or partly filled.
		/// </summary>
		private void LoadAccountPay(string _sPayTypeId, PayDirectionType payDirectionType)
        {
            listFilter.Clear();
            listPay.Clear();
            try
            {
                //
                this.label_PayFilter.Text = LocalizationStrings.CommonStrings.PAY_TYPE + ": " + ((_sPayTypeId.Length == 0) ? LocalizationStrings.CommonStrings.OPERATION_ALL : (cyvadex.core.Storages.ListPayType.Find(_sPayTypeId)).Name) +
                    ", " + LocalizationStrings.CommonStrings.PAY_DIRECTION + ": " + (
                    (payDirectionType == PayDirectionType.Debet) ? LocalizationStrings.CommonStrings.DEBET : (
                    (payDirectionType == PayDirectionType.Credit) ? LocalizationStrings.CommonStrings.CREDIT : LocalizationStrings.CommonStrings.ALL));
                this.sPayTypeId = _sPayTypeId;
                //
                this.dGV_Pay.Columns[_T_Options.CN_ACCOUNT_PAY_PAY_TYPE.Name].Visible = (_sPayTypeId.Length == 0);
                //
                int account_query_type = 0;
                switch (cB_Account.SelectedIndex)
                {
                    case 0:
                        account_query_type = 2;
                        break;
                    case 1:
                        account_query_type = 3;
                        break;
                    case 2:
                        account_query_type = 4;
                        break;
                    default:
                        account_query_type = 1;
                        break;
                }
                //
                if (account_query_type == 0)
                    return;

                // PCGetPayV2 is assigned to a PCGetPay variable, so both variants receive the same
                // field assignments below.
                PCGetPay c = new PCGetPay();
                if (VersionControl.CYVADEX_3870.IsValid())
                {
                    c = new PCGetPayV2();
                }
                c.AccountQueryType = account_query_type;

                if (!string.IsNullOrEmpty(OrganizationId))
                    c.OrganizationId = OrganizationId;
                if (((_ST_Account)this.cB_Account.SelectedItem).Id.Length != 0)
                    c.AccountId = ((_ST_Account)this.cB_Account.SelectedItem).Id;

                c.BeginDate = this.dTP_Start.Value;
                c.EndDate = this.dTP_End.Value;
                // Only a non-empty pay type id narrows the query. With an empty id, PayTypeId is
                // left unset.
                if (_sPayTypeId.Length != 0)
                    c.PayTypeId = _sPayTypeId;
                if (payDirectionType != PayDirectionType.Both)
                    c.DB_CR = (payDirectionType == PayDirectionType.Debet) ? "DB" : "CR";
                c.WithStorno = this.checkBox_WithStorno.Checked;
                if (cB_Account.SelectedIndex != 0 && AccountType.Id.Length != 0)
                    c.AccountType = AccountType.Id;
                //
                JsonCommandResult r;

                int ce = Global.Commander.action(c, true, this._json_PCGetPay_CallBack, out r);
                //
                if (ce != 0)
                    throw new InternalException(-ce, r);
                
            }
            catch (InternalException ie)
            {
                _T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Error, "LoadAccountPay <" + Global.get_OracleErrorText(ie) + ">");
            }
            catch (Exception e)
            {
                _T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Error, "LoadAccountPay <" + e.Message + ">");
            }
        }
        /// <summary>
        /// Rebuilds dGV_Pay from listPay. Row 0 is a frozen totals row, and one row follows per
        /// payment. Rows that fail any column filter are removed, totals are computed over the rows
        /// that remain, the current sort is reapplied and the earlier selection index is restored.
        /// The grid is hidden and a wait cursor shown for the duration.
        /// </summary>
        private void AccountPayRefresh()
        {
            this.label_PayContextFilter.Text = "";
            // Each filter adds "column: value;  " to the label, with '' for a null value. The
            // reset button is visible only when this text is non-empty.
            foreach (DataGridViewFilter dgvf in listFilter)
                this.label_PayContextFilter.Text += dgvf.sColumnName + ": " + ((dgvf.oValue == null) ? "''" : dgvf.oValue.ToString()) + ";  ";
            //
            this.buttonResetFilter.Visible = this.label_PayContextFilter.Text.Length != 0;
            if (this.buttonResetFilter.Visible) { this.buttonResetFilter.BringToFront(); }
            //
            dGV_Pay.Visible = false;
            // курсор песочные часы
            Cursor _c = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            // DoEvents lets the hidden grid and the wait cursor paint before the rows are built on
            // the UI thread.
            Application.DoEvents();
            //
            int iCount = 0;
            try
            {
                // The selected row index is remembered so it can be selected again after the
                // rebuild, if that index still exists.
                int index_selected_row = (this.dGV_Pay.SelectedRows.Count == 0) ? 0 : this.dGV_Pay.SelectedRows[0].Index;
                this.dGV_Pay.Rows.Clear();
                //
                int i = 0;
                i = this.dGV_Pay.Rows.Add();
                this.dGV_Pay.Rows[i].Frozen = true;
                this.dGV_Pay.Rows[i].DividerHeight = 2;
                this.dGV_Pay.Rows[i].Tag = LocalizationStrings.CommonStrings.TOTAL;
                this.dGV_Pay[_T_Options.CN_ACCOUNT_PAY_PAY_TYPE.Name, i].Value = (this.sPayTypeId.Length == 0) ? LocalizationStrings.CommonStrings.OPERATION_ALL : (cyvadex.core.Storages.ListPayType.Find(this.sPayTypeId)).Name;
                //
                iCount = listPay.Count;
                // All data rows are added in one call. They then occupy indexes 1 to listPay.Count
                // in listPay order, reached by incrementing i from the totals row.
                if (listPay.Count > 0)
                    this.dGV_Pay.Rows.Add(listPay.Count);
                this.dGV_Pay.AutoResizeColumns();
                //
                foreach (Pay p in listPay)
                {
                    i++;
                    DataGridViewRow _r = this.dGV_Pay.Rows[i];
                    _r.Tag = p;
                    _r.Cells[_T_Options.CN_ACCOUNT_PAY_DT.Name].Value = p.PayDateTime;
                    _r.Cells[_T_Options.CN_ACCOUNT_PAY_PAY_TYPE.Name].Value = (p.PayType == null) ? ("id_pay_type=" + p.PayTypeId) : p.PayType.Name;
                    _r.Cells[_T_Options.CN_ACCOUNT_PAY_SALDO_BEGIN.Name].Value = p.SumIn;
                    // The amount goes into either the debit or the credit cell. The other cell
                    // stays null, so the totals row skips it for that payment.
                    if (p.DirectionType == PayDirectionType.Debet)
                        _r.Cells[_T_Options.CN_ACCOUNT_PAY_PAY_SUM_DB.Name].Value = p.Sum;
                    else
                        _r.Cells[_T_Options.CN_ACCOUNT_PAY_PAY_SUM_CR.Name].Value = p.Sum;
                    _r.Cells[_T_Options.CN_ACCOUNT_PAY_SALDO_END.Name].Value = p.SumOut;
                    _r.Cells[_T_Options.CN_ACCOUNT_PAY_PAY_TEXT.Name].Value = p.Text;
                    _r.Cells[_T_Options.CN_ACCOUNT_PAY_USER.Name].Value = (p.UserId.Length == 0) ? "" : (p.User == null) ? "" : p.User.prpFullName;
                    _r.Cells[_T_Options.CN_ACCOUNT_PAY_CONTRACTOR_NAME.Name].Value = p.ContractorName;
                    // сторнированные платежи заменить цвет текста
                    if (p.PayStornoId.Length != 0)
                    {
                        // Reversed payments are tinted: StornoTypeId "1" in light red with red
                        // selection text, "2" in light blue with blue selection text. Any other id
                        // keeps the default colours.
                        if (p.StornoTypeId == "1")
                        {
                            _r.DefaultCellStyle.ForeColor = Color.FromArgb(255, 128, 128);
                            _r.DefaultCellStyle.SelectionForeColor = Color.Red;
                        }
                        if (p.StornoTypeId == "2")
                        {
                            _r.DefaultCellStyle.ForeColor = Color.FromArgb(128, 128, 255);
                            _r.DefaultCellStyle.SelectionForeColor = Color.Blue;

                        }
                    }
                }
                // Walks backwards from the last row down to index 1, so removing a row does not
                // shift rows still to be checked, and the totals row is never filtered. A row is
                // removed on the first filter it fails. Two nulls match, one null does not, and
                // otherwise the values' ToString texts must be equal. Filters for columns not in
                // the grid are ignored.
                i = this.dGV_Pay.Rows.Count;
                while (--i > 0)
                {
                    foreach (DataGridViewFilter dgvf in this.listFilter)
                        if (this.dGV_Pay.Columns.Contains(dgvf.sColumnName))
                            if ((dgvf.oValue == null || this.dGV_Pay[dgvf.sColumnName, i].Value == null) && dgvf.oValue != this.dGV_Pay[dgvf.sColumnName, i].Value || (dgvf.oValue != null && this.dGV_Pay[dgvf.sColumnName, i].Value != null && dgvf.oValue.ToString() != this.dGV_Pay[dgvf.sColumnName, i].Value.ToString()))
                            {
                                this.dGV_Pay.Rows.RemoveAt(i);
                                break;
                            }
                }
                //
                for (int j = 0; j < this.dGV_Pay.Columns.Count; j++)
                {
                    // Row order here is still listPay order, because the sort is reapplied
                    // afterwards. The opening balance comes from the first remaining row, the
                    // closing balance from the last, and every other double column is summed.
                    // Example: rows with SumIn 100 and 80 and SumOut 80 and 130 give 100 and 130.
                    for (i = 1; i < this.dGV_Pay.Rows.Count; i++)
                    {
                        try
                        {
                            if ((this.dGV_Pay.Columns[j].Tag == typeof(TimeSpan)) && (this.dGV_Pay[j, i].Value != null))
                            {
                                if (this.dGV_Pay[j, 0].Value == null) { this.dGV_Pay[j, 0].Value = this.dGV_Pay[j, i].Value; }
                                else { this.dGV_Pay[j, 0].Value = ((TimeSpan)this.dGV_Pay[j, 0].Value).Add((TimeSpan)this.dGV_Pay[j, i].Value); }
                            }
                            else if ((this.dGV_Pay.Columns[j].Tag == typeof(Int32)) && (this.dGV_Pay[j, i].Value != null))
                            {
                                if (this.dGV_Pay[j, 0].Value == null) { this.dGV_Pay[j, 0].Value = this.dGV_Pay[j, i].Value; }
                                else { this.dGV_Pay[j, 0].Value = ((Int32)this.dGV_Pay[j, 0].Value) + ((Int32)this.dGV_Pay[j, i].Value); }
                            }
                            else if ((this.dGV_Pay.Columns[j].Tag == typeof(UInt32)) && (this.dGV_Pay[j, i].Value != null))
                            {
                                if (this.dGV_Pay[j, 0].Value == null) { this.dGV_Pay[j, 0].Value = this.dGV_Pay[j, i].Value; }
                                else { this.dGV_Pay[j, 0].Value = ((UInt32)this.dGV_Pay[j, 0].Value) + ((UInt32)this.dGV_Pay[j, i].Value); }
                            }
                            else if ((this.dGV_Pay.Columns[j].Tag == typeof(double)) && (this.dGV_Pay[j, i].Value != null))
                            {
                                if (this.dGV_Pay.Columns[j].Name == _T_Options.CN_ACCOUNT_PAY_SALDO_BEGIN.Name)
                                {
                                    if (i == 1)
                                        this.dGV_Pay[j, 0].Value = this.dGV_Pay[j, i].Value;
                                }
                                else
                                {
                                    if (this.dGV_Pay.Columns[j].Name == _T_Options.CN_ACCOUNT_PAY_SALDO_END.Name)
                                    {
                                        if (i == this.dGV_Pay.Rows.Count - 1)
                                            this.dGV_Pay[j, 0].Value = this.dGV_Pay[j, i].Value;
                                    }
                                    else
                                    {
                                        if (this.dGV_Pay[j, 0].Value == null) { this.dGV_Pay[j, 0].Value = this.dGV_Pay[j, i].Value; }
                                        else { this.dGV_Pay[j, 0].Value = ((double)this.dGV_Pay[j, 0].Value) + ((double)this.dGV_Pay[j, i].Value); }
                                    }
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            _T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Error, "FAccountPay::AccountPayRefresh(1)::[<" + e.Message + ">]");
                        }
                    }
                }
                if (this.dGV_Pay.SortedColumn != null)
                {
                    switch (dGV_Pay.SortOrder)
                    {
                        case SortOrder.None: break;

                        case SortOrder.Ascending:
                            this.dGV_Pay.Sort(dGV_Pay.SortedColumn, ListSortDirection.Ascending);
                            break;

                        case SortOrder.Descending:
                            this.dGV_Pay.Sort(dGV_Pay.SortedColumn, ListSortDirection.Descending);
                            break;
                    }
                }
                // The comparison uses the row count after filtering. If the old index no longer
                // exists, nothing is selected.
                if (this.dGV_Pay.RowCount > index_selected_row) { this.dGV_Pay.Rows[index_selected_row].Selected = true; }
            }
            catch (Exception e)
            {
                _T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Error, "FormAccountPay::AccountPayRefresh(2)::<" + e.Message + ">");
            }
            // Shows listPay.Count, which counts payments before the column filters removed any
            // rows.
            this.labelCount.Text = string.Format("{0}", iCount);
            //
            dGV_Pay.Visible = true;
            Application.DoEvents();
            Cursor.Current = _c;
        }
        /// <summary>
        /// Shared by both grids. The TOTAL-tagged row is placed first in either direction:
        /// DataGridView negates the comparison result for a descending sort, so returning -1 when
        /// ascending and 1 when descending keeps that row on top. Cases that are not handled fall
        /// back to the default comparison.
        /// </summary>
        private void dGV_Pay_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            if (e.RowIndex1 == e.RowIndex2)
                return;

            DataGridView dgv = (DataGridView)sender;

            // итого всегда наверху и всегда в единственном числе
            if (dgv.Rows[e.RowIndex1].Tag != null && dgv.Rows[e.RowIndex1].Tag.GetType() == typeof(string) && ((string)dgv.Rows[e.RowIndex1].Tag) == LocalizationStrings.CommonStrings.TOTAL)
            {
                e.SortResult = (dgv.SortOrder == SortOrder.Ascending) ? -1 : 1;
                e.Handled = true;
                return;
            }
            // итого всегда наверху и всегда в единственном числе
            if (dgv.Rows[e.RowIndex2].Tag != null && dgv.Rows[e.RowIndex2].Tag.GetType() == typeof(string) && ((string)dgv.Rows[e.RowIndex2].Tag) == LocalizationStrings.CommonStrings.TOTAL)
            {
                e.SortResult = (dgv.SortOrder == SortOrder.Ascending) ? 1 : -1;
                e.Handled = true;
                return;
            }

            // Both cell values must be non-null. Otherwise the default comparison applies.
            if (e.CellValue1 != null && e.CellValue2 != null)
            {
                if (e.Column.Name == _T_Options.CN_ACCOUNT_PAY_DT.Name)
                {
                    try
                    {
                        // Equal timestamps are ordered by Pay.iId so that payments made in the
                        // same second keep a stable order. If a row is not a Pay, the cast throws,
                        // the error goes to the console, and the default comparison is used.
                        e.SortResult = ((DateTime)e.CellValue1).CompareTo((DateTime)e.CellValue2);
                        if (e.SortResult == 0)
                            if (dgv.Rows[e.RowIndex1].Tag != null && dgv.Rows[e.RowIndex2].Tag != null)
                                e.SortResult = e.SortResult = ((Pay)dgv.Rows[e.RowIndex1].Tag).iId.CompareTo(((Pay)dgv.Rows[e.RowIndex2].Tag).iId);
                        e.Handled = true;
                    }
                    catch (Exception ex)
                    {
                        System.Console.WriteLine("CYVADEX.FormAccountPay::dGV_Pay_SortCompare[" + ex.Message + "]");
                    }
                }
                else if (e.Column.Name == _T_Options.CN_ACCOUNT_PAY_CONTRACTOR_NAME.Name)
                {
                    string s1 = (string)e.CellValue1;
                    string s2 = (string)e.CellValue2;
                    // Matches one character, a hyphen, digits, a space and the rest, then compares
                    // the digits as numbers. Example: "A-9 Y" sorts before "A-12 X", though text
                    // order would put it after. Text that does not match leaves the digit group
                    // empty, TryParse fails and the default comparison applies.
                    Regex regex = new Regex(@".-(\d*) (.*)");
                    Match m1 = regex.Match(s1);
                    Match m2 = regex.Match(s2);
                    int i1;
                    int i2;
                    if (m1.Groups.Count == 3 && m2.Groups.Count == 3 && int.TryParse(m1.Groups[1].Value, out i1) && int.TryParse(m2.Groups[1].Value, out i2))
                    {
                        e.SortResult = i1.CompareTo(i2);
                        e.Handled = true;
                    }
                }
            }
        }
        /// <summary>
        /// Shared by both grids. Any double cell is shown with "{0:N}" formatting, for example
        /// 1234.5 as "1,234.50" under en-US settings. Non-double cells, such as dates and the
        /// integer count, are left to the default formatting.
        /// </summary>
        private void dGV_Pay_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            DataGridView _dgv = (DataGridView)sender;
            //
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && e.Value != null && e.Value.GetType() == typeof(double))
            {                
                if (_dgv[e.ColumnIndex, e.RowIndex].Value == null)
                {
                    e.Value = "";
                    return;
                }
                //
                e.Value = String.Format("{0:N}", (double)_dgv[e.ColumnIndex, e.RowIndex].Value);
                e.FormattingApplied = true;
            }
        }
        
        /// <summary>
        /// Exports the payment grid. The title is built from the form caption, the selected
        /// account, the pay filter label and the date range with short date and time, and its
        /// trailing space is trimmed. Export errors are shown in a message box.
        /// </summary>
        private void buttonExcel2007_Click(object sender, EventArgs e)
        {
            String name = this.Text + " (";
            name += cB_Account.SelectedItem;
            name += ", " + label_PayFilter.Text;
            name += ")";
            DateTime d1;
            d1 = this.dTP_Start.Value;
            DateTime d2;
            d2 = this.dTP_End.Value;
            name += " " + LocalizationStrings.CommonStrings.DATE_FROM + " " + d1.ToShortDateString() 
                + " " + d1.ToShortTimeString() 
                + " " + LocalizationStrings.CommonStrings.DATE_TO + " " + d2.ToShortDateString()
                + " " + d2.ToShortTimeString()
                + " ";
            name = name.Trim();
            
            try
            {
                Export xls = new Export(this.dGV_Pay, 
                    "General export", //
                    name, //
                    null);
                //

                xls.Create();
            }
            catch (Exception exception)
            {
                MessageBox.Show("Exception caught: " + exception.Message);
            }
        }
        
        /// <summary>
        /// Exports the totals grid the same way, with the group report title and without the pay
        /// filter text.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            String name = LocalizationStrings.CommonStrings.ACCOUNT_PAY_GROUP_REPORT + " (";
            name += cB_Account.SelectedItem;
            name += ")";
            DateTime d1;
            d1 = this.dTP_Start.Value;
            DateTime d2;
            d2 = this.dTP_End.Value;
            name += " " + LocalizationStrings.CommonStrings.DATE_FROM + " " + d1.ToShortDateString()
                + " " + d1.ToShortTimeString()
                + " " + LocalizationStrings.CommonStrings.DATE_TO + " " + d2.ToShortDateString()
                + " " + d2.ToShortTimeString()
                + " ";
            name = name.Trim();
            try
            {
                Export xls = new Export(this.dGV_PayTotal,
                    "General export", //
                    name, //
                    null);
                //

                xls.Create();
            }
            catch (Exception exception)
            {
                MessageBox.Show("Exception caught: " + exception.Message);
            }
        }
        private void dTP_Validated(object sender, EventArgs e)
        {
        }
        private void dTP_KeyUp(object sender, KeyEventArgs e)
        {
            // Masking with Keys.KeyCode removes modifier bits, so Shift+Enter also matches. It
            // moves focus backwards, and plain Enter moves it forwards.
            if ((e.KeyCode & Keys.KeyCode) == Keys.Return && sender != null) { this.SelectNextControl((Control)sender, !e.Shift, true, true, true); }
        }
        private void dTP_CloseUp(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// With no organization selected, this opens the organization list for the user and loads
        /// nothing. Otherwise the totals are loaded, the totals grid is rebuilt from them, and the
        /// payment grid is emptied, in that order, because each step reads what the previous one
        /// produced.
        /// </summary>
        private void button_Refresh_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.OrganizationId))
            {
                this.cB_Organization.Focus();
                this.cB_Organization.DroppedDown = true;
                return;
            }
            if (this.AccountType == null)
                return;
            LoadAccountPayTotal();
			AccountPayTotalRefresh();
            ClearAccountPay();
        }
        /// <summary>
        /// Updates the window title and shows the account-type choice only for accounts after the
        /// first. When that choice is hidden, it is reset to "all" so that no hidden filter is
        /// sent.
        /// </summary>
        private void cB_Account_SelectionChangeCommitted(object sender, EventArgs e)
        {
            //
            this.Text = LocalizationStrings.CommonStrings.ACCOUNT_PAY_REPORT + " - " + this.cB_Account.SelectedItem;
            //
            cB_AccountType.Enabled = this.cB_Account.SelectedIndex != 0;
            cB_AccountType.Visible = this.cB_Account.SelectedIndex != 0;
            label_AccountType.Visible = this.cB_Account.SelectedIndex != 0;
            //
            if (!this.cB_AccountType.Enabled)
                this.cB_AccountType.SelectedIndex = 0;
            //
            button_Refresh_Click(sender, e);
        }
        /// <summary>
        /// Null when nothing is selected. button_Refresh_Click stops in that case, so the loaders
        /// can read .Id without checking for null.
        /// </summary>
        private _ST_AccountType AccountType
        {
            get { return (_ST_AccountType)this.cB_AccountType.SelectedItem; }
        }
        /// <summary>
        /// Maps cB_DB_CR's index: 1 is debit, 2 is credit, and 0 or no selection means both
        /// directions.
        /// </summary>
        private PayDirectionType PayDirectionType
        {
            get
            {
                switch (this.cB_DB_CR.SelectedIndex)
                {
                    case 1: return PayDirectionType.Debet;
                    case 2: return PayDirectionType.Credit;
                    default: return PayDirectionType.Both;
                }
            }
        }
        /// <summary>
        /// The column clicked sets the direction: debit column means debit only, credit column
        /// means credit only, and any other column means both. A class row loads that pay type, and
        /// the totals row loads all types.
        /// </summary>
        private void dGV_PayTotal_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (sender == null || sender.GetType() != typeof(DataGridView)) { return; }
            DataGridView dgv = (DataGridView)sender;
            if (e.Button == MouseButtons.Left)
            {
                DataGridView.HitTestInfo hi = dgv.HitTest(e.X, e.Y);
                if (hi.Type == DataGridViewHitTestType.Cell && hi.ColumnIndex >= 0 && hi.RowIndex >= 0)
                {
                    if (dgv.Rows[hi.RowIndex].Tag != null && dgv.Rows[hi.RowIndex].Tag.GetType() == typeof(_ST_PayTotal))
                    {
                        PayDirectionType payDirectionType = PayDirectionType.Both;
                        if (dgv.Columns[hi.ColumnIndex].Name == _T_Options.CN_ACCOUNT_PAY_PAY_SUM_DB.Name)
                            payDirectionType = PayDirectionType.Debet;
                        else if (dgv.Columns[hi.ColumnIndex].Name == _T_Options.CN_ACCOUNT_PAY_PAY_SUM_CR.Name)
                            payDirectionType = PayDirectionType.Credit;
                        this.LoadAccountPay(((_ST_PayTotal)dgv.Rows[hi.RowIndex].Tag).PayTypeId, payDirectionType);
                        this.AccountPayRefresh();
                    }
                    else if (dgv.Rows[hi.RowIndex].Tag != null && dgv.Rows[hi.RowIndex].Tag.GetType() == typeof(string) && ((string)dgv.Rows[hi.RowIndex].Tag) == LocalizationStrings.CommonStrings.TOTAL)
                    {
                        PayDirectionType payDirectionType = PayDirectionType.Both;
                        if (dgv.Columns[hi.ColumnIndex].Name == _T_Options.CN_ACCOUNT_PAY_PAY_SUM_DB.Name)
                            payDirectionType = PayDirectionType.Debet;
                        else if (dgv.Columns[hi.ColumnIndex].Name == _T_Options.CN_ACCOUNT_PAY_PAY_SUM_CR.Name)
                            payDirectionType = PayDirectionType.Credit;
                        this.LoadAccountPay("", payDirectionType);
                        this.AccountPayRefresh();
                    }
                }
            }
        }
        /// <summary>
        /// Double-clicking the text of a payment that has an OrderId passes the order to the owning
        /// FMain's TopInfo filter. Any other cell adds or updates a column filter equal to that
        /// cell's value.
        /// </summary>
        private void dGV_Pay_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (sender == null || sender.GetType() != typeof(DataGridView)) { return; }
            DataGridView dgv = (DataGridView)sender;
            if (e.Button == MouseButtons.Left)
            {
                DataGridView.HitTestInfo hi = dgv.HitTest(e.X, e.Y);
                if (hi.Type == DataGridViewHitTestType.Cell && hi.ColumnIndex >= 0 && hi.RowIndex >= 0)
                {
                    if (
                        dgv.Columns[hi.ColumnIndex].Name == _T_Options.CN_ACCOUNT_PAY_PAY_TEXT.Name
                        && dgv.Rows[hi.RowIndex].Tag != null
                        && dgv.Rows[hi.RowIndex].Tag.GetType() == typeof(Pay)
                        && ((Pay)dgv.Rows[hi.RowIndex].Tag).OrderId.Length != 0
                        )
                    {
                        Form fm = (parent != null && parent.GetType() == typeof(FMain)) ? parent : null;
                        if (fm != null)
                        {
                            fm.Focus();
                            ((FMain)fm).TopInfo.FilterInit(((Pay)dgv.Rows[hi.RowIndex].Tag).OrderId);
                        }
                    }
                    else
                    {
                        bool b = false;
                        // An existing filter for the column has its value replaced in place. Only
                        // a newly added filter triggers AccountPayRefresh here, so a replaced
                        // value takes effect at the next refresh.
                        foreach (DataGridViewFilter dgvf in listFilter)
                        {
                            if (dgvf.sColumnName == dgv.Columns[hi.ColumnIndex].Name)
                            {
                                dgvf.oValue = dgv[hi.ColumnIndex, hi.RowIndex].Value;
                                b = true;
                            }
                        }
                        if (!b)
                        {
                            DataGridViewFilter f = new DataGridViewFilter();
                            f.sColumnName = dgv.Columns[hi.ColumnIndex].Name;
                            f.oValue = dgv[hi.ColumnIndex, hi.RowIndex].Value;
                            this.listFilter.Add(f);
                            AccountPayRefresh();
                        }
                    }
                }
                //
            }
        }

        /// <summary>
        /// Owner-draws cB_AccountType and cB_DB_CR. When an entry other than the first is selected
        /// and the list is closed, the box is filled coral to show that a filter is active. Inside
        /// the open list, the normal background is used. The brush is created per call and disposed
        /// at the end.
        /// </summary>
        private void cB_DrawItem(object sender, DrawItemEventArgs e)
        {
            SolidBrush b = new SolidBrush(Color.Coral);
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                if (((ComboBox)sender).SelectedIndex != 0 && !((ComboBox)sender).DroppedDown)
                {
                    e.Graphics.FillRectangle(b, e.Bounds);
                    if (e.Index >= 0 && e.Index < ((ComboBox)sender).Items.Count)
                        e.Graphics.DrawString(((ComboBox)sender).Items[e.Index].ToString(), e.Font, SystemBrushes.MenuText, e.Bounds.Location);
                }
                else
                {
                    e.DrawBackground();
                    if (e.Index >= 0 && e.Index < ((ComboBox)sender).Items.Count)
                        e.Graphics.DrawString(((ComboBox)sender).Items[e.Index].ToString(), e.Font, SystemBrushes.HighlightText, e.Bounds.Location);
                }
                e.DrawFocusRectangle();
            }
            else
            {
                if (((ComboBox)sender).SelectedIndex != 0 && !((ComboBox)sender).DroppedDown)
                {
                    e.Graphics.FillRectangle(b, e.Bounds);
                }
                else
                    e.DrawBackground();
                //
                if (e.Index >= 0 && e.Index < ((ComboBox)sender).Items.Count)
                    e.Graphics.DrawString(((ComboBox)sender).Items[e.Index].ToString(), e.Font, SystemBrushes.MenuText, e.Bounds.Location);
            }
            b.Dispose();
        }

        /// <summary>
        /// Including or excluding reversed payments changes both queries, so the full refresh runs
        /// again.
        /// </summary>
        private void checkBox_WithStorno_CheckedChanged(object sender, EventArgs e)
        {
            this.button_Refresh_Click(sender, e);
        }

        /// <summary>
        /// Any click on a cell selects its row. The reversal menu opens only on a right-click over
        /// a payment row, with an account after the first selected, and only when the payment's
        /// type allows reversal.
        /// </summary>
        private void dGV_Pay_MouseClick(object sender, MouseEventArgs e)
        {
            if (sender == null || sender.GetType() != typeof(DataGridView)) { return; }
            DataGridView dgv = (DataGridView)sender;
            DataGridView.HitTestInfo hi = dgv.HitTest(e.X, e.Y);
            // выбрать строку
            if (hi.Type == DataGridViewHitTestType.Cell)
            {
                dgv.Rows[hi.RowIndex].Selected = true;
            }
            if (
                 e.Button == MouseButtons.Right
                 && hi.RowIndex >= 0
                 && cB_Account.SelectedIndex >= 1
                 && dgv.Rows[hi.RowIndex].Tag != null
                 && dgv.Rows[hi.RowIndex].Tag.GetType() == typeof(Pay)
                 && ((Pay)dgv.Rows[hi.RowIndex].Tag).PayType != null
                 && ((Pay)dgv.Rows[hi.RowIndex].Tag).PayType.CanStorno
                 )
            {
                // An unreversed payment can be reversed. An already reversed one can only have its
                // reversal shown.
                this.cmenu.Items[0].Enabled = ((Pay)dgv.Rows[hi.RowIndex].Tag).PayStornoId.Length == 0;
                this.cmenu.Items[1].Enabled = ((Pay)dgv.Rows[hi.RowIndex].Tag).PayStornoId.Length != 0;
                this.cmenu.Show(dgv.PointToScreen(e.Location));
            }
        }

        /// <summary>
        /// Clears every column filter and redraws the payment grid from listPay without querying
        /// the server again.
        /// </summary>
        private void buttonResetFilter_Click(object sender, EventArgs e)
        {
            listFilter.Clear();
            this.AccountPayRefresh();
        }

        private void dGV_PayTotal_MouseEnter(object sender, EventArgs e)
        {
            this.toolStripStatusWhoIs.Text = LocalizationStrings.CommonStrings.ACCOUNT_PAY_REPORT; 
            this.toolStripStatusHelp.Text = LocalizationStrings.CommonStrings.ACCOUNT_PAY_REPORT_TOOLTIP; 
        }

        private void dGV_PayTotal_MouseLeave(object sender, EventArgs e)
        {
            this.toolStripStatusWhoIs.Text = "";
            this.toolStripStatusHelp.Text = "";
        }

        private void dGV_Pay_MouseEnter(object sender, EventArgs e)
        {
            this.toolStripStatusWhoIs.Text = LocalizationStrings.CommonStrings.ACCOUNT_PAY_PAY_TYPE_REPORT; 
            this.toolStripStatusHelp.Text = LocalizationStrings.CommonStrings.ACCOUNT_PAY_PAY_TYPE_REPORT_TOOLTIP; 
        }

        private void dGV_Pay_MouseLeave(object sender, EventArgs e)
        {
            this.toolStripStatusWhoIs.Text = "";
            this.toolStripStatusHelp.Text = "";
        }

        /// <summary>
        /// Discards all loaded data, then lists only organizations of the chosen city that the user
        /// supervises. The current office's organization is preselected when it is among them.
        /// Under CYVADEX_3870, the account list is rebuilt for the new organization, and it is
        /// disabled when the city has none.
        /// </summary>
        private void cB_City_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.listPayTotal.Clear();
            this.dGV_PayTotal.Rows.Clear();
            this.listPay.Clear();
            this.dGV_Pay.Rows.Clear();
            this.listFilter.Clear();
            this.textBox_SaldoCurrent.Text = "";
            
            cB_Organization.Items.Clear();
            foreach (AllowableOrganization o in ListOrganization.GetAllowableOrganization())
            {
                if (o.CityId == CityId && ListOrganization.IsSupervised(o.Id))
                {
                    this.cB_Organization.Items.Add(o.Organization);
                    if (this.cB_Organization.SelectedItem == null && o.Id == ListOffice.CurrentOffice.OrganizationId)
                        this.cB_Organization.SelectedItem = o.Organization;
                }
            }
            if (this.cB_Organization.Items.Count == 1)
            {
                this.cB_Organization.SelectedIndex = 0;
                this.cB_Organization.Enabled = false;
            }
            else
            {
                // Enabled only when there is a real choice. With no organizations, the combo is
                // disabled and OrganizationId stays empty.
                this.cB_Organization.Enabled = this.cB_Organization.Items.Count > 1;
            }

            if (VersionControl.CYVADEX_3870.IsValid())
            {
                cB_Account.Items.Clear();
                if (cB_Organization.Items.Count > 0)
                {
                    this.InitAccount();
                    cB_Account.Enabled = true;
                }
                else
                    cB_Account.Enabled = false;
            }

        }
        private void cB_Organization_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }
        // Фильтр по городу
        private string CityId
        {
            // Returns an empty string when no city is selected.
            get
            {
                if (this.cB_City.SelectedIndex != -1)
                    return ((City)this.cB_City.SelectedItem).Id;
                return "";
            }
        }
        // Фильтр по организации
        private string OrganizationId
        {
            get
            {
                // Returns an empty string when nothing is selected. InitOrgAccountList and
                // button_Refresh_Click treat that as having no organization.
                if (this.cB_Organization.SelectedIndex != -1)
                    return ((Organization)this.cB_Organization.SelectedItem).Id;
                return "";
            }
        }
        /// <summary>
        /// The account list depends on the organization, so it is rebuilt before the refresh reads
        /// cB_Account.
        /// </summary>
        private void cB_Organization_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            this.InitAccount();
            this.button_Refresh_Click(sender, e);
        }

        /// <summary>
        /// splitContainer1 is disposed explicitly along with the components container, but only
        /// during disposing and only when that container is non-null.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                splitContainer1.Dispose();
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls and wires their events. Both grids share the
        /// CellFormatting and SortCompare handlers, and the account-type and direction combos share
        /// the owner-draw handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAccountPay));
            this.groupBoxAccountPay = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.checkBox_WithStorno = new System.Windows.Forms.CheckBox();
            this.textBox_SaldoCurrent = new System.Windows.Forms.TextBox();
            this.textBox_Result = new System.Windows.Forms.TextBox();
            this.textBox_SaldoEnd = new System.Windows.Forms.TextBox();
            this.textBox_SaldoBegin = new System.Windows.Forms.TextBox();
            this.cB_AccountType = new System.Windows.Forms.ComboBox();
            this.cB_DB_CR = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label_AccountType = new System.Windows.Forms.Label();
            this.button_Refresh = new System.Windows.Forms.Button();
            this.cB_Organization = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cB_City = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cB_Account = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.dTP_End = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.dTP_Start = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusWhoIs = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusHelp = new System.Windows.Forms.ToolStripStatusLabel();
            this.splitContainer1 = new CYVADEX.ESTControls.cSplitContainer();
            this.dGV_PayTotal = new System.Windows.Forms.DataGridView();
            this.panel3 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.dGV_Pay = new System.Windows.Forms.DataGridView();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelCount = new System.Windows.Forms.Label();
            this.buttonResetFilter = new System.Windows.Forms.Button();
            this.label_PayContextFilter = new System.Windows.Forms.Label();
            this.label_PayFilter = new System.Windows.Forms.Label();
            this.buttonExcel2007 = new System.Windows.Forms.Button();
            this.groupBoxAccountPay.SuspendLayout();
            this.panel1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_PayTotal)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_Pay)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxAccountPay
            // 
            resources.ApplyResources(this.groupBoxAccountPay, "groupBoxAccountPay");
            this.groupBoxAccountPay.Controls.Add(this.splitContainer1);
            this.groupBoxAccountPay.Controls.Add(this.panel1);
            this.groupBoxAccountPay.Name = "groupBoxAccountPay";
            this.groupBoxAccountPay.TabStop = false;
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.checkBox_WithStorno);
            this.panel1.Controls.Add(this.textBox_SaldoCurrent);
            this.panel1.Controls.Add(this.textBox_Result);
            this.panel1.Controls.Add(this.textBox_SaldoEnd);
            this.panel1.Controls.Add(this.textBox_SaldoBegin);
            this.panel1.Controls.Add(this.cB_AccountType);
            this.panel1.Controls.Add(this.cB_DB_CR);
            this.panel1.Controls.Add(this.label11);
            this.panel1.Controls.Add(this.label_AccountType);
            this.panel1.Controls.Add(this.button_Refresh);
            this.panel1.Controls.Add(this.cB_Organization);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.cB_City);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.cB_Account);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.dTP_End);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.dTP_Start);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Name = "panel1";
            // 
            // checkBox_WithStorno
            // 
            resources.ApplyResources(this.checkBox_WithStorno, "checkBox_WithStorno");
            this.checkBox_WithStorno.Name = "checkBox_WithStorno";
            this.checkBox_WithStorno.UseVisualStyleBackColor = true;
            this.checkBox_WithStorno.CheckedChanged += new System.EventHandler(this.checkBox_WithStorno_CheckedChanged);
            // 
            // textBox_SaldoCurrent
            // 
            resources.ApplyResources(this.textBox_SaldoCurrent, "textBox_SaldoCurrent");
            this.textBox_SaldoCurrent.BackColor = System.Drawing.SystemColors.Window;
            this.textBox_SaldoCurrent.Name = "textBox_SaldoCurrent";
            this.textBox_SaldoCurrent.ReadOnly = true;
            // 
            // textBox_Result
            // 
            resources.ApplyResources(this.textBox_Result, "textBox_Result");
            this.textBox_Result.BackColor = System.Drawing.SystemColors.Window;
            this.textBox_Result.Name = "textBox_Result";
            this.textBox_Result.ReadOnly = true;
            // 
            // textBox_SaldoEnd
            // 
            resources.ApplyResources(this.textBox_SaldoEnd, "textBox_SaldoEnd");
            this.textBox_SaldoEnd.BackColor = System.Drawing.SystemColors.Window;
            this.textBox_SaldoEnd.Name = "textBox_SaldoEnd";
            this.textBox_SaldoEnd.ReadOnly = true;
            // 
            // textBox_SaldoBegin
            // 
            resources.ApplyResources(this.textBox_SaldoBegin, "textBox_SaldoBegin");
            this.textBox_SaldoBegin.BackColor = System.Drawing.SystemColors.Window;
            this.textBox_SaldoBegin.Name = "textBox_SaldoBegin";
            this.textBox_SaldoBegin.ReadOnly = true;
            // 
            // cB_AccountType
            // 
            resources.ApplyResources(this.cB_AccountType, "cB_AccountType");
            this.cB_AccountType.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cB_AccountType.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cB_AccountType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cB_AccountType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cB_AccountType.FormattingEnabled = true;
            this.cB_AccountType.Name = "cB_AccountType";
            this.cB_AccountType.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cB_DrawItem);
            this.cB_AccountType.SelectionChangeCommitted += new System.EventHandler(this.cB_PayClass_SelectionChangeCommitted);
            // 
            // cB_DB_CR
            // 
            resources.ApplyResources(this.cB_DB_CR, "cB_DB_CR");
            this.cB_DB_CR.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cB_DB_CR.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cB_DB_CR.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cB_DB_CR.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cB_DB_CR.FormattingEnabled = true;
            this.cB_DB_CR.Items.AddRange(new object[] {
            resources.GetString("cB_DB_CR.Items"),
            resources.GetString("cB_DB_CR.Items1"),
            resources.GetString("cB_DB_CR.Items2")});
            this.cB_DB_CR.Name = "cB_DB_CR";
            this.cB_DB_CR.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cB_DrawItem);
            this.cB_DB_CR.SelectionChangeCommitted += new System.EventHandler(this.cB_DB_CR_SelectedIndexChanged);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label_AccountType
            // 
            resources.ApplyResources(this.label_AccountType, "label_AccountType");
            this.label_AccountType.Name = "label_AccountType";
            // 
            // button_Refresh
            // 
            resources.ApplyResources(this.button_Refresh, "button_Refresh");
            this.button_Refresh.Name = "button_Refresh";
            this.button_Refresh.UseVisualStyleBackColor = true;
            this.button_Refresh.Click += new System.EventHandler(this.button_Refresh_Click);
            // 
            // cB_Organization
            // 
            resources.ApplyResources(this.cB_Organization, "cB_Organization");
            this.cB_Organization.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cB_Organization.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cB_Organization.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cB_Organization.FormattingEnabled = true;
            this.cB_Organization.Name = "cB_Organization";
            this.cB_Organization.SelectedIndexChanged += new System.EventHandler(this.cB_Organization_SelectedIndexChanged);
            this.cB_Organization.SelectionChangeCommitted += new System.EventHandler(this.cB_Organization_SelectionChangeCommitted);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // cB_City
            // 
            resources.ApplyResources(this.cB_City, "cB_City");
            this.cB_City.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cB_City.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cB_City.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cB_City.FormattingEnabled = true;
            this.cB_City.Name = "cB_City";
            this.cB_City.SelectedIndexChanged += new System.EventHandler(this.cB_City_SelectedIndexChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // cB_Account
            // 
            resources.ApplyResources(this.cB_Account, "cB_Account");
            this.cB_Account.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cB_Account.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cB_Account.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cB_Account.FormattingEnabled = true;
            this.cB_Account.Name = "cB_Account";
            this.cB_Account.SelectionChangeCommitted += new System.EventHandler(this.cB_Account_SelectionChangeCommitted);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // dTP_End
            // 
            resources.ApplyResources(this.dTP_End, "dTP_End");
            this.dTP_End.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dTP_End.Name = "dTP_End";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // dTP_Start
            // 
            resources.ApplyResources(this.dTP_Start, "dTP_Start");
            this.dTP_Start.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dTP_Start.Name = "dTP_Start";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // statusStrip1
            // 
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusWhoIs,
            this.toolStripStatusHelp});
            this.statusStrip1.Name = "statusStrip1";
            // 
            // toolStripStatusWhoIs
            // 
            resources.ApplyResources(this.toolStripStatusWhoIs, "toolStripStatusWhoIs");
            this.toolStripStatusWhoIs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatusWhoIs.Name = "toolStripStatusWhoIs";
            // 
            // toolStripStatusHelp
            // 
            resources.ApplyResources(this.toolStripStatusHelp, "toolStripStatusHelp");
            this.toolStripStatusHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatusHelp.Name = "toolStripStatusHelp";
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.Controls.Add(this.dGV_PayTotal);
            this.splitContainer1.Panel1.Controls.Add(this.panel3);
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.Controls.Add(this.dGV_Pay);
            this.splitContainer1.Panel2.Controls.Add(this.panel2);
            // 
            // dGV_PayTotal
            // 
            resources.ApplyResources(this.dGV_PayTotal, "dGV_PayTotal");
            this.dGV_PayTotal.AllowUserToAddRows = false;
            this.dGV_PayTotal.AllowUserToDeleteRows = false;
            this.dGV_PayTotal.AllowUserToOrderColumns = true;
            this.dGV_PayTotal.AllowUserToResizeRows = false;
            this.dGV_PayTotal.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dGV_PayTotal.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGV_PayTotal.MultiSelect = false;
            this.dGV_PayTotal.Name = "dGV_PayTotal";
            this.dGV_PayTotal.ReadOnly = true;
            this.dGV_PayTotal.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dGV_PayTotal.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dGV_PayTotal.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dGV_PayTotal.RowTemplate.Height = 17;
            this.dGV_PayTotal.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dGV_PayTotal.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dGV_Pay_CellFormatting);
            this.dGV_PayTotal.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.dGV_Pay_SortCompare);
            this.dGV_PayTotal.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.dGV_PayTotal_MouseDoubleClick);
            this.dGV_PayTotal.MouseEnter += new System.EventHandler(this.dGV_PayTotal_MouseEnter);
            this.dGV_PayTotal.MouseLeave += new System.EventHandler(this.dGV_PayTotal_MouseLeave);
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Controls.Add(this.button1);
            this.panel3.Name = "panel3";
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Image = global::CYVADEX.Properties.Resources.Excel2007;
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // dGV_Pay
            // 
            resources.ApplyResources(this.dGV_Pay, "dGV_Pay");
            this.dGV_Pay.AllowUserToAddRows = false;
            this.dGV_Pay.AllowUserToDeleteRows = false;
            this.dGV_Pay.AllowUserToOrderColumns = true;
            this.dGV_Pay.AllowUserToResizeRows = false;
            this.dGV_Pay.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dGV_Pay.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGV_Pay.MultiSelect = false;
            this.dGV_Pay.Name = "dGV_Pay";
            this.dGV_Pay.ReadOnly = true;
            this.dGV_Pay.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dGV_Pay.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dGV_Pay.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dGV_Pay.RowTemplate.Height = 17;
            this.dGV_Pay.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dGV_Pay.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dGV_Pay_CellFormatting);
            this.dGV_Pay.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.dGV_Pay_SortCompare);
            this.dGV_Pay.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dGV_Pay_MouseClick);
            this.dGV_Pay.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.dGV_Pay_MouseDoubleClick);
            this.dGV_Pay.MouseEnter += new System.EventHandler(this.dGV_Pay_MouseEnter);
            this.dGV_Pay.MouseLeave += new System.EventHandler(this.dGV_Pay_MouseLeave);
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.labelCount);
            this.panel2.Controls.Add(this.buttonResetFilter);
            this.panel2.Controls.Add(this.label_PayContextFilter);
            this.panel2.Controls.Add(this.label_PayFilter);
            this.panel2.Controls.Add(this.buttonExcel2007);
            this.panel2.Name = "panel2";
            // 
            // labelCount
            // 
            resources.ApplyResources(this.labelCount, "labelCount");
            this.labelCount.Name = "labelCount";
            // 
            // buttonResetFilter
            // 
            resources.ApplyResources(this.buttonResetFilter, "buttonResetFilter");
            this.buttonResetFilter.Name = "buttonResetFilter";
            this.buttonResetFilter.UseVisualStyleBackColor = true;
            this.buttonResetFilter.Click += new System.EventHandler(this.buttonResetFilter_Click);
            // 
            // label_PayContextFilter
            // 
            resources.ApplyResources(this.label_PayContextFilter, "label_PayContextFilter");
            this.label_PayContextFilter.Name = "label_PayContextFilter";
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
            // FormAccountPay
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxAccountPay);
            this.Controls.Add(this.statusStrip1);
            this.KeyPreview = true;
            this.Name = "FormAccountPay";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.groupBoxAccountPay.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGV_PayTotal)).EndInit();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGV_Pay)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
