/*
 * Models the straight line through two geographic points, with longitude as x and latitude as y.
 * It is stored as latitude = dK * longitude + dB, or as the vertical line longitude = dB when the
 * two longitudes differ by less than dAccuracyCalculated. The constructor copies both endpoints
 * and computes the coefficients once. LengthFromPointToLine turns them into a signed distance,
 * IsPointOnLine compares that distance with a tolerance, and IsPointOnPieceLine adds a
 * bounding-box test against the stored endpoints.
 */
using System;

using SelneRio.CoordinateScale;

namespace SelneRio.TransportNet
{
    public class CGeoLine
    {
        private CGeoCoordinate pStartLinePoint;
        private CGeoCoordinate pFinishLinePoint;
        private double dK;
        private double dB;
        private bool bDXIsNull = true;
        /// <summary>
        /// Tolerance below which a longitude difference counts as zero in the constructor and a
        /// slope counts as zero in LengthFromPointToLine.
        /// </summary>
        private double dAccuracyCalculated = 0.000000001;
        public CGeoLine(CGeoCoordinate _pStartLinePoint, CGeoCoordinate _pFinishLinePoint)
        {
            if (_pStartLinePoint != null)
            {
                pStartLinePoint = new CGeoCoordinate(_pStartLinePoint.LatitudeDec, _pStartLinePoint.LongitudeDec);
            }
            else
            {
                pStartLinePoint = null;
            }
            if (_pFinishLinePoint != null)
            {
                pFinishLinePoint = new CGeoCoordinate(_pFinishLinePoint.LatitudeDec, _pFinishLinePoint.LongitudeDec);
            }
            else
            {
                pFinishLinePoint = null;
            }
            // If either endpoint is null, dK and dB keep their default 0 and bDXIsNull stays true.
            if (pStartLinePoint != null && pFinishLinePoint != null)
            {
                if (Math.Abs(pFinishLinePoint.LongitudeDec - pStartLinePoint.LongitudeDec) < dAccuracyCalculated)
                {
                    bDXIsNull = true;
                    // NaN marks the vertical case: Math.Abs(NaN) < x is false, so
                    // LengthFromPointToLine skips its slope test and reaches the bDXIsNull branch.
                    dK = double.NaN;
                    dB = pStartLinePoint.LongitudeDec;
                }
                else
                {
                    bDXIsNull = false;
                    // Example: start (lat 0, lon 0) and finish (lat 2, lon 1) give dK = 2 and dB =
                    // 0.
                    dK = (pFinishLinePoint.LatitudeDec - pStartLinePoint.LatitudeDec) / (pFinishLinePoint.LongitudeDec - pStartLinePoint.LongitudeDec);
                    dB = pStartLinePoint.LatitudeDec - dK * pStartLinePoint.LongitudeDec;
                }
            }
        }
        public bool IsPointOnLine(CGeoCoordinate _pPoint, double _dAccuracy)
        {
            if (Math.Abs(LengthFromPointToLine(_pPoint)) < _dAccuracy)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Reads both stored endpoints, so both must have been non-null. With _bBorderInPiece the
        /// endpoints count as inside; otherwise they are excluded, and an axis with zero extent is
        /// only tested when the other axis is also zero. Example: a segment from lon 0 to lon 2 at
        /// lat 5 accepts (lat 5, lon 1) but rejects (lat 5, lon 0).
        /// </summary>
        public bool IsPointOnPieceLine(CGeoCoordinate _pPoint, double _dAccuracy, bool _bBorderInPiece)
        {
            if (!IsPointOnLine(_pPoint, _dAccuracy))
            {
                return false;
            }
            double dMinX = pStartLinePoint.LongitudeDec;
            double dMaxX = pFinishLinePoint.LongitudeDec;
            if (dMinX > pFinishLinePoint.LongitudeDec)
            {
                dMinX = pFinishLinePoint.LongitudeDec;
                dMaxX = pStartLinePoint.LongitudeDec;
            }
            double dMinY = pStartLinePoint.LatitudeDec;
            double dMaxY = pFinishLinePoint.LatitudeDec;
            if (dMinY > pFinishLinePoint.LatitudeDec)
            {
                dMinY = pFinishLinePoint.LatitudeDec;
                dMaxY = pStartLinePoint.LatitudeDec;
            }
            if (_bBorderInPiece)
            {
                if (_pPoint.LatitudeDec < dMinY || _pPoint.LatitudeDec > dMaxY)
                {
                    return false;
                }
                if (_pPoint.LongitudeDec < dMinX || _pPoint.LongitudeDec > dMaxX)
                {
                    return false;
                }
            }
            else
            {
                if ((dMinY < dMaxY || dMinX == dMaxX) && (_pPoint.LatitudeDec <= dMinY || _pPoint.LatitudeDec >= dMaxY))
                {
                    return false;
                }
                if ((dMinX < dMaxX || dMinY == dMaxY) && (_pPoint.LongitudeDec <= dMinX || _pPoint.LongitudeDec >= dMaxX))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Signed result whose sign gives the side of the line. A near-horizontal line returns the
        /// latitude offset and a vertical line the longitude offset. Any other line returns (lat -
        /// dK * lon - dB) / sqrt(dK² + 1); with dK = 1 and dB = 0, the point lat 0, lon 1 gives -1
        /// / 1.414 ≈ -0.707.
        /// </summary>
        public double LengthFromPointToLine(CGeoCoordinate _pPoint)
        {
            if (Math.Abs(dK) < dAccuracyCalculated)
            {
                return _pPoint.LatitudeDec - dB;
            }
            if (bDXIsNull)
            {
                return _pPoint.LongitudeDec - dB;
            }
            return (-dK * _pPoint.LongitudeDec + _pPoint.LatitudeDec - dB) / Math.Sqrt(dK * dK + 1);
        }
    }
}
