using System;

namespace WellKnow
{
    /// <summary>
    /// Wraps an array of any IWkShape values, nested collections included, and always reports
    /// GEOMETRYCOLLECTION as its type.
    /// </summary>
    public class WkGeometryCollection : IWkShape
    {
        public WkGeometryType Type { get { return WkGeometryType.GEOMETRYCOLLECTION; } }

        public IWkShape[] Shapes { get; private set; }

        public WkGeometryCollection(IWkShape[] shapes)
        {
            this.Shapes = shapes;
        }
    }
}
