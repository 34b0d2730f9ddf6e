using System.Drawing;
using System.Windows.Forms;

namespace CYVADEX.Forms
{
    /// <summary>
    /// Window painting for the animated splash: the control shows the bitmap (one frame of the
    /// animation) as its background, sized to it.
    /// </summary>
    internal static class NativeMethods
    {
        public static void SetBackground(Control control, Bitmap bitmap)
        {
            if (control == null || bitmap == null)
                return;
            control.BackgroundImageLayout = ImageLayout.None;
            control.BackgroundImage = bitmap;
            control.ClientSize = bitmap.Size;
            control.Invalidate();
        }
    }
}
