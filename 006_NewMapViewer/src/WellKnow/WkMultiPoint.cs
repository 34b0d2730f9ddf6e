using System;

namespace WellKnow
{
    /// <summary>
    /// Holds an array of WkPoint parts and always reports MULTIPOINT; the binary decoder fills it
    /// from a count and point records.
    /// </summary>
    public class WkMultiPoint : IWkShape
    {
        public WkGeometryType Type { get { return WkGeometryType.MULTIPOINT; } }

        public WkPoint[] Points { get; private set; }

        public WkMultiPoint(WkPoint[] points)
        {
            this.Points = points;
        }
    }
}
