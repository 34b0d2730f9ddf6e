/*
 * A Panel that draws a bitmap border inside its own bounds, chosen by FrameStyle and SkinStyle.
 * The SkinStyle setter does the work. It sets Padding from FrameStyle so docked children stay
 * clear of the border. It then either loads border bitmaps from project resources into the twelve
 * fields, or disposes and clears them for a skin without a border. Setting FrameStyle re-runs that
 * setter with the current skin, so the two properties can be assigned in either order.
 * OnPaintBackground tiles the loaded bitmaps along the edges on every background paint, and
 * Dispose releases whichever bitmaps are still held.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Resources;
namespace CYVADEX.ESTControls
{
    /// <summary>
    /// IDisposable is listed again so that calls through an IDisposable reference map to the public
    /// new Dispose() below rather than to the inherited one.
    /// </summary>
    public class cPanel : Panel, _I_Controls, IDisposable
    {
        // 边框背景图        
        private Bitmap PanelBorderTopLeft;
        private Bitmap PanelBorderTopCenter;
        private Bitmap PanelBorderTopRight;
        private Bitmap PanelBorderBottomLeft;
        private Bitmap PanelBorderBottomCenter;
        private Bitmap PanelBorderBottomRight;
        private Bitmap PanelBorderLeftCenter;
        private Bitmap PanelBorderRightCenter;
        private Bitmap PanelBorderLeftTop;
        private Bitmap PanelBorderLeftBottom;
        private Bitmap PanelBorderRightTop;
        private Bitmap PanelBorderRightBottom;
        #region 表单属性

        /// <summary>
        /// Backing field for FrameStyle; both the SkinStyle setter and OnPaintBackground branch on
        /// it.
        /// </summary>
        private FrameStyle etFrameStyle;
        [DefaultValue(0)]
        public FrameStyle FrameStyle
        {
            get { return etFrameStyle; }
            set
            {
                etFrameStyle = value;
                // Re-running the SkinStyle setter with the unchanged skin reloads Padding and
                // bitmaps for the new frame style, so assigning FrameStyle after SkinStyle still
                // takes effect.
                SkinStyle = etSkinStyle;
            }
        }
        private _ET_SkinStyle etSkinStyle;
        [DefaultValue(0)]
        public _ET_SkinStyle SkinStyle
        {
            get { return etSkinStyle; }
            set
            {
                etSkinStyle = value;
                // Padding depends on FrameStyle alone here: 3 on every side for OuterFrame,
                // 4/3/4/4 (left, top, right, bottom) for InnerFrameWithToolStrip, and 0 otherwise.
                // It is set even for a skin that loads no bitmaps; OnPaintBackground then sets it
                // back to zero on the next background paint.
                switch (this.FrameStyle)
                {
                    case FrameStyle.OuterFrame:
                        this.Padding = new Padding(3, 3, 3, 3);
                        break;
                    case FrameStyle.InnerFrameWithToolStrip:
                        this.Padding = new Padding(4, 3, 4, 4);
                        break;
                    default:
                        this.Padding = new Padding(0, 0, 0, 0);
                        break;
                }
                // Only Day and Night load bitmaps. Within them, a FrameStyle other than OuterFrame
                // or InnerFrameWithToolStrip matches no case and leaves the fields as they were.
                switch (etSkinStyle)
                {
                    case _ET_SkinStyle.Day:
                        switch (etFrameStyle)
                        {
                            // OuterFrame fills all twelve fields, and its drawing branch uses
                            // every one of them.
                            case FrameStyle.OuterFrame:
                                PanelBorderTopLeft = CYVADEX.Properties.Resources.PanelOuterFrameTopLeft_Day;
                                PanelBorderTopCenter = CYVADEX.Properties.Resources.PanelOuterFrameTopCenter_Day;
                                PanelBorderTopRight = CYVADEX.Properties.Resources.PanelOuterFrameTopRight_Day;
                                PanelBorderBottomLeft = CYVADEX.Properties.Resources.PanelOuterFrameBottomLeft_Day;
                                PanelBorderBottomCenter = CYVADEX.Properties.Resources.PanelOuterFrameBottomCenter_Day;
                                PanelBorderBottomRight = CYVADEX.Properties.Resources.PanelOuterFrameBottomRight_Day;

                                PanelBorderLeftTop = CYVADEX.Properties.Resources.PanelOuterFrameLeftTop_Day;
                                PanelBorderLeftCenter = CYVADEX.Properties.Resources.PanelOuterFrameLeftCenter_Day;
                                PanelBorderLeftBottom = CYVADEX.Properties.Resources.PanelOuterFrameLeftBottom_Day;
                                PanelBorderRightTop = CYVADEX.Properties.Resources.PanelOuterFrameRightTop_Day;
                                PanelBorderRightCenter = CYVADEX.Properties.Resources.PanelOuterFrameRightCenter_Day;
                                PanelBorderRightBottom = CYVADEX.Properties.Resources.PanelOuterFrameRightBottom_Day;
                                break;
                            case FrameStyle.InnerFrameWithToolStrip:
                                PanelBorderTopLeft = CYVADEX.Properties.Resources.PanelBorderTopLeft_Day;
                                PanelBorderTopCenter = CYVADEX.Properties.Resources.PanelBorderTopCenter_Day;
                                PanelBorderTopRight = CYVADEX.Properties.Resources.PanelBorderTopRight_Day;
                                PanelBorderBottomLeft = CYVADEX.Properties.Resources.PanelBorderBottomLeft_Day;
                                PanelBorderBottomCenter = CYVADEX.Properties.Resources.PanelBorderBottomCenter_Day;
                                PanelBorderBottomRight = CYVADEX.Properties.Resources.PanelBorderBottomRight_Day;

                                // This frame style loads eight images and clears LeftTop,
                                // LeftBottom, RightTop and RightBottom, which its drawing branch
                                // does not read.
                                PanelBorderLeftTop = null;
                                PanelBorderLeftCenter = CYVADEX.Properties.Resources.PanelBorderLeftCenter_Day;
                                PanelBorderLeftBottom = null;
                                PanelBorderRightTop = null;
                                PanelBorderRightCenter = CYVADEX.Properties.Resources.PanelBorderRightCenter_Day;
                                PanelBorderRightBottom = null;
                                break;
                        }
                        break;
                    case _ET_SkinStyle.Night:
                        switch (etFrameStyle)
                        {
                            case FrameStyle.OuterFrame:
                                PanelBorderTopLeft = CYVADEX.Properties.Resources.PanelOuterFrameTopLeft_Day;
                                PanelBorderTopCenter = CYVADEX.Properties.Resources.PanelOuterFrameTopCenter_Day;
                                PanelBorderTopRight = CYVADEX.Properties.Resources.PanelOuterFrameTopRight_Day;
                                PanelBorderBottomLeft = CYVADEX.Properties.Resources.PanelOuterFrameBottomLeft_Day;
                                PanelBorderBottomCenter = CYVADEX.Properties.Resources.PanelOuterFrameBottomCenter_Day;
                                PanelBorderBottomRight = CYVADEX.Properties.Resources.PanelOuterFrameBottomRight_Day;

                                PanelBorderLeftTop = CYVADEX.Properties.Resources.PanelOuterFrameLeftTop_Day;
                                PanelBorderLeftCenter = CYVADEX.Properties.Resources.PanelOuterFrameLeftCenter_Day;
                                PanelBorderLeftBottom = CYVADEX.Properties.Resources.PanelOuterFrameLeftBottom_Day;
                                PanelBorderRightTop = CYVADEX.Properties.Resources.PanelOuterFrameRightTop_Day;
                                PanelBorderRightCenter = CYVADEX.Properties.Resources.PanelOuterFrameRightCenter_Day;
                                PanelBorderRightBottom = CYVADEX.Properties.Resources.PanelOuterFrameRightBottom_Day;
                                break;
                            case FrameStyle.InnerFrameWithToolStrip:
                                PanelBorderTopLeft = CYVADEX.Properties.Resources.PanelBorderTopLeft_Day;
                                PanelBorderTopCenter = CYVADEX.Properties.Resources.PanelBorderTopCenter_Day;
                                PanelBorderTopRight = CYVADEX.Properties.Resources.PanelBorderTopRight_Day;
                                PanelBorderBottomLeft = CYVADEX.Properties.Resources.PanelBorderBottomLeft_Day;
                                PanelBorderBottomCenter = CYVADEX.Properties.Resources.PanelBorderBottomCenter_Day;
                                PanelBorderBottomRight = CYVADEX.Properties.Resources.PanelBorderBottomRight_Day;

                                PanelBorderLeftTop = null;
                                PanelBorderLeftCenter = CYVADEX.Properties.Resources.PanelBorderLeftCenter_Day;
                                PanelBorderLeftBottom = null;
                                PanelBorderRightTop = null;
                                PanelBorderRightCenter = CYVADEX.Properties.Resources.PanelBorderRightCenter_Day;
                                PanelBorderRightBottom = null;
                                break;
                        }
                        break;
                    default:
                        // Any other skin disposes each bitmap still held, then nulls all twelve
                        // fields. A later Dispose(bool) or another pass here then skips them, and
                        // no border is drawn.
                        if (PanelBorderTopLeft != null)
                        {
                            PanelBorderTopLeft.Dispose();
                        }
                        if (PanelBorderTopCenter != null)
                        {
                            PanelBorderTopCenter.Dispose();
                        }
                        if (PanelBorderTopRight != null)
                        {
                            PanelBorderTopRight.Dispose();
                        }
                        if (PanelBorderBottomLeft != null)
                        {
                            PanelBorderBottomLeft.Dispose();
                        }
                        if (PanelBorderBottomCenter != null)
                        {
                            PanelBorderBottomCenter.Dispose();
                        }
                        if (PanelBorderBottomRight != null)
                        {
                            PanelBorderBottomRight.Dispose();
                        }
                        if (PanelBorderLeftCenter != null)
                        {
                            PanelBorderLeftCenter.Dispose();
                        }
                        if (PanelBorderRightCenter != null)
                        {
                            PanelBorderRightCenter.Dispose();
                        }
                        if (PanelBorderLeftTop != null)
                        {
                            PanelBorderLeftTop.Dispose();
                        }
                        if (PanelBorderLeftBottom != null)
                        {
                            PanelBorderLeftBottom.Dispose();
                        }
                        if (PanelBorderRightTop != null)
                        {
                            PanelBorderRightTop.Dispose();
                        }
                        if (PanelBorderRightBottom != null)
                        {
                            PanelBorderRightBottom.Dispose();
                        }
                        PanelBorderTopLeft = null;
                        PanelBorderTopCenter = null;
                        PanelBorderTopRight = null;
                        PanelBorderBottomLeft = null;
                        PanelBorderBottomCenter = null;
                        PanelBorderBottomRight = null;
                        PanelBorderLeftTop = null;
                        PanelBorderLeftCenter = null;
                        PanelBorderLeftBottom = null;
                        PanelBorderRightTop = null;
                        PanelBorderRightCenter = null;
                        PanelBorderRightBottom = null;
                        break;
                }
            }
        }
        #endregion
        public cPanel()
        {
            //新增
            //以下设置为尽量控制闪烁现象
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            // UserPaint together with AllPaintingInWmPaint makes OnPaintBackground run during
            // WM_PAINT, which is where the border is drawn. ResizeRedraw repaints the whole panel
            // on resize, so the edge tiles are placed again for the new Width and Height.
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.UpdateStyles();
        }
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // The base paints BackColor and any BackgroundImage first, so the border lands on top
            // of them.
            base.OnPaintBackground(e);
            // Graphics.DrawImage throws ArgumentNullException for a null image, so every field a
            // branch draws must have been loaded by the SkinStyle setter for the current
            // FrameStyle.
            switch (etSkinStyle)
            {
                case _ET_SkinStyle.Day:
                case _ET_SkinStyle.Night:
                    switch (FrameStyle)
                    {
                        case FrameStyle.OuterFrame:
                            // Padding is reassigned on every background paint, using the values
                            // the SkinStyle setter uses.
                            this.Padding = new Padding(3, 3, 3, 3);
                            e.Graphics.DrawImage((Image)(this.PanelBorderTopLeft), 0, 0);
                            // LeftTop is drawn after TopLeft at the same origin, so it lies over
                            // TopLeft where they overlap.
                            e.Graphics.DrawImage((Image)(this.PanelBorderLeftTop), 0, 0);
                            // Top tiles start at x = 6 and step by 3 while x < Width - 6: Width
                            // 100 gives x = 6, 9, …, 93, which is thirty tiles.
                            for (float x = 6; x < this.Width - 6; x += 3)
                            {
                                e.Graphics.DrawImage((Image)(this.PanelBorderTopCenter), x, 0);
                            }
                            e.Graphics.DrawImage((Image)(this.PanelBorderTopRight), this.Width - 3, 0);
                            // Top-right pair: with Width 100, TopRight goes at x = 97 and
                            // RightTop, drawn second, at x = 94.
                            e.Graphics.DrawImage((Image)(this.PanelBorderRightTop), this.Width - 6, 0);

                            // Left tiles use the same start and step going down: Height 60 gives y
                            // = 6 to 51, which is sixteen tiles.
                            for (float y = 6; y < this.Height - 6; y += 3)
                            {
                                e.Graphics.DrawImage((Image)(this.PanelBorderLeftCenter), 0, y);
                            }
                            // Bottom-left pair: BottomLeft sits six pixels above the bottom edge
                            // and LeftBottom three pixels above it.
                            e.Graphics.DrawImage((Image)(this.PanelBorderBottomLeft), 0, this.Height - 6);
                            e.Graphics.DrawImage((Image)(this.PanelBorderLeftBottom), 0, this.Height - 3);
                            // Bottom tiles reuse the top row's x positions at y = Height - 3.
                            for (float x = 6; x < this.Width - 6; x += 3)
                            {
                                e.Graphics.DrawImage((Image)(this.PanelBorderBottomCenter), x, this.Height - 3);
                            }
                            // Right tiles reuse the left column's y positions at x = Width - 3.
                            for (float y = 6; y < this.Height - 6; y += 3)
                            {
                                e.Graphics.DrawImage((Image)(this.PanelBorderRightCenter), this.Width - 3, y);
                            }
                            // BottomRight goes at x = Width - 3, six pixels up, and RightBottom at
                            // x = Width - 6, three pixels up.
                            e.Graphics.DrawImage((Image)(this.PanelBorderBottomRight), this.Width - 3, this.Height - 6);
                            e.Graphics.DrawImage((Image)(this.PanelBorderRightBottom), this.Width - 6, this.Height - 3);
                            break;
                        case FrameStyle.InnerFrameWithToolStrip:
                            this.Padding = new Padding(4, 3, 4, 4);
                            e.Graphics.DrawImage((Image)(this.PanelBorderTopLeft), 0, 0);
                            // Top tiles start at x = 4 and step by 3 while x < Width - 4: Width
                            // 100 gives x = 4 to 94, which is 31 tiles.
                            for (float x = 4; x < this.Width - 4; x += 3)
                            {
                                e.Graphics.DrawImage((Image)(this.PanelBorderTopCenter), x, 0);
                            }
                            e.Graphics.DrawImage((Image)(this.PanelBorderTopRight), this.Width - 4, 0);

                            // Side tiles start at y = 63 and step by 4, so both sides stay bare
                            // above y = 63, and a panel 67 pixels tall or less gets no side tiles
                            // at all. Height 100 gives y = 63 to 95, which is nine tiles.
                            for (float y = 63; y < this.Height - 4; y += 4)
                            {
                                e.Graphics.DrawImage((Image)(this.PanelBorderLeftCenter), 0, y);
                            }
                            e.Graphics.DrawImage((Image)(this.PanelBorderBottomLeft), 0, this.Height - 4);
                            for (float y = 63; y < this.Height - 4; y += 4)
                            {
                                e.Graphics.DrawImage((Image)(this.PanelBorderRightCenter), this.Width - 4, y);
                            }
                            // Bottom tiles step by 4 rather than the top row's 3: Width 100 gives
                            // x = 4 to 92, which is 23 tiles.
                            for (float x = 4; x < this.Width - 4; x += 4)
                            {
                                e.Graphics.DrawImage((Image)(this.PanelBorderBottomCenter), x, this.Height - 4);
                            }
                            e.Graphics.DrawImage((Image)(this.PanelBorderBottomRight), this.Width - 4, this.Height - 4);
                            break;
                        // A frame style without artwork draws nothing and clears Padding.
                        default: this.Padding = new Padding(0, 0, 0, 0); break;
                    }
                    break;
                // Skins other than Day and Night draw no border and clear Padding, replacing the
                // Padding the SkinStyle setter chose.
                default:
                    this.Padding = new Padding(0, 0, 0, 0);
                    break;
            }
        }

        #region IDisposable 成员
        /// <summary>
        /// Set by the first Dispose(bool) call, so later calls do nothing, whichever Dispose they
        /// come through.
        /// </summary>
        private bool bDisposed = false;
        /// <summary>
        /// new hides Component.Dispose(). A call through a Control or Component reference still
        /// reaches the Dispose(bool) override, because Component.Dispose() itself calls
        /// Dispose(true).
        /// </summary>
        public new void Dispose()
        {
            //必须为true
            Dispose(true);
            //通知垃圾回收器不再调用终结器（Finalize方法）
            GC.SuppressFinalize(this);
        }

        protected override void Dispose(bool _bDisposing)
        {
            // The flag also guards the base call, so base.Dispose runs once. With _bDisposing
            // false, the bitmaps are left alone and only the flag and the base call run.
            if (!this.bDisposed)
            {
                if (_bDisposing)
                {
                    #region 清理你自己的资源
                    // This is the same release-then-null sequence as the setter's default case.
                    // The null checks cover fields that were never loaded or were already cleared.
                    if (PanelBorderTopLeft != null)
                    {
                        PanelBorderTopLeft.Dispose();
                    }
                    if (PanelBorderTopCenter != null)
                    {
                        PanelBorderTopCenter.Dispose();
                    }
                    if (PanelBorderTopRight != null)
                    {
                        PanelBorderTopRight.Dispose();
                    }
                    if (PanelBorderBottomLeft != null)
                    {
                        PanelBorderBottomLeft.Dispose();
                    }
                    if (PanelBorderBottomCenter != null)
                    {
                        PanelBorderBottomCenter.Dispose();
                    }
                    if (PanelBorderBottomRight != null)
                    {
                        PanelBorderBottomRight.Dispose();
                    }
                    if (PanelBorderLeftCenter != null)
                    {
                        PanelBorderLeftCenter.Dispose();
                    }
                    if (PanelBorderRightCenter != null)
                    {
                        PanelBorderRightCenter.Dispose();
                    }
                    if (PanelBorderLeftTop != null)
                    {
                        PanelBorderLeftTop.Dispose();
                    }
                    if (PanelBorderLeftBottom != null)
                    {
                        PanelBorderLeftBottom.Dispose();
                    }
                    if (PanelBorderRightTop != null)
                    {
                        PanelBorderRightTop.Dispose();
                    }
                    if (PanelBorderRightBottom != null)
                    {
                        PanelBorderRightBottom.Dispose();
                    }
                    PanelBorderTopLeft = null;
                    PanelBorderTopCenter = null;
                    PanelBorderTopRight = null;
                    PanelBorderBottomLeft = null;
                    PanelBorderBottomCenter = null;
                    PanelBorderBottomRight = null;
                    PanelBorderLeftTop = null;
                    PanelBorderLeftCenter = null;
                    PanelBorderLeftBottom = null;
                    PanelBorderRightTop = null;
                    PanelBorderRightCenter = null;
                    PanelBorderRightBottom = null;
                    #endregion
                }
                //让类型知道自己已经被释放
                this.bDisposed = true;
                //调用基类的Dispose 方法,释放由基类维护的非托管资源
                base.Dispose(_bDisposing);
            }
        }
        #endregion
    }
}
