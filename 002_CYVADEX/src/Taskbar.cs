/*
 * Reads the Windows taskbar's screen edge, bounds, auto-hide and always-on-top state once, in the
 * constructor. It finds the taskbar window and sends it two SHAppBarMessage queries that share one
 * APPBARDATA record.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace CYVADEX
{
    public sealed class Taskbar
    {
        private const string ClassName = "Shell_TrayWnd"; // the Windows taskbar class

        public Rectangle Bounds { get; private set; }
        public TaskbarPosition Position { get; private set; }
        public Point Location { get { return Bounds.Location; } }
        public Size Size { get { return Bounds.Size; } }
        public bool AlwaysOnTop { get; private set; }
        public bool AutoHide { get; private set; }

        public Taskbar()
        {
            IntPtr taskbarHandle = User32.FindWindow(Taskbar.ClassName, null);

            APPBARDATA data = new APPBARDATA();
            data.cbSize = (uint)Marshal.SizeOf(typeof(APPBARDATA));
            data.hWnd = taskbarHandle;
            IntPtr result = Shell32.SHAppBarMessage(ABM.GetTaskbarPos, ref data);
            // A zero result means the position query failed, so no object is built with unset
            // bounds.
            if (result == IntPtr.Zero)
                throw new InvalidOperationException();

            // uEdge is cast straight to TaskbarPosition, so that enum's values must match the
            // shell's edge codes.
            this.Position = (TaskbarPosition)data.uEdge;
            this.Bounds = Rectangle.FromLTRB(data.rc.left, data.rc.top, data.rc.right, data.rc.bottom);

            data.cbSize = (uint)Marshal.SizeOf(typeof(APPBARDATA));
            result = Shell32.SHAppBarMessage(ABM.GetState, ref data);
            int state = result.ToInt32();
            // The state is a bit mask where 1 means auto-hide and 2 means always-on-top, so a
            // state of 3 sets both flags.
            this.AlwaysOnTop = ((state & 2) == 2);
            this.AutoHide = ((state & 1) == 1);
        }
    }
}
