/*
 * Supplies tiles to an ITileDownloader caller by reading them from a tile file on disk. GetTiles
 * first walks every tile of each region on the calling thread. It records each quad key in a
 * static list shared by all instances and counts repeats in errorCount. It then passes the same
 * arguments to a new thread. That thread reads the tile data per region, rebuilds each tile's quad
 * key from its top-left corner, and passes the whole list with the request id to the callback, so
 * the callback runs on the worker thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using SelneRio;

namespace CacheHandling
{
    public class OSTileDownloaderStub : ITileDownloader
    {
        private static List<string> alreadyExist = new List<string>();
        private static int errorCount = 0;

        public void GetTiles(List<GeoRectangle> regions, int zScale, string mapId, TileDownloadResult tileDownloadResultCallback, int requestId)
        {
            foreach (GeoRectangle reg in regions)
            {
                Coordinates region = CacheFunctions.GetTileRegion(reg, zScale, new OSMapProvider());
                // The 1e-2 nudge before truncation sets the exclusive upper bound: a BottomRightY
                // of 6.995 becomes (int)7.005 = 7, so rows up to 6 are visited, while 6.5 gives 6
                // and stops at row 5.
                for (int tileCoordY = (int)region.TopLeftY; tileCoordY < (int)(region.BottomRightY + 1e-2f); tileCoordY++)
                {
                    for (int tileCoordX = (int)region.TopLeftX; tileCoordX < (int)(region.BottomRightX + 1e-2f); tileCoordX++)
                    {
                        string quadKey = CacheFunctions.TileXYToQuadKey(tileCoordX, tileCoordY, zScale);
                        if (alreadyExist.Contains(quadKey))
                        {
                            // Counts a quad key already seen by any earlier call; the static list
                            // keeps every key, so requesting the same area twice raises this
                            // count.
                            errorCount++;
                        }
                        alreadyExist.Add(quadKey);
                    }
                }
            }

            // The order of this argument list must match the index casts at the top of
            // ThreadGetTiles.
            new Thread(ThreadGetTiles).Start(new List<object> {regions, zScale, mapId, tileDownloadResultCallback, requestId});
        }

        private static void ThreadGetTiles(object args)
        {
            List<object> list = (List<object>) args;
            List<GeoRectangle> regions = (List<GeoRectangle>) list[0];
            int zScale = (int) list[1];
            string mapId = (string) list[2];
            TileDownloadResult tileDownloadResultCallback = (TileDownloadResult) list[3];
            int requestId = (int) list[4];

            List<Tile> tiles = new List<Tile>();

            IMapProvider mapProvider = new OSMapProvider();
            CacheFunctions cs = new CacheFunctions(mapProvider);

            List<TileData> tileData = new List<TileData>();
            foreach (GeoRectangle reg in regions)
            {
                // Each region's tiles are read from this fixed file path at the requested zoom.
                tileData.AddRange(cs.GetTiles(zScale, reg, @"C:\Users\user\Desktop\omsk_os_15.eos"));
            }
            foreach (TileData data in tileData)
            {
                PointF dataTilePos = mapProvider.ConvertGeoCoordToTilePos(data.TopLeftLongitude, data.TopLeftLatitude, zScale);
                // Adding 1e-2 before truncation keeps a position such as 4.9999 from flooring to
                // tile 4 instead of 5.
                string quadKey = CacheFunctions.TileXYToQuadKey((int)(dataTilePos.X + 1e-2), (int)(dataTilePos.Y + 1e-2), zScale);
                Tile tile = Tile.Create(data.TileBytes, quadKey, "openstreet");
                tiles.Add(tile);
            }

            // Called once per request with the tiles from all regions together, which may be an
            // empty list.
            tileDownloadResultCallback(tiles, requestId);
        }
    }
}
