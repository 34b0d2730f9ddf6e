/*
 * Axis-aligned rectangle over two CLocalCoordinate corners, where LeftUp holds the minimum X and Y
 * and RightDown the maximum, as Width, Height, MinX..MaxY and the overlap tests assume. Rectangles
 * are built by constructors or CreateRect factories, changed by the setters, the Move methods and
 * Resize, and queried for containment, overlap with another rectangle and crossing with a segment.
 * The segment test combines endpoint containment with an orientation test against each of the four
 * edges. GetBoundsRect folds a list into one enclosing rectangle and treats the all-zero Empty
 * rectangle as absent.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Drawing;

using SelneRio.CoordinateScale;

namespace SelneRio.MathLibrary
{
    public class CMapRect
    {
        /// <summary>
        /// Minimum corner. Width, Height and Center report -1 or null if either corner is null,
        /// while MinX through MaxY need both corners to be set.
        /// </summary>
        private CLocalCoordinate pLeftUp;
        private CLocalCoordinate pRightDown;
        
        public CLocalCoordinate LeftUp
        {
            get { return pLeftUp; }
        }

        public CLocalCoordinate RightDown
        {
            get { return pRightDown; }
        }

        public int Width
        {
            get
            {
                if ((pLeftUp == null) || (pRightDown == null)) return -1;
                return pRightDown.X - pLeftUp.X;
            }
        }

        public int Height
        {
            get
            {
                if ((pLeftUp == null) || (pRightDown == null)) return -1;
                return pRightDown.Y - pLeftUp.Y;
            }
        }

        public CLocalCoordinate Center
        {
            get
            {
                if ((pLeftUp == null) || (pRightDown == null)) return null;
                // Midpoint computed with integer division, so odd sums round toward zero: corners
                // (0,0) and (5,7) give (2,3).
                return new CLocalCoordinate((pRightDown.X + pLeftUp.X) / 2, (pRightDown.Y + pLeftUp.Y) /2);
            }
        }

        public static CMapRect Empty
        {
            get
            {
                // Returns a new all-zero rectangle on each call; IsEmpty and GetBoundsRect
                // recognise this exact value.
                return new CMapRect(0, 0, 0, 0);
            }
        }

        public int MinX
        {
            get { return pLeftUp.X; }
        }

        public int MinY
        {
            get { return pLeftUp.Y; }
        }

        public int MaxX
        {
            get { return pRightDown.X; }
        }
        
        public int MaxY
        {
            get { return pRightDown.Y; }
        }

        /// <summary>
        /// Stores the results of CreateCopy for both arguments without checking their order.
        /// </summary>
        public CMapRect(CLocalCoordinate _pLeftUp, CLocalCoordinate _pRightDown)
        {
            pLeftUp = CLocalCoordinate.CreateCopy(_pLeftUp);
            pRightDown = CLocalCoordinate.CreateCopy(_pRightDown);
        }

        public CMapRect(int _dXLeftUp, int _dYLeftUp, int _dXRightDown, int _dYRightDown)
        {
            pLeftUp = new CLocalCoordinate(_dXLeftUp, _dYLeftUp);
            pRightDown = new CLocalCoordinate(_dXRightDown, _dYRightDown);
        }

        public static CMapRect CreateRect(CLocalCoordinate _pLeftUp, CLocalCoordinate _pRightDown)
        {
            return new CMapRect(_pLeftUp, _pRightDown);
        }

        public static CMapRect CreateRect(
            int _dLatLeftUp, int _dLonLeftUp,
            int _dLatRightDown, int _dLonRightDown)
        {
            // Returns null unless the second argument is not above the fourth and the first is not
            // below the third. The first and third values then become the X of the two corners,
            // and the second and fourth become their Y.
            if (!CheckCorrectCoords(_dLatLeftUp, _dLonLeftUp, _dLatRightDown, _dLonRightDown)) return null;
            return new CMapRect(_dLatLeftUp, _dLonLeftUp, _dLatRightDown, _dLonRightDown);
        }

        public static CMapRect CreateRect(Rectangle _rVisual, CLocalCoordinate _pCenter, double _dScale)
        {
            return null;
        }

        /// <summary>
        /// Replaces the corner without the ordering check that Resize applies, and returns true in
        /// every case.
        /// </summary>
        public bool SetRightDown(CLocalCoordinate _pRDCoord)
        {
            pRightDown = CLocalCoordinate.CreateCopy(_pRDCoord);
            return true;
        }

        public bool SetLeftUp(CLocalCoordinate _pLUCoord)
        {
            pLeftUp =  CLocalCoordinate.CreateCopy(_pLUCoord);
            return true;
        }

        /// <summary>
        /// Shifts both corners in place by the same amount, so the size is kept; a negative
        /// interval moves toward smaller X.
        /// </summary>
        public void MoveAlongX(int _iInterval)
        {
            pLeftUp.AddX(_iInterval);
            pRightDown.AddX(_iInterval);
        }

        public void MoveAlongY(int _iInterval)
        {
            pLeftUp.AddY(_iInterval);
            pRightDown.AddY(_iInterval);
        }

        public bool Resize(CLocalCoordinate _pLUCoord, CLocalCoordinate _pRDCoord)
        {
            // Rejects null corners and any pair whose left-up X or Y exceeds the right-down one,
            // leaving the rectangle unchanged and returning false; zero width or height is
            // accepted.
            if (!CheckCorrectCoords(_pLUCoord, _pRDCoord)) return false;
            pLeftUp = CLocalCoordinate.CreateCopy(_pLUCoord);
            pRightDown = CLocalCoordinate.CreateCopy(_pRDCoord);
            return true;
        }

        public bool IsLineCrossingRect(CLocalCoordinate _pPoint1, CLocalCoordinate _pPoint2)
        {
            // Reports true when an endpoint lies in the rectangle or the segment meets an edge.
            if (_pPoint1.IsPointInRect(this)) return true;
            if (_pPoint2.IsPointInRect(this)) return true;
            // The four calls test the edges at MinY, MaxX, MaxY and MinX in turn, which covers a
            // segment that passes through the rectangle with both ends outside.
            if (IsSegmentsCrossing(_pPoint1, _pPoint2, MinX, MinY, MaxX, MinY)) return true;
            if (IsSegmentsCrossing(_pPoint1, _pPoint2, MaxX, MinY, MaxX, MaxY)) return true;
            if (IsSegmentsCrossing(_pPoint1, _pPoint2, MaxX, MaxY, MinX, MaxY)) return true;
            if (IsSegmentsCrossing(_pPoint1, _pPoint2, MinX, MaxY, MinX, MinY)) return true;
            return false;
        }

        /// <summary>
        /// Tests whether segment A-B meets segment C-D, with touching counted as meeting.
        /// Coordinates are widened to long so the products cannot overflow int. d1 and d2 give the
        /// sides of A and B relative to C-D, and d3 and d4 the sides of C and D relative to A-B.
        /// For A(0,5), B(10,5), C(5,0), D(5,10): d1=1, d2=-1, d3=-1 and d4=1, which is a proper
        /// crossing.
        /// </summary>
        private static bool IsSegmentsCrossing(CLocalCoordinate _pA, CLocalCoordinate _pB, long _cx, long _cy, long _dx, long _dy)
        {
            long ax = _pA.X, ay = _pA.Y, bx = _pB.X, by = _pB.Y;
            int d1 = Math.Sign((_dx - _cx) * (ay - _cy) - (_dy - _cy) * (ax - _cx));
            int d2 = Math.Sign((_dx - _cx) * (by - _cy) - (_dy - _cy) * (bx - _cx));
            int d3 = Math.Sign((bx - ax) * (_cy - ay) - (by - ay) * (_cx - ax));
            int d4 = Math.Sign((bx - ax) * (_dy - ay) - (by - ay) * (_dx - ax));
            if ((d1 * d2 < 0) && (d3 * d4 < 0)) return true;
            // A zero sign means that endpoint is collinear with the other segment, so it touches
            // only if it falls within that segment's bounding box.
            if ((d1 == 0) && IsInBounds(ax, ay, _cx, _cy, _dx, _dy)) return true;
            if ((d2 == 0) && IsInBounds(bx, by, _cx, _cy, _dx, _dy)) return true;
            if ((d3 == 0) && IsInBounds(_cx, _cy, ax, ay, bx, by)) return true;
            if ((d4 == 0) && IsInBounds(_dx, _dy, ax, ay, bx, by)) return true;
            return false;
        }

        /// <summary>
        /// Inclusive bounding-box test; after a collinearity check it is the same as lying on the
        /// segment.
        /// </summary>
        private static bool IsInBounds(long _px, long _py, long _x1, long _y1, long _x2, long _y2)
        {
            return (_px >= Math.Min(_x1, _x2)) && (_px <= Math.Max(_x1, _x2))
                && (_py >= Math.Min(_y1, _y2)) && (_py <= Math.Max(_y1, _y2));
        }

        /// <summary>
        /// Strict overlap, so rectangles that only share an edge do not cross. For example, this
        /// rectangle spanning X 0..10 and another spanning 10..20 fails on RightDown.X &lt;=
        /// LeftUp.X.
        /// </summary>
        public bool IsCrossingWithRects(CMapRect _pRect)
        {
            if (_pRect == null) return false;
            if (RightDown.X <= _pRect.LeftUp.X) return false;
            if (_pRect.RightDown.X <= LeftUp.X) return false;
            if (RightDown.Y <= _pRect.LeftUp.Y) return false;
            if (_pRect.RightDown.Y <= LeftUp.Y) return false;
            return true;
        }

        /// <summary>
        /// Inclusive containment: a rectangle contains an identical one, and shared edges are
        /// allowed.
        /// </summary>
        public bool IsContains(CMapRect _pRect)
        {
            if (_pRect == null) return false;
            if (MinX > _pRect.MinX) return false;
            if (MaxX < _pRect.MaxX) return false;
            if (MinY > _pRect.MinY) return false;
            if (MaxY < _pRect.MaxY) return false;
            return true;
        }

        private static bool CheckCorrectCoords(CLocalCoordinate _pLeftUp, CLocalCoordinate _pRightDown)
        {
            if ((_pLeftUp == null) || (_pRightDown == null)) return false;
            if (_pLeftUp.X > _pRightDown.X) return false;
            if (_pLeftUp.Y > _pRightDown.Y) return false;
            return true;
        }

        /// <summary>
        /// Lat/Lon overload: the left-up latitude must be at least the right-down one, and the
        /// left-up longitude at most the right-down one.
        /// </summary>
        private static bool CheckCorrectCoords(int _iLatLeftUp, int _iLonLeftUp, int _iLatRightDown, int _iLonRightDown)
        {
            if (_iLonLeftUp > _iLonRightDown) return false;
            if (_iLatLeftUp < _iLatRightDown) return false;
            return true;
        }

        /// <summary>
        /// Only the exact all-zero rectangle counts as empty; a degenerate rectangle such as
        /// (5,5,5,5) does not.
        /// </summary>
        public bool IsEmpty()
        {
            if (pLeftUp.X != 0) return false;
            if (pLeftUp.Y != 0) return false;
            if (pRightDown.X != 0) return false;
            if (pRightDown.Y != 0) return false;
            return true;
        }
        
        /// <summary>
        /// Points on the border count as contained.
        /// </summary>
        public bool IsContains(CLocalCoordinate _pPoint)
        {
            if (_pPoint == null) return false;
            if (MinX > _pPoint.X) return false;
            if (MaxX < _pPoint.X) return false;
            if (MinY > _pPoint.Y) return false;
            if (MaxY < _pPoint.Y) return false;
            return true;
        }

        /// <summary>
        /// Returns the smallest rectangle enclosing every non-null, non-empty rectangle, or null
        /// when the list is null or holds none. The first usable rectangle seeds the bounds and
        /// later ones widen them, so (0,0,10,10) and (5,-2,20,8) give (0,-2,20,10).
        /// </summary>
        public static CMapRect GetBoundsRect(List<CMapRect> _pRects)
        {
            if (_pRects == null) return null;
            int iFirstNotNull = -1;
            for (int i = 0; i < _pRects.Count; i++)
            {
                if (_pRects[i] != null)
                {
                    if (!_pRects[i].IsEmpty())
                    {
                        iFirstNotNull = i;
                        break;
                    }
                }
            }
            if ((iFirstNotNull < 0) || (iFirstNotNull >= _pRects.Count)) return null;

            int iMinX = _pRects[iFirstNotNull].MinX;
            int iMinY =  _pRects[iFirstNotNull].MinY;
            int iMaxX =  _pRects[iFirstNotNull].MaxX;
            int iMaxY =  _pRects[iFirstNotNull].MaxY;

            for (int i = iFirstNotNull + 1; i < _pRects.Count; i++)
            {
                if (_pRects[i] != null && !_pRects[i].IsEmpty())
                {
                    if (iMinX > _pRects[i].MinX) iMinX = _pRects[i].MinX;
                    if (iMinY > _pRects[i].MinY) iMinY = _pRects[i].MinY;

                    if (iMaxX < _pRects[i].MaxX) iMaxX = _pRects[i].MaxX;
                    if (iMaxY < _pRects[i].MaxY) iMaxY = _pRects[i].MaxY;
                }
            }

            return new CMapRect(iMinX, iMinY, iMaxX, iMaxY);
        }

        public CMapRect IncRect(int _iSizeInc)
        {
            // Grows each side by the amount into a new rectangle and leaves this one unchanged:
            // (0,0,10,10) with 2 gives (-2,-2,12,12), and a negative amount shrinks it.
            return new CMapRect(MinX - _iSizeInc, MinY - _iSizeInc, MaxX + _iSizeInc, MaxY + _iSizeInc);
        }
    }
}
