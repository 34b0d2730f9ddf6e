namespace CysaVel {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    // The Grym root object and what it hands out: its collection of installed city bases, the views
    // opened on them, their map frame, factory and database.
    /// <summary>
    /// The running Grym application. GetBaseView returns the view already open on a base, or, with
    /// bCreateNew, opens one (bActivate brings its window forward); null when there is none.
    /// </summary>
    [ComImport()]
    [Guid("2BE4BB70-EEC4-4ACA-919E-583D4B899C3E")]
    [TypeLibType(((short)0x0180))]
    [InterfaceType(((short)1))]
    public interface IGrym {
        [DispId(0x6004a000)]
        IBaseCollection BaseCollection {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IBaseViewThread GetBaseView([In(), MarshalAs(UnmanagedType.Interface)] IBaseReference pBase, [In()] bool bCreateNew, [In()] bool bActivate);
        [DispId(0x6004a002)]
        int ProcessId {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
    [ComImport()]
    [Guid("A9FE33B9-83C6-417E-81F1-E4C64FC9B593")]
    [TypeLibType(((short)0x0180))]
    [InterfaceType(((short)1))]
    public interface Grym : IGrym {
    }
    /// <summary>
    /// FindBase returns null when no installed base has that name.
    /// </summary>
    [ComImport()]
    [Guid("9C9E52A2-C881-4A7C-9EB0-EB96C2FBED93")]
    [TypeLibType(((short)0x0180))]
    [InterfaceType(((short)1))]
    public interface IBaseCollection {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IBaseReference FindBase([In(), MarshalAs(UnmanagedType.BStr)] string bsName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IBaseIterator GetBaseIterator();
    }
    /// <summary>
    /// GetNext returns null after the last base.
    /// </summary>
    [ComImport()]
    [Guid("EB8DF687-3FB5-420A-A8EC-C9F64505D7AB")]
    [TypeLibType(((short)0x0180))]
    [InterfaceType(((short)1))]
    public interface IBaseIterator {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IBaseReference GetNext();
    }
    [ComImport()]
    [Guid("09FD4B02-5541-438B-A07D-6DAD21B1F7B4")]
    [TypeLibType(((short)0x0180))]
    [InterfaceType(((short)1))]
    public interface IBaseReference {
        [DispId(0x6004a000)]
        string Name {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }
    [ComImport()]
    [Guid("9A0ECD1D-B9CF-4190-8261-4657572E4703")]
    [TypeLibType(((short)0x0180))]
    [InterfaceType(((short)1))]
    public interface IBaseViewThread {
        [DispId(0x6004a000)]
        IBaseViewFrame Frame {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [DispId(0x6004a001)]
        IGrymObjectFactory Factory {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [DispId(0x6004a002)]
        IDatabase Database {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
    [ComImport()]
    [Guid("555E3CD9-3217-4AE7-8E55-F3BC5B0C0F98")]
    [TypeLibType(((short)0x0180))]
    [InterfaceType(((short)1))]
    public interface IBaseViewFrame {
        [DispId(0x6004a000)]
        IMap Map {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
    [ComImport()]
    [Guid("DEC9D4D0-19DA-4021-BEA3-5B61F558A9EA")]
    [TypeLibType(((short)0x0180))]
    [InterfaceType(((short)1))]
    public interface IDatabase {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IQuery CreateQuery([In(), MarshalAs(UnmanagedType.BStr)] string bsQueryType);
    }
    /// <summary>
    /// Execute throws when the criteria match nothing the query type knows; Fetch returns the next
    /// found row, null after the last.
    /// </summary>
    [ComImport()]
    [Guid("02A65F4A-5C26-48E8-B85F-A4A69D7AEA36")]
    [TypeLibType(((short)0x0180))]
    [InterfaceType(((short)1))]
    public interface IQuery {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddCriterion([In(), MarshalAs(UnmanagedType.BStr)] string bsName, [In(), MarshalAs(UnmanagedType.BStr)] string bsValue);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Execute();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDataRow Fetch();
    }
    [ComImport()]
    [Guid("CE099CB6-D4C4-4C62-B25E-81C7C5E2C78D")]
    [TypeLibType(((short)0x0180))]
    [InterfaceType(((short)1))]
    public interface IDataRow {
    }
    [ComImport()]
    [Guid("C9AF4B23-583B-4285-BC1E-AF3ECE49E8D5")]
    [TypeLibType(((short)0x0180))]
    [InterfaceType(((short)1))]
    public interface IFeature {
        [DispId(0x6004a000)]
        IMapPoint CenterPoint {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
    // Points, rectangles and sizes in map units (Map*) and device pixels (Dev*).
    [ComImport()]
    [Guid("2964F908-1888-415B-841D-030A98CFD8DA")]
    [TypeLibType(((short)0x0180))]
    [InterfaceType(((short)1))]
    public interface IMapPoint {
        [DispId(0x6004a000)]
        double X {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(0x6004a001)]
        double Y {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
    [ComImport()]
    [Guid("BB2D9626-D0C2-4698-83FE-BC68434DFD27")]
    [TypeLibType(((short)0x0180))]
    [InterfaceType(((short)1))]
    public interface IMapRect {
        [DispId(0x6004a000)]
        double Width {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(0x6004a001)]
        double Height {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
    [ComImport()]
    [Guid("CBC37C2F-C103-438C-AEE7-FBA6D285B6FD")]
    [TypeLibType(((short)0x0180))]
    [InterfaceType(((short)1))]
    public interface IDevPoint {
    }
    [ComImport()]
    [Guid("DC6290CE-5F65-4E0E-87FF-2801104EB603")]
    [TypeLibType(((short)0x0180))]
    [InterfaceType(((short)1))]
    public interface IDevRect {
    }
    [ComImport()]
    [Guid("1BCBDDC5-C48D-4C8D-94A0-FA26505D2EA0")]
    [TypeLibType(((short)0x0180))]
    [InterfaceType(((short)1))]
    public interface IDevSize {
    }
    // Graphics placed on a map: callouts (info cards) with tabs and standard buttons.
    [ComImport()]
    [Guid("91CFA875-0C99-4A7B-9A1B-1F2F593F058A")]
    [TypeLibType(((short)0x0180))]
    [InterfaceType(((short)1))]
    public interface IMapGraphics {
        [DispId(0x6004a000)]
        int GraphicCount {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IGraphicBase get_GraphicByIndex([In()] int nIndex);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddGraphic([In(), MarshalAs(UnmanagedType.Interface)] IGraphicBase pGraphic);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveGraphic([In(), MarshalAs(UnmanagedType.Interface)] IGraphicBase pGraphic);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IGraphicBase CreateCallout([In(), MarshalAs(UnmanagedType.Interface)] IMapPoint pPos, [In()] bool bAutoClose, [In(), MarshalAs(UnmanagedType.Interface)] IDevPoint pOffset, [In(), MarshalAs(UnmanagedType.Interface)] IDevSize pSize);
    }
    [ComImport()]
    [Guid("61A62F4B-F438-45DB-A635-353224B60F0D")]
    [TypeLibType(((short)0x0180))]
    [InterfaceType(((short)1))]
    public interface IGraphicBase {
    }
    [ComImport()]
    [Guid("05442B49-7A31-46FA-A066-F28B1047B507")]
    [TypeLibType(((short)0x0180))]
    [InterfaceType(((short)1))]
    public interface ICallout : IGraphicBase {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddStandardButton([In()] CalloutStandardButtonType nType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICalloutTab AddTab([In(), MarshalAs(UnmanagedType.BStr)] string bsCaption);
        [DispId(0x6004a002)]
        ICalloutTab ActiveTab {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In(), MarshalAs(UnmanagedType.Interface)]
            set;
        }
        [DispId(0x6004a003)]
        bool AutoClose {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
    }
    [ComImport()]
    [Guid("588865F2-431D-4ECF-9A5A-D85CB95C8375")]
    [TypeLibType(((short)0x0180))]
    [InterfaceType(((short)1))]
    public interface Callout : ICallout {
    }
    [ComImport()]
    [Guid("93AE950C-0526-4604-B6A6-6433E6BB9345")]
    [TypeLibType(((short)0x0180))]
    [InterfaceType(((short)1))]
    public interface ICalloutTab {
        [DispId(0x6004a000)]
        string Text {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In(), MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
    [ComImport()]
    [Guid("DEEBE8A4-99E4-46F5-89EA-B5DFC2B49F7F")]
    [TypeLibType(((short)0x0180))]
    [InterfaceType(((short)1))]
    public interface CalloutTab : ICalloutTab {
    }
    // Layers written by a plugin: the map asks the layer for a cursor over the shapes in a
    // rectangle, and the cursor fills one shape per Next until it returns false.
    [ComImport()]
    [Guid("7719EA8D-2AC7-4D50-B840-B665E6800C3C")]
    [TypeLibType(((short)0x0180))]
    [InterfaceType(((short)1))]
    public interface IPluginShapeLayer {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPluginShapeCursor QueryShapeById([In()] int nID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPluginShapeCursor QueryShapes([In(), MarshalAs(UnmanagedType.Interface)] IMapRect pRect);
    }
    [ComImport()]
    [Guid("2BDA4EC2-4804-4535-9E5E-B5EF5D14B38E")]
    [TypeLibType(((short)0x0180))]
    [InterfaceType(((short)1))]
    public interface IPluginShapeCursor {
        [DispId(0x6004a000)]
        string ShapeInfo {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(0x6004a001)]
        string Label {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(0x6004a002)]
        IMapPoint LabelAnchor {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [DispId(0x6004a003)]
        ITextSymbol TextSymbol {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [DispId(0x6004a004)]
        uint LabelColor {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(0x6004a005)]
        stdole.IFont LabelFont {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [DispId(0x6004a006)]
        IMarkerSymbol MarkerSymbol {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [DispId(0x6004a007)]
        ILineSymbol LineSymbol {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [DispId(0x6004a008)]
        IFillSymbol FillSymbol {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool Next([In(), MarshalAs(UnmanagedType.Interface)] IShapeFill pShape);
    }
    /// <summary>
    /// A shape is one or more components (a point, or an area ring); AddPoint adds to the last one.
    /// </summary>
    [ComImport()]
    [Guid("7BEDFCD0-E8E9-4C78-BB7B-99C5ECF95D91")]
    [TypeLibType(((short)0x0180))]
    [InterfaceType(((short)1))]
    public interface IShapeFill {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetOID([In()] int nOID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddComponent([In()] ComponentDimension nDimension, [In(), Optional(), MarshalAs(UnmanagedType.Struct)] object vtAdditionalData);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddPoint([In()] double nX, [In()] double nY);
    }
    // Symbols and rasters.
    [ComImport()]
    [Guid("036AC811-DB91-4ED4-B602-FC1315FBD735")]
    [TypeLibType(((short)0x0180))]
    [InterfaceType(((short)1))]
    public interface IMarkerSymbol : ISymbol {
    }
    [ComImport()]
    [Guid("1B2C712F-F890-42D1-BA78-F083AEC99B7E")]
    [TypeLibType(((short)0x0180))]
    [InterfaceType(((short)1))]
    public interface IFillSymbol : ISymbol {
    }
    [ComImport()]
    [Guid("8E588593-7F58-46F6-9F27-BED3A98B596D")]
    [TypeLibType(((short)0x0180))]
    [InterfaceType(((short)1))]
    public interface IRasterMarkerSymbol : IMarkerSymbol {
    }
    [ComImport()]
    [Guid("71F9BC7D-5998-48B1-A4E0-B5487651A1AD")]
    [TypeLibType(((short)0x0180))]
    [InterfaceType(((short)1))]
    public interface ISimpleLineSymbol : ILineSymbol {
    }
    [ComImport()]
    [Guid("565967AC-4383-4EE8-99AD-A85E55EF896A")]
    [TypeLibType(((short)0x0180))]
    [InterfaceType(((short)1))]
    public interface ISimpleFillSymbol : IFillSymbol {
    }
    [ComImport()]
    [Guid("5AE17640-125A-4A2A-86E5-F95D82B2CC66")]
    [TypeLibType(((short)0x0180))]
    [InterfaceType(((short)1))]
    public interface IRaster {
    }
    [ComImport()]
    [Guid("BCFAE5EF-A348-46C2-AEA9-8D929992020C")]
    [TypeLibType(((short)0x0180))]
    [InterfaceType(((short)1))]
    public interface IRasterBag {
    }
    [ComImport()]
    [Guid("DE10E6E4-A3E1-4E13-8463-7BC044BC8C87")]
    [TypeLibType(((short)0x0180))]
    [InterfaceType(((short)1))]
    public interface IRasterSetEdit {
    }
    // Named by other declarations here; no caller uses their members.
    [ComImport()]
    [Guid("19AD40F4-34C0-4682-91D5-16CBD2F01ABC")]
    [TypeLibType(((short)0x0180))]
    [InterfaceType(((short)1))]
    public interface IStatusFeedback {
    }
    [ComImport()]
    [Guid("15710CEE-10FF-48AC-8C8F-3DF78119C884")]
    [TypeLibType(((short)0x0180))]
    [InterfaceType(((short)1))]
    public interface ICriteriaSet {
    }
    [ComImport()]
    [Guid("B4FBE857-7CC2-46B6-9529-C17EFBE51D02")]
    [TypeLibType(((short)0x0180))]
    [InterfaceType(((short)1))]
    public interface ISelection {
    }
    [ComImport()]
    [Guid("9DCCDD46-4EBF-4767-8C12-7DACF2D33A08")]
    [TypeLibType(((short)0x0180))]
    [InterfaceType(((short)1))]
    public interface IPopupMenu {
    }
    [ComImport()]
    [Guid("0C18D724-7836-4E8C-B6C6-3346449A5C65")]
    [TypeLibType(((short)0x0180))]
    [InterfaceType(((short)1))]
    public interface IMenu {
    }
    [ComImport()]
    [Guid("A0B1A4B8-0988-4A2F-A3A9-9C3609A34103")]
    [TypeLibType(((short)0x0180))]
    [InterfaceType(((short)1))]
    public interface IMapTools {
    }
    [ComImport()]
    [Guid("A95DF6E5-E056-48A3-8FD6-73B90FCDD024")]
    [TypeLibType(((short)0x0180))]
    [InterfaceType(((short)1))]
    public interface IMapInfoControllers {
    }
    [ComImport()]
    [Guid("37F32624-2827-4A45-B4E2-3D454698C344")]
    [TypeLibType(((short)0x0180))]
    [InterfaceType(((short)1))]
    public interface IMapInfoLayer {
    }
    [ComImport()]
    [Guid("B281F23E-820F-4544-8C48-1BA362DC4826")]
    [TypeLibType(((short)0x0180))]
    [InterfaceType(((short)1))]
    public interface IGrymLayer {
    }
    [ComImport()]
    [Guid("B871F17E-95C1-467C-8DD8-C14594C05B29")]
    [TypeLibType(((short)0x0180))]
    [InterfaceType(((short)1))]
    public interface IGrymControl {
    }
    [ComImport()]
    [Guid("D95212F0-9F78-4E4F-BB26-10B5CF15B293")]
    [TypeLibType(((short)0x0180))]
    [InterfaceType(((short)1))]
    public interface GrymHTMLViewControl {
    }
    [ComImport()]
    [Guid("79E86803-3EAE-4C1D-A1F8-D1AA3D3E808C")]
    [TypeLibType(((short)0x0180))]
    [InterfaceType(((short)1))]
    public interface IDirectoryViewCellFactory {
    }
    [ComImport()]
    [Guid("B4F4CA2B-B1FD-4B4E-8429-ABA3202C685F")]
    [TypeLibType(((short)0x0180))]
    [InterfaceType(((short)1))]
    public interface IDirectoryCriteriaHelper {
    }
    [ComImport()]
    [Guid("8185CE60-FAE1-4787-9213-6242A48DC74C")]
    [TypeLibType(((short)0x0180))]
    [InterfaceType(((short)1))]
    public interface ICommandLine {
    }
    [Guid("5A5400D9-5054-4196-80E1-78DA0A99D97C")]
    public enum CalloutStandardButtonType {
        Close = 0,
    }
    [Guid("646425E4-8276-4E38-BDDA-144CA41DB444")]
    public enum ComponentDimension {
        Point = 0,
        Area = 1,
    }
    [Guid("A61B55DC-986B-493F-B853-AFAF716DDA89")]
    public enum DeviceType {
    }
    [Guid("67A70FD0-6E4C-4148-9BA6-AD617C611123")]
    public enum BaseFrameViewMode {
    }
    [Guid("E69C3AD9-7B18-4C76-84AC-AEC0BD261B76")]
    public enum GrymControlType {
    }
    [ComImport()]
    [Guid("40C972C0-FA47-48DE-8E01-C54C933A923F")]
    [TypeLibType(((short)4096))]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IGrymEvents {
    }
    [ComImport()]
    [Guid("F62EAF69-FB55-4488-8D1F-95A13B68C15A")]
    [TypeLibType(((short)4096))]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IGrymHTMLViewControlEvents {
        [PreserveSig()]
        [DispId(1)]
        void OnLink([In()] [MarshalAs(UnmanagedType.BStr)] string bsLink);
        [PreserveSig()]
        [DispId(2)]
        void OnButton([In()] [MarshalAs(UnmanagedType.BStr)] string bsButton);
        [PreserveSig()]
        [DispId(3)]
        void OnLeftMouseButtonClick([In()] [MarshalAs(UnmanagedType.Interface)] IDevPoint pPos, [In()] [MarshalAs(UnmanagedType.BStr)] string bsLink);
        [PreserveSig()]
        [DispId(4)]
        void OnRightMouseButtonClick([In()] [MarshalAs(UnmanagedType.Interface)] IDevPoint pPos, [In()] [MarshalAs(UnmanagedType.BStr)] string bsLink);
        [PreserveSig()]
        [DispId(5)]
        void OnHitTest([In()] [MarshalAs(UnmanagedType.Interface)] IDevPoint pPos, [In()] [MarshalAs(UnmanagedType.BStr)] string bsLink, [In()] [MarshalAs(UnmanagedType.Interface)] IHitTestFill pFill);
    }

    [ComVisible(false)]
    public delegate void _IGrymHTMLViewControlEvents_OnLinkEventHandler([In()] [MarshalAs(UnmanagedType.BStr)] string bsLink);

    [ComVisible(false)]
    public delegate void _IGrymHTMLViewControlEvents_OnButtonEventHandler([In()] [MarshalAs(UnmanagedType.BStr)] string bsButton);

    [ComVisible(false)]
    public delegate void _IGrymHTMLViewControlEvents_OnLeftMouseButtonClickEventHandler([In()] [MarshalAs(UnmanagedType.Interface)] IDevPoint pPos, [In()] [MarshalAs(UnmanagedType.BStr)] string bsLink);

    [ComVisible(false)]
    public delegate void _IGrymHTMLViewControlEvents_OnRightMouseButtonClickEventHandler([In()] [MarshalAs(UnmanagedType.Interface)] IDevPoint pPos, [In()] [MarshalAs(UnmanagedType.BStr)] string bsLink);

    [ComVisible(false)]
    public delegate void _IGrymHTMLViewControlEvents_OnHitTestEventHandler([In()] [MarshalAs(UnmanagedType.Interface)] IDevPoint pPos, [In()] [MarshalAs(UnmanagedType.BStr)] string bsLink, [In()] [MarshalAs(UnmanagedType.Interface)] IHitTestFill pFill);
}
