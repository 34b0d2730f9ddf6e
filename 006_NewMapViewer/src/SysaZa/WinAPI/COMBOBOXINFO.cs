/*
 * Sequential-layout struct matching the Win32 COMBOBOXINFO, which GetComboBoxInfo fills in. Field
 * order must follow the native layout, and cbSize must hold the struct size.
 */
using System;
using System.Runtime.InteropServices;

namespace SysaZa.WinAPI
{
    [StructLayout(LayoutKind.Sequential)]
    public struct COMBOBOXINFO
    {
        public Int32 cbSize;
        public RECT rcItem;
        public RECT rcButton;
        public Int32 stateButton;
        public IntPtr hwndCombo;
        public IntPtr hwndEdit;
        public IntPtr hwndList;
    }
}
