using System;
using System.Windows.Forms;

namespace NewMapViewer
{
    /// <summary>
    /// The surface a map draws on. The current map (vector or tile) hooks its paint, resize and
    /// mouse events when it is given the view.
    /// </summary>
    public class MapControl : UserControl
    {
        public MapControl()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        /// <summary>
        /// Takes the focus when the mouse enters, so the wheel zooms the map.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            Focus();
            base.OnMouseEnter(e);
        }
    }
}
