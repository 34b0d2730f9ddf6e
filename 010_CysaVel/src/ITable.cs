/*
 * Declares a read-only COM table interface that exposes a type string, a record count and access
 * to one record at a time as an IDataRow.
 */
#pragma warning disable 1591

namespace CysaVel
{
    using System;
    using System.Runtime.InteropServices;

    [ComImport()]
    [Guid("3E97D2FB-EEC4-44D9-AD29-28ED456A48AF")]
    [TypeLibType(((short)384))]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITable
    {
        
        [DispId(0x60010000)]
        string Type
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(0x60010001)]
        int RecordCount
        {
            get;
        }
        
        /// <summary>
        /// PreserveSig is not set, so a failing HRESULT from the native side surfaces as a
        /// COMException.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IDataRow GetRecord([In()] int nIndex);
    }
}
// END OF FILE
