using System;
using System.Collections.Generic;
using System.Drawing;

namespace NewMapViewer.Model.Storage.CYVADEX
{
    public class Utility
    {
        /// <summary>
        /// Ramer–Douglas–Peucker simplification. Arrays of fewer than 3 points, or null, are
        /// returned unchanged. The tolerance is a perpendicular distance in the same units as the
        /// points.
        /// </summary>
        public static Point[] DouglasPeuckerReduction(Point[] Points, Double Tolerance)
        {
            if (Points == null || Points.Length < 3)
                return Points;

            Int32 firstPoint = 0;
            Int32 lastPoint = Points.Length - 1;
            List<Int32> pointIndexsToKeep = new List<Int32>();

            //Add the first and last index to the keepers
            pointIndexsToKeep.Add(firstPoint);
            pointIndexsToKeep.Add(lastPoint);

            // A closed ring has its first and last points equal, which would give a zero-length
            // base line. The end is moved back to the last point that differs from the first.
            // Index Points.Length-1 is still kept.
            while (lastPoint > firstPoint && Points[firstPoint].Equals(Points[lastPoint]))
            {
                lastPoint--;
            }
            if (lastPoint != Points.Length - 1 && lastPoint != firstPoint)
                pointIndexsToKeep.Add(lastPoint);

            DouglasPeuckerReduction(Points, firstPoint, lastPoint,
            Tolerance, ref pointIndexsToKeep);

            Point[] returnPoints = new Point[pointIndexsToKeep.Count];
            pointIndexsToKeep.Sort();
            int k = 0;
            foreach (var j in pointIndexsToKeep)
            {
                returnPoints[k++] = Points[j];
            }
            return returnPoints;
        }

        private static void DouglasPeuckerReduction
            (Point[] points, Int32 firstPoint, Int32 lastPoint,
            Double tolerance, ref List<Int32> pointIndexsToKeep)
        {
            Double maxDistance = 0;
            Int32 indexFarthest = 0;

            for (Int32 index = firstPoint; index < lastPoint; index++)
            {
                Double distance = PerpendicularDistance
                    (points[firstPoint], points[lastPoint], points[index]);
                if (distance > maxDistance)
                {
                    maxDistance = distance;
                    indexFarthest = index;
                }
            }

            // indexFarthest 0 means no point was farther than 0. In the recursive calls, a
            // farthest point at index 0 can't be split at either.
            if (maxDistance > tolerance && indexFarthest != 0)
            {
                //Add the largest point that exceeds the tolerance
                pointIndexsToKeep.Add(indexFarthest);

                DouglasPeuckerReduction(points, firstPoint,
                indexFarthest, tolerance, ref pointIndexsToKeep);
                DouglasPeuckerReduction(points, indexFarthest,
                lastPoint, tolerance, ref pointIndexsToKeep);
            }
        }

        /// <summary> 
        /// The distance of a point from a line made from point1 and point2. 
        /// </summary> 
        /// <param name="Point1">Line Point 1</param> 
        /// <param name="Point2">Line Point 2</param> 
        /// <param name="Point">Point to find distance from Line</param> 
        /// <returns>The distance from the line.</returns> 
        private static Double PerpendicularDistance
            (Point Point1, Point Point2, Point Point)
        {
            //Area = |(1/2)(x1y2 + x2y3 + x3y1 - x2y1 - x3y2 - x1y3)| *Area of triangle 
            //Base = v((x1-x2)²+(x1-x2)²)                             *Base of Triangle* 
            //Area = .5*Base*H                                        *Solve for height 
            //Height = Area/.5/Base 

            Double area = Math.Abs(.5 * ((Double)Point1.X * Point2.Y + (Double)Point2.X *
            Point.Y + (Double)Point.X * Point1.Y - (Double)Point2.X * Point1.Y - (Double)Point.X *
            Point2.Y - (Double)Point1.X * Point.Y));
            Double bottom = Math.Sqrt(Math.Pow(Point1.X - Point2.X, 2) +
            Math.Pow(Point1.Y - Point2.Y, 2));
            // Twice the area divided by the base. If the two line points are equal, this divides
            // by zero.
            Double height = area / bottom * 2;

            return height;
        }
    }
}
