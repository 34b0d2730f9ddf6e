using System.Collections.Generic;
using System.Windows.Forms;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace CYVADEX.UserControls
{
    /// <summary>
    /// The list's kind, its current object and selection, and the grid's events handed on to the
    /// list's subscribers. Each row's Tag is its object.
    /// </summary>
    public partial class UC_ObjectList
    {
        public EnumDBObjectType _Type;

        public EST_BASE _prpCurrentObject
        {
            get { return stCurObject; }
        }

        public bool _Focused
        {
            get { return my_dGV_ObjectList.Focused; }
        }

        public void _SetFocus()
        {
            my_dGV_ObjectList.Focus();
        }

        public int _getRowCount()
        {
            return my_dGV_ObjectList.RowCount;
        }

        public DataGridViewCell _getCurrentCell()
        {
            return my_dGV_ObjectList.CurrentCell;
        }

        /// <summary>
        /// The ids of the objects of the selected rows.
        /// </summary>
        public List<string> _getSelectedObjects()
        {
            var ids = new List<string>();
            foreach (DataGridViewRow row in my_dGV_ObjectList.SelectedRows)
                if (row.Tag is EST_BASE) ids.Add(((EST_BASE)row.Tag).Id);
            return ids;
        }

        /// <summary>
        /// The ids of the objects of every row shown.
        /// </summary>
        public List<string> _getAllObjects()
        {
            var ids = new List<string>();
            foreach (DataGridViewRow row in my_dGV_ObjectList.Rows)
                if (row.Visible && row.Tag is EST_BASE) ids.Add(((EST_BASE)row.Tag).Id);
            return ids;
        }

        /// <summary>
        /// A new, not yet saved object gets a row of its own, drawn like the others, and becomes
        /// the current object (_Rollback drops the row again). A list of the phones' kind (not one
        /// the server fills, ListBaseSuperb) keeps it under its empty id as the stored copy the
        /// edited one is compared with, until saving replaces it (ListOfficePhone.Create) or gives
        /// it the new ids (ListContractorPhone.Update), so the row keeps that entry, not the copy
        /// drawing puts in, and an update of the saved object finds its row.
        /// </summary>
        public void _NewObject(EST_BASE _stBase)
        {
            if (lBase != null && !(lBase is cyvadex.core.Storages.ListBaseSuperb)) lBase._Add(_stBase);
            int row = my_dGV_ObjectList.Rows.Add();
            my_dGV_ObjectList.Rows[row].Tag = _stBase;
            my_dGV_ObjectList.ClearSelection();
            my_dGV_ObjectList.Rows[row].Selected = true;
            _Refresh(ET_ActionType.Update, _stBase);
            my_dGV_ObjectList.Rows[row].Tag = _stBase;
            stCurObject = _stBase;
            _SelectionChanged?.Invoke(stCurObject);
        }

        /// <summary>
        /// Another row becomes current only when the subscriber of _Validating (unsaved changes of
        /// the current object) does not cancel; then the grid goes back to the current row.
        /// </summary>
        private void dGV_ObjectList_SelectionChanged(object sender, System.EventArgs e)
        {
            if (bRefresh || my_dGV_ObjectList.SelectedRows.Count == 0) return;
            var stSelected = my_dGV_ObjectList.SelectedRows[0].Tag as EST_BASE;
            if (stSelected == null || stSelected == stCurObject) return;
            if (stCurObject != null && _Validating != null && _Validating() == DialogResult.Cancel)
            {
                foreach (DataGridViewRow row in my_dGV_ObjectList.Rows)
                    row.Selected = row.Tag == stCurObject;
                return;
            }
            stCurObject = stSelected;
            Init_CMenu();
            _SelectionChanged?.Invoke(stCurObject);
        }

        private void dGV_ObjectList_MouseClick(object sender, MouseEventArgs e)
        {
            var hit = my_dGV_ObjectList.HitTest(e.X, e.Y);
            if (hit.RowIndex < 0) return;
            if (e.Button == MouseButtons.Right && cmenu != null)
                cmenu.Show(e.Location, my_dGV_ObjectList);
            _MouseClick?.Invoke(my_dGV_ObjectList.Rows[hit.RowIndex].Tag as EST_BASE, e.Button, e.Location);
        }

        private void dGV_ObjectList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (my_dGV_ObjectList.HitTest(e.X, e.Y).RowIndex >= 0)
                _MouseDoubleClick?.Invoke(sender, e);
        }

        private void dGV_ObjectList_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            _SetFocus();
        }

        private void dGV_ObjectList_KeyDown(object sender, KeyEventArgs e)
        {
            _KeyDown?.Invoke(sender, e);
        }

        private void dGV_ObjectList_KeyUp(object sender, KeyEventArgs e)
        {
            _KeyUp?.Invoke(sender, e);
        }

        private void dGV_ObjectList_KeyPress(object sender, KeyPressEventArgs e)
        {
            _KeyPress?.Invoke(sender, e);
        }
    }
}
