using System;
using System.Collections.Generic;


namespace CacheHandling
{
    /// <summary>
    /// Любой объект вставления в кеш должен реализовать этот интерфейс.
    /// </summary>
    public interface IBuffer
    {
        /// <summary>
        /// Membership is keyed by the pair of map ID and tile ID. The same tile ID under another
        /// map is a different entry.
        /// </summary>
        bool Contains(string mapId, string tileId);
    }

    /// <summary>
    /// Interface interacting with MapCache class. By this interface
    /// <see cref="Map"/> interacts with what is inside of mapcache 
    /// </summary>
    public interface IMapCache
    {
        /// <summary>
        /// Downloads the new image and draws it as a background
        /// </summary>
        /// <param name="zScale">Z-scale</param>
        /// <param name="regionCoord">Region needed to be downloaded</param>
        /// <param name="needToCut">Is</param>
        /// <param name="listener">Called when image is already loaded and located as a background</param>
        /// <param name="requestId">Request identification field (needed if there were a lot of request sent and you need to distinguish them)</param>
        void DownloadImage(int zScale, GeoRectangle regionCoord, bool needToCut, TileDownloaderObserver.ImageIsCreatedHandler listener, int requestId);

        /// <summary>
        /// Downloads the new image without background and draws it as an image for results
        /// </summary>
        /// <param name="zScale">Z-scale</param>
        /// <param name="regionCoord">Region to be downloaded</param>
        /// <param name="needToCut">Deletes the rest parts of region, that is not necessary anymore (done by proportion)</param>
        /// <param name="listener">Called when image is already loaded and located as an image for results</param>
        /// <param name="requestId">Request identification field (needed if there were a lot of request sent and you need to distinguish them)</param>
        void DownloadImageOld(int zScale, GeoRectangle regionCoord, bool needToCut, TileDownloaderObserver.ImageIsCreatedHandler listener, int requestId);

        /// <summary>
        /// Method to add new tile to the MapCache. Needed only for <see cref="CacheMapProvider.CacheMapTileDownloader.SendRequest(System.Collections.Generic.List{GeoRectangle}, int, string, TileDownloadResult, int, byte[], Status)"/>
        /// </summary>
        /// <param name="tiles">List of tiles that were sent by <see cref="CacheMapProvider.CacheMapTileDownloader.SendRequest(System.Collections.Generic.List{GeoRectangle}, int, string, TileDownloadResult, int, byte[], Status)"/></param>
        void Add(System.Collections.Generic.List<Tile> tiles);

        /// <summary>
        /// Sends request for a tile
        /// </summary>
        /// <param name="region">Region for which we need tiles</param>
        /// <param name="zScale">Z-scale</param>
        /// <returns></returns>
        System.Collections.Generic.List<Tile> GetTiles(GeoRectangle region, int zScale);

        /// <summary>
        /// Generates and draws a temporary image (pseudo-image) for background
        /// </summary>
        /// <param name="regionCoord">Region for which a tmp image is needed</param>
        /// <param name="zScale">Z-scale</param>
        /// <returns>If a tmp image can be generated - return it in the beginning (results will be returned as events)</returns>
        System.Drawing.Image CreateTemporaryImage(GeoRectangle regionCoord, int zScale);

        /// <summary>
        /// Generates and draws a temporary image (pseudo-image) for background
        /// </summary>
        /// <param name="regionCoord">Region for which a tmp image is needed</param>
        /// <param name="zScale">Z-scale</param>
        /// <param name="listener">Listener invoked when temporary image is ready</param>
        void CreateTemporaryImage(GeoRectangle regionCoord, int zScale, TileDownloaderObserver.ImageIsCreatedHandler listener);

        /// <summary>
        /// Generates and draws a temporary image (pseudo-image) with visible part only for background
        /// </summary>
        /// <param name="regionCoord">Visible region for which a tmp image is needed</param>
        /// <param name="zScale">Z-scale</param>
        /// <returns>If a tmp image can be generated - return it in the beginning (results will be returned as events)</returns>
        System.Drawing.Image CreatVisibleRectTmpImage(GeoRectangle regionCoord, int zScale);

        /// <summary>
        /// Rect new tmp image by real information
        /// </summary>
        /// <param name="imageRect">Region of new tmp old</param>
        /// <param name="zScale">Z-Scale</param>
        /// <param name="requestId">Number of operation whith necessary to set image</param>
        void NewRect(GeoRectangle imageRect, int zScale, int requestId);

        /// <summary>
        /// create tmp image
        /// </summary>
        /// <param name="imageToStretch"></param>
        /// <param name="rectToStretch"></param>
        /// <param name="unmovingPointInRect"></param>
        /// <param name="incZoom"></param>
        /// <param name="newGeoRect"></param>
        /// <param name="newTopLeftVisiblePix"></param>
        /// <param name="newZScale"></param>
        /// <returns></returns>
        System.Drawing.Image CreateTmpStretchedImage(System.Drawing.Image imageToStretch, System.Drawing.Rectangle rectToStretch, System.Drawing.Point unmovingPointInRect, bool incZoom, GeoRectangle newGeoRect, System.Drawing.Point newTopLeftVisiblePix, int newZScale);
    }

    /// <summary>
    /// Observer interface
    /// </summary>
    /// <example>
    /// This sample shows how to call the <see cref="Update"/> method.
    /// <code>
    /// class MainClass
    /// {
    ///     static void Main()
    ///     {
    ///         int observerState;
    ///         
    ///         ConcreteObserver observerOne = new ConcreteObserver();
    ///         observerOne.Update(observerState);
    ///     }
    /// }
    /// </code>
    /// </example>
    public interface IObserver
    {
        /// <summary>
        /// Updates the observer with new state information.
        /// </summary>
        /// <param name="state">New state.</param>
        void Update(int state);
    }

    /// <summary>
    /// Observable interface.
    /// </summary>
    /// <example>
    /// This sample shows how to call the <see cref="AddObserver"/> and
    /// <see cref="RemoveObserver"/> methods.
    /// <code>
    /// class MainClass
    /// {
    ///     static void Main()
    ///     {
    ///         ConcreteObservable observable = new ConcreteObservable();
    ///         
    ///         observable.AddObserver(new ConcreteObserver());
    ///         observable.AddObserver(new ConcreteObserver());
    ///         
    ///         observable.RemoveObserver(observable.Count() - 1);
    ///     }
    /// }
    /// </code>
    /// </example>
    public interface IObservable
    {
        /// <summary>
        /// Adds an observer.
        /// </summary>
        /// <param name="observer">Observer to add.</param>
        void AddObserver(IObserver observer);

        /// <summary>
        /// Removes an observer.
        /// </summary>
        /// <param name="observer">Observer to remove.</param>
        void RemoveObserver(IObserver observer);

        /// <summary>
        /// Notifies the observer(s).
        /// </summary>
        void Notify();
    }
}
