/*
 * Directed edge of the local transport network that joins a start and a finish vertex with a
 * length and a priority, and exposes a bounding rectangle so it can be stored in a quadtree
 * through IHasRect. Every constructor records the ends through SetEnds and takes the two vertices'
 * positions as the adjacent points, which alone decide the bounds.
 */
using System;
using System.Drawing;

using SelneRio.MathLibrary;
using SysaZa.Map.QuadTree;
using SysaZa.Map.QuadTree.Utility;
using SelneRio.CoordinateScale;

namespace SelneRio.TransportNet
{
    public class CEdgeTransportNetLocal : IHasRect
    {
        /// <summary>
        /// Default priority kept when the constructor takes none; as a byte it ranges from 0 to
        /// 255.
        /// </summary>
        private byte bPriority = (byte)150;
        public byte Priority { get { return bPriority; } set { bPriority = value; } }

		/// <summary>
		/// One converter shared by all edges, created once for the type.
		/// </summary>
		private static IRectangleConverter rectConverter = SysaZa.Map.QuadTree.Utility.RectangleConverter.Create();

		/// <summary>
		/// The vertices the edge leads from and to, and its length in centimetres, as given to the
		/// constructor; the route search follows them.
		/// </summary>
		public CVertTransportNetLocal VertStart { get; private set; }
		public CVertTransportNetLocal VertFinish { get; private set; }
		public Int32 Length { get; private set; }

		private void SetEnds(CVertTransportNetLocal _pStartVert, CVertTransportNetLocal _pFinishVert, Int32 _iLength)
		{
			VertStart = _pStartVert;
			VertFinish = _pFinishVert;
			Length = _iLength;
		}

		private CLocalCoordinate pVertAdjacentStart;
		public CLocalCoordinate VertAdjacentStart
		{
			get { return pVertAdjacentStart; }
			// A null value is ignored, so the point keeps its previous value.
			set { if(value != null) pVertAdjacentStart = value; }
		}

		private CLocalCoordinate pVertAdjacentFinish;
		public CLocalCoordinate VertAdjacentFinish
		{
			get { return pVertAdjacentFinish; }
			set { if(value != null) pVertAdjacentFinish = value; }
		}

		
        public CEdgeTransportNetLocal(CVertTransportNetLocal _pStartVert, CVertTransportNetLocal _pFinishVert, Int32 _iLength, Int32 _iDuration)
        {
			SetEnds(_pStartVert, _pFinishVert, _iLength);
			// Assigning the fields directly skips the setters' null check; the other constructors
			// go through the setters.
			this.pVertAdjacentStart = _pStartVert.Position;
			this.pVertAdjacentFinish = _pFinishVert.Position;
        }

		public CEdgeTransportNetLocal(CVertTransportNetLocal _pStartVert, CVertTransportNetLocal _pFinishVert, Int32 _iLength, byte _bPriority)
        {
			SetEnds(_pStartVert, _pFinishVert, _iLength);
			this.VertAdjacentStart = _pStartVert.Position;
			this.VertAdjacentFinish = _pFinishVert.Position;
			this.bPriority = _bPriority;
        }

        public CEdgeTransportNetLocal(CVertTransportNetLocal _pStartVert, CVertTransportNetLocal _pFinishVert, Int32 _iLength, Int32 _iDuration, byte _bPriority, double _dRestrictionWidth, double _dRestrictionHeight, double _dRestrictionWeight)
        {
			SetEnds(_pStartVert, _pFinishVert, _iLength);
			this.VertAdjacentStart = _pStartVert.Position;
			this.VertAdjacentFinish = _pFinishVert.Position;

			this.bPriority = _bPriority;
        }

        public CEdgeTransportNetLocal(CVertTransportNetLocal _pStartVert, CVertTransportNetLocal _pFinishVert, Int32 _iLength, Int32 _iDuration, byte _bPriority, double _dRestrictionWidth, double _dRestrictionHeight, double _dRestrictionWeight, String _sCaption)
        {
			SetEnds(_pStartVert, _pFinishVert, _iLength);
			this.VertAdjacentStart = _pStartVert.Position;
			this.VertAdjacentFinish = _pFinishVert.Position;

			this.bPriority = _bPriority;
        }

		public CMapRect GetBoundsRect()
		{
			// Each side is widened by one unit, so a horizontal or vertical edge still has
			// non-zero extent; start (10,5) and finish (4,8) give minima 3 and 4 and maxima 11 and
			// 9. Both adjacent points must be non-null here.
			return new CMapRect(
				Math.Min(pVertAdjacentStart.X, pVertAdjacentFinish.X) - 1,
				Math.Min(pVertAdjacentStart.Y, pVertAdjacentFinish.Y) - 1,
				Math.Max(pVertAdjacentStart.X, pVertAdjacentFinish.X) + 1,
				Math.Max(pVertAdjacentStart.Y, pVertAdjacentFinish.Y) + 1);
		}

		public Rectangle Rectangle
		{
			// Recomputed on every read, so it follows any later change to the adjacent points.
			get { return rectConverter.CMapRectToRectangle(GetBoundsRect()); }
		}
    }
}
