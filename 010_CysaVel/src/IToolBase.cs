/*
 * Declares the base COM tool interface, which exposes only a read-only tag string marshalled as a
 * BSTR.
 */
#pragma warning disable 1591

namespace CysaVel
{
    using System;
    using System.Runtime.InteropServices;
    
    [ComImport()]
    [Guid("63E83B7E-B232-47EF-8535-F7C795933E1A")]
    [TypeLibType(((short)384))]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IToolBase
    {
        
        [DispId(0x60010000)]
        string Tag
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }
}
// END OF FILE
