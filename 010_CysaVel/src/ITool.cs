/*
 * Declares the COM interface of an interactive tool. The host switches it on or off, passes it
 * keyboard and mouse input and click positions, lets it draw on a map device, and reads its tag
 * and cursor handle.
 */
#pragma warning disable 1591

namespace CysaVel
{
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Tag repeats IToolBase.Tag with the same DispId so that it fills the first vtable slot, since
    /// interop interfaces do not inherit base slots.
    /// </summary>
    [ComImport()]
    [Guid("8B25C9C9-5FD8-4C6D-B8A3-AF12FDD17C3A")]
    [TypeLibType(((short)384))]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITool : IToolBase
    {
        
        [DispId(0x60010000)]
        string Tag
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(0x60020000)]
        [ComAliasName("stdole.OLE_HANDLE")]
        int Cursor
        {
            [return: ComAliasName("stdole.OLE_HANDLE")]
            get;
        }
        
        /// <summary>
        /// Activation and the input handlers return a bool to the native caller, while OnClick and
        /// OnDraw return nothing.
        /// </summary>
        bool Activate([In()] bool bActivate);
        
        bool OnKeyDown([In()] int nChar, [In()] int nShift);
        
        bool OnKeyUp([In()] int nChar, [In()] int nShift);
        
        /// <summary>
        /// nButton uses MouseButton, where 0 means no button; OnMouseMove takes no button argument.
        /// </summary>
        bool OnMouseDown([In()] CysaVel.MouseButton nButton, [In()] int nShift, [In()] int nX, [In()] int nY);
        
        bool OnMouseDblClk([In()] CysaVel.MouseButton nButton, [In()] int nShift, [In()] int nX, [In()] int nY);
        
        bool OnMouseUp([In()] CysaVel.MouseButton nButton, [In()] int nShift, [In()] int nX, [In()] int nY);
        
        bool OnMouseMove([In()] int nShift, [In()] int nX, [In()] int nY);
        
        void OnClick([In()] int nX, [In()] int nY);
        
        void OnDraw([In()] [MarshalAs(UnmanagedType.Interface)] IMapDevice pDevice);
    }
}

// END OF FILE
