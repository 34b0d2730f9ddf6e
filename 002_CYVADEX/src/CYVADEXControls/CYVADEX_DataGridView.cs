using System.Drawing;
using System.Windows.Forms;
using CYVADEX.Core;
using cyvadex.core.Data;

namespace CYVADEX.CYVADEXControls
{
    /// <summary>
    /// Grid of objects (the order lists, drop-down lists): each row's Tag is an EST_ObjectTag
    /// whose Tag1 is the row's object. CurrentRowId follows the selected row's object; the row of
    /// ModifiedRowId (the object just changed) is framed.
    /// </summary>
    public class CYVADEX_DataGridView : DataGridView
    {
        public string CurrentRowId = "";
        public string ModifiedRowId = "";

        public CYVADEX_DataGridView()
        {
            DoubleBuffered = true;
        }

        /// <summary>
        /// The grid or one of its editing controls is the active control of the control that holds
        /// it (the active order list), also while a dialog or the splash has the focus.
        /// </summary>
        public bool IsActive
        {
            get
            {
                Control active = (Parent?.GetContainerControl() as ContainerControl)?.ActiveControl;
                return active != null && (active == this || Contains(active));
            }
        }

        private bool bEditFromCode;

        public new bool BeginEdit(bool _bSelectAll)
        {
            bEditFromCode = true;
            try { return base.BeginEdit(_bSelectAll); }
            finally { bEditFromCode = false; }
        }

        /// <summary>
        /// With EditProgrammatically only an edit begun from code runs (mono begins one on a click
        /// of the current cell whatever the EditMode, and its end writes the cell's text over the value).
        /// </summary>
        protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            if (EditMode == DataGridViewEditMode.EditProgrammatically && !bEditFromCode)
                e.Cancel = true;
            else
                base.OnCellBeginEdit(e);
        }

        public int ColumnsAdd(string _sName, string _sToolTipText)
        {
            // EST cells: the order list's idle-time edit gives its cell the patterns and reads how the edit ended
            int iColumn = Columns.Add(new ESTControls.EST_DataGridViewColumn { Name = _sName, HeaderText = _sName });
            Columns[iColumn].ToolTipText = _sToolTipText;
            return iColumn;
        }

        public void ColumnsClear()
        {
            Rows.Clear();
            Columns.Clear();
        }

        public void set_ModifiedRowId(string _sId)
        {
            int iOld = RowIndexById(ModifiedRowId);
            ModifiedRowId = _sId ?? "";
            if (iOld >= 0)
                InvalidateRow(iOld);
            int iNew = RowIndexById(ModifiedRowId);
            if (iNew >= 0)
                InvalidateRow(iNew);
        }

        public static string RowId(DataGridViewRow _row)
        {
            var tag = _row.Tag as EST_ObjectTag;
            var obj = tag == null ? null : tag.Tag1 as BaseObject;
            return obj == null ? "" : obj.Id;
        }

        private int RowIndexById(string _sId)
        {
            if (string.IsNullOrEmpty(_sId))
                return -1;
            foreach (DataGridViewRow row in Rows)
                if (RowId(row) == _sId)
                    return row.Index;
            return -1;
        }

        protected override void OnSelectionChanged(System.EventArgs e)
        {
            CurrentRowId = SelectedRows.Count > 0 ? RowId(SelectedRows[0])
                : CurrentCell != null ? RowId(Rows[CurrentCell.RowIndex]) : "";
            base.OnSelectionChanged(e);
        }

        protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
            base.OnRowPostPaint(e);
            if (ModifiedRowId.Length > 0 && RowId(Rows[e.RowIndex]) == ModifiedRowId)
            {
                var rect = e.RowBounds;
                rect.Width = System.Math.Min(rect.Width, Columns.GetColumnsWidth(DataGridViewElementStates.Visible) + RowHeadersWidth) - 1;
                rect.Height -= 1;
                e.Graphics.DrawRectangle(Pens.OrangeRed, rect);
            }
        }
    }
}
