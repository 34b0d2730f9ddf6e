/*
 * Supplies the sort rules for the contractor order count grid. One comparer orders date-headed
 * columns, the other orders rows by numeric key columns, and SortColumns reorders the displayed
 * date columns. Leading columns hold row data, while later columns carry dates in their header
 * text, parsed with DateTime.Parse or TryParse under the current culture.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace CYVADEX.Reports
{
    /// <summary>
    /// Compares two columns by the dates in their headers. The columns count as equal when the
    /// first column's Index is below 8 or either header fails to parse as a date.
    /// </summary>
    public class ContractorOrderCountGridColumnComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            DataGridViewColumn dataGridViewColumnX = x as DataGridViewColumn;
            DataGridViewColumn dataGridViewColumnY = y as DataGridViewColumn;

            if (dataGridViewColumnX.Index < 8)
                return 0;

            DateTime dtFirst;
            DateTime dtSecond;

            if (DateTime.TryParse(dataGridViewColumnX.HeaderText, out dtFirst) && DateTime.TryParse(dataGridViewColumnY.HeaderText, out dtSecond))
                return dtFirst.CompareTo(dtSecond);

            return 0;
        }
    }

    public class ContractorOrderCountGridRowComparer : IComparer
    {
        /// <summary>
        /// One sort key, made of the cell index and its direction. Any order other than Descending,
        /// including None, counts as ascending.
        /// </summary>
        private struct SortColDefn
        {
            internal short colNum;
            internal bool ascending;

            internal SortColDefn(int columnNum, SortOrder sortOrder)
            {
                this.colNum = Convert.ToInt16(columnNum);

                ascending = (sortOrder != SortOrder.Descending);
            }
        }

        private List<SortColDefn> _sortedColumns;

        /// <summary>
        /// Rows are keyed by column 0 and then column 1, both ascending. Keys added later only
        /// break ties these two leave.
        /// </summary>
        public ContractorOrderCountGridRowComparer()
        {
            this._sortedColumns = new List<SortColDefn>();
            this.AddSortColumn(0, SortOrder.Ascending);
            this.AddSortColumn(1, SortOrder.Ascending);
        }

        public void AddSortColumn(int columnNum, SortOrder sortOrder = SortOrder.Ascending)
        {
            SortColDefn newDefn = new SortColDefn(columnNum, sortOrder);
            _sortedColumns.Add(newDefn);
        }

        /// <summary>
        /// Each key cell's text is parsed as a long, and text that fails to parse counts as 0. The
        /// first key whose values differ decides, negated for descending: 5 against 3 gives 1
        /// ascending and -1 descending.
        /// </summary>
        public int Compare(DataGridViewCellCollection lhs, DataGridViewCellCollection rhs)
        {
            foreach (var sortedCol in _sortedColumns)
            {
                long leftVal;
                long.TryParse(lhs[sortedCol.colNum].Value.ToString(), out leftVal);

                long rightVal; 
                long.TryParse(rhs[sortedCol.colNum].Value.ToString(), out rightVal);

                int result = leftVal.CompareTo(rightVal);

                if (result != 0)
                    return sortedCol.ascending ? result : -result;
            }
            return 0;
        }

        #region IComparer Members
        public int Compare(object x, object y)
        {
            DataGridViewRow rowX = x as DataGridViewRow;
            DataGridViewRow rowY = y as DataGridViewRow;

            if (rowX.Cells[0].Value == null || rowY.Cells[0].Value == null)
                return 0;

            return Compare(rowX.Cells, rowY.Cells);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Reorders the columns from index 11 on by their header dates, assigning DisplayIndex 11,
        /// 12 and so on in ascending date order; Index itself is unchanged. If any such header
        /// fails to parse, the exception is caught before any column moves.
        /// </summary>
        public void SortColumns(ref DataGridView grid)
        {
            try
            {
                Dictionary<int, DateTime> dict_names = new Dictionary<int, DateTime>();
                for (int i = 11; i < grid.Columns.Count; i++)
                {
                    DataGridViewColumn cell = grid.Columns[i];
                    dict_names.Add(cell.Index, DateTime.Parse(cell.HeaderText));
                }
                dict_names = dict_names.OrderBy(pair => pair.Value).ToDictionary(pair => pair.Key, pair => pair.Value);

                int displayIndex = 0;
                foreach (KeyValuePair<int, DateTime> pair in dict_names)
                {
                    grid.Columns[pair.Key].DisplayIndex = displayIndex + 11;
                    displayIndex++;
                }

            }
            catch (Exception ex)
            {
                var error = ex.Message;
            }
        }

        bool IsNeedSwap(DateTime left, DateTime right)
        {
            if (left.Year > right.Year) return true;
            if (left.Month > right.Month) return true;
            if (left.Day > right.Day) return true;
            return false;
        }
        #endregion Methods

    }//eoc
}
