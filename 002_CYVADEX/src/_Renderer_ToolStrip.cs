/*
 * Paints a tool strip and its buttons with a vertical gradient whose middle colour shows a warning
 * level for the order list. Each background is split at half height: the upper half fades from an
 * edge colour into the warning colour, and the lower half fades back out. The edge colour depends
 * on the renderer-wide Selected flag and, for buttons, on whether the mouse is over the item.
 * Setting Selected repaints the parent strip when the value changes, while WarningLevel only takes
 * effect on the next paint.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using cyvadex.core.Enums;
using CYVADEX.ESTControls;
// ReSharper disable UnusedVariable
// ReSharper disable UnusedAutoPropertyAccessor.Local
// ReSharper disable SuggestVarOrType_Elsewhere
// ReSharper disable SuggestVarOrType_SimpleTypes

namespace CYVADEX {
    public class _Renderer_ToolStrip
        : ToolStripProfessionalRenderer {

        #region Properties

        /// <summary>
        /// Renderer-wide selection state that picks the edge colour for the strip and its buttons.
        /// </summary>
        private bool bSelected;
        /// <summary>
        /// The strip that is refreshed when Selected changes.
        /// </summary>
        private ToolStrip tsParent;
        /// <summary>
        /// Chooses the middle gradient colour; it starts at None, which paints white.
        /// </summary>
        private EnumOnListOrderStatus etWarningLevel = EnumOnListOrderStatus.None;

        #endregion

        #region Init

        public _Renderer_ToolStrip(ToolStrip _tsParent) {
            this.tsParent = _tsParent;
        }
        #endregion

        #region Properties
        
        public bool Selected {
            get { return bSelected; }
            // The parent is refreshed only on an actual change, so setting the same value again
            // causes no repaint.
            set {
                var b = bSelected;
                bSelected = value;
                if (bSelected != b) tsParent.Refresh();
            }
        }
        
        public EnumOnListOrderStatus WarningLevel {
            get{ return etWarningLevel; }
            set {
                // No refresh is triggered here, so a new level shows only when the strip is next
                // painted for another reason.
                etWarningLevel = value;
            }
        }
        #endregion

        #region Event
        protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e) {
            Color clTmp = Color.Empty;

            // Advance_60minut and Advance_ConfirmDriver share blue, Expired_IdleTime uses LightBlue2, Expired is red,
            // and every other level, including None, falls back to white.
            switch (WarningLevel) {
                case EnumOnListOrderStatus.Advance_60minut:
                case EnumOnListOrderStatus.Advance_ConfirmDriver:
                    clTmp = Color.Blue;
                    break;
                case EnumOnListOrderStatus.Expired_IdleTime:
                    clTmp = _ST_OL_Color.LightBlue2;
                    break;
                case EnumOnListOrderStatus.Expired:
                    clTmp = Color.Red;
                    break;
                default:
                    clTmp = Color.White;
                    break;
            }

            // Edge colour used while the renderer is Selected; otherwise the edges are LightBlue.
            Color startColor = Color.FromArgb(21, 88, 171);
            Color clTmpSelect = Selected ? startColor : Color.LightBlue;
            Color endColor2 = Color.FromArgb(255,255,255);

            // Only items whose exact type is ToolStripButton get the custom gradient; every other
            // item uses the base renderer.
            if (e.Item.GetType() == typeof(ToolStripButton)) {
                // A hovered button fades from white at both edges into the warning colour.
                Color colTop = e.Item.Selected ? endColor2 : clTmpSelect;
                Color colMiddleTop = clTmp;
                Color colMiddleBottom = clTmp;
                Color colBottom = e.Item.Selected ? endColor2 : clTmpSelect;
                Rectangle rectangle = new Rectangle(Point.Empty, e.Item.Size);

                // For a 25 px button, halfTop is 12 and halfBottom 13. The top gradient rectangle
                // is shifted up 1 px because (12+1)%2 is 1, while the bottom one starts at 12
                // unshifted. At 24 px both halves are 12 and both gradient rectangles shift up by
                // 1.
                int halfTop = rectangle.Height / 2;
                int halfBottom = rectangle.Height - halfTop;
                Rectangle topGradientRect = new Rectangle(rectangle.X, rectangle.Y - ((halfTop + 1) % 2), rectangle.Width, halfTop);
                Rectangle bottomGradientRect = new Rectangle(rectangle.X, rectangle.Y + halfTop - ((halfBottom + 1) % 2), rectangle.Width, halfBottom);
                Rectangle topRect = new Rectangle(rectangle.X, rectangle.Y, rectangle.Width, halfTop);
                Rectangle bottomRect = new Rectangle(rectangle.X, rectangle.Y + halfTop, rectangle.Width, halfBottom);
                Brush topBrush = null;
                Brush bottomBrush = null;
                try {
                    // Checked buttons ignore the warning level and use a system-colour gradient
                    // that darkens toward the middle.
                    if (((ToolStripButton)e.Item).Checked) {
                        topBrush = new LinearGradientBrush(topGradientRect,
                            SystemColors.ButtonFace,
                            SystemColors.ButtonShadow, LinearGradientMode.Vertical);
                        bottomBrush = new LinearGradientBrush(bottomGradientRect,
                            SystemColors.ButtonShadow,
                            SystemColors.ButtonFace, LinearGradientMode.Vertical);
                    } else {
                        topBrush = new LinearGradientBrush(topGradientRect,
                            colTop, colMiddleTop, LinearGradientMode.Vertical);
                        bottomBrush = new LinearGradientBrush(bottomGradientRect,
                            colMiddleBottom, colBottom, LinearGradientMode.Vertical);
                    }

                    e.Graphics.FillRectangle(topBrush, topRect);
                    e.Graphics.FillRectangle(bottomBrush, bottomRect);
                    // The khaki border is drawn only around the hovered button.
                    using (var border = new Pen(Color.Khaki)) {
                        if (e.Item.Selected)
                            e.Graphics.DrawRectangle(border, rectangle);
                    }
                } finally {
                    // Brushes are created inside the try block, so either may still be null if
                    // creation failed; both are disposed in every case.
                    if (topBrush != null) topBrush.Dispose();
                    if (bottomBrush != null) bottomBrush.Dispose();
                }
            } else { base.OnRenderButtonBackground(e); }
        }

        /// <summary>
        /// Overflow button and panel backgrounds keep the base renderer's look.
        /// </summary>
        protected override void OnRenderOverflowButtonBackground(ToolStripItemRenderEventArgs e) {
            base.OnRenderOverflowButtonBackground(e);
        }
        
        protected override void OnRenderToolStripPanelBackground(ToolStripPanelRenderEventArgs e) {
            base.OnRenderToolStripPanelBackground(e);
        }
        
        /// <summary>
        /// Uses the same warning colours and half-height split as the button background, sized to
        /// the whole strip.
        /// </summary>
        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e) {
            Color clTmp = Color.Empty;

            switch (WarningLevel) {
                case EnumOnListOrderStatus.Advance_60minut:
                case EnumOnListOrderStatus.Advance_ConfirmDriver:
                    clTmp = Color.Blue;
                    break;
                case EnumOnListOrderStatus.Expired_IdleTime:
                    clTmp = _ST_OL_Color.LightBlue2;
                    break;
                case EnumOnListOrderStatus.Expired:
                    clTmp = Color.Red;
                    break;
                default:
                    clTmp = Color.White;
                    break;
            }

            Color startColor = Color.FromArgb(21, 88, 171);
            Color clTmpSelect = Selected ? startColor : Color.LightBlue;
           

            // There is no hover state for the strip, so both edges depend only on Selected.
            Color colTop = clTmpSelect;
            Color colMiddleTop = clTmp;
            Color colMiddleBottom = clTmp;
            Color colBottom = Selected ? startColor : Color.LightBlue;


            // прорисовка градиента задника тулбара
            Rectangle rectangle = new Rectangle(Point.Empty, e.ToolStrip.Size);

            int halfTop = rectangle.Height / 2;
            int halfBottom = rectangle.Height - halfTop;
            Rectangle topGradientRect = new Rectangle(rectangle.X, rectangle.Y - ((halfTop + 1) % 2), rectangle.Width, halfTop);
            Rectangle bottomGradientRect = new Rectangle(rectangle.X, rectangle.Y + halfTop - ((halfBottom + 1) % 2), rectangle.Width, halfBottom);
            Rectangle topRect = new Rectangle(rectangle.X, rectangle.Y, rectangle.Width, halfTop);
            Rectangle bottomRect = new Rectangle(rectangle.X, rectangle.Y + halfTop, rectangle.Width, halfBottom);
            // The using blocks dispose both brushes after the two fills.
            using (Brush topBrush = new LinearGradientBrush(topGradientRect,
                colTop, colMiddleTop, LinearGradientMode.Vertical)) {
                using (Brush bottomBrush = new LinearGradientBrush(bottomGradientRect,
                    colMiddleBottom, colBottom, LinearGradientMode.Vertical)) {
                    e.Graphics.FillRectangle(topBrush, topRect);
                    e.Graphics.FillRectangle(bottomBrush, bottomRect);
                }
            }
        }
        #endregion
    }
}
