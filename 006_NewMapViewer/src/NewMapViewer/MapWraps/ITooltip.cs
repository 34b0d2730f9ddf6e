/*
 * A text popup that is rendered at a Point passed by the caller. It declares its own ItemChanged
 * event rather than extending INotifyItemChanged.
 */
using System;
using System.Drawing;

namespace NewMapViewer.MapWraps
{
    public interface ITooltip
    {
        bool IsVisible { get; set; }

        string TooltipText { get; set; }

        void OnRender(Graphics g, Point position);

        event Action ItemChanged;
    }
}
