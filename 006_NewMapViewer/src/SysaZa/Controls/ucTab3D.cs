/*
 * A clickable rounded tab button, built on ucPanelRound, that paints a vertical gradient fill with
 * an inset gradient border, an optional stretched background image and optional text rotated to
 * run downward. Whenever the fill color changes, two darker shades are derived for the hover and
 * pressed states. The mouse enter, leave, down and up handlers switch those states only when
 * IsDrawEnterMouse or IsDrawPushButtonMouse allow it, then invalidate so Paint picks the right
 * shade. Each Paint rebuilds the outer path through the base RefreshPath and the inner border path
 * from BorderWidth, so size or alignment changes show on the next repaint.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SysaZa.Controls
{
    public partial class ucTab3D : ucPanelRound
    {
        /// <summary>
        /// Inset in pixels between the outer outline and the inner border path; the setter clamps
        /// negatives to 0.
        /// </summary>
        private int iBorderWidth = 0;
        public int BorderWidth
        {
            get { return iBorderWidth; }
            set
            {
                iBorderWidth = value;
                if (iBorderWidth < 0) iBorderWidth = 0;
            }
        }

        /// <summary>
        /// Inner outline, rebuilt on each paint. It gets corner arcs only when Align is None;
        /// otherwise it stays empty and nothing is filled there.
        /// </summary>
        private GraphicsPath pPathInternalBorder = new GraphicsPath();

        private bool bIsDrawPushButtonMouse = false;
        public bool IsDrawPushButtonMouse
        {
            get { return bIsDrawPushButtonMouse; }
            set { bIsDrawPushButtonMouse = value; }
        }

        private bool bIsPushButtonMouse = false;

        /// <summary>
        /// The pressed and hover shades stay Color.Empty until the fill color changes. While they
        /// are empty, Paint uses the normal fill even in those states.
        /// </summary>
        private Color clPushed = Color.Empty;

        private bool bIsDrawEnterMouse = false;
        public bool IsDrawEnterMouse
        {
            get { return bIsDrawEnterMouse; }
            set { bIsDrawEnterMouse = value; }
        }

        private bool bIsEnterMouse = false;
        private Color clEntered = Color.Empty;

        /// <summary>
        /// Passed to the base RefreshPath to shape the outer outline.
        /// </summary>
        private AnchorStyles pAlign = AnchorStyles.None;
        public AnchorStyles Align
        {
            get { return pAlign; }
            set { pAlign = value; }
        }

        /// <summary>
        /// Kept null when empty so Paint needs to test only for null.
        /// </summary>
        private string sText = null;
        public string TextTab
        {
            get { return sText; }
            set
            {
                sText = value;
                if (String.IsNullOrEmpty(sText)) sText = null;
            }
        }

        public ucTab3D()
        {
            InitializeComponent();
            this.OnFillColorChanged += new OnFillColorChangedHandle(ucTab3D_OnFillColorChanged);
        }

        /// <summary>
        /// Darkens each channel by 30 for hover and by 60 for pressed, clamping at 0; a fill of
        /// (200, 100, 40) gives hover (170, 70, 10) and pressed (140, 40, 0). Both come out opaque
        /// because FromArgb with three components sets alpha to 255.
        /// </summary>
        void ucTab3D_OnFillColorChanged(Color _clFillColor)
        {
            int iRed = _clFillColor.R - 30;
            if (iRed < 0) iRed = 0;
            int iGreen = _clFillColor.G - 30;
            if (iGreen < 0) iGreen = 0;
            int iBlue = _clFillColor.B - 30;
            if (iBlue < 0) iBlue = 0;
            clEntered = Color.FromArgb(iRed, iGreen, iBlue);

            iRed = _clFillColor.R - 60;
            if (iRed < 0) iRed = 0;
            iGreen = _clFillColor.G - 60;
            if (iGreen < 0) iGreen = 0;
            iBlue = _clFillColor.B - 60;
            if (iBlue < 0) iBlue = 0;
            clPushed = Color.FromArgb(iRed, iGreen, iBlue);
            this.Invalidate();
        }

        private void ucTab3D_Paint(object sender, PaintEventArgs e)
        {
            RefreshAllPaths();

            Pen pLine = new Pen(clBorderColor);
            if (pPathDraw != null)
            {
                Rectangle rcClientRect = this.ClientRectangle;
                if (!rcClientRect.IsEmpty)
                {
                    Brush pFill = null;
                    Brush pFillInternal = null;
                    // Pressed takes priority over hover. In each state the outer path runs from
                    // the shade at the top to white at the bottom and the inner path runs the
                    // reverse way, which gives the raised look.
                    if (bIsPushButtonMouse && clPushed != Color.Empty)
                    {
                        pFill = new LinearGradientBrush(this.ClientRectangle, clPushed, Color.White, LinearGradientMode.Vertical);
                        pFillInternal = new LinearGradientBrush(this.ClientRectangle, Color.White, clPushed, LinearGradientMode.Vertical);
                    }
                    else if (bIsEnterMouse && clEntered != Color.Empty)
                    {
                        pFill = new LinearGradientBrush(this.ClientRectangle, clEntered, Color.White, LinearGradientMode.Vertical);
                        pFillInternal = new LinearGradientBrush(this.ClientRectangle, Color.White, clEntered, LinearGradientMode.Vertical);
                    }
                    else
                    {
                        pFill = new LinearGradientBrush(this.ClientRectangle, clFillColor, Color.White, LinearGradientMode.Vertical);
                        pFillInternal = new LinearGradientBrush(this.ClientRectangle, Color.White, clFillColor, LinearGradientMode.Vertical);
                    }
                    
                    e.Graphics.FillPath(pFill, pPathDraw);
                    e.Graphics.FillPath(pFillInternal, pPathInternalBorder);
                    e.Graphics.DrawPath(pLine, pPathDraw);

                    pFill.Dispose();
                    pFillInternal.Dispose();
                }
            }
            else
            {
                // Without an outer path the control is drawn as a plain rectangle in the system
                // control color.
                Brush pFill = new SolidBrush(SystemColors.Control);
                e.Graphics.FillRectangle(pFill, this.ClientRectangle);
                e.Graphics.DrawRectangle(pLine, this.ClientRectangle);
                pFill.Dispose();
            }

            // Stretches the whole background image over the client rectangle, on top of the fill
            // and border.
            if (this.BackgroundImage != null) e.Graphics.DrawImage(this.BackgroundImage, this.ClientRectangle, 0, 0, this.BackgroundImage.Width, this.BackgroundImage.Height, GraphicsUnit.Pixel);

            if (sText != null)
            {
                // After a 90-degree rotation a point (x, y) lands on screen at (-y, x), so drawing
                // at (20, -20) puts the start of the text at (20, 20), with the text running
                // downward.
                e.Graphics.RotateTransform(90);

                using (Brush brText = new SolidBrush(this.ForeColor))
                {
                    e.Graphics.DrawString(sText, this.Font, brText, 20, -20);
                }

                // Undoes the rotation so the Graphics is left unrotated.
                e.Graphics.RotateTransform(-90);
            }
            pLine.Dispose();
        }

        private void RefreshAllPaths()
        {
            RefreshPath(pAlign);

            pPathInternalBorder.Reset();
            // The inner rectangle is inset by BorderWidth on each side, and its corner arcs are
            // shrunk by twice that width. With the default 82 by 134 size, BorderWidth 3 and
            // iRoundWidth 20, the arcs are 14 wide and the right-hand ones start at x = 82 - 14 -
            // 3 - 1 = 64.
            Rectangle rcClientRect = new Rectangle(iBorderWidth, iBorderWidth, this.Width - 2 * iBorderWidth, this.Height - 2 * iBorderWidth);
            Size szRound = new Size(iRoundWidth - 2 * iBorderWidth, iRoundHeight - 2 * iBorderWidth);

            if (pAlign == AnchorStyles.None)
            {
                // Arcs run clockwise from the top-left corner; the extra pixel subtracted on the
                // right and bottom keeps them inside the last pixel column and row.
                pPathInternalBorder.AddArc(rcClientRect.X, rcClientRect.Y, szRound.Width, szRound.Height, 180, 90);
                pPathInternalBorder.AddArc(this.Width - szRound.Width - iBorderWidth - 1, iBorderWidth, szRound.Width, szRound.Height, 270, 90);
                pPathInternalBorder.AddArc(this.Width - szRound.Width - 1 - iBorderWidth, this.Height - szRound.Height - 1 - iBorderWidth, szRound.Width, szRound.Height, 0, 90);
                pPathInternalBorder.AddArc(iBorderWidth, this.Height - szRound.Height - 1 - iBorderWidth, szRound.Width, szRound.Height, 90, 90);
            }

            pPathInternalBorder.CloseFigure();
        }

        private void ucTab3D_Validated(object sender, EventArgs e)
        {
            this.Invalidate();
        }

        private void ucTab3D_MouseEnter(object sender, EventArgs e)
        {
            // The hover flag is set only when hover drawing is enabled, so turning that option off
            // prevents a hover shade on the next enter.
            if (bIsDrawEnterMouse)
            {
                bIsEnterMouse = true;
                this.Invalidate();
            }
            else bIsEnterMouse = false;
        }

        /// <summary>
        /// Leaving clears both hover and pressed, so a button released outside the control does not
        /// stay drawn pressed. It repaints only if one of those states was in use.
        /// </summary>
        private void ucTab3D_MouseLeave(object sender, EventArgs e)
        {
            bool bIsRepaint = false;
            if (bIsDrawEnterMouse)
            {
                bIsEnterMouse = false;
                bIsRepaint = true;
            }
            if (bIsDrawPushButtonMouse && bIsPushButtonMouse)
            {
                bIsPushButtonMouse = false;
                bIsRepaint = true;
            }
            if (bIsRepaint) this.Invalidate();
        }

        private void ucTab3D_MouseDown(object sender, MouseEventArgs e)
        {
            if (bIsDrawPushButtonMouse)
            {
                bIsPushButtonMouse = true;
                this.Invalidate();
            }
            else bIsPushButtonMouse = false;
        }

        private void ucTab3D_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing the button repaints only when the pressed shade is showing.
            if (bIsDrawPushButtonMouse && bIsPushButtonMouse)
            {
                bIsPushButtonMouse = false;
                this.Invalidate();
            }
        }
    }
}
