/*
 * Converts between longitude/latitude and Web Mercator tile positions with 2^zoom tiles per side;
 * the reverse gives a tile's top-left corner.
 */
using System;
using System.Drawing;

namespace CacheHandling
{
    internal class EPSG3857 
    {         
        public static PointF ConvertGeoCoordToTilePos(float longitude, float latitude, int zoom)
        {
            // Example: longitude 0 at zoom 1 gives (180/360) * 2 = 1, the left edge of the second
            // column.
            float lon = (float)((longitude + 180.0) / 360.0 * (1 << zoom));
            float lat = (float)((1.0 - Math.Log(Math.Tan(latitude * Math.PI / 180.0) + 1.0 / Math.Cos(latitude * Math.PI / 180.0)) / Math.PI) / 2.0 * (1 << zoom));
            return new PointF(lon, lat);
        }


        public static PointF ConvertTilePosToGeoCoord(int tileCoordX, int tileCoordY, int level)
        {
            PointF geoCoord = new Point();
            float Xtemp = (float)(Math.PI - 2 * Math.PI * tileCoordY / Math.Pow(2, level));
            geoCoord.X = (float)(tileCoordX / Math.Pow(2, level) * 360 - 180);
            geoCoord.Y = (float)(180 / Math.PI * Math.Atan(Math.Sinh(Xtemp)));
            return geoCoord;
        }
    }
}
