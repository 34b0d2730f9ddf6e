/*
 * Shows the access log in a grid and lets the user narrow it in two stages. Init fills the date
 * range, the user, acronym and log-type lists and the five grid columns. _Refresh sends a request
 * built from those controls and blocks on jsonAutoResetEvent until its callback has filled
 * listAccessLog, then turns each record into a coloured row. Double-clicking a cell adds a
 * column/value pair to listFilter, and ApplyFilter hides rows that do not match it. The grid
 * layout is loaded in Init and saved again when the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Threading;

using cyvadex.core.Interfaces;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Commands;
using cyvadex.core.Storages;
using cyvadex.core.Utils;

using CYVADEX.App;

namespace CYVADEX.Forms
{
    public partial class FormAccessLog : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Column/value pairs picked by double-clicking cells; ApplyFilter hides every row that
        /// fails any of them, and the reset button empties the list.
        /// </summary>
        private readonly List<DataGridViewFilter> listFilter = new List<DataGridViewFilter>();
        /// <summary>
        /// Actions read from ListDBAction and sorted by acronym; they back the acronym combo box,
        /// whose "All" entry is inserted separately.
        /// </summary>
        private readonly List<DBAction> listAction = new List<DBAction>();
        /// <summary>
        /// Records received by _json_PCGetAccessLog_CallBack for the current refresh; _Refresh
        /// clears it first, so rows never carry over between refreshes.
        /// </summary>
        private readonly List<_JSON_AccessLog> listAccessLog = new List<_JSON_AccessLog>();
        /// <summary>
        /// Staff set by _json_PCGetStaff_CallBack and read by _Refresh right after each single-user
        /// lookup.
        /// </summary>
        private Staff _user;
        /// <summary>
        /// Signalled by the access-log callback so the waiting _Refresh can go on; auto-reset means
        /// each Set releases exactly one wait.
        /// </summary>
        private AutoResetEvent jsonAutoResetEvent = new AutoResetEvent(false);

        public FormAccessLog()
        {
            // Must run before Init, which fills and configures the controls created here.
            InitializeComponent();

            Icon = Properties.Resources.est_taxi;
            
            Init();     
        }

        private void Init()
        {
            // Rounds the server time up to the next whole minute and shows the hour before it.
            // Example: 14:37:25.480 becomes 14:37:00, then 14:38:00, so Begin is 13:38 and End is
            // 14:38.
            DateTime now = Clock.DBDateTimeLast;
            
            now = now.AddMilliseconds(- now.Millisecond);
            now = now.AddSeconds(- now.Second);
            now = now.AddMinutes(1);
            dateTimePicker_Begin.Value = now.AddHours(-1);          
            dateTimePicker_End.Value = now;

            // Each column is keyed by its Name from _T_Options; _Refresh and ApplyFilter later
            // look cells up by these names.
            int nIndex = dataGridViewX_AccessLog.Columns.Add(_T_Options.CN_ACCESS_LOG_USER.Name, _T_Options.CN_ACCESS_LOG_USER.Name);
            dataGridViewX_AccessLog.Columns[nIndex].Width = _T_Options.CN_ACCESS_LOG_USER.Width;
            dataGridViewX_AccessLog.Columns[nIndex].SortMode = DataGridViewColumnSortMode.Automatic;
            dataGridViewX_AccessLog.Columns[nIndex].ToolTipText = dataGridViewX_AccessLog.Columns[nIndex].Name;

            nIndex = dataGridViewX_AccessLog.Columns.Add(_T_Options.CN_ACCESS_LOG_ACTION_ACRONYM.Name, _T_Options.CN_ACCESS_LOG_ACTION_ACRONYM.Name);
            dataGridViewX_AccessLog.Columns[nIndex].Width = _T_Options.CN_ACCESS_LOG_ACTION_ACRONYM.Width;
            dataGridViewX_AccessLog.Columns[nIndex].SortMode = DataGridViewColumnSortMode.Automatic;
            dataGridViewX_AccessLog.Columns[nIndex].ToolTipText = dataGridViewX_AccessLog.Columns[nIndex].Name;

            nIndex = dataGridViewX_AccessLog.Columns.Add(_T_Options.CN_ACCESS_LOG_ACCESS_TIME.Name, _T_Options.CN_ACCESS_LOG_ACCESS_TIME.Name);
            dataGridViewX_AccessLog.Columns[nIndex].Width = _T_Options.CN_ACCESS_LOG_ACCESS_TIME.Width;
            dataGridViewX_AccessLog.Columns[nIndex].SortMode = DataGridViewColumnSortMode.Automatic;
            dataGridViewX_AccessLog.Columns[nIndex].ToolTipText = dataGridViewX_AccessLog.Columns[nIndex].Name;
            // The Tag marks this column as holding DateTime values.
            dataGridViewX_AccessLog.Columns[nIndex].Tag = typeof(DateTime);

            nIndex = dataGridViewX_AccessLog.Columns.Add(_T_Options.CN_ACCESS_LOG_TEXT.Name, _T_Options.CN_ACCESS_LOG_TEXT.Name);
            dataGridViewX_AccessLog.Columns[nIndex].Width = _T_Options.CN_ACCESS_LOG_TEXT.Width;
            dataGridViewX_AccessLog.Columns[nIndex].SortMode = DataGridViewColumnSortMode.Automatic;
            dataGridViewX_AccessLog.Columns[nIndex].ToolTipText = dataGridViewX_AccessLog.Columns[nIndex].Name;

            nIndex = dataGridViewX_AccessLog.Columns.Add(_T_Options.CN_ACCESS_LOG_LOG_TYPE.Name, _T_Options.CN_ACCESS_LOG_LOG_TYPE.Name);
            dataGridViewX_AccessLog.Columns[nIndex].Width = _T_Options.CN_ACCESS_LOG_LOG_TYPE.Width;
            dataGridViewX_AccessLog.Columns[nIndex].SortMode = DataGridViewColumnSortMode.Automatic;
            dataGridViewX_AccessLog.Columns[nIndex].ToolTipText = dataGridViewX_AccessLog.Columns[nIndex].Name;

            // Called only after all five columns exist, so saved settings have columns to apply
            // to.
            Settings.LoadDataGridViewSettings(dataGridViewX_AccessLog);

            comboBoxEx_User.Items.Clear();

            // Placeholder "All" entry at index 0; it carries only a LastName, so _Refresh adds no
            // user condition for it as long as its Id is empty.
            var everybody = new Staff()
                                {
                                    LastName = LocalizationStrings.CommonStrings.ALL
                                };

            comboBoxEx_User.Items.Add(everybody);

            // Staff with the fixed ids "0" to "4" follow the "All" entry, each one only if it is
            // found.
            var current = ListStaff.Get().Find("0");

            if (current != null)
                comboBoxEx_User.Items.Add(current);

            current = ListStaff.Get().Find("1");

            if (current != null)
                comboBoxEx_User.Items.Add(current);

            current = ListStaff.Get().Find("2");

            if (current != null)
                comboBoxEx_User.Items.Add(current);

            current = ListStaff.Get().Find("3");

            if (current != null)
                comboBoxEx_User.Items.Add(current);

            current = ListStaff.Get().Find("4");

            if (current != null)
                comboBoxEx_User.Items.Add(current);



            // Then every staff member that is a user and whose organization is supervised, sorted
            // by full name and added after the fixed entries.
            List<Staff> ListUser = new List<Staff>();

            foreach (Staff s in ListStaff.FindAll())
            {
                if (s.prpIsUser && ListOrganization.IsSupervised(s.OrganizationId))
                    ListUser.Add(s);
            }

            ListUser.Sort(ListStaff.CompareByFullName);

            comboBoxEx_User.Items.AddRange(ListUser.ToArray());
            comboBoxEx_User.SelectedIndex = 0;

            listAction.Clear();
            foreach (DBAction at in ListDBAction.FindAll())
                listAction.Add(at);

            listAction.Sort(DBAction.CompareByAcronym);

            foreach (DBAction at in listAction)
                comboBoxEx_Acronym.Items.Add(at);

            // An "All" action with no Id goes to index 0; because its Id is null, _Refresh leaves
            // ActionAcronym out of the request.
            DBAction at2 = new DBAction();
            at2.ActionAcronym = LocalizationStrings.CommonStrings.ALL;
            comboBoxEx_Acronym.Items.Insert(0, at2);

            comboBoxEx_Acronym.SelectedIndex = 0;
            // Index 0 is the "All" item, which LogType turns into an empty string, so no type
            // condition is sent.
            comboBoxEx_LogType.SelectedIndex = 0;
        }

        /// <summary>
        /// Keeps only _JSON_AccessLog items from a List&lt;object&gt; result and skips nulls and
        /// other types. The finally block signals the event even on early return or an exception,
        /// so the waiting _Refresh is released at once instead of waiting out its timeout.
        /// </summary>
        private void _json_PCGetAccessLog_CallBack(object _obj)
        {
            try
            {
                if (_obj == null || _obj.GetType() != typeof(List<object>))
                    return;

                foreach (object o in (List<object>)_obj)
                {
                    if (o == null || o.GetType() != typeof(_JSON_AccessLog))
                        continue;

                    listAccessLog.Add((_JSON_AccessLog)o);
                }
            }
            finally
            {
                jsonAutoResetEvent.Set();
            }
        }
        
        /// <summary>
        /// Resets _user first so a result from an earlier lookup is never reused. If the list holds
        /// several Staff objects, the last one wins.
        /// </summary>
        private void _json_PCGetStaff_CallBack(object _obj)
        {
            _user = null;

            if (_obj == null || _obj.GetType() != typeof(List<object>))
                return;

            foreach (object o in (List<object>)_obj)
            {
                if (o == null || o.GetType() != typeof(Staff))
                    continue;

                _user = (Staff)o;
            }
        }

        private void btn_Refresh_Click(object sender, EventArgs e)
        {
            _Refresh();
        }

        /// <summary>
        /// Runs on the UI thread through the Refresh button, so the form does not respond while it
        /// waits for data. A failed request is logged, and the method goes on to show whatever
        /// listAccessLog holds, which is nothing after the Clear at the start.
        /// </summary>
        private void _Refresh()
        {
            listAccessLog.Clear();
            dataGridViewX_AccessLog.Rows.Clear();

            try
            {
                _JSON_PCGetAccessLog cwGetAccessLog = new _JSON_PCGetAccessLog
                                                    {
                                                        BeginDate = dateTimePicker_Begin.Value,
                                                        EndDate = dateTimePicker_End.Value
                                                    };

                // Each optional filter is set only when it has a value, so "All" entries, empty
                // text and log type index 0 leave their fields unset.
                if (Staff != null && Staff.Id.Length > 0)
                    cwGetAccessLog.UserId = Staff.Id;

                if (Acronym != null && Acronym.Id != null && Acronym.Id.Length > 0)
                    cwGetAccessLog.ActionAcronym = Acronym.ActionAcronym;

                if (textBoxX_Text.Text.Length > 0)
                    cwGetAccessLog.Text = textBoxX_Text.Text;

                if (LogType.Length > 0)
                    cwGetAccessLog.LogType = LogType;

                cwGetAccessLog.MaxCount = integerInput_MaxCount.Value;

                JsonCommandResult result;
                // The callback is registered here; a non-zero return is turned into an
                // InternalException using the negated code and caught below.
                int nRetVal = Global.Commander.action(cwGetAccessLog, false, _json_PCGetAccessLog_CallBack, out result);
                if (nRetVal != 0)
                    throw new InternalException(-nRetVal, result);

                cwGetAccessLog.Serialize();
                // Waits at most 300000 ms (five minutes) for the callback to signal. On timeout it
                // simply returns and the rows already collected are shown.
                jsonAutoResetEvent.WaitOne(300000, false);

            
            }
            catch (Exception ex)
            {
                _T_Log._SetLastAction(EnumLogType.Error, "FormAccessLog::RefreshItem::<" + ex.Message + ">");
            }

            foreach (var list in listAccessLog)
            {
                int nIndex = dataGridViewX_AccessLog.Rows.Add();

                // User ids missing from the local staff list are looked up one record at a time
                // through a PCGetStaff command.
                Staff user = ListStaff.Get().Find(list.UserId);

                if (user == null)
                {
                    try
                    {
                        PCGetStaff cwGetStaff = new PCGetStaff {StaffId = list.UserId};

                        JsonCommandResult result;
                        int nRetVal = Global.Commander.action(cwGetStaff, true, _json_PCGetStaff_CallBack, out result);
                        if (nRetVal != 0)
                            throw new InternalException(-nRetVal, result);

                        string per = cwGetStaff.Serialize();

                        // Takes whatever the staff callback stored in _user after Serialize. If it
                        // is null, a placeholder Staff with fixed name parts is shown instead, and
                        // the request text is logged for debugging.
                        user = _user;

                        if (_user == null)
                        {
                            user = new Staff
                                       {
                                           FirstName = "НЕ",
                                           MiddleName = "НАЙДЕН",
                                           LastName = "ОШИБКА:"
                                       };

                            Global.Logger.MessageDebug(-1, "<form.AccessLog::RefreshItem> Сотрудник не был найден в справочнике сотрудников и не был найден по команде get_staff command:\n" + per);
                        }

                      
                    }
                    catch (Exception ex)
                    {
                        _T_Log._SetLastAction(EnumLogType.Error, "FormAccessLog::RefreshItem::<" + ex.Message + ">");
                    }
                }

                // The Staff object itself is stored, so the cell text and any filter compare on
                // its ToString result.
                dataGridViewX_AccessLog[_T_Options.CN_ACCESS_LOG_USER.Name, nIndex].Value = user;
                dataGridViewX_AccessLog[_T_Options.CN_ACCESS_LOG_ACTION_ACRONYM.Name, nIndex].Value = list.ActionAcronym;
                dataGridViewX_AccessLog[_T_Options.CN_ACCESS_LOG_ACCESS_TIME.Name, nIndex].Value = list.AccessTime;
                dataGridViewX_AccessLog[_T_Options.CN_ACCESS_LOG_TEXT.Name, nIndex].Value = list.Text;

                // Maps the log type code to the same texts used in the log-type combo box, and
                // colours error, warning and system rows red, green and blue. An unknown code
                // leaves the type cell empty and keeps the default colours.
                switch (list.LogType)
                {
                    case "MSG":
                        dataGridViewX_AccessLog[_T_Options.CN_ACCESS_LOG_LOG_TYPE.Name, nIndex].Value = "Message";
                        break;
                    case "ERR":
                        dataGridViewX_AccessLog[_T_Options.CN_ACCESS_LOG_LOG_TYPE.Name, nIndex].Value = "Error";
                        dataGridViewX_AccessLog.Rows[nIndex].DefaultCellStyle.BackColor = Color.FromArgb(255, 128, 128);
                        dataGridViewX_AccessLog.Rows[nIndex].DefaultCellStyle.SelectionForeColor = Color.FromArgb(128, 0, 0);
                        break;
                    case "WRN":
                        dataGridViewX_AccessLog[_T_Options.CN_ACCESS_LOG_LOG_TYPE.Name, nIndex].Value = "Warning";
                        dataGridViewX_AccessLog.Rows[nIndex].DefaultCellStyle.BackColor = Color.FromArgb(128, 255, 128);
                        dataGridViewX_AccessLog.Rows[nIndex].DefaultCellStyle.SelectionForeColor = Color.FromArgb(0, 128, 0);
                        break;
                    case "SYS":
                        dataGridViewX_AccessLog[_T_Options.CN_ACCESS_LOG_LOG_TYPE.Name, nIndex].Value = "System";
                        dataGridViewX_AccessLog.Rows[nIndex].DefaultCellStyle.BackColor = Color.FromArgb(128, 128, 255);
                        dataGridViewX_AccessLog.Rows[nIndex].DefaultCellStyle.SelectionForeColor = Color.FromArgb(0, 0, 128);
                        break;
                }
            }

            // Filters run again on the new rows, so filters picked before a refresh stay in
            // effect.
            ApplyFilter();

            // Rows.Clear and Rows.Add do not re-sort, so the column and direction sorted before
            // are applied again to the new rows.
            if (dataGridViewX_AccessLog.SortedColumn != null)
            {
                switch (dataGridViewX_AccessLog.SortOrder)
                {
                    case SortOrder.Ascending:
                        dataGridViewX_AccessLog.Sort(dataGridViewX_AccessLog.SortedColumn, ListSortDirection.Ascending);
                        break;
                    case SortOrder.Descending:
                        dataGridViewX_AccessLog.Sort(dataGridViewX_AccessLog.SortedColumn, ListSortDirection.Descending);
                        break;
                }
            }

            // Selects the first visible row, which can be a different row after the filter or the
            // sort.
            for (int i = 0; i < dataGridViewX_AccessLog.Rows.Count; i++)
            {
                if (dataGridViewX_AccessLog.Rows[i].Visible)
                {
                    dataGridViewX_AccessLog.Rows[i].Selected = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Rebuilds the summary label as "column: value;  " for each filter and shows the reset
        /// button only when that text is not empty, then sets each row's visibility again and
        /// writes the visible count to label_Count.
        /// </summary>
        private void ApplyFilter()
        {
            labelFilter.Text = "";
            int nCount = 0;

            foreach (DataGridViewFilter vGrid in listFilter)
            {
                labelFilter.Text += vGrid.sColumnName + ": " + (vGrid.oValue == null ? "" : vGrid.oValue.ToString()) + ";  ";
            }

            buttonResetFilter.Visible = (labelFilter.Text.Length > 0);
            if (buttonResetFilter.Visible)
                buttonResetFilter.BringToFront();

            // Every row is made visible first and hidden on its first mismatching filter; nCount
            // is incremented for each row and decremented for each hidden one, so it ends as the
            // number of visible rows.
            for (int i = dataGridViewX_AccessLog.Rows.Count - 1; i >= 0; i--)
            {
                nCount++;
                dataGridViewX_AccessLog.Rows[i].Visible = true;
                foreach (DataGridViewFilter vGrid in listFilter)
                {
                    // A filter naming a column the grid lacks is ignored rather than hiding rows.
                    if (dataGridViewX_AccessLog.Columns.Contains(vGrid.sColumnName))
                    {
                        // If exactly one of the two values is null the row fails (the != here
                        // compares references, and one side is null). If both are non-null they
                        // are compared through ToString, for example "Error" against "Warning"
                        // fails. Two nulls pass.
                        if ((vGrid.oValue == null || dataGridViewX_AccessLog[vGrid.sColumnName, i].Value == null) && vGrid.oValue != dataGridViewX_AccessLog[vGrid.sColumnName, i].Value ||
                            (vGrid.oValue != null && dataGridViewX_AccessLog[vGrid.sColumnName, i].Value != null && vGrid.oValue.ToString() != dataGridViewX_AccessLog[vGrid.sColumnName, i].Value.ToString()))
                        {
                            dataGridViewX_AccessLog.Rows[i].Visible = false;
                            nCount--;
                            break;
                        }
                    }
                }
            }
            label_Count.Text = nCount.ToString();
        }

        private void dataGridViewX_AccessLog_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DataGridView dataGridView = (DataGridView)sender;
            DataGridView.HitTestInfo ht = dataGridView.HitTest(e.X, e.Y);

            // Only a hit on a real data cell counts; header hits have index -1 and fail these
            // checks.
            if (ht.Type == DataGridViewHitTestType.Cell && ht.ColumnIndex >= 0 && ht.RowIndex >= 0)
            {
                bool found = false;

                // An existing filter for the clicked column gets the new value, so each column has
                // at most one filter added from here. ApplyFilter is called only in the branch
                // below that adds a new filter.
                foreach (var filter in listFilter)
                {
                    if (filter.sColumnName == dataGridView.Columns[ht.ColumnIndex].Name)
                    {
                        filter.oValue = dataGridView[ht.ColumnIndex, ht.RowIndex].Value;
                        found = true;
                    }
                }

                if (!found)
                {
                    DataGridViewFilter filter = new DataGridViewFilter();
                    filter.sColumnName = dataGridView.Columns[ht.ColumnIndex].Name;
                    filter.oValue = dataGridView[ht.ColumnIndex, ht.RowIndex].Value;
                    listFilter.Add(filter);
                    ApplyFilter();
                }
            }
        }

        /// <summary>
        /// Changes only the displayed text, not the stored value, so sorting and filtering still
        /// work on the raw objects.
        /// </summary>
        private void dataGridViewX_AccessLog_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            DataGridView dataGridView = (DataGridView)sender;
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && e.Value != null)
            {
                if (dataGridView[e.ColumnIndex, e.RowIndex].Value == null)
                {
                    e.Value = "";
                    return;
                }

                if (e.Value.GetType() == typeof(DateTime))
                {
                    var dt = (DateTime) dataGridView[e.ColumnIndex, e.RowIndex].Value;

                    // A value at exactly midnight shows the date only; any other time shows the
                    // date followed by the long time string.
                    if (dt.Hour != 0 || dt.Minute != 0 || dt.Second != 0)
                        e.Value = dt.ToShortDateString() + " " + dt.ToLongTimeString();
                    else
                        e.Value = dt.ToShortDateString();

                    e.FormattingApplied = true;
                }
                else if (e.Value.GetType() == typeof(double))
                {
                    // Doubles are shown in the current culture's "N" number format, with group
                    // separators.
                    e.Value = string.Format("{0:N}", (double)dataGridView[e.ColumnIndex, e.RowIndex].Value);
                    e.FormattingApplied = true;
                }
            }
        }

        private void FormAccessLog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saves the grid layout the user arranged, which Init loads again next time through
            // LoadDataGridViewSettings.
            Settings.SaveDataGridViewSettings(dataGridViewX_AccessLog);
        }

        private void buttonResetFilter_Click(object sender, EventArgs e)
        {
            // Clearing the list and running ApplyFilter makes every row visible again and hides
            // the reset button.
            listFilter.Clear();
            ApplyFilter();
        }

        private void button_Close_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The selected DBAction, including the "All" placeholder at index 0, or null when nothing
        /// is selected.
        /// </summary>
        private DBAction Acronym
        {
            get
            {
                if (comboBoxEx_Acronym.SelectedIndex != -1)
                    return (DBAction)comboBoxEx_Acronym.Items[comboBoxEx_Acronym.SelectedIndex];

                return null;
            }
        }

        /// <summary>
        /// Turns the combo index into the code sent to the server; index 0 ("All") and any other
        /// index give an empty string, meaning no type condition.
        /// </summary>
        private string LogType
        {
            get
            {
                switch (comboBoxEx_LogType.SelectedIndex)
                {
                    case 1:
                        return "MSG";
                    case 2:
                        return "ERR";
                    case 3:
                        return "WRN";
                    case 4:
                        return "SYS";
                    default:
                        return "";
                }
            }
        }


        /// <summary>
        /// The selected combo entry cast to Staff, so it is the "All" placeholder when index 0 is
        /// selected.
        /// </summary>
        private Staff Staff
        {
            get
            {
                if (comboBoxEx_User.SelectedItem != null)
                    return (Staff)comboBoxEx_User.SelectedItem;

                return null;
            }
        }

        
        /// <summary>
        /// Besides the designer components, closes the wait handle and sets the field to null, so a
        /// repeated Dispose does not close it twice.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();

            if (disposing && this.jsonAutoResetEvent != null)
            {
                this.jsonAutoResetEvent.Close();
                this.jsonAutoResetEvent = null;
            }

            base.Dispose(disposing);
        }
    }
}
