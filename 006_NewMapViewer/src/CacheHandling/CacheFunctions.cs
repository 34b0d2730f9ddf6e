/*
 * Maps geographic rectangles onto tile grids and reads tiles from a cache file. GetTileRegion
 * turns a rectangle into a tile range whose bottom-right end is exclusive, and the loops walk that
 * range, turning each x, y into a quadkey string. The quadkey is then looked up in an in-memory
 * buffer, or used to walk a quadtree stored in the file after a CacheHeader.Size header, where
 * each node starts with four Int64 child offsets and -1 marks an absent child. RemoveExistingTiles
 * works the other way, turning the tiles a buffer lacks into geographic rectangles.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Drawing;

namespace CacheHandling
{
    internal class CacheFunctions
    {
        /// <summary>
        /// Supplies the coordinate conversions, the map id used as the buffer key, and MaxLevel to
        /// the instance methods.
        /// </summary>
        private IMapProvider provider;

        public CacheFunctions(IMapProvider mapProvider)
        {
            provider = mapProvider;
        }

        /// <summary>
        /// Subtracts the tile's top-left longitude from that of corner x+1, y+1, so y has no
        /// effect; a new OSMapProvider does the conversion whatever this instance holds. Example:
        /// level 1, x 0 gives 0 - (-180) = 180.
        /// </summary>
        public static float TileGeoSizeLon(int x, int y, int level)
        {
            OSMapProvider provider = new OSMapProvider();
            PointF upperLeft = provider.ConvertTilePosToGeoCoord(x, y, level);
            PointF upperRight = provider.ConvertTilePosToGeoCoord(x + 1, y + 1, level);
            return upperRight.X - upperLeft.X;
        }

        /// <summary>
        /// Top-left latitude minus the latitude of corner x+1, y+1, which is positive because
        /// latitude falls as y grows. Example: level 1, y 0 gives about 85.05 - 0.
        /// </summary>
        public static float TileGeoSizeLat(int x, int y, int level)
        {
            OSMapProvider provider = new OSMapProvider();
            PointF upperLeft = provider.ConvertTilePosToGeoCoord(x, y, level);
            PointF bottomLeft = provider.ConvertTilePosToGeoCoord(x + 1, y + 1, level);
            return upperLeft.Y - bottomLeft.Y;
        }        

        /// <summary>
        /// Each row yields one span running from its first missing tile to its last, so present
        /// tiles between them are included. Consecutive rows whose spans cover the same columns
        /// merge into one taller rectangle.
        /// </summary>
        public List<GeoRectangle> RemoveExistingTiles(GeoRectangle rect, int additionalTileMarginSize, int level, IBuffer tileBuffer)
        {
            List<Coordinates> recs = new List<Coordinates>();
            Coordinates reqCoords = GetTileRegion(rect, level, provider);
            Coordinates rec = null;
            Coordinates lastRow = null;

            // Example: columns 10 to 11 are missing in rows 5 and 6. Row 5 gives (10,5,12,6),
            // which becomes lastRow; row 6 gives (10,6,12,7) with equal columns, so lastRow grows
            // to (10,5,12,7) and is emitted after the loop.
            for (int y = (int)reqCoords.TopLeftY; y < reqCoords.BottomRightY; y++)
            {
                for (int x = (int)reqCoords.TopLeftX; x < reqCoords.BottomRightX; x++)
                {
                    string quadkey = TileXYToQuadKey(x, y, level);
                    if (!tileBuffer.Contains(provider.MapId, quadkey) )
                    {
                        // The first missing tile opens the span; later ones only move its right
                        // edge, and BottomRightY = y+1 keeps it one row tall.
                        if (rec == null)
                            rec = new Coordinates(x, y, x + 1, y + 1);
                        else
                        {
                            rec.BottomRightX = x + 1;
                            rec.BottomRightY = y + 1;
                        }
                    }
                }
                // With nothing pending, this row's span becomes pending; it is null when the row
                // had no missing tiles.
                if (lastRow == null)
                {
                    lastRow = rec;
                    rec = null;
                }
                else
                {
                    // A row with no missing tiles closes the pending rectangle, so no rectangle
                    // crosses a fully buffered row.
                    if (rec == null)
                    {
                        recs.Add(lastRow);
                        lastRow = null;
                    }
                    else
                    {
                        // The columns are floats, hence the tolerance. Only matching columns let
                        // the pending rectangle grow down; otherwise it is emitted and this row
                        // starts a new one.
                        if (Math.Abs(rec.TopLeftX - lastRow.TopLeftX) < 1e-5 && Math.Abs(rec.BottomRightX - lastRow.BottomRightX) < 1e-5)
                            lastRow.BottomRightY = rec.BottomRightY;
                        else
                        {
                            recs.Add(lastRow);
                            lastRow = rec;
                        }
                        rec = null;
                    }
                }
            }
            if (lastRow != null)
                recs.Add(lastRow);
            List<GeoRectangle> result = new List<GeoRectangle>();
            // Because the bottom-right tile indices are exclusive, converting them yields the far
            // corner of the last tile.
            foreach (Coordinates rectInCoords in recs)
            {
                PointF topLeft = provider.ConvertTilePosToGeoCoord((int)rectInCoords.TopLeftX, (int)rectInCoords.TopLeftY, level);
                PointF bottomRight = provider.ConvertTilePosToGeoCoord((int)rectInCoords.BottomRightX, (int)rectInCoords.BottomRightY, level);
                result.Add(new GeoRectangle(topLeft.X, topLeft.Y, bottomRight.X, bottomRight.Y));
            }
            return result;
        }

        /// <summary>
        /// Multiplies (BottomRightX - TopLeftX + 1) by (BottomRightY - TopLeftY + 1); bounds 10 to
        /// 12 and 5 to 7 give 3 * 3 = 9.
        /// </summary>
        private int TileCount(GeoRectangle rect, int level)
        {
            Coordinates reqCoords = GetTileRegion(rect, level, provider);
            return (int)((reqCoords.BottomRightX - reqCoords.TopLeftX + 1) * (reqCoords.BottomRightY - reqCoords.TopLeftY + 1));
        }

        public bool CacheContainsTheNode(string cacheFilePath, string quadkey)
        {
            long nodeOffset;
            return CacheContainsTheNode(cacheFilePath, quadkey, out nodeOffset);
        }

        /// <summary>
        /// Walks from the root, which sits right after the header, consuming one quadkey digit per
        /// level. It returns true with the final node's offset, or false with -1 as soon as a child
        /// offset reads -1. An empty quadkey returns true with CacheHeader.Size.
        /// </summary>
        public bool CacheContainsTheNode(string cacheFilePath, string quadkey, out long requiredNodePosition)
        {
            int headerSize = CacheHeader.Size;
            int notFoundOffset = -1;
            long nodeOffset = CacheHeader.Size;
            using (FileStream cacheFileStream = new FileStream(cacheFilePath, FileMode.OpenOrCreate, FileAccess.Read, FileShare.ReadWrite))
            {
                cacheFileStream.Position = headerSize;
                using (BinaryReader reader = new BinaryReader(cacheFileStream))
                {
                    for (int i = 0; i < quadkey.Length; i++)
                    {
                        int childNumber = Convert.ToInt32(quadkey.Substring(i, 1));
                        // Digit d is read at node start + 8*d. Example: at the root, digit 2 reads
                        // the Int64 at CacheHeader.Size + 16; the stream then jumps to that offset
                        // for the next digit.
                        cacheFileStream.Position = cacheFileStream.Position + (childNumber * 8);
                        nodeOffset = reader.ReadInt64();
                        if (nodeOffset == notFoundOffset)
                        {
                            requiredNodePosition = notFoundOffset;
                            return false;
                        }
                        else
                            cacheFileStream.Position = nodeOffset;
                    }
                }
            }
            requiredNodePosition = nodeOffset;
            return true;
        }

        /// <summary>
        /// Interleaves bits from the highest level down, each digit being xbit + 2*ybit. Example: x
        /// 3, y 5, level 3 gives '2', '1', '3', so "213"; level 0 gives an empty string.
        /// </summary>
        public static string TileXYToQuadKey(int tileX, int tileY, int levelOfDetail)
        {
            StringBuilder quadKey = new StringBuilder();
            for (int i = levelOfDetail; i > 0; i--)
            {
                char digit = '0';
                int mask = 1 << (i - 1);
                if ((tileX & mask) != 0)
                {
                    digit++;
                }
                if ((tileY & mask) != 0)
                {
                    digit++;
                    digit++;
                }
                quadKey.Append(digit);
            }
            return quadKey.ToString();
        }

        /// <summary>
        /// Inverts TileXYToQuadKey, with the level equal to the string length. Example: "213" gives
        /// x 3, y 5, level 3. Characters other than 0 to 3 throw ArgumentException.
        /// </summary>
        public static void QuadKeyToTileXY(string quadKey, out int tileX, out int tileY, out int levelOfDetail)
        {
            tileX = tileY = 0;
            levelOfDetail = quadKey.Length;
            for (int i = levelOfDetail; i > 0; i--)
            {
                int mask = 1 << (i - 1);
                switch (quadKey[levelOfDetail - i])
                {
                    case '0':
                        break;

                    case '1':
                        tileX |= mask;
                        break;

                    case '2':
                        tileY |= mask;
                        break;

                    case '3':
                        tileX |= mask;
                        tileY |= mask;
                        break;

                    default:
                        throw new ArgumentException("Invalid QuadKey digit sequence...");
                }
            }
        }

        public List<TileData> GetTiles(int level, GeoRectangle regionCoord, string cacheFilePath)
        {
            if(level < 0 || level > provider.MaxLevel)
                throw new ArgumentException();
            return GetLevelTiles(level, regionCoord, cacheFilePath);
            
        }

        /// <summary>
        /// Throws ArgumentException when GeoRegion.Correct rejects the rectangle or the level.
        /// </summary>
        public static Coordinates GetTileRegion(GeoRectangle regionGeographicCoord, int level, IMapProvider provider)
        {
            if(!GeoRegion.Correct(regionGeographicCoord,level,provider))
                throw new ArgumentException();
            PointF topLeft = provider.ConvertGeoCoordToTilePos(regionGeographicCoord.TopLeftLongitude, regionGeographicCoord.TopLeftLatitude, level);
            PointF bottomRight = provider.ConvertGeoCoordToTilePos(regionGeographicCoord.BottomRightLongitude, regionGeographicCoord.BottomRightLatitude, level);
            // Top-left truncates to its containing tile. Bottom-right adds 0.02, truncates and
            // adds 1, giving an exclusive end: 5.5 gives 6, so tile 5 is last, while 5.99 gives 7,
            // so tile 6 is included.
            return new Coordinates((int)topLeft.X, (int)topLeft.Y, (int)(bottomRight.X + 0.02f) + 1, (int)(bottomRight.Y + 0.02f) + 1);
        }

        /// <summary>
        /// Returns this map's buffered tiles in the region, row by row from the top; tiles absent
        /// from tileBuffer are skipped, so the list may be empty.
        /// </summary>
        public List<Tile> GetTiles(int level, GeoRectangle regionCoord, TileBuffer tileBuffer)
        {
            List<Tile> tileList = new List<Tile>();
            Coordinates tileRegionCoord = GetTileRegion(regionCoord, level, provider);
            // The loop stops before BottomRight, the exclusive end GetTileRegion reports.
            for (int y = (int)tileRegionCoord.TopLeftY; y < (int)(tileRegionCoord.BottomRightY + 0.02f); y++)
            {
                for (int x = (int)tileRegionCoord.TopLeftX; x < (int)(tileRegionCoord.BottomRightX + 0.02f); x++)
                {
                    string quadkey = TileXYToQuadKey(x, y, level);
                    if (tileBuffer.Contains(provider.MapId, quadkey))
                        tileList.Add(tileBuffer.GetTile(provider.MapId, quadkey));
                }
            }
            return tileList;
        }

        /// <summary>
        /// Tile reads share one stream, while each existence check opens its own through
        /// CacheContainsTheNode; nodes that are missing are skipped.
        /// </summary>
        private List<TileData> GetLevelTiles(int level, GeoRectangle regionCoord, string cacheFilePath)
        {
            using (FileStream cacheFileStream = new FileStream(cacheFilePath, FileMode.OpenOrCreate, FileAccess.Read, FileShare.ReadWrite)) 
            {
                BinaryReader reader = new BinaryReader(cacheFileStream);
                int headerSize = CacheHeader.Size;
                cacheFileStream.Position = headerSize;
                List<TileData> tileList = new List<TileData>();
                Coordinates tileRegionCoord = GetTileRegion(regionCoord, level, provider);
                for (int y = (int)tileRegionCoord.TopLeftY; y < (int)(tileRegionCoord.BottomRightY + 0.02f); y++)
                {
                    for (int x = (int)tileRegionCoord.TopLeftX; x < (int)(tileRegionCoord.BottomRightX + 0.02f); x++)
                    {
                        string quadkey = TileXYToQuadKey(x, y, level);
                        long nodePosition ;
                        if(CacheContainsTheNode(cacheFilePath,quadkey,out nodePosition))
                            tileList.Add(ReadTile(nodePosition,cacheFileStream,reader));
                    }
                }
                return tileList;
            }
        }

        /// <summary>
        /// Skips the 32 bytes of child offsets, then reads an Int32 byte count, the top-left and
        /// bottom-right longitude/latitude floats, Int64 update ticks and the image bytes. Position
        /// is restored afterwards for callers sharing the stream.
        /// </summary>
        private TileData ReadTile(long nodePosition, FileStream cacheFileStream, BinaryReader reader)
        {
            long prevPos = cacheFileStream.Position;
            cacheFileStream.Position = nodePosition + 8*4;
            int tileSize = reader.ReadInt32();
            float topLeftLon = reader.ReadSingle();
            float topLeftLat = reader.ReadSingle();
            float bottomRightLon = reader.ReadSingle();
            float bottomRightLat = reader.ReadSingle();
            long updateTicks = reader.ReadInt64();
            TileData tileData = new TileData(reader.ReadBytes(tileSize), updateTicks, topLeftLat, topLeftLon, bottomRightLat, bottomRightLon);
            cacheFileStream.Position = prevPos;
            return tileData;
        }

        /// <summary>
        /// Skips the 32 offset bytes and the 4-byte size to read only the four corner floats, then
        /// restores the position.
        /// </summary>
        private GeoRectangle ReadCoordinates(long nodePosition, FileStream cacheStream, BinaryReader reader)
        {
            long prevPos = cacheStream.Position;
            cacheStream.Position = nodePosition + 4 + 8*4;
            GeoRectangle coords = new GeoRectangle(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
            cacheStream.Position = prevPos;
            return coords;
        }

        /// <summary>
        /// childNumber counts from 1 here, so child 1 sits at the node start and child 4 at +24.
        /// </summary>
        private long ReadOffsetToChild(long nodePosition, int childNumber, FileStream cacheStream, BinaryReader reader)
        {
            long prevPos = cacheStream.Position;
            cacheStream.Position = nodePosition + (childNumber - 1) * 8;
            long offset = reader.ReadInt64();
            cacheStream.Position = prevPos;
            return offset;
        }
    }
}
