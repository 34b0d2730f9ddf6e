/*
 * Declares a COM interface bound by vtable with one method that takes an index and returns an int;
 * warning CS1591 is turned off because the members have no XML docs.
 */
#pragma warning disable 1591

namespace CysaVel
{
    using System;
    using System.Runtime.InteropServices;
    
    [ComImport()]
    [Guid("8180847E-7ED4-4109-8891-0728E540446B")]
    [TypeLibType(((short)384))]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IStdDirectoryQuickFilter
    {
        
        int SkipCount([In()] int nIndex);
    }
}
// END OF FILE
