/*
 * Forwards a control and bitmap unchanged to NativeMethods.SetBackground, giving the forms one
 * static entry point.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CYVADEX.Forms
{
    public class clsBitmapTransparent
    {
        public static void fSetBackground( Control control, Bitmap bitmap )
        {
            NativeMethods.SetBackground( control, bitmap );
        }
    }
}
