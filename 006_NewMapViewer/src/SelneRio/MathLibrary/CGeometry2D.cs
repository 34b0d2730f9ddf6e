/*
 * Static 2D geometry helpers over integer map coordinates: a signed point-to-line distance for two
 * coordinate types, a point-in-polygon test and a side-of-line orientation test. The methods share
 * no state, read only their arguments and can be called in any order. The polygon test uses
 * crossing parity, with special cases when the polygon has one or two points.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SelneRio.CoordinateScale;

namespace SelneRio.MathLibrary
{
    public static class CGeometry2D
    {
        /// <summary>
        /// Returns the signed distance from the point to the infinite line through the two given
        /// points, not to the segment between them. The numerator is the line equation evaluated at
        /// the point and the denominator is the distance between the two line points. For start
        /// (0,0), finish (2,0) and point (1,3) it gives (0*1 + 2*3 + 0) / 2 = 3, and the point
        /// (1,-3) gives -3.
        /// </summary>
        public static double GetDistanceFromPointToLine(CLocalCoordinate _pStartPointLine, CLocalCoordinate _pFinishPointLine, CLocalCoordinate _pPoint)
        {
            double x1 = _pStartPointLine.X;
            double y1 = _pStartPointLine.Y;
            double x2 = _pFinishPointLine.X;
            double y2 = _pFinishPointLine.Y;
            double x0 = _pPoint.X;
            double y0 = _pPoint.Y;


            // When both line points coincide the direction is undefined, so this overload returns
            // 0 wherever the point is.
            if ((x1 == x2) && (y1 == y2)) return 0;

            return ((y1 - y2) * x0 + (x2 - x1) * y0 + (x1 * y2 - x2 * y1)) / Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
        }

        public static double GetDistanceFromPointToLine(System.Drawing.Point _pStartPointLine, System.Drawing.Point _pFinishPointLine, System.Drawing.Point _pPoint)
        {
            double x1 = _pStartPointLine.X;
            double y1 = _pStartPointLine.Y;
            double x2 = _pFinishPointLine.X;
            double y2 = _pFinishPointLine.Y;
            double x0 = _pPoint.X;
            double y0 = _pPoint.Y;

            // Unlike the CLocalCoordinate overload, a degenerate line here yields the plain,
            // non-negative distance from the point to that single point.
            if ((x1 == x2) && (y1 == y2)) return Math.Sqrt((x1 - x0) * (x1 - x0) + (y1 - y0) * (y1 - y0));

            return ((y1 - y2) * x0 + (x2 - x1) * y0 + (x1 * y2 - x2 * y1)) / Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
        }

        /// <summary>
        /// Returns true when the point lies inside the polygon whose vertices are given in order.
        /// The closing edge from the last vertex back to the first is tested separately, so the
        /// list need not repeat the first point.
        /// </summary>
        public static bool IsPointInPolygon(CLocalCoordinate _pPoint, List<CLocalCoordinate> _pPointsPolygon)
        {
            if (_pPointsPolygon == null) return false;
            if (_pPointsPolygon.Count <= 0) return false;
            // A one-point polygon contains only that exact point.
            if (_pPointsPolygon.Count == 1)
            {
                if (_pPointsPolygon[0].Y != _pPoint.Y) return false;
                if (_pPointsPolygon[0].X != _pPoint.X) return false;
                return true;
            }

            // A two-point polygon is treated as the infinite line through both points, so the
            // point only has to lie on that line, not between the points.
            if (_pPointsPolygon.Count == 2)
            {
                // A vertical line is handled first because the slope formula below would divide by
                // zero, and then only X has to match.
                if (_pPointsPolygon[0].X == _pPointsPolygon[1].X)
                {
                    if (_pPoint.X == _pPointsPolygon[0].X) return true;
                    return false;
                }
                try
                {
                    double yy = (_pPoint.X - _pPointsPolygon[0].X) * (_pPointsPolygon[1].Y - _pPointsPolygon[0].Y) / (_pPointsPolygon[1].X - _pPointsPolygon[0].X) + _pPointsPolygon[0].Y;
                    if (yy == _pPoint.Y) return true;
                    return false;
                }
                catch
                {
                    return false;
                }
            }

            // Crossing-number test that counts edges crossing the horizontal line through the
            // point at an X strictly less than the point's X; an odd count means inside.
            int iQuantIntersects = 0;
            for (int i = 1; i < _pPointsPolygon.Count; i++)
            {
                double x1 = _pPointsPolygon[i - 1].X;
                double y1 = _pPointsPolygon[i - 1].Y;
                double x2 = _pPointsPolygon[i].X;
                double y2 = _pPointsPolygon[i].Y;
                double x0 = _pPoint.X;
                double y0 = _pPoint.Y;

                // The half-open Y range, with the lower end included and the upper end excluded,
                // counts a vertex shared by two edges once. It also rejects horizontal edges,
                // which keeps y1 - y2 from being zero in the division below.
                if ((y0 >= y2) && (y0 < y1) || (y0 >= y1) && (y0 < y2))
                {
                    // Interpolates the X where the edge meets the point's Y. For the square
                    // (0,0),(10,0),(10,10),(0,10) and the point (5,5), only the closing edge from
                    // (0,10) to (0,0) meets Y=5 to the left, at X=0. That gives one crossing, so
                    // the point is inside.
                    if (x0 > ((x1 - x2) * (y0 - y2) / (y1 - y2) + x2))
                    {
                        iQuantIntersects++;
                    }
                }
            }
            // Applies the same test to the closing edge, from the last vertex back to the first.
            double x1End = _pPointsPolygon[_pPointsPolygon.Count - 1].X;
            double y1End = _pPointsPolygon[_pPointsPolygon.Count - 1].Y;
            double x2End = _pPointsPolygon[0].X;
            double y2End = _pPointsPolygon[0].Y;
            double x0End = _pPoint.X;
            double y0End = _pPoint.Y;

            if ((y0End >= y2End) && (y0End < y1End) || (y0End >= y1End) && (y0End < y2End))
            {
                if (x0End > ((x1End - x2End) * (y0End - y2End) / (y1End - y2End) + x2End))
                {
                    iQuantIntersects++;
                }
            }

            if (iQuantIntersects % 2 == 0) return false;
            return true;
        }

        //алгоритм определения положения точки относительно прямой
        //точка P, проходящая через точки P1(P1X, P1Y) и P2(P2X, P2Y). 
        //Закон положения точки относительно прямой определяется знаком выражения
        //(PX-P1X)(P1Y-P2Y)-(PY-P1Y)(P1X-P2X)
        //(если числитель ссответствует выражению в скобках)
        //значению = 0 ~ лежит на прямой
        //значению < 0 ~ лежит справа направления сдвига прямых. например. P1=(0,0), P2=(1,0). тогда возможные на данной прямой точки P=(x,-y(y>0)) - то есть выражание
        //(0-x)(0-0)-(-y-0)(0-1)<0, что соответствует вычичлению => значение <0, точка справа
        //значение > 0 ~ лежит слева направления сдвига прямых, аналогично
        /// <summary>
        /// Расчитывает положение точки относительно прямой. 
        /// 0~лежит на прямой; значения меньше 0 лежит справа относительно направления прохождения координат; иначе - слева
        /// </summary>
        public static int CheckOrientationPointFromLine(
                CLocalCoordinate _pPoint,
                CLocalCoordinate _pPointLineStart,
                CLocalCoordinate _pPointLineFinish)
        {
            // The value is the cross product of the vectors from the point to the line's start and
            // finish, so its magnitude is twice the triangle area, not just -1, 0 or 1. For start
            // (0,0), finish (4,0) and point (1,2): 1*2 - 2*(1-4) = 8, which is positive, so the
            // point is on the left.
            return (_pPoint.X - _pPointLineStart.X) * (_pPoint.Y - _pPointLineFinish.Y) - (_pPoint.Y - _pPointLineStart.Y) * (_pPoint.X - _pPointLineFinish.X);
        }

    }
}
