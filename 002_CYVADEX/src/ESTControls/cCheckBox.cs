/*
 * A CheckBox that paints itself. It copies the parent's background behind the control, draws a
 * themed glyph with CheckBoxRenderer, then draws the caption twice with a one-pixel vertical
 * offset: a fixed-colour copy first and a state-dependent copy over it. SetAlign turns TextAlign
 * into the StringFormat that both caption passes share. When ComboBoxRenderer.IsSupported is
 * false, the base CheckBox painting is used instead.
 */
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using ContentAlignment = System.Drawing.ContentAlignment;
using System.Drawing;
using System.ComponentModel;
namespace CYVADEX.ESTControls
{
    public class cCheckBox : CheckBox, _I_Controls
    {
        #region 属性
        private _ET_SkinStyle etSkinStyle;
        /// <summary>
        /// SkinStyle is stored here, but this class's painting never reads it, so changing it
        /// leaves the look unchanged.
        /// </summary>
        [DefaultValue(0)]
        public _ET_SkinStyle SkinStyle
        {
            get { return etSkinStyle; }
            set
            {
                etSkinStyle = value;
            }
        }
        #endregion
        public cCheckBox()
        {
            //新增
            //以下设置为尽量控制闪烁现象
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            // UserPaint routes drawing through the OnPaint override. ResizeRedraw repaints the
            // whole control on resize, so the centred glyph and the aligned caption are laid out
            // again.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.UpdateStyles();
        }
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            base.OnPaintBackground(pevent);
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            // Paint event handlers are not raised on this path, because base.OnPaint is called
            // only in the else branch.
            if (ComboBoxRenderer.IsSupported)
            {
                // Figure out where to draw the check box
                Size checkBoxSize = CheckBoxRenderer.GetGlyphSize(e.Graphics, CheckBoxState.UncheckedNormal);
                // checkPoint is the glyph's top-left corner. The glyph drawn below takes one of
                // four states from Checked and Enabled. An Indeterminate CheckState, whose Checked
                // is true, therefore shows as CheckedNormal, and no hot or pressed state is shown.
                Point checkPoint;

                // Vertical centring uses integer division and then moves up a pixel: height 17
                // with a 13-pixel glyph gives y = (17 - 13) / 2 - 1 = 1.
                if (RightToLeft == RightToLeft.Yes)
                    checkPoint = new Point(this.Size.Width - checkBoxSize.Width - 1, (this.Size.Height - checkBoxSize.Height) / 2 - 1);
                else
                    checkPoint = new Point(0, (this.Size.Height - checkBoxSize.Height) / 2 - 1);

                // This is required to make the DrawParentBackground call work
                CheckBoxRenderer.RenderMatchingApplicationState = true;

                // Draw the background of the parent control
                CheckBoxRenderer.DrawParentBackground(e.Graphics, e.ClipRectangle, this);

                // Draw the check box
                CheckBoxRenderer.DrawCheckBox(e.Graphics, checkPoint, e.ClipRectangle, "", Font, TextFormatFlags.VerticalCenter, Focused, (Checked) ? (Enabled ? CheckBoxState.CheckedNormal : CheckBoxState.CheckedDisabled) : (Enabled ? CheckBoxState.UncheckedNormal : CheckBoxState.UncheckedDisabled));

                // Figure out where to draw the text
                Rectangle textRect;

                // The caption gets the width left beside the glyph. Width 100 with a 13-pixel
                // glyph gives x = 13 and width 87 left-to-right, or x = 0 and width 87
                // right-to-left.
                if (RightToLeft == RightToLeft.Yes)
                    textRect = new Rectangle(0, 0, this.Size.Width - checkBoxSize.Width, this.Size.Height);
                else
                    textRect = new Rectangle(checkBoxSize.Width, 0, this.Size.Width - checkBoxSize.Width, this.Size.Height);

                // These settings go on e.Graphics itself and stay in force for the rest of this
                // paint call.
                Graphics g = e.Graphics;
                //设置ClearType字体输出
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                using (StringFormat format = new StringFormat())
                {

                    // Alignment applies within textRect, so MiddleCenter centres the caption over
                    // the area beside the glyph, not over the whole control.
                    SetAlign(format);

                    Font font = this.Font;
                    Rectangle rShadow, rText;


                    rShadow = new Rectangle(textRect.X, textRect.Y, textRect.Width, textRect.Height - 1);
                    // rText starts one pixel lower than rShadow. Both lose a pixel of height, so
                    // rText still ends at textRect's bottom.
                    rText = new Rectangle(textRect.X, textRect.Y + 1, textRect.Width, textRect.Height - 1);
                    // This fixed colour is drawn first through rText, so it shows as a one-pixel
                    // edge under the caption drawn next.
                    System.Drawing.Color colorBack = System.Drawing.Color.FromArgb(241, 244, 246);
                    using (SolidBrush brush = new SolidBrush(colorBack))
                    {
                        //绘制阴影.
                        g.DrawString(this.Text, font, brush, rText, format);
                    }
                    // The top copy ignores ForeColor; its colour depends only on Enabled.
                    if (this.Enabled)
                    {
                        System.Drawing.Color colorFore = System.Drawing.Color.FromArgb(87, 101, 115);
                        using (SolidBrush brush = new SolidBrush(colorFore))
                        {
                            //绘制阴影.
                            g.DrawString(this.Text, font, brush, rShadow, format);
                        }
                    }
                    else
                    {
                        System.Drawing.Color colorFore = System.Drawing.Color.FromArgb(150, 164, 178);
                        using (SolidBrush brush = new SolidBrush(colorFore))
                        {
                            //绘制阴影.
                            g.DrawString(this.Text, font, brush, rShadow, format);
                        }
                    }
                }
            }
            else
            {
                base.OnPaint(e);
            }
        }
        private void SetAlign(StringFormat format)
        {
            // TextAlign's row sets LineAlignment (Top Near, Middle Center, Bottom Far) and its
            // column sets Alignment (Left Near, Center Center, Right Far). All nine values have a
            // case.
            switch (this.TextAlign)
            {
                case ContentAlignment.BottomCenter: format.Alignment = StringAlignment.Center; format.LineAlignment = StringAlignment.Far; break;
                case ContentAlignment.BottomLeft: format.Alignment = StringAlignment.Near; format.LineAlignment = StringAlignment.Far; break;
                case ContentAlignment.BottomRight: format.Alignment = StringAlignment.Far; format.LineAlignment = StringAlignment.Far; break;
                case ContentAlignment.MiddleCenter: format.Alignment = StringAlignment.Center; format.LineAlignment = StringAlignment.Center; break;
                case ContentAlignment.MiddleLeft: format.Alignment = StringAlignment.Near; format.LineAlignment = StringAlignment.Center; break;
                case ContentAlignment.MiddleRight: format.Alignment = StringAlignment.Far; format.LineAlignment = StringAlignment.Center; break;
                case ContentAlignment.TopCenter:; format.Alignment = StringAlignment.Center; format.LineAlignment = StringAlignment.Near; break;
                case ContentAlignment.TopLeft: format.Alignment = StringAlignment.Near; format.LineAlignment = StringAlignment.Near; break;
                case ContentAlignment.TopRight: format.Alignment = StringAlignment.Far; format.LineAlignment = StringAlignment.Near; break;
            }
        }
    }
}
