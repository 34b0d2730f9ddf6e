/*
 * Holds a directed transport network in local integer coordinates: a vertex list, an edge list and
 * a quadtree of edges. LoadFromBuffer is the path that fills all three. It reads a header, the
 * vertices and the edges, then builds the quadtree over the bounds from CalcBoundsRect.
 * DrawFromTree needs that tree, while the two Draw overloads scan every edge and test each against
 * the visible area. CalculateRoute runs Dijkstra over each vertex's outgoing edges and returns the
 * path and its length in a CRouteResult.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

using SelneRio.CoordinateScale;

namespace SelneRio.TransportNet
{
    public class CTransportNetLocal
    {
        private CListVertsTransportNetLocal pListVerts;
        private CListEdgesTransportNetLocal pListEdges;
        /// <summary>
        /// Spatial index of edges, assigned only in LoadFromBuffer; it is null for a network made
        /// by the constructor and is not updated by AddVert.
        /// </summary>
        private SysaZa.Map.QuadTree.QuadTree<CEdgeTransportNetLocal> treeEdge;
        private int iVersion;
        private string sName;
        private DateTime dtTimeLastEdit = DateTime.MinValue;
        /// <summary>
        /// Default draw index, replaced by the value read in LoadFromBuffer.
        /// </summary>
        private int iIndexDraw = 2;
        public SysaZa.Map.RouteFinder.IRouteFinder RouteFinder { get; set; }
        public int NumVerts
        {
            get
            {
                if (pListVerts == null)
                {
                    return 0;
                }
                return pListVerts.Count;
            }
        }
        public int NumEdges
        {
            get
            {
                if (pListEdges == null)
                {
                    return 0;
                }
                return pListEdges.Count;
            }
        }
        /// <summary>
        /// Unlike NumVerts, this reads pListVerts without a null check.
        /// </summary>
        public int MaxIDVerts { get { return pListVerts.MaxID; } }
        public CListEdgesTransportNetLocal ListEdges
        {
            get
            {
                return pListEdges;
            }
        }
        public CListVertsTransportNetLocal ListVerts
        {
            get
            {
                return pListVerts;
            }
        }
        public int IndexDraw { get { return iIndexDraw; } }
        public CTransportNetLocal()
        {
            // Counter shared by all instances, raised once per construction.
            CTransportNetLocal.instanceCount++;
            pListVerts = new CListVertsTransportNetLocal();
            pListEdges = new CListEdgesTransportNetLocal();
        }
        /// <summary>
        /// Recreates the vertex list if it is null and returns the list's own result code; the edge
        /// quadtree is left as it was.
        /// </summary>
        public _e_OperationVertsError AddVert(CVertTransportNetLocal _pVert)
        {
            if (pListVerts == null)
            {
                pListVerts = new CListVertsTransportNetLocal();
            }
            return pListVerts.AddVert(_pVert);
        }
        /// <summary>
        /// Scans every vertex position for the smallest and largest X and Y. Example: vertices (10,
        /// 5) and (3, 8) give a rectangle from (3, 5) to (10, 8).
        /// </summary>
        public SelneRio.MathLibrary.CMapRect CalcBoundsRect()
        {
            if (pListVerts == null)
            {
                return null;
            }
            int iMinX = int.MaxValue;
            int iMinY = int.MaxValue;
            int iMaxX = int.MinValue;
            int iMaxY = int.MinValue;
            for (int i = 0; i < ListVerts.Count; i++)
            {
                CLocalCoordinate pCoord = ListVerts[i].Position;
                if (iMinX > pCoord.X)
                {
                    iMinX = pCoord.X;
                }
                if (iMaxX < pCoord.X)
                {
                    iMaxX = pCoord.X;
                }
                if (iMinY > pCoord.Y)
                {
                    iMinY = pCoord.Y;
                }
                if (iMaxY < pCoord.Y)
                {
                    iMaxY = pCoord.Y;
                }
            }
            // Any single vertex moves all four sentinels, so they are still untouched only when
            // there are no vertices, and then the result is null.
            if (iMinX == int.MaxValue || iMinY == int.MaxValue || iMaxX == int.MinValue || iMaxX == int.MinValue)
            {
                return null;
            }
            return new SelneRio.MathLibrary.CMapRect(new CLocalCoordinate(iMinX, iMinY), new CLocalCoordinate(iMaxX, iMaxY));
        }
        /// <summary>
        /// Visible area comes from the clip bounds, from its top-left to its bottom-right point.
        /// </summary>
        public void Draw(System.Drawing.Graphics _pGraphics, COperationAboveCoords _pOperationAboveCoords, bool _bIsShowDirection)
        {
            // The overlap test below treats pPointStart as the minimum and pPointFinish as the
            // maximum corner on both axes.
            Point pPointStartScreen = new Point((int)_pGraphics.VisibleClipBounds.X, (int)_pGraphics.VisibleClipBounds.Y);
            CLocalCoordinate pPointStart = _pOperationAboveCoords.ScreenToLocal(pPointStartScreen);
            Point pPointFinishScreen = new Point((int)_pGraphics.VisibleClipBounds.Right, (int)_pGraphics.VisibleClipBounds.Bottom);
            CLocalCoordinate pPointFinish = _pOperationAboveCoords.ScreenToLocal(pPointFinishScreen);
            // Line width scales with zoom: a ScaleLocal_Screen of 250 gives a 4-pixel pen.
            int iWidthLine = Convert.ToInt32(1000 / _pOperationAboveCoords.ScaleLocal_Screen);
            Pen penLine1 = new Pen(Color.LightSlateGray, iWidthLine);
            if (_bIsShowDirection)
            {
                // The arrow sits at the line's end point, which is drawn at VertAdjacentFinish, so
                // it shows the edge direction.
                penLine1.EndCap = LineCap.ArrowAnchor;
            }
            else
            {
                penLine1.EndCap = LineCap.Round;
            }
            penLine1.DashCap = DashCap.Triangle;
            penLine1.LineJoin = LineJoin.Round;
            Pen penLine2 = new Pen(Color.Purple, iWidthLine);
            penLine2.LineJoin = LineJoin.Round;
            if (_bIsShowDirection)
            {
                penLine2.EndCap = LineCap.ArrowAnchor;
            }
            // рисуем все дуги
            for (int i = 0; i < pListEdges.Count; i++)
            {
                CEdgeTransportNetLocal pEdge = pListEdges.ListEdges[i];
                CLocalCoordinate pCoordVertStart = pEdge.VertAdjacentStart;
                CLocalCoordinate pCoordVertFinish = pEdge.VertAdjacentFinish;
                // Edge bounding box in long, built from both end vertices.
                long iMinX = pCoordVertStart.X;
                if (iMinX > pCoordVertFinish.X)
                {
                    iMinX = pCoordVertFinish.X;
                }
                long iMaxY = pCoordVertStart.Y;
                if (iMaxY < pCoordVertFinish.Y)
                {
                    iMaxY = pCoordVertFinish.Y;
                }
                long iMaxX = pCoordVertStart.X;
                if (iMaxX < pCoordVertFinish.X)
                {
                    iMaxX = pCoordVertFinish.X;
                }
                long iMinY = pCoordVertStart.Y;
                if (iMinY > pCoordVertFinish.Y)
                {
                    iMinY = pCoordVertFinish.Y;
                }
                // Draws an edge only when its bounding box overlaps the visible rectangle on both
                // axes. Example: an edge spanning X 10..20 against a view of X 15..40 passes; one
                // spanning X 50..60 is skipped.
                if (iMaxX >= pPointStart.X && pPointFinish.X >= iMinX && iMinY <= pPointFinish.Y && pPointStart.Y <= iMaxY)
                {
                    Point pPointStartScr1 = _pOperationAboveCoords.LocalToScreen(pEdge.VertAdjacentStart);
                    Point pPointFinishScr1 = _pOperationAboveCoords.LocalToScreen(pEdge.VertAdjacentFinish);
                    _pGraphics.DrawLine(penLine1, pPointStartScr1, pPointFinishScr1);
                }
            }
            penLine1.Dispose();
            penLine1 = null;
            penLine2.Dispose();
            penLine2 = null;
            return;
        }
        public void Draw(System.Drawing.Graphics _pGraphics, COperationAboveCoords _pOperationAboveCoords, SelneRio.MathLibrary.CMapRect _pVisibleRect)
        {
            // The visible area comes from the caller's rectangle instead of the clip bounds, and
            // edges never get direction arrows.
            CLocalCoordinate pPointStart = _pVisibleRect.LeftUp;
            CLocalCoordinate pPointFinish = _pVisibleRect.RightDown;
            int iWidthLine = Convert.ToInt32(1000 / _pOperationAboveCoords.ScaleLocal_Screen);
            Pen penLine1 = new Pen(Color.LightSlateGray, iWidthLine);
            penLine1.EndCap = LineCap.Round;
            Pen penLine2 = new Pen(Color.Purple, iWidthLine);
            penLine2.EndCap = LineCap.Round;
            // рисуем все дуги
            for (int i = 0; i < pListEdges.Count; i++)
            {
                CEdgeTransportNetLocal pEdge = pListEdges.ListEdges[i];
                CLocalCoordinate pCoordVertStart = pEdge.VertAdjacentStart;
                CLocalCoordinate pCoordVertFinish = pEdge.VertAdjacentFinish;
                long iMinX = pCoordVertStart.X;
                if (iMinX > pCoordVertFinish.X)
                {
                    iMinX = pCoordVertFinish.X;
                }
                long iMaxY = pCoordVertStart.Y;
                if (iMaxY < pCoordVertFinish.Y)
                {
                    iMaxY = pCoordVertFinish.Y;
                }
                long iMaxX = pCoordVertStart.X;
                if (iMaxX < pCoordVertFinish.X)
                {
                    iMaxX = pCoordVertFinish.X;
                }
                long iMinY = pCoordVertStart.Y;
                if (iMinY > pCoordVertFinish.Y)
                {
                    iMinY = pCoordVertFinish.Y;
                }
                if (iMaxX >= pPointStart.X && pPointFinish.X >= iMinX && iMinY <= pPointFinish.Y && pPointStart.Y <= iMaxY)
                {
                    Point pPointStartScr1 = _pOperationAboveCoords.LocalToScreen(pEdge.VertAdjacentStart);
                    Point pPointFinishScr1 = _pOperationAboveCoords.LocalToScreen(pEdge.VertAdjacentFinish);
                    _pGraphics.DrawLine(penLine1, pPointStartScr1, pPointFinishScr1);
                }
            }
            penLine1.Dispose();
            penLine1 = null;
            penLine2.Dispose();
            penLine2 = null;
            return;
        }
        /// <summary>
        /// Needs treeEdge, so it only works on a network built by LoadFromBuffer. The quadtree
        /// picks the edges, and no per-edge overlap test is done here.
        /// </summary>
        public void DrawFromTree(System.Drawing.Graphics _pGraphics, COperationAboveCoords _pOperationAboveCoords, SelneRio.MathLibrary.CMapRect _pVisibleRect)
        {
            CLocalCoordinate pPointStart = _pVisibleRect.LeftUp;
            CLocalCoordinate pPointFinish = _pVisibleRect.RightDown;
            int iWidthLine = Convert.ToInt32(1000 / _pOperationAboveCoords.ScaleLocal_Screen);
            // The using block disposes the pen even if drawing throws.
            using (Pen penLine1 = new Pen(Color.LightSlateGray, iWidthLine))
            {
                penLine1.EndCap = LineCap.Round;
                // Converts the visible rectangle with the static rectConverter and draws every
                // edge the query returns.
                var visibleEdges = treeEdge.Query(rectConverter.CMapRectToRectangle(_pVisibleRect));
                // рисуем все дуги
                foreach (var edge in visibleEdges)
                {
                    Point pPointStartScr1 = _pOperationAboveCoords.LocalToScreen(edge.VertAdjacentStart);
                    Point pPointFinishScr1 = _pOperationAboveCoords.LocalToScreen(edge.VertAdjacentFinish);
                    _pGraphics.DrawLine(penLine1, pPointStartScr1, pPointFinishScr1);
                }
            }
        }
        /// <summary>
        /// Shortest route by length from one vertex to another, along the edges' direction
        /// (Dijkstra). Each reached vertex carries its labels: the summed edge priorities and the
        /// length from the start.
        /// </summary>
        public CRouteResult CalculateRoute(int _iIDStart, int _iIDFinish)
        {
            CRouteResult pResult = new CRouteResult();
            CVertTransportNetLocal pStart = pListVerts.GetVertByID(_iIDStart);
            CVertTransportNetLocal pFinish = pListVerts.GetVertByID(_iIDFinish);
            // Example: a missing start with a found finish yields _e_StartNotFound; both missing
            // yields _e_StartAndFinishNotFound.
            if (pStart == null || pFinish == null)
            {
                pResult.ResultCalculateRoute = pStart == null && pFinish == null ? _e_TypeResultCalculateRoute._e_StartAndFinishNotFound
                    : pStart == null ? _e_TypeResultCalculateRoute._e_StartNotFound : _e_TypeResultCalculateRoute._e_FinishNotFound;
                return pResult;
            }
            // labels holds the best length found so far per vertex and the priority sum along that
            // path. states marks frontier vertices as opened and settled ones as closed, and
            // vertices not yet reached have no entry. arrivedBy stores the edge that gave each
            // vertex its current label.
            var labels = new Dictionary<CVertTransportNetLocal, _s_LabelsDiekstre> { { pStart, new _s_LabelsDiekstre(0, 0) } };
            var states = new Dictionary<CVertTransportNetLocal, _e_TypeVertForGradientFind> { { pStart, _e_TypeVertForGradientFind.eOpened } };
            var arrivedBy = new Dictionary<CVertTransportNetLocal, CEdgeTransportNetLocal>();
            while (true)
            {
                CVertTransportNetLocal pCurrent = null;
                // Linear scan for the open vertex with the smallest Length, so each step costs
                // time in proportion to the vertices reached. On a tie the first one in
                // enumeration order is kept.
                foreach (var pair in states)
                    if (pair.Value == _e_TypeVertForGradientFind.eOpened && (pCurrent == null || labels[pair.Key].Length < labels[pCurrent].Length))
                        pCurrent = pair.Key;
                // No open vertex is left, so the finish cannot be reached from the start along
                // edge directions.
                if (pCurrent == null)
                {
                    pResult.ResultCalculateRoute = _e_TypeResultCalculateRoute._e_RouteNotFound;
                    return pResult;
                }
                // Counts every vertex taken from the frontier, including the finish.
                pResult.NumIterations++;
                // Stops when the finish is selected, not when it is first labelled. With
                // non-negative edge lengths its label can no longer shrink by then. When start
                // equals finish this happens on the first pass, giving a one-vertex route of
                // length 0.
                if (pCurrent == pFinish)
                    break;
                states[pCurrent] = _e_TypeVertForGradientFind.eClosed;
                foreach (CEdgeTransportNetLocal pEdge in pCurrent.ListOutEdges)
                {
                    // Example: current Length 100 and edge Length 30 give 130. A neighbour already
                    // labelled 120 is skipped; one labelled 150 is relabelled to 130, reopened and
                    // given this edge in arrivedBy.
                    int iLength = labels[pCurrent].Length + pEdge.Length;
                    _e_TypeVertForGradientFind eState;
                    // Closed vertices are never relabelled. Priority only follows the path chosen
                    // by length and is never minimised itself.
                    if (states.TryGetValue(pEdge.VertFinish, out eState) && (eState == _e_TypeVertForGradientFind.eClosed || labels[pEdge.VertFinish].Length <= iLength))
                        continue;
                    labels[pEdge.VertFinish] = new _s_LabelsDiekstre(labels[pCurrent].Priority + pEdge.Priority, iLength);
                    states[pEdge.VertFinish] = _e_TypeVertForGradientFind.eOpened;
                    arrivedBy[pEdge.VertFinish] = pEdge;
                }
            }
            // Walks back from the finish through each recorded edge's VertStart, inserting at the
            // front so both lists run from start to finish.
            for (CVertTransportNetLocal pVert = pFinish; pVert != pStart; pVert = arrivedBy[pVert].VertStart)
            {
                pResult.EdgesRoute.Insert(0, arrivedBy[pVert]);
                pResult.VertsRoute.Insert(0, pVert);
            }
            pResult.VertsRoute.Insert(0, pStart);
            // Adds each route vertex's position as a route point, in path order.
            foreach (CVertTransportNetLocal pVert in pResult.VertsRoute)
                pResult.AddPointInRoute(pVert.Position);
            pResult.LengthRoute = labels[pFinish].Length;
            pResult.ResultCalculateRoute = _e_TypeResultCalculateRoute._e_Success;
            return pResult;
        }
        /// <summary>
        /// Parses a network starting at _iOffset and reports through _iLengthBuffer how many bytes
        /// it used. The layout is an int32 version, a string, a 7-byte date, an int32 draw index,
        /// the vertex block, 4 more bytes, an int32 arc count and then the arc records.
        /// BitConverter reads in the machine's byte order.
        /// </summary>
        public static CTransportNetLocal LoadFromBuffer(byte[] _bBuffer, int _iOffset, out int _iLengthBuffer)
        {
            CTransportNetLocal cRes = new CTransportNetLocal();
            int iCurrentPos = _iOffset;
            cRes.iVersion = BitConverter.ToInt32(_bBuffer, iCurrentPos);
            iCurrentPos += 4;
            byte bLength;
            cRes.sName = SelneRio.ConvertLibrary.CBufferConvert.GetStringFromBuffer(_bBuffer, iCurrentPos, out bLength);
            // Advances one byte past the length reported by GetStringFromBuffer: a reported length
            // of 5 moves 6 bytes.
            iCurrentPos += bLength + 1;
            cRes.dtTimeLastEdit = SelneRio.ConvertLibrary.CBufferConvert.GetDateTimeFromBuffer(_bBuffer, iCurrentPos);
            iCurrentPos += 7;
            cRes.iIndexDraw = BitConverter.ToInt32(_bBuffer, iCurrentPos);
            iCurrentPos += 4;
            // The vertex list parses its own block. The offset then moves 12 bytes per loaded
            // vertex plus 4, e.g. 10 vertices move 124 bytes.
            cRes.pListVerts.LoadFromBuffer(_bBuffer, iCurrentPos);
            iCurrentPos += cRes.pListVerts.Count * 12;
            iCurrentPos += 4;
            int iCountArcs = BitConverter.ToInt32(_bBuffer, iCurrentPos);
            iCurrentPos += 4;
            // Each arc record is 14 bytes: start ID, finish ID and length as int32, then a type
            // byte and one byte that is skipped.
            for (int i = 0; i < iCountArcs; i++)
            {
                int iIDVertStart = BitConverter.ToInt32(_bBuffer, iCurrentPos);
                iCurrentPos += 4;
                int iIDVertFinish = BitConverter.ToInt32(_bBuffer, iCurrentPos);
                iCurrentPos += 4;
                int iLength = BitConverter.ToInt32(_bBuffer, iCurrentPos);
                iCurrentPos += 4;
                byte bTypeEdge = _bBuffer[iCurrentPos];
                iCurrentPos += 2;
                // Endpoints are resolved by ID among the vertices loaded above, so the vertex
                // block must come first.
                CVertTransportNetLocal pVertStart = cRes.pListVerts.GetVertByID(iIDVertStart);
                CVertTransportNetLocal pVertFinish = cRes.pListVerts.GetVertByID(iIDVertFinish);
                CEdgeTransportNetLocal pEdge = new CEdgeTransportNetLocal(pVertStart, pVertFinish, iLength, bTypeEdge);
                cRes.pListEdges.AddEdge(pEdge);
            }
            // A local converter builds the tree here; DrawFromTree queries with the static one.
            var rectConverter = SysaZa.Map.QuadTree.Utility.RectangleConverter.Create();
            // The tree's area is the bounding rectangle of all vertices, so it covers every edge
            // whose ends are vertices of this network.
            cRes.treeEdge = SysaZa.Map.QuadTree.QuadTree<CEdgeTransportNetLocal>.Create(rectConverter.CMapRectToRectangle(cRes.CalcBoundsRect()));
            foreach (var edge in cRes.pListEdges.ListEdges)
            {
                cRes.treeEdge.Insert(edge);
            }
            // Bytes consumed, so a caller can continue reading right after this network.
            _iLengthBuffer = iCurrentPos - _iOffset;
            return cRes;
        }
        static private int instanceCount = 0;
        /// <summary>
        /// One converter shared by all instances, used by DrawFromTree to turn visible rectangles
        /// into quadtree queries.
        /// </summary>
        static SysaZa.Map.QuadTree.Utility.IRectangleConverter rectConverter = SysaZa.Map.QuadTree.Utility.RectangleConverter.Create();
    }
}
