/*
 * Declares the COM interface of a submenu that extends IMenu. It takes controls as raw IUnknown
 * pointers and can create nested submenus, each given a placement code and a caption.
 */
#pragma warning disable 1591

namespace CysaVel
{
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The interface is IUnknown-based, so calls bind by vtable slot, and the order of these
    /// members must match the native interface.
    /// </summary>
    [ComImport()]
    [Guid("8BCDC1F9-C9CE-4D5F-A83B-68BEB76B1400")]
    [TypeLibType(((short)384))]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISubMenu : IMenu
    {
        
        void AddControl([In()] [MarshalAs(UnmanagedType.IUnknown)] object pCtl);
        
        void RemoveControl([In()] [MarshalAs(UnmanagedType.IUnknown)] object pCtl);
        
        /// <summary>
        /// Returns a new nested ISubMenu; both strings cross the boundary as BSTRs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISubMenu AddSubMenu([In()] [MarshalAs(UnmanagedType.BStr)] string bsPlacementCode, [In()] [MarshalAs(UnmanagedType.BStr)] string bsCaption);

        [DispId(0x60020000)]
        string PlacementCode
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(0x60020001)]
        string Caption
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }
}
// END OF FILE
