/*
 * Holds a mutable integer point in the map's local plane, with copying, in-place shifts, point
 * arithmetic, a rectangle test, distance, compass bearing, conversion to System.Drawing.Point and
 * an 8-byte binary form. GetBytes, GetLengthBuffer and LoadFromBinary share one layout: X then Y
 * as 4-byte integers in BitConverter's machine byte order.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

using SelneRio.MathLibrary;

namespace SelneRio.CoordinateScale
{
    public class CLocalCoordinate
    {
        /// <summary>
        /// Three halves of pi and half of pi in radians; GetAzimuthTo adds one of them to the
        /// arctangent to turn it into a 0–360 degree bearing.
        /// </summary>
        const double d_3_PI_2 = 4.71238898038469;
        const double d_PI_2 = 1.5707963267948966;

        public CLocalCoordinate( Int32 _iX, Int32 _iY )
        {
            this.iX = _iX;
            this.iY = _iY;
        }

        public static CLocalCoordinate CreateCopy( CLocalCoordinate _pCoord )
        {
            return new CLocalCoordinate( _pCoord.X, _pCoord.Y );
        }

        public CLocalCoordinate CreateCopy()
        {
            return new CLocalCoordinate( this.iX, this.iY );
        }

        protected Int32 iX = 0, iY = 0;
        public Int32 X
        {
            get
            {
                return this.iX;
            }
            set
            {
                this.iX = value;
            }
        }
        public Int32 Y
        {
            get
            {
                return this.iY;
            }
            set
            {
                this.iY = value;
            }
        }
        public void AddX(Int32 _iInterval)
        {
            this.iX += _iInterval;
        }
        public void AddY( Int32 _iInterval )
        {
            this.iY += _iInterval;
        }

        /// <summary>
        /// The origin (0,0) counts as empty, so a real point at the local origin looks the same as
        /// Empty here.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                if( this.X == 0 && this.Y == 0)
                    return true;

                return false;
            }
        }
        /// <summary>
        /// A new instance on each read, so shifting it with AddX or AddY does not change later
        /// reads.
        /// </summary>
        public static CLocalCoordinate Empty
        {
            get
            {
                return new CLocalCoordinate( 0, 0 );
            }
        }

        /// <summary>
        /// All four bounds are inclusive and assume LeftUp holds the smaller X and Y; with swapped
        /// corners no point passes.
        /// </summary>
        public bool IsPointInRect( CMapRect _pRect )
        {
            if( this.iX < _pRect.LeftUp.iX )
                return false;

            if( this.iX > _pRect.RightDown.iX )
                return false;

            if( this.iY < _pRect.LeftUp.iY )
                return false;

            if( this.iY > _pRect.RightDown.iY )
                return false;

            return true;
        }
        
        /// <summary>
        /// A null target gives -1. Squares are computed in Int64 and the root is rounded to the
        /// nearest integer, e.g. (0,0) to (3,4) gives 5.
        /// </summary>
        public Int32 GetDistanceTo( CLocalCoordinate _pDestPoint )
        {
            if( _pDestPoint == null )
                return -1;

            Int64 iDX = this.X - _pDestPoint.X;
            Int64 iDY = this.Y - _pDestPoint.Y;

            Int64 iSqDX = iDX * iDX;
            Int64 iSqDY = iDY * iDY;

            return Convert.ToInt32( Math.Sqrt( iSqDX + iSqDY ) );
        }

        /// <summary>
        /// Degrees clockwise from the direction of decreasing Y: dX=0,dY&lt;0 gives 0; dX&gt;0,dY=0
        /// gives 90; dX=0,dY&gt;0 gives 180; dX&lt;0,dY=0 gives 270. Equal points or a null target
        /// give NaN.
        /// </summary>
        public Double GetAzimuthTo( CLocalCoordinate _pDestPoint )
        {
            if( _pDestPoint == null )
                return double.NaN;

            float flY = _pDestPoint.Y - this.Y;
            float flX = _pDestPoint.X - this.X;

            double dAngle = 0.0;

            if( flX != 0 )
            {
                // Example: dX=1, dY=1 gives -45+... no, atan 45 degrees plus 90, i.e. 135; dX=-1,
                // dY=1 gives -45 plus 270, i.e. 225.
                dAngle = Math.Atan( (double)flY / flX);

                if( flX < 0 )
                    dAngle += d_3_PI_2;
                else
                    dAngle += d_PI_2;
            }
            else if( flY == 0 )
            {
                return double.NaN;
            }
            else if( flY > 0)
            {
	            dAngle = Math.PI;
            }

            dAngle = dAngle * 180 / Math.PI;

            return dAngle;
        }

        public Point ToPoint()
        {
            return new Point(this.iX,this.iY);
        }


        /// <summary>
        /// Both operators build a new point and leave the operands unchanged; a null operand throws
        /// NullReferenceException.
        /// </summary>
        public static CLocalCoordinate operator + (CLocalCoordinate _pArg1, CLocalCoordinate _pArg2) 
        { 
            return new CLocalCoordinate(_pArg1.iX + _pArg2.iX, _pArg1.iY + _pArg2.iY);
        }
        public static CLocalCoordinate operator - (CLocalCoordinate _pArg1, CLocalCoordinate _pArg2) 
        { 
            return new CLocalCoordinate(_pArg1.iX - _pArg2.iX, _pArg1.iY - _pArg2.iY);
        }

        /// <summary>
        /// Bytes 0–3 hold X and 4–7 hold Y, the layout LoadFromBinary reads back.
        /// </summary>
        public byte[] GetBytes()
        {
            byte[] pX = BitConverter.GetBytes(this.iX);
            byte[] pY = BitConverter.GetBytes(this.iY);

            byte[] pBuffer = new byte[(pX.Length + pY.Length)];

            pX.CopyTo(pBuffer, 0);
            pY.CopyTo(pBuffer, pX.Length);

            return pBuffer;
        }

        public Int32 GetLengthBuffer()
        {
            byte[] pX = BitConverter.GetBytes(this.iX);
            byte[] pY = BitConverter.GetBytes(this.iY);

            return (pX.Length + pY.Length);
        }
        /// <summary>
        /// Needs at least _iOffset+8 bytes in the buffer, otherwise BitConverter throws.
        /// </summary>
        public static CLocalCoordinate LoadFromBinary(byte[] _bBuffer, Int32 _iOffset)
        {
            Int32 iX = BitConverter.ToInt32( _bBuffer, _iOffset );
            Int32 iY = BitConverter.ToInt32( _bBuffer, _iOffset + 4 );
            return new CLocalCoordinate( iX, iY );
        }
    }
}
