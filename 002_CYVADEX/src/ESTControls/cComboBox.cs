/*
 * A ComboBox switched to UserPaint so it draws its own face: a system combo button at the right
 * edge and the current Text to its left. SkinStyle is only stored and is not read here.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
namespace CYVADEX.ESTControls
{
    public class cComboBox : ComboBox, _I_Controls
    {
        #region 属性
        private _ET_SkinStyle etSkinStyle;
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
        public cComboBox()
        {
            //新增
            //以下设置为尽量控制闪烁现象
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.UpdateStyles();
        }
        /// <summary>
        /// The system drop-down button is drawn in the arrow area and the text beside it. The base
        /// paint then runs on top of it.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            //画Combo按钮图。
            int arrowWidth = SystemInformation.VerticalScrollBarWidth;
            // The button is one vertical scroll bar wide and the full client height. It is drawn
            // in the Normal state whatever the mouse or drop-down state is.
            ControlPaint.DrawComboButton(e.Graphics, new Rectangle(this.ClientSize.Width - arrowWidth, 0, arrowWidth, this.ClientSize.Height), ButtonState.Normal);
            // The text uses ForeColor and is cut with an ellipsis where it would run under the
            // button.
            TextRenderer.DrawText(e.Graphics, this.Text, this.Font, new Rectangle(0, 0, this.ClientSize.Width - arrowWidth, this.ClientSize.Height), this.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            base.OnPaint(e);
        }
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            base.OnPaintBackground(pevent);
        }
    }
}
