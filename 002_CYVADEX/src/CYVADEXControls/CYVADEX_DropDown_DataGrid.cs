/*
 * A topmost tool window that shows a grid of icon and text rows as a drop-down list under a given
 * control. It is shown and hidden through App.api.ShowWindow and never takes activation. The
 * constructor runs InitializeComponent to create the grid, then Init to style the form and add the
 * two columns. Show sizes the window to at most iDropDownMaxCount rows and places it below the
 * control in screen coordinates. The owner forwards wheel and click events. A click on a row sets
 * SelectedIndex, which raises evSelectedIndexChanged on a change, and then raises
 * SelectionChangeCommitted.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;



namespace CYVADEX.CYVADEXControls
{
    public class CYVADEX_DropDown_DataGrid : Form
    {
        private IContainer components = null;
        /// <summary>
        /// The control the list opens under. Show reads its Location, Parent and Height, and
        /// OnActivated reads its form.
        /// </summary>
        private Control cParent = null;

        private CYVADEX_CB_DataGridView dgvLines;
        private static readonly Point pLocationBase = new Point(-10000, -10000);
        /// <summary>
        /// Position kept by the Location property. It starts at the same value as pLocationBase and
        /// is applied by Init before the window is first hidden.
        /// </summary>
        Point pLocation = new Point(-10000, -10000);

        /// <summary>
        /// Cap on the number of rows the window shows at once. Further rows are reached with the
        /// vertical scroll bar.
        /// </summary>
        int iDropDownMaxCount = 8;


        public CYVADEX_DropDown_DataGrid(Control _cParent)
            : base()
        {
            // Must run before Init, because it creates dgvLines, which Init configures.
            InitializeComponent();

            cParent = _cParent;
            Init();
        }

        private CYVADEX_DropDown_DataGrid()
            : base()
        {
        }


        void Init()
        {
            this.SetStyle(ControlStyles.Selectable, false);
            this.UpdateStyles();

            Top = pLocation.Y;
            Left = pLocation.X;
            // base.Visible skips the Visible property declared below, which would call Show and
            // position the window from cParent. The native hide follows at once.
            base.Visible = true;
            App.api.ShowWindow(this.Handle, App.WindowShowStyle.Hide);

            Padding = new Padding(0);

            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowIcon = false;
            ShowInTaskbar = false;
            ControlBox = false;
            MaximizeBox = false;
            MinimizeBox = false;
            TopMost = true;

        
            dgvLines.Dock = DockStyle.Fill;
            dgvLines.CellBorderStyle = DataGridViewCellBorderStyle.None;

            dgvLines.RowHeadersVisible = false;
            dgvLines.ColumnHeadersVisible = false;
        
            dgvLines.ScrollBars = ScrollBars.Vertical;

            dgvLines.AllowUserToAddRows = false;
            dgvLines.AllowUserToDeleteRows = false;
            dgvLines.AllowUserToResizeColumns = false;
            dgvLines.AllowUserToResizeRows = false;

            dgvLines.MultiSelect = false;
            dgvLines.ReadOnly = true;

            dgvLines.BorderStyle = BorderStyle.None;
            dgvLines.Margin = new Padding(0);
        
            // Column 0 holds the icon and column 1 the text. Column 1 is the one the grid
            // highlights on selection or hover.
            int iCol = dgvLines.Columns.Add("Icon", "Icon");
            dgvLines.Columns[iCol].Width = 30;
        
            dgvLines.Columns.Add("Text", "Text");
            dgvLines.Columns[dgvLines.ColumnCount - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CYVADEX_DropDown_DataGrid));
            this.dgvLines = new CYVADEX.CYVADEXControls.CYVADEX_CB_DataGridView();
            this.dgvLines.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvLines
            // 
            this.dgvLines.RowHeadersVisible = false;
            this.dgvLines.ColumnHeadersVisible = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Controls.Add(this.dgvLines);
            this.dgvLines.ResumeLayout(false);
            this.dgvLines.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                if (dgvLines != null)
                {
                    dgvLines.Dispose();
                    dgvLines = null;
                }
                // The control it was opened under belongs to its own form: the drop-down only lets it go.
                if (cParent != null)
                {
                    cParent = null;
                }
            }
            
            base.Dispose(disposing);
        }

        [DefaultValue(false)]
        public bool Selectable
        {
            get { return GetStyle(ControlStyles.Selectable); }
            set { SetStyle(ControlStyles.Selectable, value); }
        }

        public int SelectedIndexByMouse
        {
            get { return dgvLines.SelectedRowIndexByMouse; }
        }
        public int SelectedIndex
        {
            get
            {
                return dgvLines.SelectedRowIndex;
            }
            set
            {
                // Only -1 (no row) or an existing row index is accepted. Anything else throws.
                if (value < -1 || value > dgvLines.Rows.Count - 1)
                    throw new Exception("CYVADEX_DropDown_DataGrid::SelectedIndex::set");

                // The event fires only on a real change. Setting -1 again just clears any
                // highlight the mouse left.
                if (dgvLines.SelectedRowIndex != value)
                {
                    dgvLines.SelectedRowIndex = value;
                    OnEvSelectedIndexChanged(EventArgs.Empty);
                }
                else if (dgvLines.SelectedRowIndex == -1)
                    dgvLines.ClearSelection();
            }
        }

        public CYVADEX_CB_DataGridView DataGrid
        {
            get { return dgvLines; }
        }

        /// <summary>
        /// Hides Form.Location so the position is also stored in pLocation.
        /// </summary>
        public new Point Location
        {
            get { return pLocation; }
            set
            {
                base.Location = value;
                pLocation = value;
            }
        }

        [DefaultValue(false)]
        protected override bool ShowFocusCues
        {
            get { return false; }
        }

        public new void Show()
        {
            UpdateSize();

            // cParent.Location is relative to its parent, so that parent converts it to screen
            // coordinates. Example: a 20-pixel-high control at screen (100,200) puts the list at
            // (100,220).
            Point p = cParent.Parent.PointToScreen(cParent.Location);
            p.Y += cParent.Height;
            Location = p;


            // Shown without activation, so the form holding cParent keeps focus and typing.
            App.api.ShowWindow(this.Handle, App.WindowShowStyle.ShowNoActivate);
            dgvLines.Invalidate(true);                
        }
        public new void Hide()
        {
            // The window is only hidden if it is currently visible.
            if (Visible)
                App.api.ShowWindow(this.Handle, App.WindowShowStyle.Hide);
        }

        new public bool Visible
        {
            get { return base.Visible; }
            set
            {
                if (value)
                    Show();
                else
                    Hide();
            }
        }

        public void UpdateSize()
        {
            // Example: 3 rows of height 17 give a client height of 52. With 20 rows the count is
            // capped at 8, giving 137, and the rest scroll.
            int iCount = iDropDownMaxCount < dgvLines.RowCount ? iDropDownMaxCount : dgvLines.RowCount;
            Size size = ClientSize;
            size.Height = iCount * dgvLines.RowTemplate.Height + 1;
            ClientSize = size;

            App._T_Log._MessageDebug(6,
                "DropDown_DataGrid UpdateSize iCount=" + iCount +
                " iDropDownMaxCount=" + iDropDownMaxCount +
                " dgvLines.RowCount=" + dgvLines.RowCount +
                " dgvLines.RowTemplate.Height=" + dgvLines.RowTemplate.Height +
                " s.Height=" + size.Height +
                " ClientSize.Height=" + ClientSize.Height +
                " this.Height=" + Height +
                " dgvLines.Height=" + dgvLines.Height);
        }

        public new void _OnMouseWheel(MouseEventArgs e)
        {
            dgvLines._OnMouseWheel(e);
        }

        /// <summary>
        /// e.Location is treated as screen coordinates, since dgvLines.PointToClient converts it.
        /// Returns true only when a left click hit a row.
        /// </summary>
        public new bool _OnMouseClick(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Point dgvLines_mouse_pos = dgvLines.PointToClient(e.Location);
                DataGridView.HitTestInfo hittest = dgvLines.HitTest(dgvLines_mouse_pos.X, dgvLines_mouse_pos.Y);
                if (hittest.RowIndex != -1)
                {
                    // The selection is set, raising evSelectedIndexChanged if it changed, before
                    // SelectionChangeCommitted, so handlers see the new index.
                    SelectedIndex = hittest.RowIndex;
                    if (SelectionChangeCommitted != null)
                        SelectionChangeCommitted(this, EventArgs.Empty);

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Empty versions keep callers from activating or focusing the list through these members.
        /// </summary>
        public new void Activate()
        {
        }
        public new void Focus()
        {
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x08000000;   //WS_EX_NOACTIVATE
                return cp;
            }
        }
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }
       
        /// <summary>
        /// If the window is still activated, activation is handed back to the form that holds
        /// cParent. Errors are only written to the console.
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            try
            {
                Form f = cParent.FindForm();

                if (f != null)
                    f.Activate();
            }
            catch (Exception ex)
            {
                Console.WriteLine(
                    "CYVADEX.Controls.CYVADEX_DropDown_DataGrid::OnActivated[" + ex.Message + "]");
            }
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            // Passing the font on makes the grid recompute RowTemplate.Height, which UpdateSize
            // multiplies by the row count.
            dgvLines.Font = this.Font;
        }

        /// <summary>
        /// Raised only when a mouse click picks a row. evSelectedIndexChanged is raised for each
        /// change made through SelectedIndex.
        /// </summary>
        public event EventHandler SelectionChangeCommitted;
        public event EventHandler evSelectedIndexChanged;
        public void OnEvSelectedIndexChanged(EventArgs _args)
        {
            if (evSelectedIndexChanged != null)
                evSelectedIndexChanged(this, _args);
        }
    }
}
