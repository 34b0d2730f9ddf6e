using System;
using System.Collections.Generic;
using System.Drawing;
using NewMapViewer.MapWraps;

namespace NewMapViewer.Model.WinFormAdapters.VectorAdapters
{
    internal class OverlayRenderer
    {
        /// <summary>
        /// Two passes draw every visible route before any marker, so markers stay on top even
        /// across overlays.
        /// </summary>
        public void Render(Graphics g, IEnumerable<IMapOverlay> overlays, float scale)
        {
            foreach (IMapOverlay overlay in overlays)
            {
                if (overlay.IsVisible)
                {
                    foreach (IRoute route in overlay.Routes)
                    {
                        // The cast applies to the product. The width is the larger of 4000 map
                        // units (fill 2400) and 10 pixels (fill 6). Widths are
                        // overwritten on each render.
                        route.Stroke.Width = Math.Max(4000, (int)(scale * 10));
                        route.Fill.Width = Math.Max(2400, (int)(scale * 6));
                        route.OnRender(g);
                    }
                }
            }

            foreach (IMapOverlay overlay in overlays)
            {
                if (overlay.IsVisible)
                {
                    foreach (IMarker marker in overlay.Markers)
                    {
                        marker.OnRender(g);
                    }
                }
            }
        }
    }
}
