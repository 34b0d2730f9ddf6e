using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SysaZa;

namespace SysaZa.Controls
{
    /// <summary>
    /// A round shape that has a 3D effect
    /// </summary>
    public class ucRound3D : ucPanelRound
    {
        /// <summary>the border width</summary>
        private int iBorderWidth;
        /// <summary>in what case draw when the mouse is pressed</summary>
        private bool bIsDrawPushButtonMouse;
        /// <summary>is the mouse pressed</summary>
        private bool bIsPushButtonMouse;
        /// <summary>in what case draw when the mouse is over</summary>
        private bool bIsDrawEnterMouse;
        /// <summary>is the mouse over</summary>
        private bool bIsEnterMouse;
        /// <summary>does a click toggle the checked status</summary>
        private bool bCheckOnClick;
        /// <summary>is in pressed status</summary>
        private bool bChecked;

        /// <summary>Gets or sets the border width.</summary>
        /// <value>The width of the border.</value>
        public int BorderWidth
        {
            get { return iBorderWidth; }
            // Negative widths are clamped to 0 so the inset math in RefreshAllPaths never grows
            // the inner figure past the control.
            set { iBorderWidth = value; if (iBorderWidth < 0) { iBorderWidth = 0; } }
        }

        /// <summary>Gets or sets a value indicating whether [is draw push button mouse].</summary>
        /// <value><c>true</c> if [is draw push button mouse]; otherwise, <c>false</c>.</value>
        public bool IsDrawPushButtonMouse { get { return bIsDrawPushButtonMouse; } set { bIsDrawPushButtonMouse = value; } }

        /// <summary>Gets or sets a value indicating whether [is draw enter mouse].</summary>
        /// <value><c>true</c> if [is draw enter mouse]; otherwise, <c>false</c>.</value>
        public bool IsDrawEnterMouse { get { return bIsDrawEnterMouse; } set { bIsDrawEnterMouse = value; } }

        /// <summary>Gets or sets a value indicating whether [check on click].</summary>
        /// <value><c>true</c> if [check on click]; otherwise, <c>false</c>.</value>
        public bool CheckOnClick { get { return bCheckOnClick; } set { bCheckOnClick = value; if (!bCheckOnClick) { bChecked = false; } } }

        /// <summary>Gets or sets a value indicating whether this <see cref="ucRound3D"/> is checked.</summary>
        /// <value><c>true</c> if checked; otherwise, <c>false</c>.</value>
        public bool Checked { get { return bChecked; } set { bChecked = value; } }

        /// <summary>Gets or sets the text tool tip.</summary>
        /// <value>The text tool tip.</value>
        public string TextToolTip { get { return pCurToolTip == null ? "" : pCurToolTip.ToolTipTitle; } set { if (!string.IsNullOrEmpty(value)) { if (pCurToolTip == null) { pCurToolTip = new ToolTip(); } pCurToolTip.ToolTipTitle = value; } } }

        /// <summary>The internal border for 3D effect</summary>
        private GraphicsPath pPathInternalBorder = new GraphicsPath();
        /// <summary>the pushed color</summary>
        private Color clPushed = Color.Empty;
        /// <summary>the entered color</summary>
        private Color clEntered = Color.Empty;

        /// <summary>Initializes a new instance of the <see cref="ucRound3D"/> class.</summary>
        public ucRound3D()
        {
            InitializeComponent();
            // Until the fill color changes once, clEntered and clPushed stay Color.Empty, and the
            // hover and press looks are skipped in Paint.
            this.OnFillColorChanged += new OnFillColorChangedHandle(ucRound3D_OnFillColorChanged);
        }

        /// <summary>Handles the OnFillColorChanged event of the ucRound3D control.</summary>
        /// <param name="_clFillColor">Color of the _cl fill.</param>
        private void ucRound3D_OnFillColorChanged(Color _clFillColor)
        {
            // Precompute the hover and press shades once per fill-color change so painting does no
            // color math. Each channel is darkened by 30 for hover and 60 for press, clamped at 0
            // so the value stays a valid byte; e.g. fill (200, 40, 10) gives hover (170, 10, 0)
            // and press (140, 0, 0). Alpha is not carried over, so the derived colors are always
            // opaque.
            int iR = _clFillColor.R - 30;
            if (iR < 0) { iR = 0; }
            int iG = _clFillColor.G - 30;
            if (iG < 0) { iG = 0; }
            int iB = _clFillColor.B - 30;
            if (iB < 0) { iB = 0; }
            clEntered = Color.FromArgb(iR, iG, iB);

            iR = _clFillColor.R - 60;
            if (iR < 0) { iR = 0; }
            iG = _clFillColor.G - 60;
            if (iG < 0) { iG = 0; }
            iB = _clFillColor.B - 60;
            if (iB < 0) { iB = 0; }
            clPushed = Color.FromArgb(iR, iG, iB);
        }

        /// <summary>Paints the specified object.</summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">The <see cref="PaintEventArgs"/> instance containing the event data.</param>
        private void ucRound3D_Paint(object sender, PaintEventArgs e)
        {
            RefreshAllPaths();
            Pen penBorder = new Pen(clBorderColor);
            Rectangle curRect;
            if (pPathDraw != null && !(curRect = this.ClientRectangle).IsEmpty)
            {
                Brush fillFill = null, concaveFill = null;
                // Checked wins over hover and draws the pressed look even when clPushed is still
                // Color.Empty, since the Empty test only guards the mouse-press case.
                if ((bIsPushButtonMouse && clPushed != Color.Empty) || bChecked)//in mouse press down status
                {
                    // The outer fill and the inner figure use opposite gradient directions so the
                    // inner area looks sunken against the rim.
                    fillFill = new LinearGradientBrush(this.ClientRectangle, clPushed, Color.White, LinearGradientMode.Vertical);
                    concaveFill = new LinearGradientBrush(this.ClientRectangle, Color.White, clPushed, LinearGradientMode.Vertical);
                    // A thicker outline marks the pressed or checked state; the other states keep
                    // the default pen width.
                    penBorder.Width = 2f;
                }
                else if (bIsEnterMouse && clEntered != Color.Empty)//in mouse over status
                {
                    fillFill = new LinearGradientBrush(this.ClientRectangle, clEntered, Color.White, LinearGradientMode.Vertical);
                    concaveFill = new LinearGradientBrush(this.ClientRectangle, Color.White, clEntered, LinearGradientMode.Vertical);
                }
                else//normal status
                {
                    fillFill = new LinearGradientBrush(this.ClientRectangle, clFillColor, Color.White, LinearGradientMode.Vertical);
                    concaveFill = new LinearGradientBrush(this.ClientRectangle, Color.White, clFillColor, LinearGradientMode.Vertical);
                }

                // Order matters: outer fill first, then the inner figure over it, then the outline
                // last so it is not covered.
                e.Graphics.FillPath(fillFill, pPathDraw);
                e.Graphics.FillPath(concaveFill, pPathInternalBorder);
                e.Graphics.DrawPath(penBorder, pPathDraw);
                fillFill.Dispose();
                concaveFill.Dispose();
            }
            else
            {
                // Without a drawable path or with a zero-size client area, a plain system-colored
                // rectangle is drawn instead.
                Brush pEmptyBrush = new SolidBrush(SystemColors.Control);
                e.Graphics.FillRectangle(pEmptyBrush, this.ClientRectangle);
                e.Graphics.DrawRectangle(penBorder, this.ClientRectangle);
                pEmptyBrush.Dispose();
            }
            // The background image is stretched over the whole client area and drawn after the
            // shape, so it covers the fill.
            if (this.BackgroundImage != null)
            {
                e.Graphics.DrawImage(this.BackgroundImage, this.ClientRectangle, 0, 0, this.BackgroundImage.Width, this.BackgroundImage.Height, GraphicsUnit.Pixel);
            }
            penBorder.Dispose();
        }

        /// <summary>Refreshes all paths.</summary>
        void RefreshAllPaths()
        {
            // The base path is rebuilt first because both paths depend on the current size, and
            // they are rebuilt on every paint.
            base.RefreshPath();
            pPathInternalBorder.Reset();
            // The inner figure is inset by the border width on every side; e.g. a 100x40 control
            // with BorderWidth 3 gives a 94x34 rectangle at (3, 3).
            Rectangle curRect = new Rectangle(iBorderWidth, iBorderWidth, this.Width - 2 * iBorderWidth, this.Height - 2 * iBorderWidth);
            // Corner arc size shrinks by twice the border width so the inner corners follow the
            // outer ones. If the border width reaches half the round size, this goes to zero or
            // below.
            Size currSize = new Size(iRoundWidth - 2 * iBorderWidth, iRoundHeight - 2 * iBorderWidth);
            if (currSize.Width <= 0 || currSize.Height <= 0)
            {
                pPathInternalBorder.AddRectangle(curRect);
                return;
            }
            pPathInternalBorder.AddArc(curRect.X, curRect.Y, currSize.Width, currSize.Height, 180, 90);
            // The right and bottom arcs subtract an extra 1 so the figure stays inside the last
            // pixel row and column.
            pPathInternalBorder.AddArc(this.Width - currSize.Width - 1 - iBorderWidth, iBorderWidth, currSize.Width, currSize.Height, 270, 90);
            pPathInternalBorder.AddArc(this.Width - currSize.Width - 1 - iBorderWidth, this.Height - currSize.Height - 1 - iBorderWidth, currSize.Width, currSize.Height, 0, 90);
            pPathInternalBorder.AddArc(0 + iBorderWidth, this.Height - currSize.Height - 1 - iBorderWidth, currSize.Width, currSize.Height, 90, 90);
            pPathInternalBorder.CloseFigure();
        }

        /// <summary>Handles the Validated event of the ucRound3D control.</summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void ucRound3D_Validated(object sender, EventArgs e)
        {
            this.Invalidate();
        }

        /// <summary>Handles the MouseEnter event of the ucRound3D control.</summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void ucRound3D_MouseEnter(object sender, EventArgs e)
        {
            // Hover state is tracked only when hover drawing is on; otherwise it is forced off so
            // Paint never shows it.
            if (bIsDrawEnterMouse)
            {
                bIsEnterMouse = true;
                this.Invalidate();
            }
            else
            {
                bIsEnterMouse = false;
            }
        }
        /// <summary>Handles the MouseLeave event of the ucRound3D control.</summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void ucRound3D_MouseLeave(object sender, EventArgs e)
        {
            bool bChange = false;
            if (bIsDrawEnterMouse)
            {
                // Clearing both flags on leave stops a press that is dragged out of the control
                // from staying drawn as pressed.
                bIsEnterMouse = false;
                bChange = true;
            }
            if (bIsDrawPushButtonMouse)
            {
                if (bIsPushButtonMouse)
                {
                    bIsPushButtonMouse = false;
                    bChange = true;
                }
            }
            if (bChange)
            {
                this.Invalidate();
            }
        }
        /// <summary>Handles the MouseDown event of the ucRound3D control.</summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
        private void ucRound3D_MouseDown(object sender, MouseEventArgs e)
        {
            // The press state is tracked only when press drawing is on.
            if (bIsDrawPushButtonMouse)
            {
                bIsPushButtonMouse = true;
                this.Invalidate();
            }
            else
            {
                bIsPushButtonMouse = false;
            }
        }

        void ucRound3D_MouseUp(object sender, MouseEventArgs e)
        {
            if (bIsDrawPushButtonMouse)
            {
                if (bIsPushButtonMouse)
                {
                    bIsPushButtonMouse = false;
                    this.Invalidate();
                }
            }
            // The checked state toggles on every mouse-up, any button, whether or not the press
            // started here or the cursor is still over the control. A repaint is requested so the
            // new look appears at once.
            if (bCheckOnClick)
            {
                bChecked = !bChecked;
                this.Invalidate();
            }
        }

        /// <summary>Disposes the specified disposing.</summary>
        /// <param name="disposing">if set to <c>true</c> [disposing].</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }

        /// <summary>The components</summary>
        private IContainer components;

        /// <summary>Initializes the component.</summary>
        private void InitializeComponent()
        {
            #region Component Designer generated code
            this.SuspendLayout();
            // 
            // ucRound3D
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "ucRound3D";
            this.MouseLeave += new System.EventHandler(this.ucRound3D_MouseLeave);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ucRound3D_Paint);
            this.Validated += new System.EventHandler(this.ucRound3D_Validated);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ucRound3D_MouseDown);
            this.MouseUp += new MouseEventHandler(ucRound3D_MouseUp);
            this.MouseEnter += new System.EventHandler(this.ucRound3D_MouseEnter);
            this.ResumeLayout(false);
            #endregion
        }
    }
}
