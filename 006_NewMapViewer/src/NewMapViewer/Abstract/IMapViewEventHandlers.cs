/*
 * Lists the Windows Forms paint, resize and mouse handlers that a map view implementation must
 * supply. Each one takes the standard sender and event-args pair, so the methods can be attached
 * directly to a control's matching events.
 */
using System;
using System.Windows.Forms;

namespace NewMapViewer.Abstract
{
    public interface IMapViewEventHandlers
    {
        void OnPaint(object sender, PaintEventArgs e);

        void OnResize(object sender, EventArgs e);

        void OnMouseClick(object sender, MouseEventArgs e);

        void OnMouseDoubleClick(object sender, MouseEventArgs e);

        void OnMouseDown(object sender, MouseEventArgs e);

        void OnMouseEnter(object sender, EventArgs e);

        void OnMouseMove(object sender, MouseEventArgs e);

        void OnMouseUp(object sender, MouseEventArgs e);

        void OnMouseWheel(object sender, MouseEventArgs e);
    }
}
