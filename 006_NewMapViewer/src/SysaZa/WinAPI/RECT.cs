/*
 * Win32 RECT with four sequential int edges; interop depends on this field order.
 */
using System.Runtime.InteropServices;

namespace SysaZa.WinAPI
{
    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }
}
