namespace CYVADEX
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Numeric values match the shell ABE_* edge codes, so the odd declaration order does not
    /// matter; the values must not change.
    /// </summary>
    public enum ABE : uint
    {
        Bottom = 3,
        Left = 0,
        Right = 2,
        Top = 1
    }

    /// <summary>
    /// Values are the shell ABM_* message numbers passed straight to SHAppBarMessage.
    /// </summary>
    public enum ABM : uint
    {
        Activate = 6,
        GetAutoHideBar = 7,
        GetState = 4,
        GetTaskbarPos = 5,
        New = 0,
        QueryPos = 2,
        Remove = 1,
        SetAutoHideBar = 8,
        SetPos = 3,
        SetState = 10,
        WindowPosChanged = 9
    }

    public static class ABS
    {
        public const int Autohide = 1;
        public const int AlwaysOnTop = 2;
    }

    /// <summary>
    /// cbSize must be set to the marshalled size of this struct before it is passed to
    /// SHAppBarMessage.
    /// </summary>
    public struct APPBARDATA
    {
        public uint cbSize;
        public IntPtr hWnd;
        public uint uCallbackMessage;
        public ABE uEdge;
        public RECT rc;
        public int lParam;
    }

    public struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }

    public static class Shell32
    {
        [DllImport("shell32.dll", SetLastError = true)]
        public static extern IntPtr SHAppBarMessage(ABM dwMessage, [In] ref APPBARDATA pData);
    }

    /// <summary>
    /// Left through Bottom count up from 0, so they have the same values as ABE and can be cast
    /// between the two; Unknown is -1 so it can never match a real edge.
    /// </summary>
    public enum TaskbarPosition
    {
        Unknown = -1,
        Left,
        Top,
        Right,
        Bottom
    }

    public static class User32
    {
        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
    }
}
