/*
 * Assembles a map image from the tiles of one zoom level. GetFullLevelImage draws 256 pixels per
 * tile over the range GetTileRegion gives, with DrawTilesOnImage placing each tile by the x and y
 * decoded from its quadkey. When cutting is requested, GetCutLevelImage copies that bitmap without
 * the pixels left of and above the region's top-left corner, and the full bitmap is disposed.
 * GetCutImage performs the same crop for a first tile the caller supplies.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;

namespace CacheHandling
{
    /// <summary>
    /// Class for construct images from tiles
    /// </summary>
    public class ImageBuilder
    {
        private IMapProvider provider;
        private CacheFunctions cacheFunctions;

        /// <summary>
        /// Constructs image of given level from given decompressed tile array
        /// </summary>
        /// <param name="level">zoom level of map</param>
        /// <param name="regionCoord">geographic coordinates of desired tiles</param>
        /// <param name="needToCut">identifies whether result image must be cut by regionCoord or not</param>
        /// <param name="tileList">tiles for constructing image</param>
        /// <returns>image of given level from given decompressed tiles</returns>
        public Image GetLevelImage(int level, GeoRectangle regionCoord, bool needToCut, List<Tile> tileList)
        {
            Image imgRes = null;
            // Null when tileList is null or empty.
            imgRes = GetFullLevelImage(tileList, level, regionCoord);
            if (needToCut)
            {
                // Both helpers return null for a null or empty list, so a null full image never
                // reaches the drawing in GetCutLevelImage.
                Image cutResult = GetCutLevelImage(imgRes, regionCoord, level, tileList);
                if (imgRes != null)
                {
                    imgRes.Dispose();
                    imgRes = null;
                }
                return cutResult;
            }
            return imgRes;
        }

        /// <summary>
        /// Instantiates new instance of ImageBuilder class
        /// </summary>
        /// <param name="mapProvider">provider of given map provider</param>
        public ImageBuilder(IMapProvider mapProvider)
        {
            provider = mapProvider;
            cacheFunctions = new CacheFunctions(provider);
        }

        public static ImageBuilder Create(IMapProvider mapProvider)
        {
            return new ImageBuilder(mapProvider);
        }

        private Image GetFullLevelImage(List<Tile> tileList, int level, GeoRectangle regionCoord)
        {
            if (tileList == null || tileList.Count < 1)
                return null;
            Coordinates tileRegion = CacheFunctions.GetTileRegion(regionCoord, level, provider);
            // The range end is exclusive, so the difference is the tile count: columns 10 to 12
            // give a width of 2, so 512 pixels.
            int imgWidth = (int)tileRegion.BottomRightX - (int)tileRegion.TopLeftX;
            int imgHeight = (int)tileRegion.BottomRightY - (int)tileRegion.TopLeftY;
            Image imgRes = null;
            try
            {
                // A large region can make the bitmap exceed memory; the partial image is disposed
                // before the exception is rethrown.
                imgRes = new Bitmap(imgWidth * 256, imgHeight * 256);
                DrawTilesOnImage(tileList, imgRes, tileRegion);
            }
            catch (OutOfMemoryException)
            {
                if (imgRes != null)
                {
                    imgRes.Dispose();
                    imgRes = null;
                }
                throw;
            }
            return imgRes;
        }

        private void DrawTilesOnImage(List<Tile> tileList, Image imgResFull, Coordinates tileRegionCoord)
        {
            using (Graphics g = Graphics.FromImage(imgResFull))
            {
                foreach (Tile tile in tileList)
                {
                    // Tiles with fewer than two bytes count as empty and are left undrawn,
                    // matching TileData.IsEmpty.
                    if (tile != null && tile.TileBytes != null && tile.TileBytes.Length > 1)
                    {
                        int tileX, tileY, level;
                        CacheFunctions.QuadKeyToTileXY(tile.TileId, out tileX, out tileY, out level);
                        using (MemoryStream m = new MemoryStream(tile.TileBytes))
                        {
                            Image imgTile = Image.FromStream(m);
                            // The offset is relative to the range's top-left tile: tileX 12 with
                            // TopLeftX 10 lands at x 512. Tiles outside the range fall outside the
                            // bitmap and are clipped.
                            int x = (tileX - (int)tileRegionCoord.TopLeftX) * 256;
                            int y = (tileY - (int)tileRegionCoord.TopLeftY) * 256;
                            g.DrawImage(imgTile, new Rectangle(x, y, 256, 256));
                            // An Image from FromStream needs its stream alive, so it is disposed
                            // inside the using block.
                            imgTile.Dispose();
                            imgTile = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the geographic bounds of a quadkey's tile, from its top-left corner to that of
        /// tile x+1, y+1.
        /// </summary>
        private GeoRectangle QuadkeyToGeoCoord(string quadkey)
        {
            int x, y, z;
            CacheFunctions.QuadKeyToTileXY(quadkey, out x, out y, out z);
            PointF topLeft = provider.ConvertTilePosToGeoCoord(x, y, z);
            PointF bottomRight = provider.ConvertTilePosToGeoCoord(x + 1, y + 1, z);
            return new GeoRectangle(topLeft.X, topLeft.Y, bottomRight.X, bottomRight.Y);
        }

        /// <summary>
        /// Calculates needed cutting for image of the given limitedLevel, and cut the image
        /// </summary>
        /// <param name="imgSource">image for cutting</param>
        /// <param name="regionCoord">region for cutting</param>
        /// <param name="zScale">limited detailedLevel for cutting</param>
        /// <returns>image cutted by given region</returns>
        public Image GetCutLevelImage(Image imgSource, GeoRectangle regionCoord, int zScale, List<Tile> tileList)
        {
            if (tileList == null || tileList.Count < 1)
                return null;
            Coordinates firstTileCoord = CacheFunctions.GetTileRegion(regionCoord, zScale, provider);
            // Bounds of the range's top-left tile, against which the region's top-left corner is
            // measured.
            PointF firstTileTopLeftPixel = provider.ConvertTilePosToGeoCoord((int)firstTileCoord.TopLeftX, (int)firstTileCoord.TopLeftY, zScale);
            PointF firstTileBottomRightPixel = provider.ConvertTilePosToGeoCoord((int)firstTileCoord.TopLeftX + 1, (int)firstTileCoord.TopLeftY + 1, zScale);
            GeoRectangle firstTile = new GeoRectangle(firstTileTopLeftPixel.X, firstTileTopLeftPixel.Y, firstTileBottomRightPixel.X, firstTileBottomRightPixel.Y);
            // The crop is a fraction of one 256-pixel tile, linear in degrees. Example: with the
            // first tile spanning -180 to -90 and the region starting at -135, paddingLeft = 256 *
            // 45 / 90 = 128. Likewise top 85.05, bottom 0 and region top 42.5 give about 128.
            int paddingLeft = firstTile.TopLeftLongitude < regionCoord.TopLeftLongitude && firstTile.BottomRightLongitude != firstTile.TopLeftLongitude ?
                (int)(256 * ((regionCoord.TopLeftLongitude - firstTile.TopLeftLongitude) / (firstTile.BottomRightLongitude - firstTile.TopLeftLongitude))) : 0;
            int paddingTop = regionCoord.TopLeftLatitude < firstTile.TopLeftLatitude && firstTile.TopLeftLatitude != firstTile.BottomRightLatitude ?
                (int)(256 * (firstTile.TopLeftLatitude - regionCoord.TopLeftLatitude) / (firstTile.TopLeftLatitude - firstTile.BottomRightLatitude)) : 0;
            // Only the left and top are cropped; the right and bottom stay on tile edges. Example:
            // 512 - 128 = 384, and the width never falls below 1 when cropping.
            int imgWidth = paddingLeft != 0 ? Math.Max(1, imgSource.Width - paddingLeft) : imgSource.Width - paddingLeft;
            int imgHeight = paddingTop != 0 ? Math.Max(1, imgSource.Height - paddingTop) : imgSource.Height - paddingTop;
            Image imgRes = new Bitmap(imgWidth, imgHeight);
            using (Graphics g = Graphics.FromImage(imgRes))
            {
                // Drawing at negative offsets shifts the cropped strip off the new bitmap.
                g.DrawImage(imgSource, -paddingLeft, -paddingTop);
            }
            return imgRes;
        }

        public static Image GetCutImage(Image imgSource, GeoRectangle regionCoord, GeoRectangle firstTile)
        {
            int paddingLeft = firstTile.TopLeftLongitude < regionCoord.TopLeftLongitude && firstTile.BottomRightLongitude != firstTile.TopLeftLongitude ?
                (int)(256 * ((regionCoord.TopLeftLongitude - firstTile.TopLeftLongitude) / (firstTile.BottomRightLongitude - firstTile.TopLeftLongitude))) : 0;
            int paddingTop = regionCoord.TopLeftLatitude < firstTile.TopLeftLatitude && firstTile.TopLeftLatitude != firstTile.BottomRightLatitude ?
                (int)(256 * (firstTile.TopLeftLatitude - regionCoord.TopLeftLatitude) / (firstTile.TopLeftLatitude - firstTile.BottomRightLatitude)) : 0;
            int imgWidth = paddingLeft != 0 ? Math.Max(1, imgSource.Width - paddingLeft) : imgSource.Width - paddingLeft;
            int imgHeight = paddingTop != 0 ? Math.Max(1, imgSource.Height - paddingTop) : imgSource.Height - paddingTop;
            Image imgRes = new Bitmap(imgWidth, imgHeight);
            using (Graphics g = Graphics.FromImage(imgRes))
            {
                g.DrawImage(imgSource, -paddingLeft, -paddingTop);
            }
            return imgRes;
        }
    }
}
