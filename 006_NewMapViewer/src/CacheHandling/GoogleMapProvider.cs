/*
 * Describes one remote tile source: Web Mercator bounds, maximum level 18, and the id under which
 * its tiles are buffered. GetTileBytes builds the request from x, y and level and downloads with
 * retries, while both conversions delegate to EPSG3857.
 */
using System.Drawing;
using System.Net;

namespace CacheHandling
{
    public class GoogleMapProvider : IMapProvider
    {
        public float MaxLatitude
        {
            get { 
                // About 85.05113 degrees is where the square Web Mercator grid ends.
                return 85.05113f; 
            }
        }

        public float MaxLongitude
        {
            get { 
                return 180.0f; 
            }
        }

        public float MinLatitude
        {
            get { 
                return -85.05113f; 
            }
        }

        public float MinLongitude
        {
            get { 
                return -180.0f; 
            }
        }

        public int MaxLevel
        {
            get { return 18; }
        }

        public byte[] GetTileBytes(int tileCoordX, int tileCoordY, int level)
        {
            string url = "http://mt0.google.com/vt/v=w2.96&x=" + tileCoordX + "&y=" + tileCoordY + "&z=" + level;
            try
            {
                // Three tries with 10 ms pauses come first. If the last one throws WebException,
                // up to 2000 more tries follow with pauses of 500, 1000, 1500 ms and so on, and a
                // final failure propagates.
                return TileBytesDownloader.Download(new System.Uri(url), 3);
            }
            catch (WebException)
            {
                return TileBytesDownloader.Download(new System.Uri(url), 2000, 500);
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
            get { 
                return "Google"; 
            }
        }
    }
}
