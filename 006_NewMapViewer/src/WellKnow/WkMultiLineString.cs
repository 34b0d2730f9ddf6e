using System;

namespace WellKnow
{
    /// <summary>
    /// Groups several WkLineString parts under MULTILINESTRING; the encoder writes them in array
    /// order, one bracketed point list each.
    /// </summary>
    public class WkMultiLineString : IWkShape
    {
        public WkGeometryType Type { get { return WkGeometryType.MULTILINESTRING; } }

        public WkLineString[] LineString { get; private set; }

        public WkMultiLineString(WkLineString[] lineString)
        {
            this.LineString = lineString;
        }
    }
}
