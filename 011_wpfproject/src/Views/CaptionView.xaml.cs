/*
 * Converts mouse input on the caption's button into Windows Forms mouse arguments and passes it on
 * to outside handlers. Each button handler calls TransferMouseEventArgs first. Down, up and
 * double-click go out through the matching public events, with this control as sender. Moves go to
 * one callback stored by SetCallBackMouseMove, which has to be set before the first move reaches
 * the button.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace wpf_project.Views {
    /// <summary>
    /// CaptionView.xaml の相互作用ロジック
    /// </summary>
    public partial class CaptionView : UserControl {
        /// <summary>
        /// Holds a single callback; each SetCallBackMouseMove call replaces it rather than adding
        /// to it.
        /// </summary>
        private System.Windows.Forms.MouseEventHandler funcWinFormsMouseMove;

        public CaptionView() {
            InitializeComponent();
        }

        private void Button_MouseDown(object sender, MouseEventArgs e) {
            var arg = TransferMouseEventArgs(e);
            MouseDownGenerate(arg);
        }

        private void Button_MouseMove(object sender, MouseEventArgs e) {
            var arg = TransferMouseEventArgs(e);
            // Passes the button's own sender through, unlike the other handlers, which report this
            // control.
            funcWinFormsMouseMove(sender, arg);
        }

        private void Button_MouseUp(object sender, MouseEventArgs e) {
            var arg = TransferMouseEventArgs(e);
            MouseUpGenerate(arg);
        }

        private void Button_MouseDoubleClick(object sender, MouseEventArgs e) {
            var arg = TransferMouseEventArgs(e);
            MoveDblClickGenerate(arg);
        }

        /// <summary>
        /// Only the left button is mapped, so a right or middle press alone yields None. Click
        /// count is fixed at 1 and wheel delta at 0. The position is taken relative to this control
        /// and cast to int, which truncates toward zero, so (12.7, 3.9) becomes (12, 3).
        /// </summary>
        private System.Windows.Forms.MouseEventArgs TransferMouseEventArgs(MouseEventArgs e) {
            var buttons =
                e.LeftButton == MouseButtonState.Pressed ? System.Windows.Forms.MouseButtons.Left : System.Windows.Forms.MouseButtons.None;
            var point = e.GetPosition(this);
            return new System.Windows.Forms.MouseEventArgs(buttons, 1, (int)point.X, (int)point.Y, 0);
        }

        public event System.Windows.Forms.MouseEventHandler mouseDown;

        public event System.Windows.Forms.MouseEventHandler mouseMove;

        public event System.Windows.Forms.MouseEventHandler mouseUp;

        public event System.Windows.Forms.MouseEventHandler mouseDblClick;

        /// <summary>
        /// Carries start and end points plus their offsets; this control only forwards the values
        /// given to MovePositionGenerate.
        /// </summary>
        public delegate void MovePositionEvent(System.Windows.Point begin, System.Windows.Point end, int diffX, int diffY);

        public event MovePositionEvent movePosition;

        /// <summary>
        /// Each raiser checks for subscribers first and does nothing when there are none.
        /// </summary>
        public void MouseDownGenerate(System.Windows.Forms.MouseEventArgs e) {
            if (mouseDown != null) {
                mouseDown(this, e);
            }
        }

        public void MouseMoveGenerate(System.Windows.Forms.MouseEventArgs e) {
            if (mouseMove != null) {
                mouseMove(this, e);
            }
        }

        public void MouseUpGenerate(System.Windows.Forms.MouseEventArgs e) {
            if (mouseUp != null) {
                mouseUp(this, e);
            }
        }

        public void MovePositionGenerate(System.Windows.Point begin, System.Windows.Point end, int diffX, int diffY) {
            if (movePosition != null) {
                movePosition(begin, end, diffX, diffY);
            }
        }

        public void MoveDblClickGenerate(System.Windows.Forms.MouseEventArgs e) {
            if (mouseDblClick != null) {
                mouseDblClick(this, e);
            }
        }

        public void SetCallBackMouseMove(System.Windows.Forms.MouseEventHandler funcExecute) {
            funcWinFormsMouseMove = funcExecute;
        }
    }
}
