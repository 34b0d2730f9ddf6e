/*
 * A vector layer that renders a given visible rectangle at a given scale. Its Enable and Visible
 * flags and its min and max rendering scales are settable.
 */
using System.Drawing;

namespace NewMapViewer.Model.VectorMap.CYVADEX
{
    internal interface IVectorOverlay
    {
        bool Enable { get; set; }
        bool Visible { get; set; }

        double MaxRenderingScale { get; set; }
        double MinRenderingScale { get; set; }
        void Render(Graphics g, Rectangle visibleRect, double scale);
    }
}
