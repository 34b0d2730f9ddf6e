using System.Runtime.InteropServices;

namespace CYVADEX.CYVADEX_Phone
{
    /// <summary>
    /// The Win32 SYSTEMTIME that APIDateTime passes to Kernel32: eight 16-bit fields, 16 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SYSTEMTIME
    {
        public ushort wYear;
        public ushort wMonth;
        public ushort wDayOfWeek;
        public ushort wDay;
        public ushort wHour;
        public ushort wMinute;
        public ushort wSecond;
        public ushort wMilliseconds;
    }
}
