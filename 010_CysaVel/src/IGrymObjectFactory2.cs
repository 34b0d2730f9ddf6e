/*
 * Extends the object factory with methods that create controls, raster bags from memory, shapes
 * and features. COM interop lays out a derived interface's vtable as the base slots followed by
 * its own, but .NET interface inheritance does not supply those base slots. So every base member
 * is declared again here in the same order, and the new members follow after them. Callers holding
 * this interface can reach both the old and the new factory methods through a single reference.
 */
namespace CysaVel
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// Has its own interface ID, separate from the base factory. The runtime queries for this ID
    /// when a caller casts to IGrymObjectFactory2.
    /// </summary>
    [ComImport]
    [Guid("39099042-45D5-47AB-ADA5-6803865F5FBD")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FNonExtensible)]
    public interface IGrymObjectFactory2 : CysaVel.IGrymObjectFactory
    {
        
        /// <summary>
        /// This and the following redeclared members must match the base interface's order and
        /// signatures exactly, or every later slot, including the new methods, would shift.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CysaVel.IDevPoint CreateDevPoint([In] int nX, [In] int nY);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CysaVel.IDevRect CreateDevRect([In] int nMinX, [In] int nMinY, [In] int nMaxX, [In] int nMaxY);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CysaVel.IDevSize CreateDevSize([In] int nWidth, [In] int nHeight);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CysaVel.IMapPoint CreateMapPoint([In] double nX, [In] double nY);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CysaVel.IMapRect CreateMapRect([In] double nMinX, [In] double nMinY, [In] double nMaxX, [In] double nMaxY);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CysaVel.IPopupMenu CreatePopupMenu();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CysaVel.ICommandLine ParseCommandLine([In] [MarshalAs(UnmanagedType.BStr)] string bsCmdLine);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CysaVel.IRaster CreateRasterFromFile([In] [MarshalAs(UnmanagedType.BStr)] string bsFileName);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CysaVel.IRaster CreateRasterFromMemory([In] System.Array saVal);
        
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
        /// The property getter must stay between CreateTextSymbol and CreateCriteriaSet to match
        /// the base slot order.
        /// </summary>
        [DispId(0x60010011)]
        CysaVel.IDirectoryViewCellFactory DirectoryHTMLViewCellFactory
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CysaVel.ICriteriaSet CreateCriteriaSet([In] [MarshalAs(UnmanagedType.Interface)] CysaVel.ICriteriaSet pToClone = null);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CysaVel.IDirectoryCriteriaHelper CreateDirectoryCriteriaHelper([In] [MarshalAs(UnmanagedType.Interface)] CysaVel.ICriteriaSet pCriteria);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CysaVel.IRaster CreateRasterSampleOfSymbol([In] [MarshalAs(UnmanagedType.Interface)] CysaVel.IDevSize pSize, [In] [MarshalAs(UnmanagedType.Interface)] CysaVel.ISymbol pSymbol);
        
        /// <summary>
        /// First member added by this interface; it and the ones after it occupy slots past the end
        /// of the base vtable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CysaVel.IGrymControl CreateGrymControl([In] CysaVel.GrymControlType nType);
        
        /// <summary>
        /// Counterpart to CreateRasterFromMemory that returns a raster bag instead of a single
        /// raster.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CysaVel.IRasterBag CreateRasterBagFromMemory([In] System.Array saVal);
        
        /// <summary>
        /// Returns the control through an interface pointer, although the declared type is
        /// GrymHTMLViewControl rather than an I-prefixed interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CysaVel.GrymHTMLViewControl CreateGrymHTMLViewControl();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CysaVel.IShapeFill CreateShape();
        
        /// <summary>
        /// Takes the owning layer as an interface pointer together with an integer index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CysaVel.IFeature CreateFeature([In] [MarshalAs(UnmanagedType.Interface)] CysaVel.ILayer pLayer, [In] int nIndex);
    }
}
