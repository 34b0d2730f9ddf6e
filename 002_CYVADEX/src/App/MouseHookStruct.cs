using System;
using System.Runtime.InteropServices;

namespace CYVADEX.App
{
    /// <summary>
    /// A screen point as the mouse hook reports it (Win32 POINT).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct POINT
    {
        public int x;
        public int y;
    }

    /// <summary>
    /// What a WH_MOUSE hook gets in lParam (Win32 MOUSEHOOKSTRUCT).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct MouseHookStruct
    {
        public POINT pt;
        public IntPtr hwnd;
        public int wHitTestCode;
        public IntPtr dwExtraInfo;
    }
}
