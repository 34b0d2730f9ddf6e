/*
 * Immutable 2D vector of doubles, built from components or as the difference between two map
 * coordinates, optionally scaled to unit length. Static helpers give the cross-product magnitude
 * and the dot product. IsNull reports a zero vector, which the double constructor and Normalize
 * refuse to scale, while the coordinate constructor leaves it at zero.
 */
using System;

using SelneRio.CoordinateScale;

namespace SelneRio.MathLibrary
{
    public class CVector2D
    {
        private double dX;
        public double X
        {
            get { return dX; }
        }

        private double dY;
        public double Y
        {
            get { return dY; }
        }

        /// <summary>
        /// Compares exactly with zero, so a tiny non-zero vector is not null.
        /// </summary>
        public bool IsNull
        {
            get
            {
                if ((dX == 0) && (dY == 0)) return true;
                return false;
            }
        }

        static public CVector2D Null
        {
            get
            {
                return new CVector2D(0, 0);
            }
        }

        public double Length
        {
            get
            {
                return Math.Sqrt(dX * dX + dY * dY);
            }
        }

        public CVector2D(double _dX, double _dY)
        {
            dX = _dX;
            dY = _dY;
        }
        /// <summary>
        /// Расчитывает дистанцию между двумя точками и создает вектор( для получения пересечений)
        /// </summary>
        /// <param name="_pStartPoint"></param>
        /// <param name="_pFinishPoint"></param>
        public CVector2D(CLocalCoordinate _pStartPoint, CLocalCoordinate _pFinishPoint)
        {
            dX = _pFinishPoint.X - _pStartPoint.X;
            dY = _pFinishPoint.Y - _pStartPoint.Y;
        }

        /// <summary>
        /// When normalization is requested, a zero vector throws instead of being divided by a zero
        /// length.
        /// </summary>
        public CVector2D(double _dX, double _dY, bool _bNormalized)
        {
            dX = _dX;
            dY = _dY;
            
            if (_bNormalized)
            {
                if ((dX == 0) && (dY == 0)) { throw new Exception("Can't convert null-vector to normalized vector"); }
                double dLength = Length;
                dX = dX / dLength;
                dY = dY / dLength;
            }
        }

        public CVector2D(CLocalCoordinate _pStartPoint, CLocalCoordinate _pFinishPoint, bool _bNormalized)
        {
            dX = _pFinishPoint.X - _pStartPoint.X;
            dY = _pFinishPoint.Y - _pStartPoint.Y;

            if (_bNormalized)
            {
                // Unlike the double overload, a zero difference stays the zero vector instead of
                // throwing.
                if ((dX == 0) && (dY == 0)) return;
                double dLength = Length;
                dX = dX / dLength;
                dY = dY / dLength;
            }
        }

        /// <summary>
        /// Returns a new unit vector and leaves this one unchanged: (3,4) gives (0.6,0.8).
        /// </summary>
        public CVector2D Normalize()
        {
            if (IsNull) { throw new Exception("Can't convert null-vector to normalized vector"); }
            double dLength = Length;
            return new CVector2D(dX / dLength, dY / dLength);
        }

        /// <summary>
        /// Magnitude of the 2D cross product, which is the area of the parallelogram on both
        /// vectors and zero when they are parallel: (2,0) and (1,3) give |2*3 - 0*1| = 6.
        /// </summary>
        static public double AbsOfVectorMiltiplication(CVector2D _pVector1, CVector2D _pVector2)
        {
            if (_pVector1.IsNull || _pVector2.IsNull) 
                return 0;
            
            return Math.Abs(_pVector1.dX * _pVector2.dY - _pVector1.dY * _pVector2.dX);
        }

        /// <summary>
        /// Dot product: zero for perpendicular vectors and negative when they point more than 90
        /// degrees apart.
        /// </summary>
        static public double ScalarMultiplication(CVector2D _pVector1, CVector2D _pVector2)
        {
            return _pVector1.dX * _pVector2.dX + _pVector1.dY * _pVector2.dY;
        }
    }
}
