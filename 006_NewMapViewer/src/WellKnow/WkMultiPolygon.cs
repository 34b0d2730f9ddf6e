using System;

namespace WellKnow
{
    /// <summary>
    /// Holds polygons, each a WkPolygon with its own rings, and always reports MULTIPOLYGON; the
    /// encoder writes them in array order.
    /// </summary>
    public class WkMultiPolygon : IWkShape
    {
        public WkGeometryType Type { get { return WkGeometryType.MULTIPOLYGON; } }

        public WkPolygon[] Polygons { get; private set; }

        public WkMultiPolygon(WkPolygon[] polygons)
        {
            this.Polygons = polygons;
        }
    }
}
