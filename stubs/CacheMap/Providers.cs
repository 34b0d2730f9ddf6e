// Stand-in for the SmartMap map providers: a spherical Mercator projection with 256-pixel tiles.
// Tiles are read only from the local tile cache folder; nothing is fetched from a public URL.
using System;
using System.Drawing;
using System.IO;

namespace SmartMap.MapProviders
{
    public class CacheMapProjection
    {
        public const int TileSize = 256;
        const double EarthRadius = 6378137.0;

        public double MapSize(int zoom)
        {
            return TileSize * Math.Pow(2, zoom);
        }

        /// <summary>Pixel of the whole world map at this zoom.</summary>
        public PointF FromLatLngToPixel(PointLatLng p, int zoom)
        {
            double size = MapSize(zoom);
            double lat = Math.Max(-85.05112878, Math.Min(85.05112878, p.Lat));
            double sin = Math.Sin(lat * Math.PI / 180);
            double x = (p.Lng + 180) / 360;
            double y = 0.5 - Math.Log((1 + sin) / (1 - sin)) / (4 * Math.PI);
            return new PointF((float)(x * size), (float)(y * size));
        }

        public PointLatLng FromPixelToLatLng(double x, double y, int zoom)
        {
            double size = MapSize(zoom);
            double lng = x / size * 360 - 180;
            double lat = 90 - 360 * Math.Atan(Math.Exp((y / size - 0.5) * 2 * Math.PI)) / Math.PI;
            return new PointLatLng(lat, lng);
        }

        /// <summary>Metres per pixel at this zoom and latitude.</summary>
        public double GetGroundResolution(int zoom, double lat)
        {
            return Math.Cos(lat * Math.PI / 180) * 2 * Math.PI * EarthRadius / MapSize(zoom);
        }
    }

    public class CacheMapProvider
    {
        public CacheMapProvider(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public CacheMapProjection Projection { get; } = new CacheMapProjection();

        /// <summary>The tile from the cache folder (cacheLocation/Name/zoom/x/y.png), or null.</summary>
        public Image GetTile(string cacheLocation, int x, int y, int zoom)
        {
            string path = Path.Combine(cacheLocation, Name, zoom.ToString(), x.ToString(), y + ".png");
            if (!File.Exists(path))
                return null;
            using (var stream = new MemoryStream(File.ReadAllBytes(path)))
                return new Bitmap(stream);
        }
    }

    public static class CacheMapProviders
    {
        public static readonly CacheMapProvider GoogleMap = new CacheMapProvider("GoogleMap");
        public static readonly CacheMapProvider YandexMap = new CacheMapProvider("YandexMap");
        public static readonly CacheMapProvider OpenStreetMap = new CacheMapProvider("OpenStreetMap");
    }
}
