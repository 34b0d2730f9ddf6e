/*
 * Push button that draws its face with the system button renderer and paints its own text over it
 * with a pale shadow. Mouse and enable events move pushButtonState between Normal, Hot, Pressed
 * and Disabled and invalidate the control, and OnPaint reads that state to pick the face. The text
 * is drawn twice: first a pale copy one pixel lower, then the real text in a dark color, or a
 * muted one when disabled. SetAlign positions both copies from TextAlign. SkinStyle is only stored
 * and returned here.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Drawing.Text;
using System.Drawing.Drawing2D;


namespace CYVADEX.ESTControls
{

    public class cButton : Button, _I_Controls
    {
        #region Style

        private _ET_SkinStyle etSkinStyle;
        /// <summary>
        /// The attribute only tells the designer which value needs no serializing; the field itself
        /// starts at the enum's zero value.
        /// </summary>
        [DefaultValue(_ET_SkinStyle.Default)]
        public _ET_SkinStyle SkinStyle
        {
            get { return this.etSkinStyle; }
            set
            {
                this.etSkinStyle = value;
            }
        }
        #endregion

        /// <summary>
        /// Visual state read by OnPaint; only the event overrides below change it.
        /// </summary>
        private PushButtonState pushButtonState = PushButtonState.Normal;

        #region Constructor

        public cButton()
            : base()
        {
            // User painting with all drawing in WM_PAINT sends every repaint through OnPaint, so
            // the face is never drawn by the native button.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            // Applies the style bits set above to the window straight away.
            UpdateStyles();
        } 
        #endregion

        #region Events

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);

            // Keeps the state in step with Enabled and invalidates only on a real change;
            // re-enabling returns to Normal even when the mouse is over the button.
            if (this.Enabled && this.pushButtonState == PushButtonState.Disabled)
            {
                this.pushButtonState = PushButtonState.Normal;
                this.Invalidate();
            }
            else if (!this.Enabled && this.pushButtonState != PushButtonState.Disabled)
            {
                this.pushButtonState = PushButtonState.Disabled;
                this.Invalidate();
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (this.Enabled)
            {
                // Any mouse button sets Pressed while the control is enabled.
                this.pushButtonState = PushButtonState.Pressed;
                this.Invalidate();
            }
        }

        protected override void OnMouseMove(MouseEventArgs mevent)
        {
            base.OnMouseMove(mevent);
            // Every move while enabled ends in Hot, including a move with a button held after
            // OnMouseDown set Pressed; the check only skips repainting when the state is already
            // Hot.
            if (this.Enabled && this.pushButtonState != PushButtonState.Hot)
            {
                this.pushButtonState = PushButtonState.Hot;
                this.Invalidate();
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            if (this.Enabled)
            {
                this.pushButtonState = PushButtonState.Hot;
                this.Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (this.Enabled)
            {
                this.pushButtonState = PushButtonState.Normal;
                this.Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Covers the whole client area, so the parent background and the face fill the
            // control.
            Rectangle r = new Rectangle(0, 0, this.Size.Width, this.Size.Height);
            //Draw the button using the native look of the OS.
            ButtonRenderer.RenderMatchingApplicationState = true;
            // This setting is static, so it applies to every ButtonRenderer call in the process,
            // not just this button.
            ButtonRenderer.DrawParentBackground(e.Graphics, r, this);
            // Empty text makes the renderer draw only the face and its focus state; the text is
            // drawn by hand below.
            ButtonRenderer.DrawButton(e.Graphics, r, "", this.Font, this.Focused, this.pushButtonState);

            //Since the owner draw button is 1 pixel taller than the native OS generated one...
            Graphics g = e.Graphics;
            // These quality settings change only this paint's Graphics.
            g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            g.PixelOffsetMode = PixelOffsetMode.HighQuality;
            g.SmoothingMode = SmoothingMode.HighQuality;

            //...adjust the rectangle so the text is drawn in the center of the button.
            using (StringFormat sf = new StringFormat())
            {
                SetAlign(sf);
                Font drawFont = this.Font;
                // The real text box starts one pixel down and is two pixels shorter; the shadow
                // box is the same shape one more pixel down, so the pale copy shows just under the
                // text.
                Rectangle textRectNormal = new Rectangle(r.X, r.Y + 1, r.Width, r.Height - 2);
                Rectangle textRectShadow = new Rectangle(r.X, r.Y + 2, r.Width, r.Height - 2);
                using (System.Drawing.SolidBrush drawBrush = new System.Drawing.SolidBrush(Color.FromArgb(241, 244, 246)))
                {
                    // The shadow is drawn first so the real text paints over it.
                    g.DrawString(this.Text, drawFont, drawBrush, textRectShadow, sf);
                }
                // The text color follows Enabled, not pushButtonState, though the two are kept in
                // step by OnEnabledChanged.
                if (this.Enabled)
                {
                    using (System.Drawing.SolidBrush drawBrush = new System.Drawing.SolidBrush(Color.FromArgb(87, 101, 115)))
                    {
                        g.DrawString(this.Text, drawFont, drawBrush, textRectNormal, sf);
                    }
                }
                else
                {
                    using (System.Drawing.SolidBrush drawBrush = new System.Drawing.SolidBrush(Color.FromArgb(150, 164, 178)))
                    {
                        g.DrawString(this.Text, drawFont, drawBrush, textRectNormal, sf);
                    }
                }
            }
        }

        /// <summary>
        /// Maps the nine ContentAlignment values to horizontal Alignment and vertical
        /// LineAlignment, with Near for left or top, Center for the middle and Far for right or
        /// bottom. Example: BottomLeft gives Near and Far.
        /// </summary>
        private void SetAlign(StringFormat format)
        {
            switch (this.TextAlign)
            {
                case System.Drawing.ContentAlignment.BottomCenter:
                    format.Alignment = StringAlignment.Center;
                    format.LineAlignment = StringAlignment.Far;
                    break;
                case System.Drawing.ContentAlignment.BottomLeft:
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Far;
                    break;
                case System.Drawing.ContentAlignment.BottomRight:
                    format.Alignment = StringAlignment.Far;
                    format.LineAlignment = StringAlignment.Far;
                    break;
                case System.Drawing.ContentAlignment.MiddleCenter:
                    format.Alignment = StringAlignment.Center;
                    format.LineAlignment = StringAlignment.Center;
                    break;
                case System.Drawing.ContentAlignment.MiddleLeft:
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Center;
                    break;
                case System.Drawing.ContentAlignment.MiddleRight:
                    format.Alignment = StringAlignment.Far;
                    format.LineAlignment = StringAlignment.Center;
                    break;
                case System.Drawing.ContentAlignment.TopCenter:
                    format.Alignment = StringAlignment.Center;
                    format.LineAlignment = StringAlignment.Near;
                    break;
                case System.Drawing.ContentAlignment.TopLeft:
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Near;
                    break;
                case System.Drawing.ContentAlignment.TopRight:
                    format.Alignment = StringAlignment.Far;
                    format.LineAlignment = StringAlignment.Near;
                    break;
                // Any other value leaves the StringFormat at its defaults of Near and Near, which
                // puts the text at the top left.
                default:
                    break;
            }
        }
        #endregion
    }
}
