/*
 * Delegate signature for hook callbacks passed to SetWindowsHookEx.
 */
using System;

namespace SysaZa.WinAPI
{
    public delegate int HookProc(int nCode, IntPtr wParam, IntPtr lParam);
}
