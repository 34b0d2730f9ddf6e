using System;

namespace WellKnow
{
    /// <summary>
    /// Wraps a single PointD under the POINT type; the property has no public setter after
    /// construction.
    /// </summary>
    public class WkPoint : IWkShape
    {
        public WkGeometryType Type { get { return WkGeometryType.POINT; } }
        public PointD P { get; private set; }//x: latitude y:longitude

        public WkPoint(PointD p)
        {
            this.P = p;
        }
    }
}
