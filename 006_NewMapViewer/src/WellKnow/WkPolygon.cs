using System;

namespace WellKnow
{
    /// <summary>
    /// Holds a polygon as LinearRing values, read in array order, under the POLYGON type.
    /// </summary>
    public class WkPolygon : IWkShape
    {
        public WkGeometryType Type { get { return WkGeometryType.POLYGON; } }

        public LinearRing[] Rings { get; private set; }

        public WkPolygon(LinearRing[] rings)
        {
            this.Rings = rings;
        }
    }
}
