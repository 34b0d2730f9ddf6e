using System;

namespace NewMapViewer.Abstract
{
    /// <summary>
    /// A geographic point in degrees: latitude and longitude.
    /// </summary>
    [Serializable]
    public class GeoPoint
    {
        public GeoPoint(double lat, double lng)
        {
            Lat = lat;
            Lng = lng;
        }

        public double Lat { get; set; }

        public double Lng { get; set; }

        public override string ToString()
        {
            return Lat + "; " + Lng;
        }
    }
}
