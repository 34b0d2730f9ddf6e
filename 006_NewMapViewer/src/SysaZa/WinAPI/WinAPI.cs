using System;
using System.Runtime.InteropServices;

namespace SysaZa.WinAPI
{
    /// <summary>
    /// Win32 constants and user32 imports used by the map viewer's windows, including popups that
    /// show without taking focus.
    /// </summary>
    public static class WinAPI
    {
        public const Int32 WM_USER = 1024;
        /// <summary>
        /// Up-down control message numbered from WM_USER, giving 1024 + 114 = 1138.
        /// </summary>
        public const Int32 UDM_GETPOS32 = WM_USER + 114;

        /// <summary>
        /// Same bit value as WS_EX_NOACTIVATE, but this one is a normal style for GWL_STYLE, not an
        /// extended style.
        /// </summary>
        public const uint WS_DISABLED = 0x8000000;
        public const uint WS_CLIPCHILDREN = 0x02000000;

        /// <summary>
        /// Places the window in the top position. The top position is the highest position. The Z-order is examined following the styles of the window.
        /// </summary>
        public const int HWND_TOP = 0;

        /// <summary>
        /// Hides the window and passes activation to another window.
        /// </summary>
        public const int SW_HIDE = 0;

        /// <summary>
        /// Shows the window in its recent size and position without activating it, so focus stays
        /// on the current window.
        /// </summary>
        public const int SW_SHOWNOACTIVATE = 4;

        /// <summary>
        /// Shows the window in its current state without activating it.
        /// </summary>
        public const int SW_SHOWNA = 8;

        /// <summary>
        /// Keeps SetWindowPos from activating the window, so a popup does not take focus.
        /// </summary>
        public const int SWP_NOACTIVATE = 0x0010;

        public const int SWP_SHOWWINDOW = 0x0040;
        /// <summary>
        /// Hides the window
        /// </summary>
        public const int SWP_HIDEWINDOW = 0x0080;

        /// <summary>
        /// Retains the current size (ignores the cx and cy parameters).
        /// </summary>
        public const int SWP_NOSIZE = 0x0001;

        /// <summary>
        /// Retains the current position (ignores X and Y parameters).
        /// </summary>
        public const int SWP_NOMOVE = 0x0002;

        /// <summary>
        /// Retains the current Z order (ignores the hWndInsertAfter parameter).
        /// </summary>
        public const int SWP_NOZORDER = 0x0004;

        public const int SWP_FRAMECHANGED = 0x0020;  // The frame changed: send WM_NCCALCSIZE

        /// <summary>
        /// Does not change the owner window's position in the Z order.
        /// </summary>
        public const int SWP_NOOWNERZORDER = 0x0200;  // Don't do owner Z ordering

        /// <summary>
        /// Retrieves the window styles.
        /// </summary>
        public const int GWL_STYLE = -16;

        /// <summary>
        /// Index for reading or writing extended styles such as WS_EX_NOACTIVATE and
        /// WS_EX_TOOLWINDOW through Get and SetWindowLong.
        /// </summary>
        public const int GWL_EXSTYLE = -20;

        /// <summary>
        /// Places the window at the top of the Z order.
        /// </summary>
        public const int WS_EX_TOPMOST = 0x00000008;

        /// <summary>
        /// The window is a tool window.
        /// </summary>
        public const int WS_EX_TOOLWINDOW = 0x00000080;

        /// <summary>
        /// Declared as uint because the high bit set does not fit a positive int; cast is needed
        /// before passing to SetWindowLong.
        /// </summary>
        public const uint WS_POPUP = 0x80000000;

        /// <summary>
        /// Windows EX_LAYERED Style
        /// </summary>
        public const int WS_EX_LAYERED = 0x00080000;

        /// <summary>
        /// A window with this style does not become the foreground window when the user clicks it.
        /// </summary>
        public const int WS_EX_NOACTIVATE = 0x8000000;

        /// <summary>
        /// The window has a border with a raised edge.
        /// </summary>
        public const int WS_EX_WINDOWEDGE = 0x0000100;

        /// <summary>
        /// A combination of styles WS_EX_PALETTEWINDOW=(WS_EX_WINDOWEDGE|WS_EX_TOOLWINDOW|WS_EX_TOPMOST)
        /// </summary>
        public const int WS_EX_PALETTEWINDOW = 0x00000188;

        public const uint WS_CHILD = 0x40000000;

        public const uint WS_BORDER = 0x800000;

        // Input Device State Change Messages

        /// <summary>
        /// Posted to the window with the keyboard focus when a nonsystem key is pressed.
        /// </summary>
        public const uint WM_KEYDOWN = 0x100;

        public const int WM_PAINT = 0xF;

        public const int WM_SETCURSOR = 0x0020;

        public const int WM_NCMOUSEMOVE = 0x00A0;

        public const int WM_NCHITTEST = 0x0084;

        /// <summary>
        /// Sent when a click lands on an inactive window; answering with MA_NOACTIVATE keeps focus
        /// where it is.
        /// </summary>
        public const int WM_MOUSEACTIVATE = 0x0021;

        public const int WM_CHAR = 0x0102;

        // The below are used to send clicks through when the window is set to NoActivate mode
        public const int WM_MOUSEMOVE = 0x200;
        /// <summary>
        /// Mouse messages forwarded by hand while the window is kept from activating.
        /// </summary>
        public const int WM_LBUTTONDOWN = 0x201;
        public const int WM_LBUTTONUP = 0x202;
        public const int WM_MOUSEWHEEL = 0x020A;


        /// <summary>
        /// Does not activate the window and does not discard the mouse message.
        /// </summary>
        public const int MA_NOACTIVATE = 0x0003;
        /// <summary>
        /// Hook type for SetWindowsHookEx that watches mouse messages.
        /// </summary>
        public const int WH_MOUSE = 7; 

        /// <summary>
        /// Hit-test results; HTTRANSPARENT lets a click pass to the window underneath.
        /// </summary>
        public const int HTERROR = -2;
        public const int HTTRANSPARENT = -1;
        public const int HTNOWHERE = 0;

        /// <summary>
        /// Each flag and window constant above is combined bitwise in calls to these imports.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        public static extern bool SetCursorPos(int X, int Y);
        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        public static extern short GetKeyState(int keyCode);

        /// <summary>
        /// Flags such as SWP_NOMOVE, SWP_NOSIZE and SWP_NOACTIVATE are or-ed into uFlags.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool SetWindowPos(IntPtr hWnd,
           // Window handle
           IntPtr hWndInsertAfter,
           // Placement-order handle
           int X,
           // Horizontal position
           int Y,
           // Vertical position
           int cx,
           // Width
           int cy,
           // Height
           uint uFlags);
        // Window positioning flags


        [DllImport("User32", CharSet = CharSet.Auto)]
        public static extern int SetWindowLong(IntPtr hWnd, int Index, int Value);
        /// <summary>
        /// Int return limits these calls to 32-bit style values as used with GWL_STYLE and
        /// GWL_EXSTYLE.
        /// </summary>
        [DllImport("User32", CharSet = CharSet.Auto)]
        public static extern int GetWindowLong(IntPtr hWnd, int Index);
        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        #region PInvoke declarations
        /// <summary>
        /// The hook handle is an Int32 here and must be passed back to CallNextHookEx and
        /// UnhookWindowsHookEx.
        /// </summary>
        [DllImport("user32.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public static extern Int32 SetWindowsHookEx(Int32 idHook, HookProc lpfn, IntPtr hInstance, Int32 threadId);

        [DllImport("user32.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public static extern bool UnhookWindowsHookEx(Int32 idHook);

        /// <summary>
        /// Hook procedures pass the message on through this call so other hooks in the chain still
        /// run.
        /// </summary>
        [DllImport("user32.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public static extern Int32 CallNextHookEx(Int32 idHook, Int32 nCode, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Used with messages such as UDM_GETPOS32 where both parameters fit 32-bit ints.
        /// </summary>
        [DllImport("User32.Dll", CallingConvention = CallingConvention.Winapi, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern IntPtr SendMessage(IntPtr hWnd, Int32 msg, Int32 wParam, Int32 lParam);

        /// <summary>
        /// A caret is created per window and shown with ShowCaret before SetCaretPos places it.
        /// </summary>
        [DllImport("User32.dll", SetLastError = false)]
        public static extern Boolean CreateCaret(IntPtr hWnd, IntPtr hBitmap, Int32 nWidth, Int32 nHeight);

        [DllImport("User32.dll", SetLastError = false)]
        public static extern Boolean ShowCaret(IntPtr hWnd);

        [DllImport("User32.dll", SetLastError = false)]
        public static extern Boolean SetCaretPos(Int32 X, Int32 Y);

        [DllImport("User32.Dll", CallingConvention = CallingConvention.Winapi, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern Boolean HideCaret(IntPtr hWnd);


        /// <summary>
        /// Retrieves information about the specified combo box.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool GetComboBoxInfo(IntPtr hwndCombo, ref COMBOBOXINFO pcbi);


        #endregion
    }
}
