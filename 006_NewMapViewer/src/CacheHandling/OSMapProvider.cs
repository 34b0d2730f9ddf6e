/*
 * Supplies OpenStreetMap tiles: Web Mercator bounds, maximum level 18, and an id that keys its
 * buffered tiles. Downloads retry on WebException, while conversions delegate to EPSG3857.
 * CacheFunctions' static tile-size helpers also instantiate this class.
 */
using System.Drawing;
using System.Net;

namespace CacheHandling
{
    public class OSMapProvider : IMapProvider
    {
        public float MaxLatitude
        {
            get { 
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
            // The path orders its parts as level, then x, then y.
            string url = "http://a.tile.openstreetmap.org/" + level + "/" + tileCoordX + "/" + tileCoordY + ".png";
            try
            {
                // Three quick tries with 10 ms pauses; after that, up to 2000 tries whose pauses
                // grow by 500 ms each time, with the last WebException propagating.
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
                // Buffers key tiles by this id, so tiles stored under one id are not found under
                // another.
                return "openstreet"; 
            }
        }         
    }
}
