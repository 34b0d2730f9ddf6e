/*
 * Describes a tile source with a 20-level limit and latitudes clipped to ±85.05113 degrees. Tile
 * bytes are fetched over HTTP using a level/x/y path. Coordinate conversion is delegated to
 * EPSG3857, while the Yandex provider uses WGS84 instead.
 */
using System;
using System.Drawing;
using System.Net;

namespace CacheHandling
{
    public class YahooMapProvider : IMapProvider
    {
        public float MaxLatitude
        {
            get { return 85.05113f; }
        }

        public float MaxLongitude
        {
            get { return 180; }
        }

        public float MinLatitude
        {
            get { return -85.05113f; }
        }

        public float MinLongitude
        {
            get { return -180; }
        }

        public int MaxLevel
        {
            get { return 20; }
        }

        public byte[] GetTileBytes(int tileCoordX, int tileCoordY, int level)
        {
            string url = null;
            // Level, x and y fill the path segments in that order.
            url = "http://1.maptile.lbs.ovi.com/maptiler/v2/maptile/279af375be/normal.day/" + level + "/" + tileCoordX + "/" + tileCoordY + "/256/png8?lg=ENG&token=YOUR_TOKEN&requestid=yahoo.prod&app_id=YOUR_APP_ID";


            try
            {
                // A WebException from this first attempt triggers one more attempt below with
                // different download arguments; any other exception propagates at once.
                return TileBytesDownloader.Download(new Uri(url), 3);
            }
            catch (WebException e)
            {
                try
                {
                    return TileBytesDownloader.Download(new Uri(url), 2000, 500);
                }
                catch (WebException)
                {
                    // A failure of the second attempt reaches the caller unchanged.
                    throw;
                }
            }
        }

        public PointF ConvertGeoCoordToTilePos(float longitude, float latitude, int level)
        {
            return EPSG3857.ConvertGeoCoordToTilePos(longitude, latitude, level);
        }

        public PointF ConvertTilePosToGeoCoord(int tileCoordX, int tileCoordY, int level)
        {
            return EPSG3857.ConvertTilePosToGeoCoord(tileCoordX, tileCoordY, level);
        }

        public string MapId
        {
            get { return "Yahoo"; }
        }
    }
}
