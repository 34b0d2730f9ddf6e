/*
 * A grid that keeps two row indexes: one set in code and one that follows the mouse. Both
 * highlight the cell in column 1 of their row. WndProc answers WM_MOUSEACTIVATE with
 * MA_NOACTIVATE, so a click does not activate the grid's window. A font change resets the row
 * template height to the measured text height plus two pixels. The public underscore wrappers let
 * an owner that receives mouse events elsewhere pass them to the protected handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;



namespace CYVADEX.CYVADEXControls
{
    public class CYVADEX_CB_DataGridView : CYVADEX_DataGridView
    {
        /// <summary>
        /// -1 means no row. It changes only through the SelectedRowIndex setter.
        /// </summary>
        int iSelectedRowIndex = -1;
        /// <summary>
        /// Follows SelectedRowIndex when that is set, then moves on its own as OnMouseMove reports
        /// rows under the pointer.
        /// </summary>
        int iSelectedRowIndexByMouse = -1;

        public CYVADEX_CB_DataGridView()
            : base()
        {
            Init();
        }

        void Init()
        {
     
        }

        [DefaultValue(false)]
        public bool Selectable
        {
            get { return GetStyle(ControlStyles.Selectable); }
            set { SetStyle(ControlStyles.Selectable, value); }
        }

        public int SelectedRowIndexByMouse
        {
            get { return iSelectedRowIndexByMouse; }
        }

        public int SelectedRowIndex
        {
            get { return iSelectedRowIndex; }
            set
            {
                iSelectedRowIndex = value;
                // Both indexes agree until the mouse next moves. A value other than -1 must be an
                // existing row, or the Rows indexer throws.
                iSelectedRowIndexByMouse = value;
                if (iSelectedRowIndex != -1)
                    Rows[iSelectedRowIndex].Cells[1].Selected = true;
                else
                    ClearSelection();
            }
        }

        public new void _OnMouseWheel(MouseEventArgs e)
        {
            OnMouseWheel(e);
        }
        public new void _OnMouseClick(MouseEventArgs e)
        {
            OnMouseClick(e);
        }

       	protected override void WndProc(ref Message m) 
		{
			const int WM_MOUSEACTIVATE = 0x0021;
            const int WM_NCHITTEST = 0x0084;
            
			const int MA_NOACTIVATE = 3;
			int x, y;

			switch(m.Msg) 
			{
				// Refusing activation lets the list be clicked while the window that has the
				// keyboard keeps it.
				case WM_MOUSEACTIVATE:
					m.Result = (IntPtr) MA_NOACTIVATE;
					return;
                case WM_NCHITTEST:
					m.Result = (IntPtr) 0;
					int lParam = m.LParam.ToInt32();
					x = lParam & 0xFFFF;
					y = lParam >> 16;
					Point coords = new Point(x,y);
					coords = PointToClient(coords);
					break;

			}

			base.WndProc(ref m);
		}

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            
            // Example: if "TEST" measures 15 pixels high, new rows get 17 pixels. The drop-down
            // uses this height to size itself.
            Size size = TextRenderer.MeasureText("TEST", Font);
            RowTemplate.Height = size.Height + 1 + 1;            
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // Hovering moves the highlight but not SelectedRowIndex. Points outside any row (-1)
            // leave both unchanged.
            DataGridView.HitTestInfo hittest = HitTest(e.X, e.Y);
            int iRow = hittest.RowIndex;
            if (iRow == -1)
                return;

            iSelectedRowIndexByMouse = iRow;

            Rows[iRow].Cells[1].Selected = true;
        }
    }
}
