/*
 * Shows one contractor's account and lets the user post payments to it. The city, organization and
 * contractor combo boxes fill each other in a cascade, and picking a contractor triggers
 * button_Refresh_Click. That refresh loads per-pay-type totals into dGV_PayTotal, empties the
 * detail grid dGV_Pay and recomputes the balances. Double-clicking a totals cell then loads the
 * matching payments into dGV_Pay. Server calls go through Global.Commander.action, and list
 * results arrive in the _json_*_CallBack methods, which append to the form's lists. Every grid
 * stays unsortable above a frozen first row tagged with the TOTAL string, which holds the column
 * totals.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using cyvadex.core.Interfaces;
using cyvadex.core.Commands;
using cyvadex.core.Utils;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace CYVADEX.Forms
{
    public partial class FormContractorCard : Form
    {
        /// <summary>
        /// Form that opened this card; double-clicked order ids are handed to it only when it is
        /// exactly an FMain.
        /// </summary>
        readonly private Form parent = null;
        /// <summary>
        /// Payments for the detail grid; _json_PCGetPay_CallBack appends to it and LoadPay or
        /// ClearPay empties it before each fill.
        /// </summary>
        readonly private List<Pay> listContractorPay = new System.Collections.Generic.List<Pay>();
        /// <summary>
        /// Per-pay-type totals for the upper grid; _json_PCGetPayTotal_CallBack appends and
        /// LoadPayTotal clears it first.
        /// </summary>
        readonly private List<_ST_PayTotal> listPayTotal = new System.Collections.Generic.List<_ST_PayTotal>();
        /// <summary>
        /// Receives the single payment looked up for the storno info box; cleared before each
        /// lookup so index 0 is the new result.
        /// </summary>
        readonly private List<Pay> listPayById = new List<Pay>();
        /// <summary>
        /// Private clone of Global.Provider, so the separator and digit changes made in
        /// InitControls do not alter the shared provider; used to print the sum in result messages.
        /// </summary>
        private readonly System.Globalization.NumberFormatInfo currencyProvider = (System.Globalization.NumberFormatInfo)Global.Provider.Clone();
        /// <summary>
        /// Right-click menu for detail rows, built once by InitCMenu; item positions 0 and 1 are
        /// relied on by dGV_Pay_MouseClick.
        /// </summary>
        private readonly System.Windows.Forms.ContextMenuStrip cmenu = new ContextMenuStrip();

        /// <summary>
        /// Last start and end the pickers were refreshed for. They start as DateTime.Now, which
        /// differs from the midnight picker values, so the first Validated or CloseUp always
        /// refreshes.
        /// </summary>
        private DateTime dtStart = DateTime.Now;
        private DateTime dtEnd = DateTime.Now;

        /// <summary>
        /// The parent is stored before InitializeComponent, which creates every control and wires
        /// the designer events; InitControls must come after it because it fills those controls.
        /// </summary>
        public FormContractorCard(Form _parent)
        {
            parent = _parent;
            InitializeComponent();
            Icon = CYVADEX.Properties.Resources.cyvadex_taxi;

            // InitControls may already cascade through the city, organization and contractor
            // handlers and so refresh the grids before the menu exists; the menu is only needed on
            // a later right-click.
            InitControls();
            InitCMenu();
        }

        /// <summary>
        /// Builds the two storno items; each Tag holds its int index, which cMenuItem_Click casts
        /// back with (int) to pick the action.
        /// </summary>
        private void InitCMenu() {
            cmenu.Items.Clear();
            ToolStripMenuItem menuItem = null;
            menuItem = new ToolStripMenuItem(LocalizationStrings.CommonStrings.PAY_STORNO);
            menuItem.Click += new EventHandler(cMenuItem_Click);
            menuItem.Tag = 0;
            cmenu.Items.Add(menuItem);
            menuItem = new ToolStripMenuItem(LocalizationStrings.CommonStrings.PAY_STORNO_INFO);
            menuItem.Click += new EventHandler(cMenuItem_Click);
            menuItem.Tag = 1;
            cmenu.Items.Add(menuItem);
        }

        /// <summary>
        /// Accepts only an object whose runtime type is exactly List&lt;object&gt; and keeps only
        /// its exact Pay elements; anything else is ignored, so the list may stay empty.
        /// </summary>
        private void _json_PCGetPayById_CallBack(object _obj) {
            if (_obj != null && _obj.GetType() == typeof(List<object>)) {
                foreach (object obj in (List<object>)_obj) {
                    if (obj != null && obj.GetType() == typeof(Pay))
                        listPayById.Add((Pay)obj);
                }
            }
        }

        /// <summary>
        /// Both actions read dGV_Pay.SelectedRows[0]; dGV_Pay_MouseClick selects the clicked row
        /// before showing the menu, which is what makes the selected row the one under the cursor.
        /// </summary>
        void cMenuItem_Click(object sender, EventArgs e) {
            if (sender != null && sender.GetType() == typeof(ToolStripMenuItem)  && 
                dGV_Pay.SelectedRows[0].Tag != null && dGV_Pay.SelectedRows[0].Tag.GetType() == typeof(Pay)) {
                // Tag 0 reverses the payment: the user needs the ACCOUNT_PAY_STORNO right and must
                // confirm in FormPayStorno with DialogResult.Yes; any other result does nothing.
                if ((int)((ToolStripMenuItem)sender).Tag == 0) {
                    if (!Access.CheckAction(EnumDBAction.ACCOUNT_PAY_STORNO)) {
                        MessageBox.Show(this, LocalizationStrings.CommonStrings.ACCESS_DENIED, LocalizationStrings.CommonStrings.PAY_STORNO, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    FormPayStorno form = new FormPayStorno((Pay)dGV_Pay.SelectedRows[0].Tag);
                    if (form.ShowDialog(this) == DialogResult.Yes) {
                        try {
                            _JSON_PCPayStorno command = new _JSON_PCPayStorno();
                            command.PayId = ((Pay)dGV_Pay.SelectedRows[0].Tag).Id;
                            // An empty description leaves PayText unset on the command instead of
                            // sending an empty string.
                            if (form.Description.Length != 0) command.PayText = form.Description;
                            JsonCommandResult _res; 

                            // A non-OK error code is turned into an InternalException so that both
                            // failure kinds reach the same log-and-message path below.
                            int iError = Global.Commander.action(command, true, out _res);
                            if (iError != (int)EnumCommandError.COMMERR_OK) {
                                throw new InternalException(iError, _res);
                            }

                            // The grids are reloaded only after a successful reversal, so the
                            // reversed row then appears in its storno colour.
                            button_Refresh_Click(sender, e);
                        }
                        catch (InternalException _ie)  {
                            CYVADEX.App._T_Log._SetLastAction(EnumLogType.Error, "PayStorno <" + Global.get_OracleErrorText(_ie) + ">");
                            MessageBox.Show(this, Global.get_OracleErrorText(_ie), LocalizationStrings.CommonStrings.PAY_STORNO, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        catch (Exception _e) {
                            CYVADEX.App._T_Log._SetLastAction(EnumLogType.Error, "PayStorno <" + _e.Message + ">");
                            MessageBox.Show(this, _e.Message, LocalizationStrings.CommonStrings.PAY_STORNO, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                else if ((int)((ToolStripMenuItem)sender).Tag == 1) {
                    // Tag 1 shows the linked payment: the selected row's PayStornoId is looked up
                    // as a payment id and its details are shown in a message box.
                    Pay payInfo = null;

                    try
                    {
                        // Cleared before the request because the callback only appends; otherwise
                        // an earlier lookup would stay at index 0.
                        listPayById.Clear();
                        _JSON_PCGetPayById command = new _JSON_PCGetPayById();
                        command.PayId = ((Pay)dGV_Pay.SelectedRows[0].Tag).PayStornoId;
                        JsonCommandResult _res;

                        // The callback fills listPayById; the code reads the list right after
                        // action returns, so it relies on the callback having run by then.
                        int iError = Global.Commander.action(command, true, new delegate_JSON_ActionResult(_json_PCGetPayById_CallBack), out _res);
                        if (iError != (int)EnumCommandError.COMMERR_OK) {
                            throw new InternalException(iError, _res);
                        }
                        else {
                            // An OK call with no matching payment leaves payInfo null, and then no
                            // info box appears.
                            if (listPayById.Count > 0)
                                payInfo = listPayById[0];
                        }
                    }
                    catch (InternalException _ie)
                    {
                        CYVADEX.App._T_Log._SetLastAction(EnumLogType.Error, "PayStornoInfo <" + Global.get_OracleErrorText(_ie) + ">");
                        MessageBox.Show(this, Global.get_OracleErrorText(_ie), LocalizationStrings.CommonStrings.PAY_STORNO_INFO, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    catch (Exception _e)
                    {
                        CYVADEX.App._T_Log._SetLastAction(EnumLogType.Error, "PayStornoInfo <" + _e.Message + ">");
                        MessageBox.Show(this, _e.Message, LocalizationStrings.CommonStrings.PAY_STORNO_INFO, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    // Fields are joined with tabs and newlines into one plain-text message; a
                    // missing pay type or user prints as an empty value.
                    if (payInfo != null) {
                        string info = "";
                        info += LocalizationStrings.CommonStrings.PAY_TYPE + ": \t" + (payInfo.PayType == null ? "" : payInfo.PayType.Name) + "\n";
                        info += LocalizationStrings.CommonStrings.PAY_DATE + ": \t" + payInfo.PayDateTime.ToString("dd.MM.yyyy HH:mm:ss") + "\n";
                        info += LocalizationStrings.CommonStrings.PAY_SUM + ": \t" + payInfo.Sum.ToString("N") + "\n";
                        info += LocalizationStrings.CommonStrings.USER + ": \t" + (payInfo.User == null ? "" : payInfo.User.prpFullName) + "\n";
                        info += LocalizationStrings.CommonStrings.COMMENT + ": \t" + payInfo.Text + "\n";

                        MessageBox.Show(this, info, LocalizationStrings.CommonStrings.PAY_STORNO_INFO, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }

        /// <summary>
        /// Sets up both grids' columns from the column definitions in _T_Options, the date range,
        /// the operation default and the city list. A column whose Tag is typeof(double) or
        /// typeof(int) is summed into the total row by PayRefresh and PayTotalRefresh; a column
        /// without a Tag is never summed.
        /// </summary>
        private void InitControls()
        {
            // A space group separator and two decimals on the cloned provider; these settings only
            // affect formatting that goes through currencyProvider.
            currencyProvider.NumberGroupSeparator = " ";
            currencyProvider.NumberDecimalDigits   = 2;

            int idx = 0;
            // Columns are named after the option entries, and every later cell access goes by
            // these names, so the names must be unique within each grid.
            idx = dGV_Pay.Columns.Add(CYVADEX.App._T_Options.CN_ACCOUNT_PAY_DT.Name, CYVADEX.App._T_Options.CN_ACCOUNT_PAY_DT.Name);
            dGV_Pay.Columns[idx].Width = CYVADEX.App._T_Options.CN_ACCOUNT_PAY_DT.Width;
            dGV_Pay.Columns[idx].SortMode = DataGridViewColumnSortMode.Automatic;
            idx = dGV_Pay.Columns.Add(CYVADEX.App._T_Options.CN_ACCOUNT_PAY_PAY_TYPE.Name, CYVADEX.App._T_Options.CN_ACCOUNT_PAY_PAY_TYPE.Name);
            dGV_Pay.Columns[idx].Width = CYVADEX.App._T_Options.CN_ACCOUNT_PAY_PAY_TYPE.Width;
            dGV_Pay.Columns[idx].SortMode = DataGridViewColumnSortMode.Automatic;
            idx = dGV_Pay.Columns.Add(CYVADEX.App._T_Options.CN_ACCOUNT_PAY_SALDO_BEGIN.Name, CYVADEX.App._T_Options.CN_ACCOUNT_PAY_SALDO_BEGIN.Name);
            dGV_Pay.Columns[idx].ToolTipText = CYVADEX.App._T_Options.CN_ACCOUNT_PAY_SALDO_BEGIN.ToolTipText;
            dGV_Pay.Columns[idx].Width = CYVADEX.App._T_Options.CN_ACCOUNT_PAY_SALDO_BEGIN.Width;
            dGV_Pay.Columns[idx].SortMode = DataGridViewColumnSortMode.Automatic;
            dGV_Pay.Columns[idx].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // The Type object stored in Tag marks this column as a double column for the total row
            // and for right-aligned numbers; the balance columns get special handling in
            // PayRefresh.
            dGV_Pay.Columns[idx].Tag = typeof(double);
            dGV_Pay.Columns[idx].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            idx = dGV_Pay.Columns.Add(CYVADEX.App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DB.Name, CYVADEX.App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DB.Name);
            dGV_Pay.Columns[idx].ToolTipText = CYVADEX.App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DB.ToolTipText;
            dGV_Pay.Columns[idx].Width = CYVADEX.App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DB.Width;
            dGV_Pay.Columns[idx].SortMode = DataGridViewColumnSortMode.Automatic;
            dGV_Pay.Columns[idx].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dGV_Pay.Columns[idx].Tag = typeof(double);
            idx = dGV_Pay.Columns.Add(CYVADEX.App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_CR.Name, CYVADEX.App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_CR.Name);
            dGV_Pay.Columns[idx].ToolTipText = CYVADEX.App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_CR.ToolTipText;
            dGV_Pay.Columns[idx].Width = CYVADEX.App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_CR.Width;
            dGV_Pay.Columns[idx].SortMode = DataGridViewColumnSortMode.Automatic;
            dGV_Pay.Columns[idx].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dGV_Pay.Columns[idx].Tag = typeof(double);
            idx = dGV_Pay.Columns.Add(CYVADEX.App._T_Options.CN_ACCOUNT_PAY_SALDO_END.Name, CYVADEX.App._T_Options.CN_ACCOUNT_PAY_SALDO_END.Name);
            dGV_Pay.Columns[idx].ToolTipText = CYVADEX.App._T_Options.CN_ACCOUNT_PAY_SALDO_END.ToolTipText;
            dGV_Pay.Columns[idx].Width = CYVADEX.App._T_Options.CN_ACCOUNT_PAY_SALDO_END.Width;
            dGV_Pay.Columns[idx].SortMode = DataGridViewColumnSortMode.Automatic;
            dGV_Pay.Columns[idx].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dGV_Pay.Columns[idx].Tag = typeof(double);
            dGV_Pay.Columns[idx].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;

            idx = dGV_Pay.Columns.Add(CYVADEX.App._T_Options.CN_ACCOUNT_PAY_CONTRACTOR_NAME.Name, CYVADEX.App._T_Options.CN_ACCOUNT_PAY_CONTRACTOR_NAME.Name);
            dGV_Pay.Columns[idx].ToolTipText = CYVADEX.App._T_Options.CN_ACCOUNT_PAY_CONTRACTOR_NAME.ToolTipText;
            // The contractor name column is three times the configured width.
            dGV_Pay.Columns[idx].Width = CYVADEX.App._T_Options.CN_ACCOUNT_PAY_CONTRACTOR_NAME.Width*3;
            dGV_Pay.Columns[idx].SortMode = DataGridViewColumnSortMode.Automatic;
            idx = dGV_Pay.Columns.Add(CYVADEX.App._T_Options.CN_ACCOUNT_PAY_PAY_TEXT.Name, CYVADEX.App._T_Options.CN_ACCOUNT_PAY_PAY_TEXT.Name);
            dGV_Pay.Columns[idx].ToolTipText = CYVADEX.App._T_Options.CN_ACCOUNT_PAY_PAY_TEXT.ToolTipText;
            dGV_Pay.Columns[idx].Width = CYVADEX.App._T_Options.CN_ACCOUNT_PAY_PAY_TEXT.Width;
            dGV_Pay.Columns[idx].SortMode = DataGridViewColumnSortMode.Automatic;
            idx = dGV_Pay.Columns.Add(CYVADEX.App._T_Options.CN_ACCOUNT_PAY_USER.Name, CYVADEX.App._T_Options.CN_ACCOUNT_PAY_USER.Name);
            dGV_Pay.Columns[idx].ToolTipText = CYVADEX.App._T_Options.CN_ACCOUNT_PAY_USER.ToolTipText;
            dGV_Pay.Columns[idx].Width = CYVADEX.App._T_Options.CN_ACCOUNT_PAY_USER.Width;
            dGV_Pay.Columns[idx].SortMode = DataGridViewColumnSortMode.Automatic;

            // Starts sorted by date ascending; dGV_Pay_SortCompare keeps the total row on top and
            // breaks equal dates by payment id.
            dGV_Pay.Sort(dGV_Pay.Columns[CYVADEX.App._T_Options.CN_ACCOUNT_PAY_DT.Name], System.ComponentModel.ListSortDirection.Ascending);

            idx = dGV_PayTotal.Columns.Add(CYVADEX.App._T_Options.CN_ACCOUNT_PAY_PAY_TYPE.Name, CYVADEX.App._T_Options.CN_ACCOUNT_PAY_PAY_TYPE.Name);
            dGV_PayTotal.Columns[idx].ToolTipText = CYVADEX.App._T_Options.CN_ACCOUNT_PAY_PAY_TYPE.ToolTipText;
            dGV_PayTotal.Columns[idx].Width = CYVADEX.App._T_Options.CN_ACCOUNT_PAY_PAY_TYPE.Width;
            dGV_PayTotal.Columns[idx].SortMode = DataGridViewColumnSortMode.Automatic;
            idx = dGV_PayTotal.Columns.Add(CYVADEX.App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DB.Name, CYVADEX.App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DB.Name);
            dGV_PayTotal.Columns[idx].ToolTipText = CYVADEX.App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DB.ToolTipText;
            dGV_PayTotal.Columns[idx].Width = CYVADEX.App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DB.Width;
            dGV_PayTotal.Columns[idx].SortMode = DataGridViewColumnSortMode.Automatic;
            dGV_PayTotal.Columns[idx].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dGV_PayTotal.Columns[idx].Tag = typeof(double);
            idx = dGV_PayTotal.Columns.Add(CYVADEX.App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_CR.Name, CYVADEX.App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_CR.Name);
            dGV_PayTotal.Columns[idx].ToolTipText = CYVADEX.App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_CR.ToolTipText;
            dGV_PayTotal.Columns[idx].Width = CYVADEX.App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_CR.Width;
            dGV_PayTotal.Columns[idx].SortMode = DataGridViewColumnSortMode.Automatic;
            dGV_PayTotal.Columns[idx].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dGV_PayTotal.Columns[idx].Tag = typeof(double);
            idx = dGV_PayTotal.Columns.Add(CYVADEX.App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DIF.Name, CYVADEX.App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DIF.Name);
            dGV_PayTotal.Columns[idx].ToolTipText = CYVADEX.App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DIF.ToolTipText;
            dGV_PayTotal.Columns[idx].Width = CYVADEX.App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DIF.Width;
            dGV_PayTotal.Columns[idx].SortMode = DataGridViewColumnSortMode.Automatic;
            dGV_PayTotal.Columns[idx].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dGV_PayTotal.Columns[idx].Tag = typeof(double);
            idx = dGV_PayTotal.Columns.Add(CYVADEX.App._T_Options.CN_ACCOUNT_PAY_COUNT.Name, CYVADEX.App._T_Options.CN_ACCOUNT_PAY_COUNT.Name);
            dGV_PayTotal.Columns[idx].ToolTipText = CYVADEX.App._T_Options.CN_ACCOUNT_PAY_COUNT.ToolTipText;
            dGV_PayTotal.Columns[idx].Width = CYVADEX.App._T_Options.CN_ACCOUNT_PAY_COUNT.Width;
            dGV_PayTotal.Columns[idx].SortMode = DataGridViewColumnSortMode.Automatic;
            dGV_PayTotal.Columns[idx].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dGV_PayTotal.Columns[idx].Tag = typeof(int);

            // The totals grid starts sorted by pay type; PayTotalRefresh later re-applies whatever
            // sort is current.
            dGV_PayTotal.Sort(dGV_PayTotal.Columns[CYVADEX.App._T_Options.CN_ACCOUNT_PAY_PAY_TYPE.Name], System.ComponentModel.ListSortDirection.Ascending);

            DateTime dtLast = Clock.DBDateTimeLast;

            // The range starts at midnight of the database's last known time. For example, a last
            // time of 14:35 gives a start of 00:00 that day and an end of 00:00 on the next day.
            dTP_Start.Value = new DateTime(dtLast.Year, dtLast.Month, dtLast.Day);
            dTP_Start.KeyUp += new KeyEventHandler(dTP_KeyUp);
            dTP_Start.CloseUp += new EventHandler(dTP_CloseUp);
            dTP_Start.Validated += new EventHandler(dTP_Validated);

			// The end is exactly one day after the start, so the first view covers a single day.
			dTP_End.Value = dTP_Start.Value.AddDays(1);
            dTP_End.KeyUp += new KeyEventHandler(dTP_KeyUp);
            dTP_End.CloseUp += new EventHandler(dTP_CloseUp);
            dTP_End.Validated += new EventHandler(dTP_Validated);

            // Index 0 is the first operation; it also sets tB_Sum's colour through
            // cB_Operation_SelectedIndexChanged.
            cB_Operation.SelectedIndex = 0;

            tB_Balance.Text = "";
            cB_City.Items.Clear();
            cB_Organization.Items.Clear();

            List<City> buf = new List<City>();
            foreach (City l in ListAllowableCity.FindAll(false, true))
                buf.Add(l);

            // Cities are sorted by name before being added so the drop-down is alphabetical; the
            // first city matching the current office's CityId is preselected.
            buf.Sort(City.CompareByName);

            

            // Setting SelectedItem raises cB_City_SelectedIndexChanged, which fills the
            // organizations and can in turn fill the contractors and refresh the grids.
            foreach (City c in buf) {
                cB_City.Items.Add(c);
                if (cB_City.SelectedItem == null && c.Id == ListOffice.CurrentOffice.CityId)
                    cB_City.SelectedItem = c;
            }

            // With exactly one city it is selected and the box is locked. With several, the box is
            // editable only when ListOrganization.IsSupervised("") returns true.
            if (cB_City.Items.Count == 1) {
                cB_City.SelectedIndex = 0;
                cB_City.Enabled = false;
            }
            else cB_City.Enabled = ListOrganization.IsSupervised("");


            // The correction button is enabled only with the CONTRACTOR_CORRECT_BALANCE right; the
            // click handler checks the right again.
            button_CorrectBalance.Enabled = Access.CheckAction(EnumDBAction.CONTRACTOR_CORRECT_BALANCE);

            // Stays disabled until tB_Sum_TextChanged sees a sum that parses.
            button_Make.Enabled = false;
        }

        /// <summary>
        /// KeyPreview is set on the form, so these keys reach it before the focused control. F2,
        /// F3, F4 and F5 act only while panel_Driver is enabled, and they mark the key handled so
        /// the focused control does not also get it.
        /// </summary>
        private void FormContactorCard_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode & Keys.KeyCode)
            {
                case Keys.F1:
                    break;

                case Keys.F2:
                    if (panel_Driver.Enabled)
                    {
                        if (cB_Operation.Focused)
                        {
                            // F2 on the already focused operation box steps to the next item and
                            // wraps: with six items, index 5 goes back to 0.
                            if (cB_Operation.Items.Count > 0)
                                cB_Operation.SelectedIndex = cB_Operation.SelectedIndex == cB_Operation.Items.Count - 1 ? 0 : cB_Operation.SelectedIndex + 1;
                        }
                        else
                            cB_Operation.Focus();

                        e.Handled = true;
                    }
                    break;

                case Keys.F3:
                    if (panel_Driver.Enabled)
                    {
                        if (!tB_Sum.Focused)
                            tB_Sum.Focus();

                        e.Handled = true;
                    }
                    break;

                case Keys.F4:
                    if (panel_Driver.Enabled)
                    {
                        if (!tB_Comment.Focused)
                            tB_Comment.Focus();

                        e.Handled = true;
                    }
                    break;

                case Keys.F5:
                    if (panel_Driver.Enabled)
                    {
                        if (!button_Make.Focused)
                            button_Make.Focus();

                        // The handler is called directly, so F5 posts even while button_Make is
                        // disabled; button_Make_Click parses the sum again and stops if it does
                        // not parse.
                        button_Make_Click(sender, e);
                        e.Handled = true;
                    }
                    break;

            }
        }

        /// <summary>
        /// Posts a payment. The checks run in a fixed order: operation, contractor, sum parse, then
        /// the CONTRACTOR_PAY right. The first failing check returns after putting focus where the
        /// user must act.
        /// </summary>
        private void button_Make_Click(object sender, EventArgs e)
        {
            // With no operation chosen the drop-down is opened for the user instead of showing a
            // message.
            if (cB_Operation.SelectedIndex == -1)
            {
                panel_Driver.Select();
                cB_Operation.DroppedDown = true;
                return;
            }
            else if (Contractor == null)
            {
                MessageBox.Show(this, LocalizationStrings.CommonStrings.CONTRACTOR_REQUIRED, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                cB_Contractor.Select();
                cB_Contractor.DroppedDown = true;
                return;
            }

            double sum = 0;
            // The sum is parsed with Global.Provider and NumberStyles.Number; a text that does not
            // parse just puts focus back in tB_Sum without a message.
            if (!double.TryParse(tB_Sum.Text, System.Globalization.NumberStyles.Number, Global.Provider, out sum)) {
                tB_Sum.Select();
                return;
            }

            // The right is checked only after all inputs are valid, so a user without it still
            // gets input feedback first.
            if (!Access.CheckAction(EnumDBAction.CONTRACTOR_PAY))
            {
                MessageBox.Show(this, LocalizationStrings.CommonStrings.ACCESS_DENIED, button_Make.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try
            {
                cyvadex.core.Commands.ContractorPay command = new cyvadex.core.Commands.ContractorPay();

                command.ContractorId = Contractor.Id;
                // Each of the six cB_Operation positions maps to a fixed pay type id;
                // cB_Operation_SelectedIndexChanged colours tB_Sum by the same positions, so the
                // designer's item order, this switch and that switch must change together.
                switch (cB_Operation.SelectedIndex)
                {
                    case 0:
                        command.PayTypeId = "76";
                        break;
                    case 1:
                        command.PayTypeId = "77";
                        break;
                    case 2:
                        command.PayTypeId = "74";
                        break;
                    case 3:
                        command.PayTypeId = "75";
                        break;
                    case 4:
                        command.PayTypeId = "73";
                        break;
                    case 5:
                        command.PayTypeId = "72";
                        break;
                    default: return;
                }
                command.PaySum = sum;
                // An empty comment leaves PayText unset on the command.
                if (tB_Comment.Text.Length != 0) command.PayText = tB_Comment.Text;
                
                JsonCommandResult _res; 

                int iError = Global.Commander.action(command, true, out _res);
                if (iError != (int)EnumCommandError.COMMERR_OK) {
                    throw new InternalException(iError, _res);
                }
                
                // The refresh has to come before the result label is set, because
                // button_Refresh_Click and LoadPayTotal clear label_Result, tB_Sum and tB_Comment.
                button_Refresh_Click(sender, e);

                // Success resets the label's background, which an earlier failure may have left
                // red.
                label_Result.BackColor = SystemColors.Control;
                label_Result.Text = LocalizationStrings.CommonStrings.PAY_COMPLETE + "\r\n(" + cB_Operation.SelectedItem + ": " + sum.ToString(currencyProvider) + ")";
                // The sum and comment are emptied and focus returns to tB_Sum, ready for the next
                // entry; on failure they are kept so the user can retry.
                tB_Sum.Text = "";
                tB_Sum.Select();
                tB_Comment.Text = "";
            }
            catch (InternalException ie)
            {
                CYVADEX.App._T_Log._SetLastAction(EnumLogType.Error, LocalizationStrings.CommonStrings.PAY_NOT_COMPLETE + " (" + cB_Operation.SelectedItem + ": " + sum.ToString(currencyProvider) + ") <" + Global.get_OracleErrorText(ie) + ">");
                label_Result.BackColor = Color.Red;
                label_Result.Text = LocalizationStrings.CommonStrings.PAY_NOT_COMPLETE + "\r\n(" + cB_Operation.SelectedItem + ": " + sum.ToString(currencyProvider) + ")\r\n<" + Global.get_OracleErrorText(ie) + ">";
            }
            catch (Exception ex)
            {
                CYVADEX.App._T_Log._SetLastAction(EnumLogType.Error, LocalizationStrings.CommonStrings.PAY_NOT_COMPLETE + " (" + cB_Operation.SelectedItem + ": " + sum.ToString(currencyProvider) + ") <" + ex.Message + ">");
                label_Result.BackColor = Color.Red;
                label_Result.Text = LocalizationStrings.CommonStrings.PAY_NOT_COMPLETE + "\r\n(" + cB_Operation.SelectedItem + ": " + sum.ToString(currencyProvider) + ")\r\n<" + ex.Message + ">";
            }
        }

        /// <summary>
        /// Shows four values: the current balance, the balances at the start and end pickers, and
        /// their difference. Every box shows "???" when there is no contractor, the contractor has
        /// no account id, or the ACCOUNT_CONTRACTOR_READ right is missing.
        /// </summary>
        private void RefreshBalance()
        {
            if (Contractor == null || Contractor.AccountId.Length == 0 || !Access.CheckAction(EnumDBAction.ACCOUNT_CONTRACTOR_READ))
            {
                tB_Balance.Text = "???";
                textBox_SaldoBegin.Text = "???";
                textBox_SaldoEnd.Text   = "???";
                textBox_Result.Text     = "???";
            }
            else
            {
                // A null balance from Contractor.GetBalance prints as "???"; any other value uses
                // the N format followed by a space.
                decimal? dBalance = Contractor.GetBalance();
                tB_Balance.Text = dBalance == null ? "???" : String.Format("{0:N} ", dBalance);

                dBalance = Contractor.GetBalance(dTP_Start.Value);
                textBox_SaldoBegin.Text = dBalance == null ? "???" : String.Format("{0:N} ", dBalance);

                dBalance = Contractor.GetBalance(dTP_End.Value);
                textBox_SaldoEnd.Text = dBalance == null ? "???" : String.Format("{0:N} ", dBalance);

                try
                {
                    // The difference is parsed back from the two texts. For example, a begin of
                    // 100.00 and an end of 250.00 give 150.00. If either text is "???", the
                    // conversion throws and the catch shows "???".
                    textBox_Result.Text = String.Format("{0:N} ", (Convert.ToDouble(textBox_SaldoEnd.Text) - Convert.ToDouble(textBox_SaldoBegin.Text)));

                }
                catch
                {
                    textBox_Result.Text = "???";
                }
            }
        }

        /// <summary>
        /// Keeps only the exact Pay items of an exact List&lt;Object&gt; result and appends them to
        /// listContractorPay.
        /// </summary>
        private void _json_PCGetPay_CallBack(object _obj) {
            if (_obj != null && _obj.GetType() == typeof(List<Object>)) {
                foreach (object obj in (List<Object>)_obj) {
                    if (obj != null && obj.GetType() == typeof(Pay)) listContractorPay.Add((Pay)obj);
                }
            }
        }

        /// <summary>
        /// Fetches the payments for one contractor and period into listContractorPay. The list is
        /// cleared first, so a missing right or a failed call leaves the detail grid empty rather
        /// than stale. An empty _sPayTypeId or PayDirectionType.Both leaves that filter unset on
        /// the command.
        /// </summary>
        private void LoadPay(string _sPayTypeId, PayDirectionType payDirectionType) {
            listContractorPay.Clear();

            if (!Access.CheckAction(EnumDBAction.ACCOUNT_CONTRACTOR_READ)) return;
            
            try {
                PCGetContractorPay pCommand = new PCGetContractorPay();
                pCommand.IdContractor = Contractor.Id;
                pCommand.BeginDate = dTP_Start.Value;
                pCommand.EndDate = dTP_End.Value;
                pCommand.WithStorno = checkBox_WithStorno.Checked; 
                pCommand.AccountType = null;

                if (_sPayTypeId.Length != 0) pCommand.IdPayType = _sPayTypeId;
                // PayDirectionType.Debet sends "DB" and Credit sends "CR"; Both leaves DB_CR
                // unset.
                if (payDirectionType != PayDirectionType.Both) pCommand.DB_CR = payDirectionType == PayDirectionType.Debet ? "DB" : "CR";

                JsonCommandResult _res; 

                // The callback appends to listContractorPay, which was cleared at the top, so
                // after this call the list holds only this request's payments.
                int iError = Global.Commander.action(pCommand, true, new delegate_JSON_ActionResult(_json_PCGetPay_CallBack), out _res);
                if (iError != (int)EnumCommandError.COMMERR_OK) {
                    // Errors are only logged, with no message box; PayRefresh then shows whatever
                    // the list holds, possibly nothing.
                    throw new InternalException(iError, _res);
                }
            }
            catch (InternalException ie)
            {
                CYVADEX.App._T_Log._SetLastAction(EnumLogType.Error, "LoadPay <" + Global.get_OracleErrorText(ie) + ">");
            }
            catch (Exception ex)
            {
                CYVADEX.App._T_Log._SetLastAction(EnumLogType.Error, "LoadPay <" + ex.Message + ">");
            }

        }

        /// <summary>
        /// Rebuilds dGV_Pay from listContractorPay. It adds the frozen total row first, then one
        /// row per payment, fills in the totals and re-sorts. _sPayTypeId only labels the total row
        /// and label_PayFilter; it does not filter the rows.
        /// </summary>
        private void PayRefresh(string _sPayTypeId) {
            try {
                // The selected row's position is remembered and restored at the end by index. If
                // the row set changed, that index may land on a different payment.
                int rIndex = dGV_Pay.SelectedRows.Count == 0 ? 0 : dGV_Pay.SelectedRows[0].Index;
                dGV_Pay.Rows.Clear();

                int rowIndex = 0;

                // Row 0 becomes the total row: it is frozen and has a thicker divider, and it
                // shows the pay type filter or OPERATION_ALL when _sPayTypeId is empty.
                rowIndex = dGV_Pay.Rows.Add();
                dGV_Pay.Rows[rowIndex].Frozen = true;
                dGV_Pay.Rows[rowIndex].DividerHeight = 2;
                // ListPayType.Find is called with a non-empty _sPayTypeId; any exception here is
                // caught by the outer catch and logged.
                dGV_Pay[CYVADEX.App._T_Options.CN_ACCOUNT_PAY_PAY_TYPE.Name, rowIndex].Value = _sPayTypeId.Length == 0 ? LocalizationStrings.CommonStrings.OPERATION_ALL : ListPayType.Find(_sPayTypeId).Name;
                label_PayFilter.Text = LocalizationStrings.CommonStrings.PAY_TYPE + ": " + (_sPayTypeId.Length == 0 ? LocalizationStrings.CommonStrings.OPERATION_ALL : ListPayType.Find(_sPayTypeId).Name);

                foreach (Pay pay in listContractorPay) {
                    rowIndex = dGV_Pay.Rows.Add();

                    dGV_Pay[CYVADEX.App._T_Options.CN_ACCOUNT_PAY_DT.Name, rowIndex].Value = pay.PayDateTime;
                    dGV_Pay[CYVADEX.App._T_Options.CN_ACCOUNT_PAY_PAY_TYPE.Name, rowIndex].Value = (pay.PayType == null ? "id_pay_type=" + pay.PayTypeId : pay.PayType.Name);
                    dGV_Pay[CYVADEX.App._T_Options.CN_ACCOUNT_PAY_SALDO_BEGIN.Name, rowIndex].Value = pay.SumIn;
                    // Each payment fills exactly one of the two sum columns, debit or credit, so
                    // the other cell stays null and is skipped when summing.
                    if (pay.DirectionType == PayDirectionType.Debet)
                        dGV_Pay[CYVADEX.App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DB.Name, rowIndex].Value = pay.Sum;
                    else
                        dGV_Pay[CYVADEX.App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_CR.Name, rowIndex].Value = pay.Sum;
                    dGV_Pay[CYVADEX.App._T_Options.CN_ACCOUNT_PAY_SALDO_END.Name, rowIndex].Value = pay.SumOut;
                    dGV_Pay[CYVADEX.App._T_Options.CN_ACCOUNT_PAY_CONTRACTOR_NAME.Name, rowIndex].Value = pay.ContractorName;
                    // Line breaks are flattened so the text fits the fixed 17-pixel row; the
                    // tooltip keeps the full text.
                    dGV_Pay[CYVADEX.App._T_Options.CN_ACCOUNT_PAY_PAY_TEXT.Name, rowIndex].Value = pay.Text.Replace("\n", " ").Replace("\r", "");
                    dGV_Pay[CYVADEX.App._T_Options.CN_ACCOUNT_PAY_PAY_TEXT.Name, rowIndex].ToolTipText = pay.Text;
                    dGV_Pay[CYVADEX.App._T_Options.CN_ACCOUNT_PAY_USER.Name, rowIndex].Value = pay.UserId.Length == 0 ? "" : (pay.User == null ? "" : pay.User.prpFullName);

                    // Only payments with a PayStornoId are coloured. StornoTypeId "1" gives a
                    // light red row and "2" a light blue row, with matching selection colours;
                    // other values keep the default colours.
                    if (pay.PayStornoId.Length != 0) {
                        if (pay.StornoTypeId == "1") {
                            dGV_Pay.Rows[rowIndex].DefaultCellStyle.ForeColor = Color.FromArgb(255, 128, 128);
                            dGV_Pay.Rows[rowIndex].DefaultCellStyle.SelectionForeColor = Color.Red; 
                        }
                        if (pay.StornoTypeId == "2") {
                            dGV_Pay.Rows[rowIndex].DefaultCellStyle.ForeColor = Color.FromArgb(128, 128, 255);
                            dGV_Pay.Rows[rowIndex].DefaultCellStyle.SelectionForeColor = Color.Blue; 
                        }
                    }

                    // The Pay is kept in the row Tag, and the click, double-click, menu and sort
                    // handlers read it back from there.
                    dGV_Pay.Rows[rowIndex].Tag = pay;
                }

                // The total row is tagged only now, after the payment rows, but still before any
                // sort; dGV_Pay_SortCompare finds it by this TOTAL string.
                if (dGV_Pay.Rows.Count > 0) {
                    dGV_Pay.Rows[0].Tag = LocalizationStrings.CommonStrings.TOTAL;
                }

                // Adds down every column from row 1 into row 0. Rows are still in insertion order
                // here, so "first" and "last" mean first and last in listContractorPay. Example:
                // debits 100 and 50 and a credit of 30 give totals of 150 and 30.
                for (int i = 0; i < dGV_Pay.Columns.Count; i++)
                {
                    for (int j = 1; j < dGV_Pay.Rows.Count; j++)
                    {
                        try
                        {
                            // The Tag holds a System.Type object, not a value. Because of that
                            // these tests compare it with typeof(TimeSpan / int / uint / double).
                            // A failing cast for one cell is logged and the loop
                            // moves on to the next cell.
                            if ((dGV_Pay.Columns[i].Tag as Type) == typeof(TimeSpan) && dGV_Pay[i, j].Value != null)
                            {
                                if (dGV_Pay[i, 0].Value == null)
                                    dGV_Pay[i, 0].Value = dGV_Pay[i, j].Value;
                                else
                                    dGV_Pay[i, 0].Value = ((TimeSpan)dGV_Pay[i, 0].Value).Add((TimeSpan)dGV_Pay[i, j].Value);
                            }
                            else if ((dGV_Pay.Columns[i].Tag as Type) == typeof(int) && dGV_Pay[i, j].Value != null)
                            {
                                if (dGV_Pay[i, 0].Value == null)
                                    dGV_Pay[i, 0].Value = dGV_Pay[i, j].Value;
                                else
                                    dGV_Pay[i, 0].Value = ((int)dGV_Pay[i, 0].Value) + ((int)dGV_Pay[i, j].Value);
                            }
                            else if ((dGV_Pay.Columns[i].Tag as Type) == typeof(uint) && dGV_Pay[i, j].Value != null)
                            {
                                if (dGV_Pay[i, 0].Value == null)
                                    dGV_Pay[i, 0].Value = dGV_Pay[i, j].Value;
                                else
                                    dGV_Pay[i, 0].Value = ((uint)dGV_Pay[i, 0].Value) + ((uint)dGV_Pay[i, j].Value);
                            }
                            else if ((dGV_Pay.Columns[i].Tag as Type) == typeof(double) && dGV_Pay[i, j].Value != null)
                            {
                                // The balance columns are not summed: as in the account statement,
                                // the total row shows the first row's opening balance and the last
                                // row's closing balance.
                                if (dGV_Pay.Columns[i].Name == CYVADEX.App._T_Options.CN_ACCOUNT_PAY_SALDO_BEGIN.Name)
                                {
                                    if (j == 1) dGV_Pay[i, 0].Value = dGV_Pay[i, j].Value;
                                }
                                else if (dGV_Pay.Columns[i].Name == CYVADEX.App._T_Options.CN_ACCOUNT_PAY_SALDO_END.Name)
                                {
                                    if (j == dGV_Pay.Rows.Count - 1) dGV_Pay[i, 0].Value = dGV_Pay[i, j].Value;
                                }
                                else if (dGV_Pay[i, 0].Value == null)
                                    dGV_Pay[i, 0].Value = dGV_Pay[i, j].Value;
                                else
                                    dGV_Pay[i, 0].Value = ((double)dGV_Pay[i, 0].Value) + ((double)dGV_Pay[i, j].Value);
                            }
                        }
                        catch (Exception ex) {
                            CYVADEX.App._T_Log._SetLastAction(EnumLogType.Error, "FormContractorCard::PayRefresh(1)::[<" + ex.Message + ">]");
                        }
                    }
                }

                // Adding rows does not re-sort the grid, so the current column and direction are
                // applied again; with no sorted column the rows stay in insertion order.
                if (dGV_Pay.SortedColumn != null)
                {
                    switch (dGV_Pay.SortOrder)
                    {
                        case SortOrder.Ascending:
                            dGV_Pay.Sort(dGV_Pay.SortedColumn, ListSortDirection.Ascending);
                            break;
                        case SortOrder.Descending:
                            dGV_Pay.Sort(dGV_Pay.SortedColumn, ListSortDirection.Descending);
                            break;
                    }
                }

                // Row 0 is the total row, so an empty list still has a row to select when rIndex
                // is 0.
                if (dGV_Pay.RowCount > rIndex) dGV_Pay.Rows[rIndex].Selected = true;

            }
            catch (Exception ex)
            {
                CYVADEX.App._T_Log._SetLastAction(EnumLogType.Error, "FormContactorCard::PayRefresh(2)::<" + ex.Message + ">");
            }
        }

        /// <summary>
        /// Enables posting only while the sum parses with Global.Provider; an empty box disables
        /// it.
        /// </summary>
        private void tB_Sum_TextChanged(object sender, EventArgs e)
        {
            double sum = 0;
            button_Make.Enabled = double.TryParse(tB_Sum.Text, System.Globalization.NumberStyles.Number, Global.Provider, out sum);
        }

        /// <summary>
        /// Shared by both grids through the designer. It keeps the TOTAL row on top in either
        /// direction: the grid reverses results for a descending sort, so returning -1 when
        /// ascending and 1 when descending both put that row first.
        /// </summary>
        private void dGV_Pay_SortCompare(object sender, DataGridViewSortCompareEventArgs e) {
            // A row compared with itself needs no result.
            if (e.RowIndex1 == e.RowIndex2) return;

            DataGridView dgv = (DataGridView)sender; 

            //Check row is Total
            if (dgv.Rows[e.RowIndex1].Tag != null && dgv.Rows[e.RowIndex1].Tag.GetType() == typeof(string) && (string)dgv.Rows[e.RowIndex1].Tag == LocalizationStrings.CommonStrings.TOTAL) {
                e.SortResult = dgv.SortOrder == SortOrder.Ascending ? -1 : 1;
                e.Handled = true;
                return;
            }

            if (dgv.Rows[e.RowIndex2].Tag != null && dgv.Rows[e.RowIndex2].Tag.GetType() == typeof(string) && (string)dgv.Rows[e.RowIndex2].Tag == LocalizationStrings.CommonStrings.TOTAL) {
                e.SortResult = dgv.SortOrder == SortOrder.Ascending ? 1 : -1;
                e.Handled = true;
                return;
            }

            // When either value is null, or the column is not the date column, e.Handled stays
            // false and the grid's default comparison is used.
            if (e.CellValue1 == null || e.CellValue2 == null) return;

            if (e.Column.Name == CYVADEX.App._T_Options.CN_ACCOUNT_PAY_DT.Name) {
                try {
                    // Equal dates are ordered by each Pay's iId, so payments with the same time
                    // keep a stable order. A cast failure is only written to the console, and the
                    // default comparison then applies.
                    if ((e.SortResult = ((DateTime)e.CellValue1).CompareTo((DateTime)e.CellValue2)) == 0 && dgv.Rows[e.RowIndex1].Tag != null && dgv.Rows[e.RowIndex2].Tag != null)
                        e.SortResult = e.SortResult = ((cyvadex.core.Data.Pay)dgv.Rows[e.RowIndex1].Tag).iId.CompareTo(((cyvadex.core.Data.Pay)dgv.Rows[e.RowIndex2].Tag).iId);

                    e.Handled = true;
                }
                catch (Exception _e) {
                    Console.WriteLine("CYVADEX.FormContactorCard::dGV_Pay_SortCompare[" + _e.Message + "]");
                }
            }
        }

        /// <summary>
        /// A balance that parses to zero or below is drawn OrangeRed. For example, "0" or "-5"
        /// turns red, while "???" or a positive value uses WindowText.
        /// </summary>
        private void tB_Balance_TextChanged(object sender, EventArgs e)
        {
            double sum = 0;
            if (double.TryParse(tB_Balance.Text, out sum) && sum <= 0) tB_Balance.ForeColor = Color.OrangeRed;
            else tB_Balance.ForeColor = SystemColors.WindowText;
        }

        /// <summary>
        /// Shared by both grids. Double cells are shown with the N format of the current culture,
        /// e.g. 1234.5 as "1,234.50" under en-US. Other types, including the int count column, keep
        /// their default formatting.
        /// </summary>
        private void dGV_Pay_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;

            if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && e.Value != null && e.Value.GetType() == typeof(double))
            {
                // Falls back to an empty text when the underlying cell value is null.
                if (dgv[e.ColumnIndex, e.RowIndex].Value == null)
                {
                    e.Value = "";
                    return;
                }

                e.Value = string.Format("{0:N}", (double)dgv[e.ColumnIndex, e.RowIndex].Value);
                e.FormattingApplied = true;
            }
        }

        /// <summary>
        /// Exports dGV_Pay as it is shown. The caption is built from the group box title, the
        /// contractor name, the current filter label and the period; without a contractor nothing
        /// is exported.
        /// </summary>
        private void buttonExcel2007_Click(object sender, EventArgs e)
        {
            if (Contractor == null) return;

            String caption = groupBoxAccountPay.Text + "(";
            caption += Contractor.Name;
            caption += ", " + label_PayFilter.Text;
            caption += ")";

            DateTime dt = dTP_Start.Value;
            DateTime dt2 = dTP_End.Value;

            // Both ends of the range are printed with date and time, then trailing spaces are
            // trimmed.
            caption += " " + LocalizationStrings.CommonStrings.DATE_FROM + " " + dt.ToShortDateString() + " " + dt.ToShortTimeString() + " " + LocalizationStrings.CommonStrings.DATE_TO + " " + dt2.ToShortDateString() + " " + dt2.ToShortTimeString() + " ";

            caption = caption.Trim();

            try {
                Export rep = new Export(dGV_Pay, "General export", caption);
                rep.Create();
            }
            catch (Exception e1) {
                MessageBox.Show("Exception caught: " + e1.Message);
            }
        }

        /// <summary>
        /// Colours tB_Sum by the chosen operation. Positions 1 and 3 are red, 4 is green, 5 is
        /// orange, and 0, 2 or no selection use the window colour; these positions follow the same
        /// order as the pay type switch in button_Make_Click.
        /// </summary>
        private void cB_Operation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cB_Operation.SelectedIndex == -1)
            {
                tB_Sum.BackColor = SystemColors.Window;
                return;
            }

            switch (cB_Operation.SelectedIndex)
            {
                case 1:
                case 3:
                    tB_Sum.BackColor = Color.FromArgb(255, 127, 127);
                    break;

                case 4:
                    tB_Sum.BackColor = Color.FromArgb(127, 255, 127);
                    break;

                case 5:
                    tB_Sum.BackColor = Color.FromArgb(255, 127, 0);
                    break;

                default:
                    tB_Sum.BackColor = SystemColors.Window;
                    break;
            }
        }

        /// <summary>
        /// Full reload for the current contractor and period; without a contractor it warns and
        /// opens the contractor list. It runs after every change of contractor, period, storno
        /// checkbox, posting, reversal or correction.
        /// </summary>
        private void button_Refresh_Click(object sender, EventArgs e)
        {
            if (Contractor == null)
            {
                MessageBox.Show(this, LocalizationStrings.CommonStrings.CONTRACTOR_REQUIRED, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cB_Contractor.Select();
                cB_Contractor.DroppedDown = true;
                return;
            }
            
            // Totals are reloaded and redrawn. The detail grid is then emptied rather than
            // reloaded, because its rows belong to a totals cell the user double-clicked earlier.
            LoadPayTotal();
            PayTotalRefresh();
            ClearPay();

            // Balances are recomputed from the current date pickers, independently of the grids.
            RefreshBalance();

            label_Result.BackColor = SystemColors.Control;
            label_Result.Text = "";
        }

        /// <summary>
        /// Keeps only the exact _ST_PayTotal items of an exact List&lt;Object&gt; result and
        /// appends them to listPayTotal.
        /// </summary>
        private void _json_PCGetPayTotal_CallBack(object _obj) {
            if (_obj != null && _obj.GetType() == typeof(List<Object>)) {
                foreach (object obj in (List<Object>)_obj) {
                    if (obj != null && obj.GetType() == typeof(_ST_PayTotal)) listPayTotal.Add((_ST_PayTotal)obj);
                }
            }
        }

        /// <summary>
        /// Empties the posting inputs and the result label as a side effect, so callers that want a
        /// message in label_Result must set it after this runs.
        /// </summary>
        private void LoadPayTotal(){
            tB_Sum.Text = "";
            tB_Comment.Text = "";
            label_Result.Text = "";

            // Cleared before the right check, so a user without ACCOUNT_CONTRACTOR_READ sees only
            // the empty total row.
            listPayTotal.Clear();

            if (!Access.CheckAction(EnumDBAction.ACCOUNT_CONTRACTOR_READ)) return;

            try {
                PCGetContractorPayTotal pCommand = new PCGetContractorPayTotal();
                pCommand.IdContractor = Contractor.Id;
                pCommand.BeginDate = dTP_Start.Value;
                pCommand.EndDate = dTP_End.Value;
                // Null pay type and direction request totals for all types and both directions;
                // only the storno checkbox narrows the query.
                pCommand.IdPayType = null;
                pCommand.DB_CR = null;
                pCommand.WithStorno = checkBox_WithStorno.Checked; 
                pCommand.AccountType = null;
                JsonCommandResult _res; 

                int iError = Global.Commander.action(pCommand, true, new delegate_JSON_ActionResult(_json_PCGetPayTotal_CallBack), out _res);
                if (iError != (int)EnumCommandError.COMMERR_OK) {
                    throw new InternalException(iError, _res);
                }
            }
            catch (InternalException ie)
            {
                CYVADEX.App._T_Log._SetLastAction(EnumLogType.Error, "LoadPayTotal <" + Global.get_OracleErrorText(ie) + ">");
            }
            catch (Exception ex)
            {
                CYVADEX.App._T_Log._SetLastAction(EnumLogType.Error, "LoadPayTotal <" + ex.Message + ">");
            }

        }

        /// <summary>
        /// Rebuilds dGV_PayTotal from listPayTotal with a frozen TOTAL row at index 0 that sums
        /// every typed column, then selects that total row.
        /// </summary>
        private void PayTotalRefresh() {
            try {
                int rIndex = dGV_PayTotal.SelectedRows.Count == 0 ? 0 : dGV_PayTotal.SelectedRows[0].Index;
                dGV_PayTotal.Rows.Clear();

                int rowIndex = 0;

                rowIndex = dGV_PayTotal.Rows.Add();
                dGV_PayTotal.Rows[rowIndex].Frozen = true;
                dGV_PayTotal.Rows[rowIndex].DividerHeight = 2;
                // The total row is tagged immediately; dGV_PayTotal_MouseDoubleClick tells it
                // apart from a type row by this string.
                dGV_PayTotal.Rows[rowIndex].Tag = LocalizationStrings.CommonStrings.TOTAL;
                dGV_PayTotal[CYVADEX.App._T_Options.CN_ACCOUNT_PAY_PAY_TYPE.Name, rowIndex].Value = LocalizationStrings.CommonStrings.OPERATION_ALL;

                foreach (_ST_PayTotal payTotal in listPayTotal) {
                    rowIndex = dGV_PayTotal.Rows.Add();

                    dGV_PayTotal.Rows[rowIndex].Tag = payTotal;

                    dGV_PayTotal[CYVADEX.App._T_Options.CN_ACCOUNT_PAY_PAY_TYPE.Name, rowIndex].Value = (payTotal.PayType == null ? "id_pay_type=" + payTotal.PayTypeId : payTotal.PayType.Name);
                    dGV_PayTotal[CYVADEX.App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DB.Name, rowIndex].Value = payTotal.SumDb;
                    dGV_PayTotal[CYVADEX.App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_CR.Name, rowIndex].Value = payTotal.SumCr;
                    // The difference is credit minus debit; for example, credit 500 and debit 200
                    // give 300.
                    dGV_PayTotal[CYVADEX.App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DIF.Name, rowIndex].Value = payTotal.SumCr - payTotal.SumDb;
                    dGV_PayTotal[CYVADEX.App._T_Options.CN_ACCOUNT_PAY_COUNT.Name, rowIndex].Value = payTotal.Count;
                }

                // Same column-by-column summing as PayRefresh but without the balance exceptions,
                // so the total row's difference equals total credit minus total debit.
                for (int i = 0; i < dGV_PayTotal.Columns.Count; i++)
                {
                    for (int j = 1; j < dGV_PayTotal.Rows.Count; j++)
                    {
                        try
                        {
                            if ((dGV_PayTotal.Columns[i].Tag as Type) == typeof(TimeSpan) && dGV_PayTotal[i, j].Value != null)
                            {
                                if (dGV_PayTotal[i, 0].Value == null)
                                    dGV_PayTotal[i, 0].Value = dGV_PayTotal[i, j].Value;
                                else
                                    dGV_PayTotal[i, 0].Value = ((TimeSpan)dGV_PayTotal[i, 0].Value).Add((TimeSpan)dGV_PayTotal[i, j].Value);
                            }
                            else if ((dGV_PayTotal.Columns[i].Tag as Type) == typeof(int) && dGV_PayTotal[i, j].Value != null)
                            {
                                if (dGV_PayTotal[i, 0].Value == null)
                                    dGV_PayTotal[i, 0].Value = dGV_PayTotal[i, j].Value;
                                else
                                    dGV_PayTotal[i, 0].Value = ((int)dGV_PayTotal[i, 0].Value) + ((int)dGV_PayTotal[i, j].Value);
                            }
                            else if ((dGV_PayTotal.Columns[i].Tag as Type) == typeof(uint) && dGV_PayTotal[i, j].Value != null)
                            {
                                if (dGV_PayTotal[i, 0].Value == null)
                                    dGV_PayTotal[i, 0].Value = dGV_PayTotal[i, j].Value;
                                else
                                    dGV_PayTotal[i, 0].Value = ((uint)dGV_PayTotal[i, 0].Value) + ((uint)dGV_PayTotal[i, j].Value);
                            }
                            else if ((dGV_PayTotal.Columns[i].Tag as Type) == typeof(double) && dGV_PayTotal[i, j].Value != null)
                            {
                                if (dGV_PayTotal[i, 0].Value == null)
                                    dGV_PayTotal[i, 0].Value = dGV_PayTotal[i, j].Value;
                                else
                                    dGV_PayTotal[i, 0].Value = ((double)dGV_PayTotal[i, 0].Value) + ((double)dGV_PayTotal[i, j].Value);
                            }
                        }
                        catch (Exception ex) {
                            CYVADEX.App._T_Log._SetLastAction(EnumLogType.Error, "FormContractorCard::PayTotalRefresh(1)::[<" + ex.Message + ">]");
                        }
                    }

                    // Re-applies the grid's current sort so the new rows are ordered, with the
                    // total row kept first by dGV_Pay_SortCompare.
                    if (dGV_PayTotal.SortedColumn != null)
                    {
                        switch (dGV_PayTotal.SortOrder)
                        {
                            case SortOrder.Ascending:
                                dGV_PayTotal.Sort(dGV_PayTotal.SortedColumn, ListSortDirection.Ascending);
                                break;
                            case SortOrder.Descending:
                                dGV_PayTotal.Sort(dGV_PayTotal.SortedColumn, ListSortDirection.Descending);
                                break;
                        }
                    }
                }

                // The total row is selected after every refresh, whatever row was selected before.
                dGV_PayTotal.Rows[0].Selected = true;

            }
            catch (Exception ex)
            {
                CYVADEX.App._T_Log._SetLastAction(EnumLogType.Error, "FormContactorCard::PayTotalRefresh(2)::<" + ex.Message + ">");
            }
        }

        /// <summary>
        /// Shows an empty detail grid that holds just the total row, labelled OPERATION_ALL by
        /// PayRefresh("").
        /// </summary>
        private void ClearPay() {
            listContractorPay.Clear();
            label_PayFilter.Text = "";
            PayRefresh("");
        }

        private void cB_PayType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            button_Refresh_Click(sender, e);
        }

        private void cB_DB_CR_SelectedIndexChanged(object sender, EventArgs e)
        {
            button_Refresh_Click(sender, e);
        }

        /// <summary>
        /// A left double-click on a payment row that has an OrderId focuses the main window and
        /// passes that id to its TopInfo filter. The total row, whose Tag is a string, and rows
        /// without an order do nothing.
        /// </summary>
        private void dGV_Pay_MouseDoubleClick(object sender, MouseEventArgs e) {
            if (sender == null || sender.GetType() != typeof(DataGridView)) return;

            DataGridView dgv = (DataGridView)sender;
            if (e.Button == MouseButtons.Left) {
                DataGridView.HitTestInfo hit = dgv.HitTest(e.X, e.Y);
                if (hit.Type == DataGridViewHitTestType.Cell && hit.ColumnIndex >= 0 && hit.RowIndex >= 0 && dgv.Rows[hit.RowIndex].Tag != null &&
                    dgv.Rows[hit.RowIndex].Tag.GetType() == typeof(Pay) && ((Pay)dgv.Rows[hit.RowIndex].Tag).OrderId.Length != 0) {
                    // Only a parent whose exact type is FMain is used; any other parent makes the
                    // double-click a no-op.
                    FMain fmain = parent != null && parent.GetType() == typeof(FMain) ? (FMain)parent : null;

                    if (fmain != null) {
                        fmain.Focus();
                        fmain.TopInfo.FilterInit(((Pay)dgv.Rows[hit.RowIndex].Tag).OrderId);
                    }
                }
            }
        }

        private void checkBox_WithStorno_CheckedChanged(object sender, EventArgs e)
        {
            button_Refresh_Click(sender, e);
        }

        /// <summary>
        /// Refreshes only when either picker differs from the last refreshed range; the snapshot is
        /// updated before refreshing, so repeated validation of the same values does nothing.
        /// </summary>
        private void dTP_Validated(object sender, EventArgs e)
        {
            if (dtStart == dTP_Start.Value && dtEnd == dTP_End.Value) return;

            dtStart = dTP_Start.Value;
            dtEnd = dTP_End.Value;

            button_Refresh_Click(sender, EventArgs.Empty);
        }

        /// <summary>
        /// Enter moves focus to the next control and Shift+Enter to the previous one; leaving the
        /// picker raises Validated, which may refresh.
        /// </summary>
        private void dTP_KeyUp(object sender, KeyEventArgs e) {
            if ((e.KeyCode & Keys.KeyCode) == Keys.Enter && sender != null)
                SelectNextControl((Control)sender, !e.Shift, true, true, true);
        }

        /// <summary>
        /// Same guard as dTP_Validated, so choosing a date from the calendar refreshes at once
        /// without waiting for focus to leave.
        /// </summary>
        private void dTP_CloseUp(object sender, EventArgs e) {
            if (dtStart == dTP_Start.Value && dtEnd == dTP_End.Value) return;

            dtStart = dTP_Start.Value;
            dtEnd = dTP_End.Value;

            button_Refresh_Click(sender, EventArgs.Empty);
        }

        /// <summary>
        /// Any click on a cell selects its row, which makes SelectedRows[0] match the row under the
        /// cursor when cMenuItem_Click runs.
        /// </summary>
        private void dGV_Pay_MouseClick(object sender, MouseEventArgs e) {
            if (sender == null || sender.GetType() != typeof(DataGridView)) return;
            DataGridView dgv = (DataGridView)sender;
            DataGridView.HitTestInfo hit = dgv.HitTest(e.X, e.Y);

            // HitTest type Cell is checked before indexing Rows, so clicks on headers or empty
            // space select nothing.
            if (hit.Type == DataGridViewHitTestType.Cell) dgv.Rows[hit.RowIndex].Selected = true;

            if (e.Button == MouseButtons.Right) {
                if (hit.RowIndex >= 0 && dgv.Rows[hit.RowIndex].Tag != null && dgv.Rows[hit.RowIndex].Tag.GetType() == typeof(Pay) && ((Pay)dgv.Rows[hit.RowIndex].Tag).PayType != null && ((Pay)dgv.Rows[hit.RowIndex].Tag).PayType.CanStorno) {
                    // Only payments whose PayType allows storno get the menu. "Reverse" is enabled
                    // when the payment has no PayStornoId, and "info" only when it has one, so
                    // exactly one item is active.
                    cmenu.Items[0].Enabled = ((Pay)dgv.Rows[hit.RowIndex].Tag).PayStornoId.Length == 0;
                    cmenu.Items[1].Enabled = ((Pay)dgv.Rows[hit.RowIndex].Tag).PayStornoId.Length != 0;
                    cmenu.Show(dgv.PointToScreen(e.Location));
                }
            }
        }

        /// <summary>
        /// Loads the detail grid from a totals cell. The clicked column picks the direction (debit
        /// column Debet, credit column Credit, any other Both), and the row picks the pay type.
        /// </summary>
        private void dGV_PayTotal_MouseDoubleClick(object sender, MouseEventArgs e) {
            if (sender == null || sender.GetType() != typeof(DataGridView)) return;

            DataGridView dgv = (DataGridView)sender;
            if (e.Button == MouseButtons.Left) {
                DataGridView.HitTestInfo hit = dgv.HitTest(e.X, e.Y);
                if (hit.Type == DataGridViewHitTestType.Cell && hit.ColumnIndex >= 0 && hit.RowIndex >= 0 && dgv.Rows[hit.RowIndex].Tag != null) {
                    if (dgv.Rows[hit.RowIndex].Tag.GetType() == typeof(_ST_PayTotal)) {
                        PayDirectionType payDirectionType = PayDirectionType.Both;

                        // Matching is by column name, so a column added to the totals grid later
                        // falls back to Both.
                        if (dgv.Columns[hit.ColumnIndex].Name == CYVADEX.App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DB.Name) payDirectionType = PayDirectionType.Debet;
                        else if (dgv.Columns[hit.ColumnIndex].Name == CYVADEX.App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_CR.Name) payDirectionType = PayDirectionType.Credit;

                        LoadPay(((_ST_PayTotal)dgv.Rows[hit.RowIndex].Tag).PayTypeId, payDirectionType);
                        PayRefresh(((_ST_PayTotal)dgv.Rows[hit.RowIndex].Tag).PayTypeId);
                    }
                    else if (dgv.Rows[hit.RowIndex].Tag.GetType() == typeof(string) && (string)dgv.Rows[hit.RowIndex].Tag == LocalizationStrings.CommonStrings.TOTAL) { 
                        PayDirectionType payDirectionType = PayDirectionType.Both;

                        if (dgv.Columns[hit.ColumnIndex].Name == CYVADEX.App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DB.Name) payDirectionType = PayDirectionType.Debet;
                        else if (dgv.Columns[hit.ColumnIndex].Name == CYVADEX.App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_CR.Name) payDirectionType = PayDirectionType.Credit;

                        // The TOTAL row loads every pay type with the chosen direction; for
                        // example, a double-click in its credit cell lists all credits of the
                        // period.
                        LoadPay("", payDirectionType);
                        PayRefresh("");
                    }
                }
            }
        }

        /// <summary>
        /// Exports the totals grid; the caption contains the account id shown in textBox_IdAccount
        /// and the period.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            String caption = LocalizationStrings.CommonStrings.CONTRACTOR_CARD_GROUPED + " (";

            caption += textBox_IdAccount.Text;
            caption += ")";

            DateTime dt = dTP_Start.Value;
            DateTime dt2 = dTP_End.Value;

            caption += " " + LocalizationStrings.CommonStrings.DATE_FROM + " " + dt.ToShortDateString() + " " + dt.ToShortTimeString() + " " + LocalizationStrings.CommonStrings.DATE_TO + " " + dt2.ToShortDateString() + " " + dt2.ToShortTimeString() + " ";

            caption = caption.Trim();

            try
            {
                Export rep = new Export(dGV_PayTotal, "General export", caption);
                rep.Create();
            }
            catch (Exception e1)
            {
                MessageBox.Show("Exception caught: " + e1.Message);
            }
        }


        /// <summary>
        /// Enter in the sum box moves on to the comment box, which together with F5 allows posting
        /// from the keyboard alone.
        /// </summary>
        private void tB_Sum_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode & Keys.KeyCode) == Keys.Enter){
                tB_Comment.Focus();
            }
        }

        /// <summary>
        /// A contractor box with no selection turns light red as a prompt; otherwise it gets the
        /// window colour again.
        /// </summary>
        private void cB_Contractor_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cB_Contractor.SelectedIndex == -1)
            {
                cB_Contractor.BackColor = Color.FromArgb(255, 128, 128);
            }
            else
            {
                cB_Contractor.BackColor = SystemColors.Window;
            }


            // Shows the selected contractor's account id, or an empty text when none is selected.
            textBox_IdAccount.Text = Contractor == null ? "" : Contractor.AccountId;

            // Refreshes on every selection change; when the selection is cleared,
            // button_Refresh_Click shows the CONTRACTOR_REQUIRED warning.
            button_Refresh_Click(sender, e);
            
        }

        /// <summary>
        /// The selected contractor or null; the items are Contractor objects added by
        /// cB_Organization_SelectedIndexChanged.
        /// </summary>
        private Contractor Contractor
        {
            get
            {
                return cB_Contractor.SelectedIndex == -1 ? null : (Contractor)cB_Contractor.SelectedItem;
            }
        }

        /// <summary>
        /// Sends a balance correction built from FormContractorCorrectBalance's date and real
        /// saldo. It needs a contractor, the CONTRACTOR_CORRECT_BALANCE right, an OK result and a
        /// non-null sum; otherwise nothing is sent.
        /// </summary>
        private void button_CorrectBalance_Click(object sender, EventArgs e)
        {
            if(Contractor == null)
            {
                cB_Contractor.DroppedDown = true;
                return;
            }

            if (!Access.CheckAction(EnumDBAction.CONTRACTOR_CORRECT_BALANCE)) {
                MessageBox.Show(this, LocalizationStrings.CommonStrings.ACCESS_DENIED, toolTip1.GetToolTip(button_CorrectBalance), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            FormContractorCorrectBalance form = new FormContractorCorrectBalance();

            if (form.ShowDialog(this) == DialogResult.OK)
            {
                // A null Sum from the dialog skips both the command and the refresh.
                if (form.Sum != null)
                {
                    try
                    {
                        _JSON_PCCorrectContractorBalance command = new _JSON_PCCorrectContractorBalance();
                        command.ContractorId = Contractor.Id;
                        command.CorrectDate = form.Date;
                        command.RealSaldo = (double)form.Sum;
                        
                        JsonCommandResult _res; 

                        int iError = Global.Commander.action(command, true, out _res);
                        if (iError != (int)EnumCommandError.COMMERR_OK) {
                            throw new InternalException(iError, _res);
                        }
                    }
                    catch (InternalException ie)
                    {
                        CYVADEX.App._T_Log._SetLastAction(EnumLogType.Error, "CorrectBalance <" + Global.get_OracleErrorText(ie) + ">");
                        MessageBox.Show(this, Global.get_OracleErrorText(ie), toolTip1.GetToolTip(button_CorrectBalance), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    catch (Exception ex)
                    {
                        CYVADEX.App._T_Log._SetLastAction(EnumLogType.Error, "CorrectBalance <" + ex.Message + ">");
                        MessageBox.Show(this, ex.Message, toolTip1.GetToolTip(button_CorrectBalance), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    // The refresh runs whether the command succeeded or failed, because it sits
                    // after the try/catch.
                    button_Refresh_Click(sender, e);
                }
                
            }
        }

        /// <summary>
        /// Id of the selected city, or an empty string when none is selected.
        /// </summary>
        private String CityId {
            get {
                return cB_City.SelectedIndex != -1 ? ((City)cB_City.SelectedItem).Id : "";
            }
        }

        /// <summary>
        /// Lists the organizations of the selected city that ListOrganization.IsSupervised accepts,
        /// preselecting the current office's organization. Each selection change raises
        /// cB_Organization_SelectedIndexChanged, which refills the contractors.
        /// </summary>
        private void cB_City_SelectedIndexChanged(object sender, EventArgs e)
        {
            cB_Organization.Items.Clear();

            foreach (AllowableOrganization l in ListOrganization.GetAllowableOrganization()) {
                if(l.CityId != CityId) continue;

                // Organizations that are not supervised are left out, even when they belong to the
                // chosen city.
                if (ListOrganization.IsSupervised(l.Id)) {
                    cB_Organization.Items.Add(l.Organization);
                    if (cB_Organization.SelectedItem == null && l.Id == ListOffice.CurrentOffice.OrganizationId)
                        cB_Organization.SelectedItem = l.Organization;
                }
            }

            // A single organization is selected and locked; with none the box is disabled, and
            // with several it stays editable.
            if (cB_Organization.Items.Count == 1) {
                cB_Organization.SelectedIndex = 0;
                cB_Organization.Enabled = false;
            }
            else
                cB_Organization.Enabled = cB_Organization.Items.Count > 1;
        }

        /// <summary>
        /// Id of the selected organization, or an empty string when none is selected.
        /// </summary>
        private String OrganizationId {
            get {
                return cB_Organization.SelectedIndex != -1 ? ((Organization)cB_Organization.SelectedItem).Id : "";
            }
        }

        /// <summary>
        /// Looks up the organization by OrganizationId in ListOrganization each time it is read,
        /// rather than using the combo box item.
        /// </summary>
        private Organization Organization {
            get {
                return ((ListBase<Organization>)ListOrganization.Get()).Find(OrganizationId);
            }
        }

        /// <summary>
        /// Fills cB_Contractor with the contractors of the selected organization and sets the sum
        /// validation pattern for that organization.
        /// </summary>
        private void cB_Organization_SelectedIndexChanged(object sender, EventArgs e)
        {
            cB_Contractor.Items.Clear();

            List<Contractor> buf = new List<Contractor>();

            foreach (Contractor contractor in (ListBase<Contractor>)ListContractor.Get())
            {
                // Contractors without an account id are skipped, so every listed contractor has an
                // account for balances and payments.
                if (contractor.AccountId.Length == 0) continue;
                if (contractor.OrganizationId != OrganizationId) continue;

                buf.Add(contractor);
            }

            // Sorted by name with ListContractor.CompareByName before being added.
            buf.Sort(ListContractor.CompareByName);

            foreach (Contractor c in buf)
                cB_Contractor.Items.Add(c);

            // A single contractor is selected automatically, which refreshes the grids. Otherwise
            // the selection is cleared and the box turns light red until the user picks one.
            if (cB_Contractor.Items.Count == 1)
            {
                cB_Contractor.SelectedIndex = 0;
            }
            else
            {
                cB_Contractor.SelectedIndex = -1;
                cB_Contractor.BackColor = Color.FromArgb(255, 128, 128);
            }

			// задание регулярного выражения для проверки введенной суммы
			tB_Sum.RxList = CYVADEX.App.LocalizedValues.SumRegex(Organization);
        }
    }
}
