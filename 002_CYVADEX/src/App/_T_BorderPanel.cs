using System.Drawing;
using System.Windows.Forms;

namespace CYVADEX.App
{
    /// <summary>
    /// Frames the control that has the focus: a coloured panel two pixels larger than the
    /// control, laid just behind it in the same parent. setBorderPanel(null) takes it away.
    /// </summary>
    public static class _T_BorderPanel
    {
        private static Panel pBorder;

        public static void setBorderPanel(object _oControl)
        {
            // the form that last held the panel disposes it when it closes: make a new one then
            if (pBorder == null || pBorder.IsDisposed)
                pBorder = new Panel { BackColor = Color.DodgerBlue, TabStop = false };
            var control = _oControl as Control;
            if (control == null || control.Parent == null)
            {
                pBorder.Visible = false;
                pBorder.Parent = null;
                return;
            }
            pBorder.Parent = control.Parent;
            pBorder.Bounds = Rectangle.Inflate(control.Bounds, 2, 2);
            control.Parent.Controls.SetChildIndex(pBorder, control.Parent.Controls.GetChildIndex(control) + 1);
            pBorder.Visible = true;
        }
    }
}
