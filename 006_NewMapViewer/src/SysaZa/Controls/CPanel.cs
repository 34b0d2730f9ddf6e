using System.Windows.Forms;

namespace SysaZa.Controls
{
    /// <summary>
    /// A panel the lists paint themselves, double-buffered so repainting does not flicker.
    /// </summary>
    public class CPanel : Panel
    {
        public CPanel()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
        }
    }
}
