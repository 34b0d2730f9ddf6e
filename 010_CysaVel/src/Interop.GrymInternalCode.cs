namespace CysaVel {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;


    /// <summary>
    /// This interface allows access to a layer's children collection.
    /// </summary>
    [ComImport()]
    [Guid("0F3D6150-F7AF-4738-9841-72898462E96E")]
    [TypeLibType(((short)0x0180))]
    [InterfaceType(((short)1))]
    public interface ILayerCollection {

        /// <summary>
        /// Adds an existing ILayer-derived object to this collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddLayer([In(), MarshalAs(UnmanagedType.Interface)] ILayer pVal);
        /// <summary>
        /// Removes the specified layer object from this collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveLayer([In(), MarshalAs(UnmanagedType.Interface)] ILayer pVal);
        /// <summary>
        /// Searches for the first layer that matches the pattern in the tag parameter.  If not found, this function returns null reference (Nothing visual basic)
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayer FindLayer([In(), MarshalAs(UnmanagedType.BStr)] string bsTag);
        /// <summary>
        /// Dispatch id 0x6004a003 is the fourth slot after the three methods above. The engine
        /// finds members by vtable position, so this indexer must stay after FindLayer.
        /// </summary>
        [IndexerName("MapInfoLayer")]
        [DispId(0x6004a003)]
        IMapInfoLayer this[[In(), MarshalAs(UnmanagedType.Interface)] IGrymLayer pLayer] {
            // The C# indexer is exposed under the name MapInfoLayer and is keyed by an IGrymLayer,
            // not an index. It is get-only, so MapInfoLayer entries cannot be assigned through
            // this collection.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
    /// <summary>
    /// An IUnknown-based vtable interface like the others here. The order of AddElement and
    /// RemoveElement fixes their slots, so do not reorder them or insert members between them.
    /// </summary>
    [ComImport()]
    [TypeLibType(((short)0x0180))]
    [Guid("D29EEA28-E455-4057-AAEA-8BD472406A8C")]
    [InterfaceType(((short)1))]
    public interface ILegend {

        /// <summary>
        /// Adds a user defined symbol to the legend
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddElement([In(), MarshalAs(UnmanagedType.Interface)] ILegendItem pVal);
        /// <summary>
        /// Removes a user defined symbol from the legend
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveElement([In(), MarshalAs(UnmanagedType.Interface)] ILegendItem pVal);
    }
    /// <summary>
    /// This interface provides the hooks that allow users to define custom legend entries. This is accomplished by deriving a new class that implements the ILegendItem interface.
    /// </summary>
    [ComImport()]
    [TypeLibType(((short)0x0180))]
    [Guid("AB995D08-B1A9-448A-8DFE-B581CF2B7835")]
    [InterfaceType(((short)1))]
    public interface ILegendItem {
        /// <summary>
        /// This is the only member of ILegendItem, so it holds the first slot after IUnknown.
        /// Implementers must supply both accessors, in this order.
        /// </summary>
        [DispId(0x6004a000)]
        bool VisibleState {
            // The getter comes before the setter because COM lays out property accessors in the
            // order they are declared.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // The value is passed in only; the engine reads it and does not write it back.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
    }
    /// <summary>
    /// This interface provides access to line symbol drawing functions and properties.
    /// </summary>
    [ComImport()]
    [TypeLibType(((short)0x0180))]
    [Guid("224A8CEC-2749-43D6-8ECF-E0ED321448AA")]
    [InterfaceType(((short)1))]
    public interface ILineSymbol : ISymbol {

        /// <summary>
        /// The IGrymLineSymbol::Draw method draws either a feature or part of a feature, depending on if the optional parameters are specified.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Draw([In(), MarshalAs(UnmanagedType.Interface)] IMapDevice pDevice, [In(), MarshalAs(UnmanagedType.Struct)] object vtPoints, [In(), Optional(), MarshalAs(UnmanagedType.Struct)] object vtParts, [In(), Optional(), MarshalAs(UnmanagedType.Struct)] object vtAdditionalData);
        /// <summary>
        /// This member function renders the symbol on the sample window (maybe a list box or combo box) as part of a Windows owner-drawn ListBox or ComboBox.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DrawSample([In(), ComAliasName("stdole.OLE_HANDLE")] int hDC, [In(), MarshalAs(UnmanagedType.Interface)] IDevRect pDevRect);
        /// <summary>
        /// This function makes a highlighted version of the symbol.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ISymbol CloneHighlighted([In(), ComAliasName("stdole.OLE_COLOR")] uint clrHightlight);
        /// <summary>
        /// This member function determines whether the specified device point is within the given line.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsPointInside([In(), MarshalAs(UnmanagedType.Interface)] IMapDevice pDevice, [In(), MarshalAs(UnmanagedType.Interface)] IMapPoint pPos, [In(), MarshalAs(UnmanagedType.Struct)] object vtPoints, [In(), Optional(), MarshalAs(UnmanagedType.Struct)] object vtParts, [In(), Optional(), MarshalAs(UnmanagedType.Struct)] object vtAdditionalData);
    }
    /// <summary>
    /// Interface for IListBoxItemDrawInfo
    /// </summary>
    [ComImport()]
    [TypeLibType(((short)0x0180))]
    [InterfaceType(((short)1))]
    [Guid("C4B32C93-CE9D-40C9-A2DF-E96571B16FCA")]
    public interface IListBoxItemDrawInfo {
        /// <summary>
        /// Type of owner-draw request
        /// </summary>
        [DispId(0x6004a000)]
        int ItemAction {
            // All members here are read-only. The interface only carries owner-draw data into
            // IListBoxItemDrawer.DrawItem, and the receiver cannot change the values.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// State of item to be drawn
        /// </summary>
        [DispId(0x6004a001)]
        int ItemState {
            // This is passed through as a plain int. Any flag meaning comes from the engine, and
            // this file gives no mapping for it.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Window handle of the control 
        /// </summary>
        [DispId(0x6004a002)]
        [ComAliasName("stdole.OLE_HANDLE")]
        int WindowHandle {
            // OLE_HANDLE is marshalled as a 32-bit int, so the handle arrives as a number rather
            // than an IntPtr.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: ComAliasName("stdole.OLE_HANDLE")]
            get;
        }
        /// <summary>
        /// Device Context
        /// </summary>
        [DispId(0x6004a003)]
        [ComAliasName("stdole.OLE_HANDLE")]
        int WindowDC {
            // This is a device context handle, also passed as a 32-bit int. It is valid only for
            // the duration of the DrawItem call that supplied it.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: ComAliasName("stdole.OLE_HANDLE")]
            get;
        }
        /// <summary>
        /// IDevRect info of the item to be drawn
        /// </summary>
        [DispId(0x6004a004)]
        IDevRect ItemRect {
            // The rectangle is a COM object, not a struct. Read its values during the callback
            // rather than holding on to the reference.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// 32-bit value given to the owner-drawn control item via the LB_SETITEMDATA and CB_SETITEMDATA messages
        /// </summary>
        [DispId(0x6004a005)]
        object ItemData {
            // This is marshalled as a VARIANT (UnmanagedType.Struct), so the caller receives a
            // boxed value and must cast it to the type that was stored.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }
        /// <summary>
        /// Index of the item 
        /// </summary>
        [DispId(0x6004a006)]
        int ItemID {
            // Slot 0x6004a006 is last. Any new member belongs after this one, not before it.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
    /// <summary>
    /// Interface for IListBoxItemDrawer
    /// </summary>
    [ComImport()]
    [InterfaceType(((short)1))]
    [TypeLibType(((short)0x0180))]
    [Guid("5F10FA9A-D29A-489B-B97E-A1E8166B386D")]
    public interface IListBoxItemDrawer {
        /// <summary>
        /// Function that is called during ListBox item DrawItem() callback
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DrawItem([In(), MarshalAs(UnmanagedType.Interface)] IListBoxItemDrawInfo pVal);
    }
    /// <summary>
    /// This interface provides access to map properties and methods. The IGrymMap is the Map object which can contain multiple layers and graphic features. Note that to display a map, the size attributes of the cysaVel control must not be zero.
    /// </summary>
    [ComImport()]
    [InterfaceType(((short)1))]
    [Guid("4B99828C-3CB0-4BA4-8DCA-49929B497661")]
    [TypeLibType(((short)0x0180))]
    public interface IMap {

        /// <summary>
        /// The IGrymMap::FullExtent property returns a rectangle representing the full extent of the control (viewport). The FullExtent is in map coordinates.
        /// </summary>
        [DispId(0x6004a000)]
        IMapRect FullExtent {
            // IMap members are bound by vtable order. IMap2 repeats every one of them in the same
            // sequence, so any change here must be mirrored there.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// The IGrymMap::ShowFullExtent method sets the map visible rectangle to the full extent of the control. The map display will redraw.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ShowFullExtent();
        /// <summary>
        /// The IGrymMap::Invalidate method forces the map to redraw.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Invalidate([In()] bool bForceRedraw = false);
        /// <summary>
        /// This method flash the point pPtMap on the cysaVel control.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ShowPos([In(), MarshalAs(UnmanagedType.Interface)] IMapPoint pPtMap, [In()] int nScale, [In()] bool bFlash, [In()] bool bDisableFly = false);
        /// <summary>
        /// The IGrymMap::SetMapVisibleRect method sets the current MapVisibleRect property to the visible rectangle provided.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetMapVisibleRect([In(), MarshalAs(UnmanagedType.Interface)] IMapRect newVal, [In()] bool bDisableFly = false);
        /// <summary>
        /// The IGrymMap::GetMapVisibleRect method gets the current MapVisibleRect
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMapRect GetMapVisibleRect();
        /// <summary>
        /// The IGrymMap::HWindow property returns the window handle value of the control. This property is read-only.
        /// </summary>
        [ComAliasName("stdole.OLE_HANDLE")]
        [DispId(0x6004a006)]
        int HWindow {
            // The window handle is returned as a 32-bit OLE_HANDLE int.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: ComAliasName("stdole.OLE_HANDLE")]
            get;
        }
        /// <summary>
        /// The IGrymMap::Layers property is the object containing all layers of the control.
        /// </summary>
        [DispId(0x6004a007)]
        ILayerCollection Layers {
            // This returns the collection object itself. Adding or removing layers through it
            // changes the map's layers.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// The IGrymMap::Tools property returns a IGrymMapTools object which encapsulates cysaVel's tools in a single object.
        /// </summary>
        [DispId(0x6004a008)]
        IMapTools Tools {
            // This is a read-only accessor; no setter is declared in this interface.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// The IGrymMap::ContextMenu returns the IGrymPopupMenu object associated with the map control.
        /// </summary>
        [DispId(0x6004a009)]
        IPopupMenu ContextMenu {
            // This is a read-only accessor that returns the menu object bound to the map.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// Copy (Redraw) part outside the window client area
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CopyMap([In(), MarshalAs(UnmanagedType.Interface)] IDevRect pSource, [In(), ComAliasName("stdole.OLE_HANDLE")] int hDCDest, [In(), MarshalAs(UnmanagedType.Interface)] IDevPoint pDest);
        /// <summary>
        /// Dispatch object to access the CoordinateTransformation associated with the cysaVel map control
        /// </summary>
        [DispId(0x6004a00b)]
        object CoordinateTransformation {
            // This is typed only as IUnknown. Cast it to IMapCoordinateTransformationGeo or
            // IMapCoordinateTransformationUTM; the cast performs a QueryInterface and throws
            // InvalidCastException if that interface is not supported.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
        }
        /// <summary>
        /// This is slot 0x6004a00c and comes between CoordinateTransformation and GetSelection.
        /// </summary>
        [DispId(0x6004a00c)]
        IMapInfoControllers MapInfoControllers {
            // This is a get-only interface pointer, with no setter.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// The defaults "" and false are stored as optional-parameter metadata and compiled into
        /// each caller. Changing them here affects only code that is recompiled.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ISelection GetSelection([In(), MarshalAs(UnmanagedType.BStr)] string bsTag = "", [In()] bool bForceCreate = false);
    }
    /// <summary>
    /// This interface provides access to map properties and methods. The IGrymMap is the Map object which can contain multiple layers and graphic features. Note that to display a map, the size attributes of the cysaVel control must not be zero.
    /// </summary>
    [ComImport()]
    [TypeLibType(((short)0x0180))]
    [Guid("E782F45E-98E2-47DB-8D61-3E9578E78AD4")]
    [InterfaceType(((short)1))]
    public interface IMap2 : IMap {
        /// <summary>
        /// .NET does not carry base interface members into a derived COM vtable. IMap2 therefore
        /// redeclares all of IMap in the same order so that its own new slots, such as
        /// CreateInfoCard, land after them.
        /// </summary>
        [DispId(0x6004a000)]
        IMapRect FullExtent {
            // This must match IMap.FullExtent's position and marshalling exactly.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// The IGrymMap::ShowFullExtent method sets the map visible rectangle to the full extent of the control. The map display will redraw
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ShowFullExtent();
        /// <summary>
        /// The IGrymMap::Invalidate method forces the map to redraw. If bForceRedraw is set to True, the map is forced to redraw. If bForceRedraw is set to False, the effect of this function is delayed until control returns to the message loop
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Invalidate([In()] bool bForceRedraw = false);
        /// <summary>
        /// This method flash the point pPtMap on the cysaVel control
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ShowPos([In(), MarshalAs(UnmanagedType.Interface)] IMapPoint pPtMap, [In()] int nScale, [In()] bool bFlash, [In()] bool bDisableFly = false);
        /// <summary>
        /// This is a redeclaration of IMap.SetMapVisibleRect and must keep the same slot and
        /// parameter order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetMapVisibleRect([In(), MarshalAs(UnmanagedType.Interface)] IMapRect newVal, [In()] bool bDisableFly = false);
        /// <summary>
        /// This is a redeclaration of IMap.GetMapVisibleRect and must stay directly after
        /// SetMapVisibleRect.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMapRect GetMapVisibleRect();
        /// <summary>
        /// This is a redeclaration of IMap.HWindow with the same 32-bit OLE_HANDLE return.
        /// </summary>
        [DispId(0x6004a006)]
        [ComAliasName("stdole.OLE_HANDLE")]
        int HWindow {
            // The getter is the only accessor, matching the base interface.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: ComAliasName("stdole.OLE_HANDLE")]
            get;
        }
        /// <summary>
        /// This is a redeclaration of IMap.Layers and must keep its slot.
        /// </summary>
        [DispId(0x6004a007)]
        ILayerCollection Layers {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// This is a redeclaration of IMap.Tools and must keep its slot.
        /// </summary>
        [DispId(0x6004a008)]
        IMapTools Tools {
            // The getter only, as in IMap.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// This is a redeclaration of IMap.ContextMenu and must keep its slot.
        /// </summary>
        [DispId(0x6004a009)]
        IPopupMenu ContextMenu {
            // The getter only, as in IMap.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// This is a redeclaration of IMap.CopyMap with the same three parameters in the same
        /// order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CopyMap([In(), MarshalAs(UnmanagedType.Interface)] IDevRect pSource, [In(), ComAliasName("stdole.OLE_HANDLE")] int hDCDest, [In(), MarshalAs(UnmanagedType.Interface)] IDevPoint pDest);
        /// <summary>
        /// Dispatch object to access the CoordinateTransformation associated with the cysaVel map control
        /// </summary>
        [DispId(0x6004a00b)]
        object CoordinateTransformation {
            // This is the same IUnknown-typed accessor as in IMap; callers cast the result to a
            // transformation interface.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
        }
        /// <summary>
        /// This is a redeclaration of IMap.MapInfoControllers and must keep its slot.
        /// </summary>
        [DispId(0x6004a00c)]
        IMapInfoControllers MapInfoControllers {
            // The getter only, as in IMap.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// Gets the named selection
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ISelection GetSelection([In(), MarshalAs(UnmanagedType.BStr)] string bsTag = "", [In()] bool bForceCreate = false);
        /// <summary>
        /// Create and insert a new info card
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Callout CreateInfoCard([In(), MarshalAs(UnmanagedType.Interface)] IFeature pIdentifySource);
    }
    /// <summary>
    /// Associates a coordinate system transformation for local coordinates and lat/lon coordinates.
    /// </summary>
    [ComImport()]
    [Guid("E83B7E24-40C7-4845-AF23-52CB4D423C49")]
    [InterfaceType(((short)1))]
    [TypeLibType(((short)0x0180))]
    public interface IMapCoordinateTransformationGeo {
        /// <summary>
        /// Converts pSrcLocal in local coordinates to geographic coordinates and returns it in a new point
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMapPoint LocalToGeo([In(), MarshalAs(UnmanagedType.Interface)] IMapPoint pSrcLocal);
        /// <summary>
        /// This is the inverse of LocalToGeo. It takes a geographic point and returns a point in
        /// local coordinates.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMapPoint GeoToLocal([In(), MarshalAs(UnmanagedType.Interface)] IMapPoint pSrcGeo);
        /// <summary>
        /// Read-only geographic datum used for this transformation
        /// </summary>
        [DispId(0x6004a002)]
        string Spheroid {
            // This is returned as a BSTR and exposed as a read-only string.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }
    /// <summary>
    /// Associates a coordinate system transformation for local coordinates and UTM coordinates.
    /// </summary>
    [ComImport()]
    [TypeLibType(((short)0x0180))]
    [InterfaceType(((short)1))]
    [Guid("F004BAFA-50C8-46F4-A565-DD70DDD9A0FD")]
    public interface IMapCoordinateTransformationUTM {
        /// <summary>
        /// Converts pSrcLocal in local coordinates to UTM coordinates and returns it in a new point.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMapPoint LocalToUTM([In(), MarshalAs(UnmanagedType.Interface)] IMapPoint pSrcLocal);
        /// <summary>
        /// This is the inverse of LocalToUTM. It takes a UTM point and returns a point in local
        /// coordinates.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMapPoint UTMToLocal([In(), MarshalAs(UnmanagedType.Interface)] IMapPoint pSrcUTM);
        /// <summary>
        /// The read-only IGrymMapCoordinateTransformationUTM::Zone property returns the UTM zone that is associated with this transformation.
        /// </summary>
        [DispId(0x6004a002)]
        string Zone {
            // The zone is returned as a string (BSTR), not a number.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// The read-only IGrymMapCoordinateTransformationUTM::MapCoordinateTransformationGeo property returns a IGrymMapCoordinateTransformationGeo object.
        /// </summary>
        [DispId(0x6004a003)]
        IMapCoordinateTransformationGeo MapCoordinateTransformationGeo {
            // This gives the geographic transformation that pairs with this UTM one, so a caller
            // holding only the UTM interface can also reach lat/lon.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
    /// <summary>
    /// This interface all access to device properties.
    /// </summary>
    [ComImport()]
    [TypeLibType(((short)0x0180))]
    [Guid("D41FA637-C0E3-48D0-A3CC-96B68DB76502")]
    [InterfaceType(((short)1))]
    public interface IMapDevice {

        /// <summary>
        /// The read-only IGrymMapDevice::Type property returns the device type represented using the DeviceType enum.
        /// </summary>
        [DispId(0x6004a000)]
        DeviceType Type {
            // This is marshalled as the DeviceType enum's underlying integer.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// The read-only IGrymMapDevice::SafeDC property returns a device context handle for raw rendering access to the map.
        /// </summary>
        [DispId(0x6004a001)]
        [ComAliasName("stdole.OLE_HANDLE")]
        int SafeDC {
            // The device context handle arrives as a 32-bit OLE_HANDLE int.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: ComAliasName("stdole.OLE_HANDLE")]
            get;
        }
        /// <summary>
        /// The read-only IGrymMapDevice::DeviceRect property returns the device rectangle.
        /// </summary>
        [DispId(0x6004a002)]
        IDevRect DeviceRect {
            // This is a COM rectangle object describing the device bounds.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// The read-only IGrymMapDevice::Scale property returns the scale used to convert map coordinates into device coordinates (MapUnits/100 Device Units).
        /// </summary>
        [DispId(0x6004a003)]
        int Scale {
            // According to the summary, this is map units per 100 device units. For example, a
            // Scale of 500 means 100 device units cover 500 map units, or 5 map units per device
            // unit. The same ratio underlies MapToDeviceMeasure and DeviceToMapMeasure below, and
            // the int result of MapToDeviceMeasure drops any fraction of a device unit.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// This method will convert MapUnit X and Y coordinates into corresponding device coordinates. The device coordinates are always integer values.   
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDevPoint MapToDevice([In(), MarshalAs(UnmanagedType.Interface)] IMapPoint pPtMap);
        /// <summary>
        /// This method will convert device X,Y coordinates into map unit X,Y coordinates.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMapPoint DeviceToMap([In(), MarshalAs(UnmanagedType.Interface)] IDevPoint pPtDev);
        /// <summary>
        /// This method will convert map-unit oriented values to equivalent device coordinate values. Useful for features where the conversion is not extremely accurate, such as renderings of circles based upon a radius.        
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int MapToDeviceMeasure([In()] double nMapLength);
        /// <summary>
        /// This method will convert device-coordinate oriented values (such as rendering a circle) to equivalent map unit values. Useful for features where the conversion is not extremely accurate, such as renderings of circles based upon a radius.    
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        double DeviceToMapMeasure([In()] int nDevLength);
    }
}
