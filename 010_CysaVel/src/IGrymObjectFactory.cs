/*
 * Declares a COM factory interface that builds the native map objects used elsewhere in the
 * namespace. It covers integer device points, rectangles and sizes; double map points and
 * rectangles; rasters; symbols; criteria sets; and popup menus. Each method returns a new
 * interface pointer, which the runtime wraps for managed use. Several results are meant to be
 * passed back in as inputs: a raster feeds MakeHighlightedRaster and CreateRasterMarkerSymbol, a
 * line symbol feeds CreateSimpleFillSymbol, and a size plus a symbol feed
 * CreateRasterSampleOfSymbol.
 */
namespace CysaVel
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// Because the interface is IUnknown-based, callers reach each member through its vtable slot
    /// in declaration order. Reordering, inserting or removing members would send calls to the
    /// wrong native function. The Guid is the interface ID the runtime queries for.
    /// </summary>
    [ComImport]
    [Guid("9FEEC37F-5EB0-421B-B36A-8719A0F4C9CC")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FNonExtensible)]
    public interface IGrymObjectFactory
    {
        
        /// <summary>
        /// PreserveSig is absent, so a failing HRESULT is raised as an exception and the declared
        /// return value comes from the method's retval out-parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CysaVel.IDevPoint CreateDevPoint([In] int nX, [In] int nY);
        
        /// <summary>
        /// Takes integer device coordinates as min and max corners. Nothing in this declaration
        /// enforces that min is not greater than max.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CysaVel.IDevRect CreateDevRect([In] int nMinX, [In] int nMinY, [In] int nMaxX, [In] int nMaxY);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CysaVel.IDevSize CreateDevSize([In] int nWidth, [In] int nHeight);
        
        /// <summary>
        /// Map coordinates are doubles, unlike the integer device coordinates of the Dev* factories
        /// above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CysaVel.IMapPoint CreateMapPoint([In] double nX, [In] double nY);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CysaVel.IMapRect CreateMapRect([In] double nMinX, [In] double nMinY, [In] double nMaxX, [In] double nMaxY);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CysaVel.IPopupMenu CreatePopupMenu();
        
        /// <summary>
        /// The command-line text crosses as a BSTR and comes back parsed as an ICommandLine.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CysaVel.ICommandLine ParseCommandLine([In] [MarshalAs(UnmanagedType.BStr)] string bsCmdLine);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CysaVel.IRaster CreateRasterFromFile([In] [MarshalAs(UnmanagedType.BStr)] string bsFileName);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CysaVel.IRaster CreateRasterFromMemory([In] System.Array saVal);
        
        /// <summary>
        /// clrHighlight is an OLE_COLOR carried as a 32-bit unsigned value. The source raster is
        /// passed in as an interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CysaVel.IRaster MakeHighlightedRaster([In] [MarshalAs(UnmanagedType.Interface)] CysaVel.IRaster pRaster, [In] [ComAliasName("stdole.OLE_COLOR")] uint clrHighlight);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CysaVel.IRasterSetEdit CreateRasterSet();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CysaVel.IRasterBag CreateRasterBag();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CysaVel.ISymbol CreateSymbol([In] CysaVel.SymbolType nType);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CysaVel.ISimpleLineSymbol CreateSimpleLineSymbol([In] CysaVel.SimpleLineStyle nStyle, [In] double nWidth, [In] [ComAliasName("stdole.OLE_COLOR")] uint clrLine);
        
        /// <summary>
        /// Takes a foreground and a background OLE_COLOR plus a border built as a line symbol, for
        /// example one returned by CreateSimpleLineSymbol.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CysaVel.ISimpleFillSymbol CreateSimpleFillSymbol([In] CysaVel.SimpleFillStyle nStyle, [In] [ComAliasName("stdole.OLE_COLOR")] uint clrForeground, [In] [ComAliasName("stdole.OLE_COLOR")] uint clrBackground, [In] [MarshalAs(UnmanagedType.Interface)] CysaVel.ILineSymbol pBorder);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CysaVel.IRasterMarkerSymbol CreateRasterMarkerSymbol([In] [MarshalAs(UnmanagedType.Interface)] CysaVel.IRaster pRaster, [In] double nScale);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CysaVel.ITextSymbol CreateTextSymbol([In] [MarshalAs(UnmanagedType.Interface)] stdole.IFont pFont, [In] [ComAliasName("stdole.OLE_COLOR")] uint clrText);
        
        /// <summary>
        /// The getter takes one vtable slot at this position. The DispId is metadata only and does
        /// not affect calls made through this IUnknown-based interface.
        /// </summary>
        [DispId(0x60010011)]
        CysaVel.IDirectoryViewCellFactory DirectoryHTMLViewCellFactory
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// The default of null lets callers omit the argument; any set given is passed in as an
        /// interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CysaVel.ICriteriaSet CreateCriteriaSet([In] [MarshalAs(UnmanagedType.Interface)] CysaVel.ICriteriaSet pToClone = null);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CysaVel.IDirectoryCriteriaHelper CreateDirectoryCriteriaHelper([In] [MarshalAs(UnmanagedType.Interface)] CysaVel.ICriteriaSet pCriteria);
        
        /// <summary>
        /// Combines a size, such as one from CreateDevSize, with a symbol from the Create*Symbol
        /// methods, and returns a raster.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CysaVel.IRaster CreateRasterSampleOfSymbol([In] [MarshalAs(UnmanagedType.Interface)] CysaVel.IDevSize pSize, [In] [MarshalAs(UnmanagedType.Interface)] CysaVel.ISymbol pSymbol);
    }
}
