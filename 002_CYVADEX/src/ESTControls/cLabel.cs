/*
 * A Label that draws its Text itself in two DrawString passes one pixel apart vertically: a
 * backing copy first and a foreground copy over it. SkinStyle picks the palette and which copy
 * sits higher. Its default value uses ForeBackColor and ForeColor, and any other value uses fixed
 * colours. SetAlign converts TextAlign into the StringFormat that both passes use.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Resources;
namespace CYVADEX.ESTControls
{
    public class cLabel : Label, _I_Controls
    {
        #region 属性
        private _ET_SkinStyle etSkinStyle;
        /// <summary>
        /// OnPaint reads SkinStyle, but the setter does not invalidate, so a change shows at the
        /// next repaint.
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

        /// <summary>
        /// Colour of the backing copy under the default SkinStyle, starting as
        /// Control.DefaultBackColor. As with SkinStyle, a new value appears only at the next
        /// repaint.
        /// </summary>
        private System.Drawing.Color colorForeBackColor = System.Windows.Forms.Control.DefaultBackColor;
        [DispId(-501)]
        public virtual System.Drawing.Color ForeBackColor
        {
            get
            {
                return this.colorForeBackColor;
            }
            set
            {
               
                this.colorForeBackColor = value;
            }
        }

        #endregion
        public cLabel()
        {
            //新增
            //以下设置为尽量控制闪烁现象
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            // UserPaint hands drawing to the OnPaint override. ResizeRedraw repaints on resize, so
            // the alignment is recomputed for the new size.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.UpdateStyles();
        }

        /// <summary>
        /// base.OnPaint is not called, so the Paint event is not raised from here. The background
        /// still comes from the inherited OnPaintBackground.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            //屏蔽掉基类对绘制的实现。

            Graphics g = e.Graphics;
            //设置ClearType字体输出
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            using (StringFormat format = new StringFormat())
            {

                // Both colours are replaced in either branch below before they are used.
                System.Drawing.Color colorBack = System.Drawing.Color.White;
                System.Drawing.Color colorFore = System.Drawing.Color.White;
                SetAlign(format);

                Rectangle rShadow, rText;



                // Default skin: the ForeBackColor copy sits at y = 0 and the foreground copy sits
                // one pixel lower, on top of it. The rectangles span the whole Size, not
                // ClientSize; with height 20, rText runs from y 0 to 19 and rShadow from 1 to 20.
                if (SkinStyle == default(_ET_SkinStyle))
                {
                    rShadow = new Rectangle(0, 1, this.Size.Width, this.Size.Height - 1);
                    rText = new Rectangle(0, 0, this.Size.Width, this.Size.Height - 1);
                    //控件背景
                    colorBack = this.ForeBackColor;

                    if (Enabled)
                    {
                        colorFore = this.ForeColor;
                    }
                    else
                    {
                        // A disabled label ignores ForeColor and uses this fixed colour.
                        colorFore = System.Drawing.Color.FromArgb(150, 164, 178);
                    }
                }
                else
                {
                    // Any other skin reverses the offsets: the fixed backing colour goes one pixel
                    // lower and the foreground copy stays at y = 0.
                    rShadow = new Rectangle(0, 0, this.Size.Width, this.Size.Height - 1);
                    rText = new Rectangle(0, 1, this.Size.Width, this.Size.Height - 1);
                    colorBack = System.Drawing.Color.FromArgb(241, 244, 246);
                    if (Enabled)
                    {
                        colorFore = System.Drawing.Color.FromArgb(87, 101, 115);
                    }
                    else
                    {
                        colorFore = System.Drawing.Color.FromArgb(150, 164, 178);
                    }
                }
                // The backing pass runs first, so the foreground pass covers it wherever the two
                // overlap.
                using (SolidBrush brush = new SolidBrush(colorBack))
                {
                    //绘制阴影.
                    g.DrawString(this.Text, Font, brush, rText, format);
                }
                using (SolidBrush brush = new SolidBrush(colorFore))
                {
                    //绘制阴影.
                    g.DrawString(this.Text, Font, brush, rShadow, format);
                }

            }
        }

        /// <summary>
        /// 设置字符格式化方式。
        /// </summary>
        /// <param name="format"></param>
        private void SetAlign(StringFormat format)
        {
            // Top, Middle and Bottom map to LineAlignment Near, Center and Far, and Left, Center
            // and Right map to Alignment the same way. Every ContentAlignment value has a case, so
            // the format's Near/Near default is never left in place.
            switch (this.TextAlign)
            {
                case ContentAlignment.BottomCenter:
                    format.Alignment = StringAlignment.Center;
                    format.LineAlignment = StringAlignment.Far;
                    break;
                case ContentAlignment.BottomLeft:
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Far;
                    break;
                case ContentAlignment.BottomRight:
                    format.Alignment = StringAlignment.Far;
                    format.LineAlignment = StringAlignment.Far;
                    break;
                case ContentAlignment.MiddleCenter:
                    format.Alignment = StringAlignment.Center;
                    format.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.MiddleLeft:
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.MiddleRight:
                    format.Alignment = StringAlignment.Far;
                    format.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.TopCenter:
                    format.Alignment = StringAlignment.Center;
                    format.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopLeft:
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopRight:
                    format.Alignment = StringAlignment.Far;
                    format.LineAlignment = StringAlignment.Near;
                    break;
            }
        }
    }
}
