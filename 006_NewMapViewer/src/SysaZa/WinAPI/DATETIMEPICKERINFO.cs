/*
 * Sequential-layout struct matching the Win32 DATETIMEPICKERINFO. Field order must follow the
 * native layout, and cbSize must hold the struct size when the struct is passed to Windows.
 */
using System;
using System.Runtime.InteropServices;

namespace SysaZa.WinAPI
{
    [StructLayout(LayoutKind.Sequential)]
    public struct DATETIMEPICKERINFO
    {
        public System.Int32 cbSize;
        public RECT rcCheck;
        public System.Int32 stateCheck;
        public RECT rcButton;
        public System.Int32 stateButton;
        public IntPtr hwndEdit;
        public IntPtr hwndUD;
        public IntPtr hwndDropDown;
    }
}
