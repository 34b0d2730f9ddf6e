/*
 * Describes a tile source with a 17-level limit and the same latitude and longitude limits as the
 * Yahoo provider. It fetches tiles by x, y and z query parameters and converts coordinates with
 * the ellipsoidal formulas in WGS84. An HTTP 404 answer is returned as data rather than thrown.
 */
using System;
using System.Drawing;
using System.Net;

namespace CacheHandling
{
    public class YandexMapProvider : IMapProvider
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
            get { return 17; }
        }

        public byte[] GetTileBytes(int tileCoordX, int tileCoordY, int level)
        {
            string url = null;
            // x, y and z go into query parameters, unlike the path layout used by the Yahoo
            // provider.
            url = "http://tile1.maps.2gis.com/tiles?x=" + tileCoordX + "&y=" + tileCoordY + "&z=" + level + "&v=2";

            try
            {
                return TileBytesDownloader.Download(new Uri(url), 3);
            }
            catch (WebException e)
            {
                var ee = e.Response as HttpWebResponse;
                // When the exception carries no HTTP response, the status is taken as 0 and the
                // failure is retried like any other non-404 error.
                var responseStatusCode = ee != null ? (int)ee.StatusCode : 0;
                if (404 == responseStatusCode)
                {
                    // A 404 returns a one-byte array instead of throwing, and no second attempt is
                    // made.
                    return new byte[1];
                }
                
                try
                {
                    // Any other failure gets one more attempt; if that attempt also fails, its
                    // WebException propagates.
                    return TileBytesDownloader.Download(new Uri(url), 2000, 500);
                }
                catch (WebException)
                {
                    throw;
                }
            }
        }

        public PointF ConvertGeoCoordToTilePos(float longitude, float latitude, int level)
        {
            return WGS84.ConvertGeoCoordToTilePos(longitude, latitude, level);
        }

        public PointF ConvertTilePosToGeoCoord(int tileCoordX, int tileCoordY, int level)
        {
            return WGS84.ConvertTilePosToGeoCoord(tileCoordX, tileCoordY, level);
        }

        public string MapId
        {
            get { return "Yandex"; }
        }
    }
}
