using System;

namespace WellKnow
{
    /// <summary>
    /// Stores the ordered PointD vertices of one line and always reports LINESTRING; the decoders
    /// and the encoder read Points directly.
    /// </summary>
    public class WkLineString : IWkShape
    {
        public WkGeometryType Type { get { return WkGeometryType.LINESTRING; } }
        public PointD[] Points { get; private set; }//x: latitude y:longitude

        public WkLineString(PointD[] points)
        {
            this.Points = points;
        }
    }
}
