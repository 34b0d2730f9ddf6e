/*
 * Context menu for a user shift, with one item that opens the message list for the staff member of
 * that shift. Init looks the shift up again in _List_UserShift by Id and hides the item when none
 * is found. A click re-resolves the shift and its staff record before opening a modal
 * FormMessageList. The click override does not call the base handler, so this menu never raises
 * MenuItemSelected.
 */
using System;
using System.Windows.Forms;

using CYVADEX.Forms;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace CYVADEX.UserControls.ContextMenu
{
    internal class ContextMenuUserShift : CYVADEX_ContextMenu
    {
        public _ST_UserShift UserShift
        {
            get
            {
                return CurrentItem as _ST_UserShift;
            }
        }

        public ContextMenuUserShift()
        {
            CreateItems();
        }

        private void CreateItems()
        {
            var mi1 = new ToolStripMenuItem(App._T_Options.DB_ACTION_SET_MESSAGE.sCaption);
            mi1.Click += cMenuItem_Click;
            Cmenu.Items.Add(mi1);
        }

        public override void Init(EST_BASE cyvadexItem)
        {
            if (cyvadexItem == null)
            {
                base.Init(null);
                return;
            }
            var obj = _List_UserShift.Find(cyvadexItem.Id);
            base.Init(obj);

            foreach (var item in Cmenu.Items)
            {
                ((ToolStripMenuItem)item).Visible = (EST_BASE)UserShift != null;
            }
        }


        protected override void cMenuItem_Click(object sender, EventArgs e)
        {
            if (!(sender is ToolStripMenuItem) || (EST_BASE)UserShift == null)
                return;

            var user_shift = _List_UserShift.Find(UserShift.Id);
            if ((EST_BASE)user_shift == null)
            {
                return;
            }

            // Nothing opens unless a staff record exists and its Id equals the shift's UserId.
            var staff = ListStaff.Get().Find(user_shift.UserId);
            if ((EST_BASE)staff == null || staff.Id != user_shift.UserId)
            {
                return;
            }

            var form = new FormMessageList(staff.prpFullName, "-1", "", staff.Id);
            form.ShowDialog();
        }
    }
}
