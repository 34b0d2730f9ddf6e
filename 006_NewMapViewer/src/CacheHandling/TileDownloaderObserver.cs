/*
 * Turns downloaded tiles into one map image for the newest request. NewRequest must come first,
 * because it sets the cache, image rectangle, zoom and request id that CreateImage reads. GetTiles
 * stores the image handler. It then either asks the downloader for tiles, with CreateImage as the
 * callback, or calls CreateImage directly when there are no regions. CreateImage always adds the
 * received tiles to the cache. It builds and hands over an image only when the callback's id still
 * equals the latest request id, so late answers for older requests just fill the cache.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using SelneRio;

namespace CacheHandling
{
    public class TileDownloaderObserver
    {
        public delegate void ImageIsCreatedHandler(Image createdImage, int requestId);
        private int zScale = -1;
        private int requestId = -1;

        private GeoRectangle imageGeoRect;
        
        private IMapCache cache;
        private bool basicImageIsCreated;
        
        private ITileDownloader tileDownloader;
       
        private ImageIsCreatedHandler imageIsCreatedHandler;

        private DateTime getTilesTimeStart;
        private int count;
        
        /// <summary>
        /// Protected, so instances are made through Create.
        /// </summary>
        protected TileDownloaderObserver(ITileDownloader tileDownloader)
        {
            this.tileDownloader = tileDownloader;
        }

        public static TileDownloaderObserver Create(ITileDownloader tileDownloader)
        {
            return new TileDownloaderObserver(tileDownloader);
        }

        public void GetTiles(List<GeoRectangle> regionCoord, int zScale, string mapId, ImageIsCreatedHandler imageHandler, int reqId)
        {
            if (regionCoord.Count > 0)
            {
                imageIsCreatedHandler = imageHandler;
                getTilesTimeStart = DateTime.Now;
                tileDownloader.GetTiles(regionCoord, zScale, mapId, CreateImage, reqId);
            }
            else
            {
                imageIsCreatedHandler = imageHandler;
                // With no regions nothing is downloaded, but the image is still built from tiles
                // already in the cache, synchronously on this thread.
                CreateImage(new List<Tile>(), reqId);
            }
        }

        private void CreateImage(List<Tile> tileList, int reqId)
        {
            DateTime getTilesTimeFinish = DateTime.Now;
            TimeSpan dt = getTilesTimeFinish.Subtract(getTilesTimeStart);

            // Tiles from stale requests are cached too, so later requests can reuse them; cache is
            // null until NewRequest has run.
            cache.Add(tileList);
            // For example, if reqId 3 arrives after NewRequest set 4, the tiles are cached and no
            // image is built.
            if (requestId == reqId)
            {
                // imageGeoRect is the rectangle set by this observer's latest NewRequest.
                List<Tile> tileListStored = cache.GetTiles(imageGeoRect, zScale);
                ImageBuilder imageBuilder = ImageBuilder.Create(new OSMapProvider());
                Image image = null;
                try
                {
                    image = imageBuilder.GetLevelImage(zScale, imageGeoRect, true, tileListStored);
                }
                catch (OutOfMemoryException)
                {
                    Console.WriteLine(@"CacheImageBuilder - OutOfMemoryException!!");
                    throw;
                }
                // Checked again because NewRequest may replace requestId while the image is being
                // built when the callback runs on another thread; such an image is disposed and
                // counted in count.
                if (requestId == reqId)
                {
                    imageIsCreatedHandler(image, reqId);
                }
                else
                {
                    count++;
                    image.Dispose();
                    image = null;
                }
            }
        }

        /// <summary>
        /// Call before GetTiles; a later call supersedes earlier requests whose callbacks have not
        /// yet arrived.
        /// </summary>
        public void NewRequest(IMapCache cache, GeoRectangle imageRect, int zScale, int requestId)
        {
            this.cache = cache;
            imageGeoRect = imageRect;
            this.zScale = zScale;
            this.requestId = requestId;
        }
    }
}
