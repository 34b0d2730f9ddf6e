using System;
using System.Collections.Generic;
using System.Drawing;

namespace CacheHandling
{
    /// <summary>
    /// Delegate type for Handlers that will be executed when tmp image ready
    /// </summary>
    /// <param name="tmpImage">Tmp image</param>
    public delegate void TemporaryImageHandler(Image tmpImage, int requestId);

    /// <summary>
    /// Delegate type for Handlers that will be executed when tiles are downloaded
    /// </summary>
    /// <param name="tileList">Downloaded tiles</param>
    public delegate void TileDownloadResult(System.Collections.Generic.List<Tile> tileList, int requestId);

    /// <summary>
    /// Any downloader should implement this interface so that <see cref="MapCache"/>
    /// can work with him
    /// </summary>
    public interface ITileDownloader
    {
        /// <summary>
        /// Sends a request for tiles
        /// </summary>
        /// <param name="regionCoord">Region for which we need these tiles</param>
        /// <param name="zScale">Z-scale</param>
        /// <param name="mapId">Id of the map (arcgis, virtualearth...)</param>
        void GetTiles(System.Collections.Generic.List<GeoRectangle> regionCoord, int zScale, string mapId, TileDownloadResult tileDownloadResultCallback, int requestId);
    }
}
