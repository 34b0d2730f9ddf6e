using System;
using System.Drawing;

namespace CacheHandling
{
    /// <summary>
    /// Properties include information about coordinates region than refers to Tile modavity
    /// </summary>
    public class TileData
    {
        public float TopLeftLatitude { get; set; }
        public float TopLeftLongitude { get; set; }
        public float BottomRightLatitude { get; set; }
        public float BottomRightLongitude { get; set; }

        public byte[] TileBytes
        {
            get;
            set;
        }
        public long UpdateTicks
        {
            get;
            set;
        }

        /// <summary>
        /// Value, what indicates that tile is contains picture of map
        /// </summary>
        public bool IsEmpty
        {
            // One byte or less counts as empty, the same rule DrawTilesOnImage uses to skip tiles.
            get
            {
                if (TileBytes == null)
                    return true;
                if (TileBytes.Length < 2)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Download new tile and calculate new TileData for it.
        /// </summary>
        /// <param name="x">x-term of the tile's quadkey</param>
        /// <param name="y">y-term of the tile's quadkey</param>
        /// <param name="level">z-term of the tile's quadkey</param>
        /// <param name="provider">source of the tile's data</param>
        /// <returns>TileData for new downloaded map tile</returns>
        public static TileData Download(int x, int y, int level, IMapProvider provider)
        {
            byte[] tileBytes = provider.GetTileBytes(x, y, level);
            PointF upperLeft = provider.ConvertTilePosToGeoCoord(x, y, level);
            PointF bottomRight = provider.ConvertTilePosToGeoCoord(x + 1, y + 1, level);
            return new TileData(tileBytes, DateTime.Now.Ticks, upperLeft.Y, upperLeft.X, bottomRight.Y, bottomRight.X);

        }

        /// <summary>
        /// Instantiates new instance of TileData class
        /// </summary>
        /// <param name="tileBytes">TileBytes property for saving</param>
        /// <param name="updateTick">Update date in ticks</param>
        /// <param name="topLeftLatitude">latitude of points in upper-left corner respectively</param>
        /// <param name="topLeftLongitude">longitude of points in upper-left corner respectively</param>
        /// <param name="bottomRightLatitude">latitude of points in lower-right corner respectively</param>
        /// <param name="bottomRightLongitude">longitude of points in lower-right corner respectively</param>
        public TileData(byte[] tileBytes, long updateTick, float topLeftLatitude, float topLeftLongitude,
            float bottomRightLatitude, float bottomRightLongitude)
        {
            TileBytes = tileBytes;
            TopLeftLatitude = topLeftLatitude;
            TopLeftLongitude = topLeftLongitude;
            UpdateTicks = updateTick;
            BottomRightLatitude = bottomRightLatitude;
            BottomRightLongitude = bottomRightLongitude;
        }

        /// <summary>
        /// Returns size of bytes for saving by using BinaryWriter
        /// </summary>
        public int TileDataSize
        {
            get
            {
                // 4 * sizeof(float) + sizeof(long) + size of image
                return 4 * 4 + 8 + TileBytes.Length;
            }
        }
    }
}
