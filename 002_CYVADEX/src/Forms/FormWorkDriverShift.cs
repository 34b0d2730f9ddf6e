/*
 * Shows work-shift records for a date range as a sortable grid, filtered to one driver when one is
 * passed in, and exports the grid to Excel. The constructor builds the columns, restores the saved
 * grid layout and runs the first load. Loading (_Refresh) clears listWDS, sends a request through
 * Global.Commander with the callback that appends records to listWDS, and then rebuilds the rows
 * from listWDS once the call returns. Each row's Tag holds its record. Closing the form saves the
 * grid layout, so the next opening restores it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

using cyvadex.core.Data;
using cyvadex.core.Enums;
using CYVADEX.App;
using cyvadex.core.Interfaces;
using cyvadex.core.Utils;
using cyvadex.core.Commands;

namespace CYVADEX.Forms
{
    ///<summary>
    /// Отчеты/Рабочие смены
    ///</summary>
    public partial class FormWorkDriverShift : Office2007Form
    {
        /// <summary>
        /// Records from the latest request, shared by _Refresh and the callback: _Refresh clears
        /// the list, the callback appends to it, and _Refresh then reads it to build the rows.
        /// </summary>
        List<_ST_WorkDriverShift> listWDS = new List<_ST_WorkDriverShift>();

        /// <summary>
        /// May be null; then no DriverId is set on the request and the window title keeps its base
        /// text.
        /// </summary>
        Staff stDriver;


        /// <summary>
        /// The order matters: controls must exist before Init touches them, and stDriver must be
        /// set before Init, because Init ends with a refresh that reads stDriver.
        /// </summary>
        public FormWorkDriverShift(Staff _stDriver)
        {
			InitializeComponent();
			this.Icon = CYVADEX.Properties.Resources.cyvadex_taxi;

            stDriver = _stDriver;
            if (stDriver != null)
                this.Text = this.Text + " - " + stDriver.prpCallsignNameFull + " " + stDriver.prpFullName;
			Init();
		}

		void Init()
		{
			// With server date D, the range runs from midnight of D-1 to midnight of D+1, so it
			// covers the previous day and the current day in full.
			dTP_Begin.Value = Clock.DBDateTimeLast.Date.AddDays(-1);
			dTP_End.Value = Clock.DBDateTimeLast.Date.AddDays(+1);

			int index;

			// Each column's name and header both come from the option's Name, and _Refresh and the
			// sort below address cells by those same names, so the names must stay in step.
			// Tooltips repeat the column name, except for the driver-shift column, which has its
			// own tooltip text.
			index = this.dataGridViewX_WorkDriverShift.Columns.Add(_T_Options.CN_REPORT_WORK_DRIVER_SHIFT_BEGIN_DT.Name, _T_Options.CN_REPORT_WORK_DRIVER_SHIFT_BEGIN_DT.Name);
			this.dataGridViewX_WorkDriverShift.Columns[index].Width = _T_Options.CN_REPORT_WORK_DRIVER_SHIFT_BEGIN_DT.Width;
			this.dataGridViewX_WorkDriverShift.Columns[index].SortMode = DataGridViewColumnSortMode.Automatic;
			this.dataGridViewX_WorkDriverShift.Columns[index].ToolTipText = this.dataGridViewX_WorkDriverShift.Columns[index].Name;

            index = this.dataGridViewX_WorkDriverShift.Columns.Add(_T_Options.CN_REPORT_WORK_DRIVER_SHIFT_ID_USER.Name, _T_Options.CN_REPORT_WORK_DRIVER_SHIFT_ID_USER.Name);
			this.dataGridViewX_WorkDriverShift.Columns[index].Width = _T_Options.CN_REPORT_WORK_DRIVER_SHIFT_ID_USER.Width;
			this.dataGridViewX_WorkDriverShift.Columns[index].SortMode = DataGridViewColumnSortMode.Automatic;
			this.dataGridViewX_WorkDriverShift.Columns[index].ToolTipText = this.dataGridViewX_WorkDriverShift.Columns[index].Name;

			index = this.dataGridViewX_WorkDriverShift.Columns.Add(_T_Options.CN_REPORT_WORK_DRIVER_SHIFT_END_DT.Name, _T_Options.CN_REPORT_WORK_DRIVER_SHIFT_END_DT.Name);
			this.dataGridViewX_WorkDriverShift.Columns[index].Width = _T_Options.CN_REPORT_WORK_DRIVER_SHIFT_END_DT.Width;
			this.dataGridViewX_WorkDriverShift.Columns[index].SortMode = DataGridViewColumnSortMode.Automatic;
			this.dataGridViewX_WorkDriverShift.Columns[index].ToolTipText = this.dataGridViewX_WorkDriverShift.Columns[index].Name;

			index = this.dataGridViewX_WorkDriverShift.Columns.Add(_T_Options.CN_REPORT_WORK_DRIVER_SHIFT_ID_USER_END.Name, _T_Options.CN_REPORT_WORK_DRIVER_SHIFT_ID_USER_END.Name);
			this.dataGridViewX_WorkDriverShift.Columns[index].Width = _T_Options.CN_REPORT_WORK_DRIVER_SHIFT_ID_USER_END.Width;
			this.dataGridViewX_WorkDriverShift.Columns[index].SortMode = DataGridViewColumnSortMode.Automatic;
			this.dataGridViewX_WorkDriverShift.Columns[index].ToolTipText = this.dataGridViewX_WorkDriverShift.Columns[index].Name;

			index = this.dataGridViewX_WorkDriverShift.Columns.Add(_T_Options.CN_REPORT_WORK_DRIVER_SHIFT_IS_CLOSED.Name, _T_Options.CN_REPORT_WORK_DRIVER_SHIFT_IS_CLOSED.Name);
			this.dataGridViewX_WorkDriverShift.Columns[index].Width = _T_Options.CN_REPORT_WORK_DRIVER_SHIFT_IS_CLOSED.Width;
			this.dataGridViewX_WorkDriverShift.Columns[index].SortMode = DataGridViewColumnSortMode.Automatic;
			this.dataGridViewX_WorkDriverShift.Columns[index].ToolTipText = this.dataGridViewX_WorkDriverShift.Columns[index].Name;

            index = this.dataGridViewX_WorkDriverShift.Columns.Add(_T_Options.CN_REPORT_WORK_DRIVER_SHIFT_ID_DRIVER_SHIFT.Name, _T_Options.CN_REPORT_WORK_DRIVER_SHIFT_ID_DRIVER_SHIFT.Name);
            this.dataGridViewX_WorkDriverShift.Columns[index].Width = _T_Options.CN_REPORT_WORK_DRIVER_SHIFT_ID_DRIVER_SHIFT.Width;
            this.dataGridViewX_WorkDriverShift.Columns[index].SortMode = DataGridViewColumnSortMode.Automatic;
            this.dataGridViewX_WorkDriverShift.Columns[index].ToolTipText = _T_Options.CN_REPORT_WORK_DRIVER_SHIFT_ID_DRIVER_SHIFT.ToolTipText;

            index = this.dataGridViewX_WorkDriverShift.Columns.Add(_T_Options.CN_REPORT_WORK_DRIVER_SHIFT_CAR_REGNUM.Name, _T_Options.CN_REPORT_WORK_DRIVER_SHIFT_CAR_REGNUM.Name);
            this.dataGridViewX_WorkDriverShift.Columns[index].Width = _T_Options.CN_REPORT_WORK_DRIVER_SHIFT_CAR_REGNUM.Width;
            this.dataGridViewX_WorkDriverShift.Columns[index].SortMode = DataGridViewColumnSortMode.Automatic;
            this.dataGridViewX_WorkDriverShift.Columns[index].ToolTipText = this.dataGridViewX_WorkDriverShift.Columns[index].Name;

            index = this.dataGridViewX_WorkDriverShift.Columns.Add(_T_Options.CN_REPORT_WORK_DRIVER_SHIFT_CAR_MODEL_NAME.Name, _T_Options.CN_REPORT_WORK_DRIVER_SHIFT_CAR_MODEL_NAME.Name);
            this.dataGridViewX_WorkDriverShift.Columns[index].Width = _T_Options.CN_REPORT_WORK_DRIVER_SHIFT_CAR_MODEL_NAME.Width;
            this.dataGridViewX_WorkDriverShift.Columns[index].SortMode = DataGridViewColumnSortMode.Automatic;
            this.dataGridViewX_WorkDriverShift.Columns[index].ToolTipText = this.dataGridViewX_WorkDriverShift.Columns[index].Name;

            index = this.dataGridViewX_WorkDriverShift.Columns.Add(_T_Options.CN_REPORT_WORK_DRIVER_SHIFT_CAR_COLOR_NAME.Name, _T_Options.CN_REPORT_WORK_DRIVER_SHIFT_CAR_COLOR_NAME.Name);
            this.dataGridViewX_WorkDriverShift.Columns[index].Width = _T_Options.CN_REPORT_WORK_DRIVER_SHIFT_CAR_COLOR_NAME.Width;
            this.dataGridViewX_WorkDriverShift.Columns[index].SortMode = DataGridViewColumnSortMode.Automatic;
            this.dataGridViewX_WorkDriverShift.Columns[index].ToolTipText = this.dataGridViewX_WorkDriverShift.Columns[index].Name;

			// Sorting the still-empty grid sets SortedColumn and SortOrder, which _Refresh reads
			// to re-sort after each fill.
			this.dataGridViewX_WorkDriverShift.Sort(this.dataGridViewX_WorkDriverShift.Columns[_T_Options.CN_REPORT_WORK_DRIVER_SHIFT_BEGIN_DT.Name], ListSortDirection.Ascending);

			// Runs after the columns and default sort exist, so saved settings can override them.
			CYVADEX.App.Settings.LoadDataGridViewSettings(dataGridViewX_WorkDriverShift);

			// The first load happens here with a null sender; the handler ignores its arguments.
			btn_Refresh_Click(null, EventArgs.Empty);
		}

        private void btn_Refresh_Click(object sender, EventArgs e)
        {
            _Refresh();
        }

        /// <summary>
        /// Anything other than exactly a List&lt;object&gt; is ignored. Items are kept only if
        /// their runtime type is exactly _ST_WorkDriverShift, so nulls and any other types are
        /// dropped. The callback only appends; clearing the list is left to _Refresh.
        /// </summary>
        private void _json_PCGetWorkDriverShift_CallBack(object _obj)
        {
            if (_obj == null || _obj.GetType() != typeof(List<object>))
                return;

            foreach (var obj in (List<object>)_obj)
            {
                if (obj != null && obj.GetType() == typeof(_ST_WorkDriverShift))
                    listWDS.Add((_ST_WorkDriverShift)obj);
            }
        }

        void _Refresh()
        {
            try
            {
                // The rows are cleared before the request, so if the request fails the grid stays
                // empty rather than showing stale rows.
                this.dataGridViewX_WorkDriverShift.Rows.Clear();
                int i = 0;
                try
                {
                    // Clearing the list before the call stops the callback from appending to the
                    // previous results.
                    listWDS.Clear();
                    _JSON_PCGetWorkDriverShift json_PCGetWorkDriverShift = new _JSON_PCGetWorkDriverShift();
                    if (stDriver != null)
                    {
                        json_PCGetWorkDriverShift.DriverId = stDriver.Id;
                    }
                    json_PCGetWorkDriverShift.BeginDate = dTP_Begin.Value;
                    json_PCGetWorkDriverShift.EndDate = dTP_End.Value;

                    //Отправка запроса на сервер
                    JsonCommandResult result;
                    // A nonzero return code becomes an InternalException carrying the negated
                    // code. The inner catch logs it, and the grid is left empty.
                    int returncode = Global.Commander.action(json_PCGetWorkDriverShift, true, _json_PCGetWorkDriverShift_CallBack, out result);
                    if (returncode != 0)
                        throw new InternalException(-returncode, result);
                    foreach (var item in listWDS)
                    {
                        // Rows.Add returns the new row's index, which is then used to fill the
                        // cells by column name.
                        i = this.dataGridViewX_WorkDriverShift.Rows.Add();
                        this.dataGridViewX_WorkDriverShift[_T_Options.CN_REPORT_WORK_DRIVER_SHIFT_BEGIN_DT.Name, i].Value = item.Begin;
                        this.dataGridViewX_WorkDriverShift[_T_Options.CN_REPORT_WORK_DRIVER_SHIFT_ID_USER.Name, i].Value = item.User;
                        this.dataGridViewX_WorkDriverShift[_T_Options.CN_REPORT_WORK_DRIVER_SHIFT_END_DT.Name, i].Value = item.End;
                        this.dataGridViewX_WorkDriverShift[_T_Options.CN_REPORT_WORK_DRIVER_SHIFT_ID_USER_END.Name, i].Value = item.UserEnd;
                        this.dataGridViewX_WorkDriverShift[_T_Options.CN_REPORT_WORK_DRIVER_SHIFT_IS_CLOSED.Name, i].Value = item.ClosedStatus;
                        this.dataGridViewX_WorkDriverShift[_T_Options.CN_REPORT_WORK_DRIVER_SHIFT_CAR_REGNUM.Name, i].Value = item.CarRegnum;
                        this.dataGridViewX_WorkDriverShift[_T_Options.CN_REPORT_WORK_DRIVER_SHIFT_CAR_MODEL_NAME.Name, i].Value = item.CarModelName;
                        this.dataGridViewX_WorkDriverShift[_T_Options.CN_REPORT_WORK_DRIVER_SHIFT_CAR_COLOR_NAME.Name, i].Value = item.CarColorName;
                        this.dataGridViewX_WorkDriverShift[_T_Options.CN_REPORT_WORK_DRIVER_SHIFT_ID_DRIVER_SHIFT.Name, i].Value = item.ParentDriverShiftId;
                        // Storing the record in the Tag lets handlers get the data behind a row,
                        // as the double-click handler does.
                        this.dataGridViewX_WorkDriverShift.Rows[i].Tag = item;
                    }
                    // Rows added one by one are not placed by the current sort, so the active
                    // column and direction, whether the default or the user's choice, are applied
                    // again. When the sort order is None, nothing is re-sorted.
                    if (this.dataGridViewX_WorkDriverShift.SortedColumn != null)
                        switch (this.dataGridViewX_WorkDriverShift.SortOrder)
                        {
                            case SortOrder.Ascending:
                                this.dataGridViewX_WorkDriverShift.Sort(this.dataGridViewX_WorkDriverShift.SortedColumn, ListSortDirection.Ascending);
                                break;
                            case SortOrder.Descending:
                                this.dataGridViewX_WorkDriverShift.Sort(this.dataGridViewX_WorkDriverShift.SortedColumn, ListSortDirection.Descending);
                                break;
                        }
                    // Selects only the first visible row in display order; with MultiSelect off
                    // this replaces any earlier selection. An empty grid ends with nothing
                    // selected.
                    for (i = 0; i < this.dataGridViewX_WorkDriverShift.Rows.Count; i++)
                    {
                        if (this.dataGridViewX_WorkDriverShift.Rows[i].Visible)
                        {
                            this.dataGridViewX_WorkDriverShift.Rows[i].Selected = true;
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The inner catch covers the request and the row filling; the outer catch
                    // handles errors from clearing the rows. Both log the same text.
                    _T_Log._SetLastAction(EnumLogType.Error, "FormWorkDriverShift::RefreshList::<" + ex.Message + ">");
                }
            }
            catch (Exception e)
            {
                _T_Log._SetLastAction(EnumLogType.Error, "FormWorkDriverShift::RefreshList::<" + e.Message + ">");
            }
            finally
            {
                // Runs after every refresh, including failed ones, so selection-dependent handling
                // always sees the final grid state.
                dataGridViewX_WorkDriverShift_SelectionChanged(dataGridViewX_WorkDriverShift, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Hit-tests the click point and accepts only data cells; header hits have index -1 and are
        /// excluded by the bounds check.
        /// </summary>
        private void dataGridViewX_WorkDriverShift_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DataGridView dataGridView = (DataGridView)sender;
            DataGridView.HitTestInfo hi = dataGridView.HitTest(e.X, e.Y);
            if (hi.Type == DataGridViewHitTestType.Cell && hi.ColumnIndex >= 0 && hi.RowIndex >= 0)
            {
                object obj = dataGridView.Rows[hi.RowIndex].Tag;
            }
        }

        /// <summary>
        /// Header cells are skipped, and a null cell value shows as an empty string. For dates,
        /// nonzero seconds give the short date plus long time; otherwise a nonzero hour or minute
        /// gives the short date plus short time; otherwise only the date is shown. For example,
        /// 08:15:00 shows the date with 08:15, 00:00:30 shows the date with seconds, and 00:00:00
        /// shows the date alone.
        /// </summary>
        private void dataGridViewX_WorkDriverShift_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            DataGridView dataGridView = (DataGridView)sender;
            if (e.ColumnIndex < 0 || e.RowIndex < 0) return;
            if (e.Value == null) return;
            if (dataGridView[e.ColumnIndex, e.RowIndex].Value == null)
            { e.Value = ""; return; }
            if (e.Value.GetType() == typeof(DateTime))
            {
                DateTime time = (DateTime)dataGridView[e.ColumnIndex, e.RowIndex].Value;
                //Дата и время
                if (time.Second != 0)
                    e.Value = time.ToShortDateString() + " " + time.ToLongTimeString();
                //Дата и время без секунд
                else
                    if (time.Hour != 0 || time.Minute != 0)
                        e.Value = time.ToShortDateString() + " " + time.ToShortTimeString();
                    //Только дата
                    else
                        e.Value = time.ToShortDateString();

                e.FormattingApplied = true;
            }
            // The N format adds group separators with the culture's default decimals, so 1234.5
            // becomes "1,234.50" under an en-US culture.
            if (e.Value.GetType() == typeof(Double))
            {
                e.Value = string.Format("{0:N}", (double)dataGridView[e.ColumnIndex, e.RowIndex].Value);
                e.FormattingApplied = true;
            }
        }

        /// <summary>
        /// Saves the grid layout here so that Init restores it when the form next opens.
        /// </summary>
        private void WorkDriverShift_FormClosing(Object sender, FormClosingEventArgs e)
        {
            CYVADEX.App.Settings.SaveDataGridViewSettings(dataGridViewX_WorkDriverShift);
        }

	    private void dataGridViewX_WorkDriverShift_SelectionChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The title is the window text followed by the from/to labels and both range bounds, each
        /// shown as a short date and short time. The trailing space added after the end bound is
        /// removed by Trim. Any export failure is reported in a message box instead of being
        /// thrown.
        /// </summary>
        private void buttonExcel_Click(object sender, EventArgs e)
        {
            string title;
            title = this.Text;
            DateTime dtBegin = dTP_Begin.Value;
            DateTime dtEnd = dTP_End.Value;
            title += " " + LocalizationStrings.CommonStrings.DATE_FROM
                        + " " + dtBegin.ToShortDateString() + " " + dtBegin.ToShortTimeString()
                        + " " + LocalizationStrings.CommonStrings.DATE_TO
                        + " " + dtEnd.ToShortDateString() + " " + dtEnd.ToShortTimeString()
                        + " ";
            title = title.Trim();
            try
            {
                Export ex = new Export(dataGridViewX_WorkDriverShift, "General export", title);
                ex.Create();
            }
            catch(Exception ex)
            {
                MessageBox.Show("Exception caught: " + ex.Message);
            }
        }
    }
}
