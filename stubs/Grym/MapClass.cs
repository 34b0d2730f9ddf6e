// Stand-in for the Grym map of a view (the COM object behind IMap/IMap2 and IMapGraphics), its layers,
// callouts and the object factory: see GrymClass.cs.
namespace CysaVel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// The visible rectangle is a window of 800 x 600 pixels at 96 dpi around a centre, at a scale of
    /// 1:Scale; Invalidate asks every visible plugin layer for the shapes in it and keeps them in Drawn
    /// (a layer whose calls fail is left out, as the map skips a plugin that returns an error).
    /// </summary>
    public class MapClass : IMap2, IMapGraphics
    {
        private const double WorldHalf = 20037508.34, PixelMetres = 0.0254 / 96;
        private const int WidthPx = 800, HeightPx = 600;
        private readonly LayerCollection layers = new LayerCollection();
        private readonly List<IGraphicBase> graphics = new List<IGraphicBase>();
        private readonly Dictionary<string, ISelection> selections = new Dictionary<string, ISelection>();
        private readonly MercatorTransformation transformation = new MercatorTransformation();
        private double centerX, centerY, halfWidth = WorldHalf, halfHeight = WorldHalf;

        public int Scale { get; private set; }
        public List<Shape> Drawn { get; private set; } = new List<Shape>();

        public IMapRect FullExtent { get { return new MapRect(-WorldHalf, -WorldHalf, WorldHalf, WorldHalf); } }

        public void ShowFullExtent() { SetMapVisibleRect(FullExtent); }

        public void Invalidate(bool bForceRedraw = false)
        {
            List<Shape> shapes = new List<Shape>();
            foreach (ILayer layer in layers.ToArray())
            {
                IPluginShapeLayer plugin = layer as IPluginShapeLayer;
                if (plugin == null || !layer.VisibleState || !layer.CheckVisible(Scale, default(DeviceType)))
                    continue;
                List<Shape> layerShapes = new List<Shape>();
                try
                {
                    IPluginShapeCursor cursor = plugin.QueryShapes(GetMapVisibleRect());
                    Shape shape = new Shape();
                    while (cursor != null && cursor.Next(shape))
                    {
                        shape.Info = cursor.ShapeInfo;
                        layerShapes.Add(shape);
                        shape = new Shape();
                    }
                }
                catch (Exception)
                {
                    // A failing plugin call reaches the map as an error result: the layer is skipped.
                    continue;
                }
                shapes.AddRange(layerShapes);
            }
            Drawn = shapes;
        }

        public void ShowPos(IMapPoint pPtMap, int nScale, bool bFlash, bool bDisableFly = false)
        {
            centerX = pPtMap.X;
            centerY = pPtMap.Y;
            Scale = nScale;
            halfWidth = WidthPx / 2.0 * PixelMetres * nScale;
            halfHeight = HeightPx / 2.0 * PixelMetres * nScale;
        }

        public void SetMapVisibleRect(IMapRect newVal, bool bDisableFly = false)
        {
            MapRect rect = (MapRect)newVal;
            centerX = (rect.MinX + rect.MaxX) / 2;
            centerY = (rect.MinY + rect.MaxY) / 2;
            halfWidth = rect.Width / 2;
            halfHeight = rect.Height / 2;
            Scale = (int)(rect.Width / (WidthPx * PixelMetres));
        }

        public IMapRect GetMapVisibleRect()
        {
            return new MapRect(centerX - halfWidth, centerY - halfHeight, centerX + halfWidth, centerY + halfHeight);
        }

        public int HWindow { get { return 0; } }
        public ILayerCollection Layers { get { return layers; } }
        public object CoordinateTransformation { get { return transformation; } }

        public ISelection GetSelection(string bsTag = "", bool bForceCreate = false)
        {
            lock (selections)
            {
                ISelection selection;
                if (!selections.TryGetValue(bsTag, out selection) && bForceCreate)
                    selections[bsTag] = selection = new Selection();
                return selection;
            }
        }

        /// <summary>
        /// An info card on the feature: a callout at its centre with one tab naming it.
        /// </summary>
        public Callout CreateInfoCard(IFeature pIdentifySource)
        {
            CalloutClass card = new CalloutClass(pIdentifySource.CenterPoint, true, null, null);
            Building building = pIdentifySource as Building;
            card.ActiveTab = card.AddTab(building == null ? "" : building.Street + " " + building.Number);
            return card;
        }

        public int GraphicCount { get { lock (graphics) return graphics.Count; } }
        public IGraphicBase get_GraphicByIndex(int nIndex) { lock (graphics) return graphics[nIndex]; }
        public void AddGraphic(IGraphicBase pGraphic) { lock (graphics) graphics.Add(pGraphic); }
        public void RemoveGraphic(IGraphicBase pGraphic) { lock (graphics) graphics.Remove(pGraphic); }

        public IGraphicBase CreateCallout(IMapPoint pPos, bool bAutoClose, IDevPoint pOffset, IDevSize pSize)
        {
            return new CalloutClass(pPos, bAutoClose, pOffset, pSize);
        }

        public IMapTools Tools { get { throw new NotSupportedException(); } }
        public IPopupMenu ContextMenu { get { throw new NotSupportedException(); } }
        public IMapInfoControllers MapInfoControllers { get { throw new NotSupportedException(); } }
        public void CopyMap(IDevRect pSource, int hDCDest, IDevPoint pDest) { throw new NotSupportedException(); }
    }

    internal class Selection : ISelection
    {
    }

    internal class LayerCollection : List<ILayer>, ILayerCollection
    {
        public void AddLayer(ILayer pVal) { lock (this) Add(pVal); }
        public void RemoveLayer(ILayer pVal) { lock (this) Remove(pVal); }
        public new ILayer[] ToArray() { lock (this) return base.ToArray(); }

        /// <summary>
        /// Layers added by a caller carry no tag.
        /// </summary>
        public ILayer FindLayer(string bsTag) { return null; }
        public IMapInfoLayer this[IGrymLayer pLayer] { get { throw new NotSupportedException(); } }
    }

    /// <summary>
    /// One shape a plugin layer gave: its id, components (a dimension and its points) and tooltip.
    /// </summary>
    public class Shape : IShapeFill
    {
        public int OID { get; private set; }
        public string Info { get; set; }
        public readonly List<KeyValuePair<ComponentDimension, List<MapPoint>>> Components = new List<KeyValuePair<ComponentDimension, List<MapPoint>>>();

        public void SetOID(int nOID) { OID = nOID; }
        public void AddComponent(ComponentDimension nDimension, object vtAdditionalData)
        {
            Components.Add(new KeyValuePair<ComponentDimension, List<MapPoint>>(nDimension, new List<MapPoint>()));
        }
        public void AddPoint(double nX, double nY) { Components.Last().Value.Add(new MapPoint(nX, nY)); }
    }

    public class CalloutClass : Callout
    {
        public CalloutClass(IMapPoint position, bool autoClose, IDevPoint offset, IDevSize size)
        {
            Position = position;
            AutoClose = autoClose;
            Offset = offset;
            Size = size;
        }
        public IMapPoint Position { get; private set; }
        public IDevPoint Offset { get; private set; }
        public IDevSize Size { get; private set; }
        public bool AutoClose { get; set; }
        public ICalloutTab ActiveTab { get; set; }
        public readonly List<CalloutStandardButtonType> Buttons = new List<CalloutStandardButtonType>();
        public readonly List<CalloutTabClass> Tabs = new List<CalloutTabClass>();

        public void AddStandardButton(CalloutStandardButtonType nType) { Buttons.Add(nType); }
        public ICalloutTab AddTab(string bsCaption)
        {
            CalloutTabClass tab = new CalloutTabClass(bsCaption);
            Tabs.Add(tab);
            return tab;
        }
    }

    public class CalloutTabClass : CalloutTab
    {
        public CalloutTabClass(string caption) { Caption = caption; }
        public string Caption { get; private set; }
        public string Text { get; set; }
    }

    /// <summary>
    /// Makes the geometry, rasters and symbols a caller hands back to the map; symbols keep their
    /// style and colours (nothing draws them).
    /// </summary>
    internal class ObjectFactory : IGrymObjectFactory
    {
        public IDevPoint CreateDevPoint(int nX, int nY) { return new DevPoint(nX, nY); }
        public IDevRect CreateDevRect(int nMinX, int nMinY, int nMaxX, int nMaxY) { return new DevRect(nMinX, nMinY, nMaxX, nMaxY); }
        public IDevSize CreateDevSize(int nWidth, int nHeight) { return new DevSize(nWidth, nHeight); }
        public IMapPoint CreateMapPoint(double nX, double nY) { return new MapPoint(nX, nY); }
        public IMapRect CreateMapRect(double nMinX, double nMinY, double nMaxX, double nMaxY) { return new MapRect(nMinX, nMinY, nMaxX, nMaxY); }
        public IRaster CreateRasterFromFile(string bsFileName) { return new Raster(System.IO.File.ReadAllBytes(bsFileName)); }
        public IRaster CreateRasterFromMemory(Array saVal) { return new Raster((byte[])saVal.Clone()); }
        public ISimpleLineSymbol CreateSimpleLineSymbol(SimpleLineStyle nStyle, double nWidth, uint clrLine) { return new LineSymbol(nStyle, nWidth, clrLine); }
        public ISimpleFillSymbol CreateSimpleFillSymbol(SimpleFillStyle nStyle, uint clrForeground, uint clrBackground, ILineSymbol pBorder)
        {
            return new FillSymbol(nStyle, clrForeground, clrBackground, pBorder);
        }
        public IRasterMarkerSymbol CreateRasterMarkerSymbol(IRaster pRaster, double nScale) { return new MarkerSymbol(pRaster, nScale); }

        public IPopupMenu CreatePopupMenu() { throw new NotSupportedException(); }
        public ICommandLine ParseCommandLine(string bsCmdLine) { throw new NotSupportedException(); }
        public IRaster MakeHighlightedRaster(IRaster pRaster, uint clrHighlight) { throw new NotSupportedException(); }
        public IRasterSetEdit CreateRasterSet() { throw new NotSupportedException(); }
        public IRasterBag CreateRasterBag() { throw new NotSupportedException(); }
        public ISymbol CreateSymbol(SymbolType nType) { throw new NotSupportedException(); }
        public ITextSymbol CreateTextSymbol(stdole.IFont pFont, uint clrText) { throw new NotSupportedException(); }
        public IDirectoryViewCellFactory DirectoryHTMLViewCellFactory { get { throw new NotSupportedException(); } }
        public ICriteriaSet CreateCriteriaSet(ICriteriaSet pToClone = null) { throw new NotSupportedException(); }
        public IDirectoryCriteriaHelper CreateDirectoryCriteriaHelper(ICriteriaSet pCriteria) { throw new NotSupportedException(); }
        public IRaster CreateRasterSampleOfSymbol(IDevSize pSize, ISymbol pSymbol) { throw new NotSupportedException(); }
    }

    public class Raster : IRaster
    {
        public Raster(byte[] bytes) { Bytes = bytes; }
        public byte[] Bytes { get; private set; }
    }

    public abstract class Symbol : ISymbol
    {
        public void Draw(IMapDevice pDevice, object vtPoints, object vtParts, object vtAdditionalData) { throw new NotSupportedException(); }
        public void DrawSample(int hDC, IDevRect pDevRect) { throw new NotSupportedException(); }
        public ISymbol CloneHighlighted(uint clrHightlight) { throw new NotSupportedException(); }
        public bool IsPointInside(IMapDevice pDevice, IMapPoint pPos, object vtPoints, object vtParts, object vtAdditionalData) { throw new NotSupportedException(); }
    }

    public class LineSymbol : Symbol, ISimpleLineSymbol
    {
        public LineSymbol(SimpleLineStyle style, double width, uint color) { Style = style; Width = width; Color = color; }
        public SimpleLineStyle Style { get; private set; }
        public double Width { get; private set; }
        public uint Color { get; private set; }
    }

    public class FillSymbol : Symbol, ISimpleFillSymbol
    {
        public FillSymbol(SimpleFillStyle style, uint foreground, uint background, ILineSymbol border)
        {
            Style = style; Foreground = foreground; Background = background; Border = border;
        }
        public SimpleFillStyle Style { get; private set; }
        public uint Foreground { get; private set; }
        public uint Background { get; private set; }
        public ILineSymbol Border { get; private set; }
    }

    public class MarkerSymbol : Symbol, IRasterMarkerSymbol
    {
        public MarkerSymbol(IRaster raster, double scale) { Raster = raster; Scale = scale; }
        public IRaster Raster { get; private set; }
        public double Scale { get; private set; }
    }
}
