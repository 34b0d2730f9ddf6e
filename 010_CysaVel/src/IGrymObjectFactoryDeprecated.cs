/*
 * Declares a separate COM factory whose methods build a query from a type name, or a raster from a
 * Windows bitmap, icon or image-list handle. It does not inherit from either object factory, so
 * callers must query for its own interface ID to use it.
 */
namespace CysaVel
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [ComImport]
    [Guid("9530BC2D-E492-4CD4-BB88-08D48575F91D")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FNonExtensible)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGrymObjectFactoryDeprecated
    {
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CysaVel.IQuery CreateQuery([In] [MarshalAs(UnmanagedType.BStr)] string bsQueryType);
        
        /// <summary>
        /// The bitmap handle is declared as an OLE_HANDLE carried in a 32-bit int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CysaVel.IRaster CreateRasterFromHandle([In] [ComAliasName("stdole.OLE_HANDLE")] int hBitmap);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CysaVel.IRaster CreateRasterFromIcon([In] [ComAliasName("stdole.OLE_HANDLE")] int hIcon);
        
        /// <summary>
        /// Takes an image-list handle plus the integer index of the image to turn into a raster.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CysaVel.IRaster CreateRasterFromImageList([In] [ComAliasName("stdole.OLE_HANDLE")] int hImageList, [In] int nIndex);
    }
}
