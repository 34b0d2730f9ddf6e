using System;

namespace NewMapViewer.Abstract
{
    /// <summary>
    /// A geographic rectangle: the top-left corner (Lat is the northern edge, Lng the western
    /// edge) and its size in degrees.
    /// </summary>
    [Serializable]
    public class GeoRectangle
    {
        public GeoRectangle(double lat, double lng, double widthLng, double heightLat)
        {
            Lat = lat;
            Lng = lng;
            WidthLng = widthLng;
            HeightLat = heightLat;
        }

        public double Lat { get; set; }

        public double Lng { get; set; }

        public double WidthLng { get; set; }

        public double HeightLat { get; set; }
    }
}
