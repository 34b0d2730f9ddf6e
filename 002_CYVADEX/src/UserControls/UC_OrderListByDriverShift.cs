/*
 * Hosts one replaceable UC_OrdersList, docked to fill panelMain, and routes its keyboard exits
 * back to the main form. Setting _OrderList disposes any earlier list, docks the new one and
 * listens for its row removals. Escape, pressed or simulated once the list is empty, hands
 * ucLastActiveOrderList to the main form and moves focus there.
 */
using System.Drawing;
using System.Windows.Forms;
using cyvadex.core.Enums;

namespace CYVADEX.UserControls
{
    public partial class UC_OrderListByDriverShift : UserControl, Core.Interfaces.IUserControl
    {
        public UC_OrdersList ucLastActiveOrderList;             // UC_OrdersList, ktery byl naposled aktivni

        private UC_OrdersList ucOrderList;                                 // aktualni UC_OrdersList

        private ToolStripLabel tSL_Caption = new ToolStripLabel();

        private EnumDBObjectType _dbObjectType = EnumDBObjectType.OrderListByDriverShift;

        public UC_OrderListByDriverShift()
        {
            InitializeComponent();
            Init();
        }

        
        private void Init()
        {
            tSL_Caption.Text = CYVADEX.App._T_Options.PW_ORDER_LIST_BY_DRIVER_SHIFT_CAPTION_STRING;            // Seznam objednávek pro směnu řidiče
            tSL_Caption.BackColor = Color.Red;
        }


        public void _Refresh()
        {
        }
        public void SetFocus()
        { 
            // Does nothing until a list has been assigned through _OrderList.
            if (ucOrderList != null)
            {
                ucOrderList.Focus();
                ucOrderList.selectFirstOrder();
            }
        }

        public string Caption
        {
            get { return CYVADEX.App._T_Options.PW_ORDER_LIST_BY_DRIVER_SHIFT_CAPTION_STRING; }     // Seznam objednávek pro směnu řidiče
        }
        public EnumDBObjectType DbObjectType
        {
            get
            { return _dbObjectType; }
            set
            { _dbObjectType = value; }
        }
        public UC_OrdersList _OrderList
        {
            get
            { return ucOrderList; }
            set
            {
                // The old list is disposed so that only one list stays in panelMain.
                if (ucOrderList != null)
                {
                    ucOrderList.Dispose();
                }
                // The value must not be null, because its Parent is set right after.
                ucOrderList = value;
                ucOrderList.Parent = panelMain;
                ucOrderList.Dock = DockStyle.Fill;

                ucOrderList._RowsRemoved += new DataGridViewRowsRemovedEventHandler(event_RowsRemoved); 
            }
        }


        public event KeyEventHandler KeyDownEventHandler;
        private void event_KeyDown(object sender, KeyEventArgs e)
        {
            // Outside subscribers run first, before the Escape handling below.
            if (KeyDownEventHandler != null)
            {
                KeyDownEventHandler(sender, e);
            }

            if (e.KeyCode == Keys.Escape)
            {
                // Matches only a top-level control whose type is exactly FMain, not a subclass, so
                // in any other host Escape only reaches the subscribers.
                CYVADEX.Forms.FMain f = (this.TopLevelControl != null && this.TopLevelControl.GetType() == typeof(CYVADEX.Forms.FMain) ? (CYVADEX.Forms.FMain)this.TopLevelControl : null);
                if (f != null && f.Visible == true)
                {
                    f.ucLastActiveOrderList = this.ucLastActiveOrderList;
                    f._SetFocus();
                }
            }
        }

        private void event_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // Removing the last remaining row, e.g. going from 1 to 0 rows, acts like Escape and
            // leaves the empty list.
            if (ucOrderList.RowCount == 0)
            {
                event_KeyDown(sender, new KeyEventArgs(Keys.Escape));
            }
        }

    }
}
