namespace CYVADEX.App
{
    using System;
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    /// Separate copy of RECT in the App namespace; it has the same layout as CYVADEX.RECT but is a
    /// distinct type, so the two cannot be assigned to each other.
    /// </summary>
    public struct COMBOBOXINFO
    {
        /// <summary>
        /// cbSize must hold the marshalled size of the struct before GetComboBoxInfo is called, or
        /// the call fails.
        /// </summary>
        public int cbSize;
        public CYVADEX.App.RECT rcItem;
        public CYVADEX.App.RECT rcButton;
        public int stateButton;
        public IntPtr hwndCombo;
        public IntPtr hwndEdit;
        public IntPtr hwndList;
    }

    public struct DATETIMEPICKERINFO
    {
        public int cbSize;
        public CYVADEX.App.RECT rcCheck;
        public int stateCheck;
        public CYVADEX.App.RECT rcButton;
        public int stateButton;
        public IntPtr hwndEdit;
        public IntPtr hwndUD;
        public IntPtr hwndDropDown;
    }

    /// <summary>
    /// Hook callback: return the result of CallNextHookEx unless the event should be swallowed.
    /// Keep a live reference to the delegate for as long as the hook is installed, or the GC can
    /// collect it while native code still calls it.
    /// </summary>
    public delegate int HookProc(int nCode, int wParam, IntPtr lParam);

    /// <summary>
    /// Field order matches the low-level keyboard hook record that lParam points to, so read it
    /// with Marshal.PtrToStructure.
    /// </summary>
    public struct KeyboardHookStruct
    {
        public int VirtualKeyCode;
        public int ScanCode;
        public int Flags;
        public int Time;
        public int ExtraInfo;
    }

    public struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }

    public static class api
    {
        public const int WM_USER = 0x400;
        /// <summary>
        /// UDM_GETPOS32 is WM_USER + 0x72, the up-down control message that returns the 32-bit
        /// position.
        /// </summary>
        public const int UDM_GETPOS32 = 0x472;
        public const int HWND_TOP = 0;
        public const int SW_HIDE = 0;
        public const int SW_SHOWNA = 8;
        public const int SW_SHOWNOACTIVATE = 4;
        public const int SWP_NOACTIVATE = 0x10;
        public const int SWP_SHOWWINDOW = 0x40;
        public const int SWP_HIDEWINDOW = 0x80;
        public const int SWP_NOSIZE = 1;
        public const int SWP_NOMOVE = 2;
        public const int SWP_NOZORDER = 4;
        public const int SWP_FRAMECHANGED = 0x20;
        public const int SWP_NOOWNERZORDER = 0x200;
        public const int GWL_STYLE = -16;
        public const int GWL_EXSTYLE = -20;
        public const int WH_KEYBOARD = 2;
        public const int WH_MOUSE = 7;
        public const int WH_SHELL = 10;
        public const int WH_KEYBOARD_LL = 13;
        public const uint WS_DISABLED = 0x8000000;
        public const uint WS_CLIPCHILDREN = 0x2000000;
        /// <summary>
        /// 0x80000000 does not fit in an int, so the WS_* style constants are uint; cast them with
        /// unchecked when combining them with the int from GetWindowLong.
        /// </summary>
        public const uint WS_POPUP = 0x80000000;
        public const uint WS_CHILD = 0x40000000;
        public const uint WS_BORDER = 0x800000;
        public const int WM_KEYDOWN = 0x100;
        public const int WM_KEYUP = 0x101;
        public const int WM_SYSKEYDOWN = 260;
        public const int WM_PAINT = 15;
        public const int WM_SETFONT = 0x30;
        public const int WM_SETCURSOR = 0x20;
        public const int WM_NCMOUSEMOVE = 160;
        public const int WM_NCHITTEST = 0x84;
        public const int WM_MOUSEACTIVATE = 0x21;
        public const int WM_CHAR = 0x102;
        public const int WM_MOUSEMOVE = 0x200;
        public const int WM_LBUTTONDOWN = 0x201;
        public const int WM_LBUTTONUP = 0x202;
        public const int WM_MOUSEWHEEL = 0x20a;
        public const int MA_NOACTIVATE = 3;
        public const int HTERROR = -2;
        public const int HTTRANSPARENT = -1;
        public const int HTNOWHERE = 0;
        public const int WS_EX_TOPMOST = 8;
        public const int WS_EX_TOOLWINDOW = 0x80;
        public const int WS_EX_LAYERED = 0x80000;
        public const int WS_EX_NOACTIVATE = 0x8000000;
        public const int WS_EX_WINDOWEDGE = 0x100;
        /// <summary>
        /// 0x188 equals WS_EX_WINDOWEDGE | WS_EX_TOOLWINDOW | WS_EX_TOPMOST (0x100 + 0x80 + 0x8).
        /// </summary>
        public const int WS_EX_PALETTEWINDOW = 0x188;
        public const int THREAD_TERMINATE = 1;
        public const int HSHELL_LANGUAGE = 8;
        public const int VK_NUMPAD0 = 0x60;
        public const int VK_NUMPAD1 = 0x61;
        public const int VK_NUMPAD2 = 0x62;
        public const int VK_NUMPAD3 = 0x63;
        /// <summary>
        /// 100 is 0x64; this keeps the numpad keys consecutive from 0x60 to 0x69.
        /// </summary>
        public const int VK_NUMPAD4 = 100;
        public const int VK_NUMPAD5 = 0x65;
        public const int VK_NUMPAD6 = 0x66;
        public const int VK_NUMPAD7 = 0x67;
        public const int VK_NUMPAD8 = 0x68;
        public const int VK_NUMPAD9 = 0x69;
        public const int VK_NUMLOCK = 0x90;
        public const int KEYEVENTF_EXTENDEDKEY = 1;
        public const int KEYEVENTF_KEYUP = 2;
        [DllImport("User32.dll")]
        public static extern bool CreateCaret(IntPtr hWnd, IntPtr hBitmap, int nWidth, int nHeight);
        [DllImport("User32.dll")]
        public static extern bool GetComboBoxInfo(IntPtr hwndCombo, ref COMBOBOXINFO pcbi);
        [DllImport("user32.dll", CharSet=CharSet.Auto, ExactSpelling=true)]
        public static extern short GetKeyState(int keyCode);
        [DllImport("User32", CharSet=CharSet.Auto)]
        public static extern int GetWindowLong(IntPtr hWnd, int Index);
        [DllImport("User32.Dll", CharSet=CharSet.Ansi, SetLastError=true)]
        public static extern bool HideCaret(IntPtr hWnd);
        [DllImport("user32.dll", CharSet=CharSet.Auto, CallingConvention=CallingConvention.StdCall)]
        public static extern int CallNextHookEx(int idHook, int nCode, int wParam, IntPtr lParam);
        [DllImport("User32.Dll", CharSet=CharSet.Ansi, SetLastError=true)]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);
        [DllImport("user32.dll", CharSet=CharSet.Auto)]
        public static extern void keybd_event(byte bVk, byte bScan, ulong dwFlags, IntPtr dwExtraInfo);
        [DllImport("User32", CharSet=CharSet.Auto)]
        public static extern int SetWindowLong(IntPtr hWnd, int Index, int Value);
        [DllImport("user32.dll", CharSet=CharSet.Auto, CallingConvention=CallingConvention.StdCall)]
        public static extern int SetWindowsHookEx(int idHook, HookProc lpfn, IntPtr hInstance, int threadId);
        [DllImport("user32.dll", CharSet=CharSet.Auto, CallingConvention=CallingConvention.StdCall)]
        public static extern bool UnhookWindowsHookEx(int idHook);
        [DllImport("Kernel32.dll")]
        public static extern IntPtr OpenThread(int dwDesiredAccess, bool bInheritHandle, int dwThreadId);
        [DllImport("User32.dll")]
        public static extern bool SetCaretPos(int X, int Y);
        [DllImport("user32.dll", CharSet=CharSet.Auto, ExactSpelling=true)]
        public static extern bool SetCursorPos(int X, int Y);
        [DllImport("user32.dll", CharSet=CharSet.Auto, ExactSpelling=true)]
        public static extern bool SetForegroundWindow(IntPtr hWnd);
        [DllImport("user32.dll")]
        public static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);
        [DllImport("User32.dll")]
        public static extern bool ShowCaret(IntPtr hWnd);
        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
        [DllImport("Kernel32.dll")]
        public static extern bool TerminateThread(IntPtr hThread, int dwExitCode);
        [DllImport("winmm.dll")]
        public static extern long mciSendString(string strCommand, StringBuilder strReturn, int iReturnLength, IntPtr hwndCallback);
    }

    /// <summary>
    /// Levels are not in numeric order: Default is -1 and None is 0, while User, Org and Main run 1
    /// to 3. Do not compare these by their numbers.
    /// </summary>
    public enum _ET_ConfigParamLevel
    {
        Default = -1,
        Main = 3,
        None = 0,
        Org = 2,
        User = 1
    }

    public enum _ET_ConfigParamType
    {
        Char = 1,
        DateTime = 2,
        Integer = 3,
        KeyCode = 4,
        None = 0,
        Number = 5
    }

    /// <summary>
    /// Values are spaced out, from Normal 0 through Green 20, Yellow 30 and Red 70 to Notice 100,
    /// so they can be compared by size and new levels can go in between.
    /// </summary>
    public enum _ET_OrderWarningLevel
    {
        Green = 20,
        Normal = 0,
        Notice = 100,
        Red = 70,
        Yellow = 30
    }

    public enum _e_TypeNote
    {
        None = 0,
        Sleep = 1,
        Sound = 2
    }
}
