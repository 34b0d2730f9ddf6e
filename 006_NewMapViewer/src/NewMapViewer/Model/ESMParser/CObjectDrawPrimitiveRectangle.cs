/*
 * Represents a rectangle map primitive defined by two base points and a width, from which the
 * other two corners are computed. The constructor and LoadFromBinaryBuffer take Point1, Point2 and
 * the width, and CalculatePoint3_4 then fills Point3 and Point4. SetWidth and SetPoint2 rerun that
 * calculation so the corners follow edits, while SetPoints stores all four corners as given
 * without recalculating.
 */
namespace NewMapViewer.Model.ESMParser {
    using System;
    using System.Drawing;
    
    
    public class CObjectDrawPrimitiveRectangle : CObjectDrawPrimitive {
        
        private const double ACCURACY_POINT_IN_OBJECT = 0.001;
        
        private const string S_POINT1 = "Point1";
        
        private const string S_POINT2 = "Point2";
        
        private const string S_POINT3 = "Point3";
        
        private const string S_POINT4 = "Point4";
        
        private const string S_WIDTH_RECT = "WidthRectangle";
        
        private const string S_VALUE = "Value";
        
        private System.Drawing.Point pPoint1;
        
        private System.Drawing.Point pPoint2;
        
        private System.Drawing.Point pPoint3;
        
        private System.Drawing.Point pPoint4;
        
        private float fWidthRect;
        
        public System.Drawing.Point Point1 {
            get {
                return this.pPoint1;
            }
        }
        
        public System.Drawing.Point Point2 {
            get {
                return this.pPoint2;
            }
        }
        
        public System.Drawing.Point Point3 {
            get {
                return this.pPoint3;
            }
        }
        
        public System.Drawing.Point Point4 {
            get {
                return this.pPoint4;
            }
        }
        
        /// <summary>
        /// Returns a new array on each call, in the order Point1, Point2, Point3, Point4, so
        /// changing the array does not affect the primitive.
        /// </summary>
        public override System.Drawing.Point[] Points {
            get {
                return new System.Drawing.Point[] {
                        this.pPoint1,
                        this.pPoint2,
                        this.pPoint3,
                        this.pPoint4};
            }
        }
        
        public CObjectDrawPrimitiveRectangle(int _iID, System.Drawing.Point _pPoint1, System.Drawing.Point _pPoint2, float _fWidthRect, CObjectMap _pParent) : 
                base(_iID, _e_TypeDrawPrimitive.RectangleAngle, _pParent) {
            this.pPoint1 = new System.Drawing.Point(_pPoint1.X, _pPoint1.Y);
            this.pPoint2 = new System.Drawing.Point(_pPoint2.X, _pPoint2.Y);
            this.fWidthRect = _fWidthRect;
            this.CalculatePoint3_4();
        }
        
        /// <summary>
        /// Layout at _iOffset: two 8-byte points at +0 and +8, then a 4-byte single width at +16;
        /// the 20 bytes consumed are reported through _iLengthAddBuffer so the caller can move on
        /// to the next record.
        /// </summary>
        public static CObjectDrawPrimitiveRectangle LoadFromBinaryBuffer(int _iID, byte[] _bBuffer, int _iOffset, 
                out int _iLengthAddBuffer, CObjectMap _pParent) {
            System.Drawing.Point pPoint1 = CObjectDrawPrimitive.ParsePoint(_bBuffer, _iOffset);
            System.Drawing.Point pPoint2 = CObjectDrawPrimitive.ParsePoint(_bBuffer, (_iOffset + 8));
            float fWidthRect = BitConverter.ToSingle(_bBuffer, (_iOffset + 16));
            _iLengthAddBuffer = 20;
            return new CObjectDrawPrimitiveRectangle(_iID, pPoint1, pPoint2, fWidthRect, _pParent);
        }
        
        /// <summary>
        /// The four corners are taken as they are; a later SetWidth or SetPoint2 overwrites Point3
        /// and Point4 with computed values.
        /// </summary>
        public void SetPoints(System.Drawing.Point point1, System.Drawing.Point point2, System.Drawing.Point point3, System.Drawing.Point point4) {
            this.pPoint1 = point1;
            this.pPoint2 = point2;
            this.pPoint3 = point3;
            this.pPoint4 = point4;
        }
        
        /// <summary>
        /// Point3 and Point4 form the far side of the rectangle: Point2 and Point1 shifted away
        /// from the line Point1–Point2 by the width.
        /// </summary>
        private void CalculatePoint3_4() {
            if ((this.fWidthRect <= 0)) {
                this.pPoint3 = new System.Drawing.Point(this.pPoint2.X, this.pPoint2.Y);
                this.pPoint4 = new System.Drawing.Point(this.pPoint1.X, this.pPoint1.Y);
            }
            // A vertical base line, which includes two equal points, is offset along X by the
            // rounded width.
            if ((this.pPoint1.X == this.pPoint2.X)) {
                this.pPoint3 = new System.Drawing.Point((this.pPoint2.X + Convert.ToInt32(this.fWidthRect)), this.pPoint2.Y);
                this.pPoint4 = new System.Drawing.Point((this.pPoint1.X + Convert.ToInt32(this.fWidthRect)), this.pPoint1.Y);
                return;
            }
            // A horizontal base line is offset along Y by the rounded width.
            if ((this.pPoint1.Y == this.pPoint2.Y)) {
                this.pPoint3 = new System.Drawing.Point(this.pPoint2.X, (this.pPoint2.Y + Convert.ToInt32(this.fWidthRect)));
                this.pPoint4 = new System.Drawing.Point(this.pPoint1.X, (this.pPoint1.Y + Convert.ToInt32(this.fWidthRect)));
                return;
            }
            // General case: with slope k and intercept Z01 for the base line y = kx + Z01, the
            // parallel line with intercept Z01 + ZD lies at perpendicular distance width, because
            // ZD = width / cos(atan k); Point3 and Point4 are the feet of the perpendiculars
            // dropped from Point2 and Point1 onto it.
            double dAngle = (((double)((this.pPoint2.Y - this.pPoint1.Y)) 
                        / ((double)((this.pPoint2.X - this.pPoint1.X)))));
            double Z01 = (this.pPoint1.Y - (this.pPoint1.X * dAngle));
            double ZD = (this.fWidthRect / Math.Cos(Math.Atan(dAngle)));
            // Example: Point1 (0,0), Point2 (10,10) and width 10 give k 1, Z01 0 and ZD ≈ 14.142,
            // so X3 = (10 - 4.142) / 2 ≈ 2.929 and Y3 ≈ 17.071, and Point3 rounds to (3,17); the
            // same steps give Point4 (-7,7).
            double dX3 = ((this.pPoint2.X 
                        - (dAngle * (Z01 + (ZD - this.pPoint2.Y))))
                        / ((dAngle * dAngle) + 1));
            double dY3 = ((dAngle * dX3) + (Z01 + ZD));
            // Convert.ToInt32 rounds half-way values to the nearest even integer.
            this.pPoint3 = new System.Drawing.Point(Convert.ToInt32(dX3), Convert.ToInt32(dY3));
            double dX4 = ((this.pPoint1.X 
                        - (dAngle * (Z01 + (ZD - this.pPoint1.Y))))
                        / ((dAngle * dAngle) + 1));
            double dY4 = ((dAngle * dX4) + (Z01 + ZD));
            this.pPoint4 = new System.Drawing.Point(Convert.ToInt32(dX4), Convert.ToInt32(dY4));
        }
        
        /// <summary>
        /// Recomputes Point3 and Point4 from the new width and the current Point1 and Point2.
        /// </summary>
        public void SetWidth(float _fWidthRect) {
            this.fWidthRect = _fWidthRect;
            this.CalculatePoint3_4();
        }
        
        public void SetPoint2(System.Drawing.Point _pPoint2) {
            this.pPoint2 = _pPoint2;
            this.CalculatePoint3_4();
        }
    }
}
