using System;
using System.Linq;

namespace CacheHandling
{
    /// <summary>
    /// Wrapper for IObserver class
    /// </summary>
    public abstract class ObservableWrapper :IObservable 
    {
        /// <summary>
        /// Describes type for The DownloadProgressCallback
        /// </summary>
        /// <param name="progress">State of downloading tiles</param>
        public delegate void DownloadProgressCallback(int progress);
        
        /// <summary>
        /// A event that notify for changing in downloading
        /// </summary>
        protected event DownloadProgressCallback ChangeInDownloadProgress;
        /// <summary>
        /// State of map downloading
        /// </summary>      
        protected int DownloaderState { get; set; }

        /// <summary>
        /// Adds new listener to The DownloadProgressCallback 
        /// </summary>
        /// <param name="observer">Added observer</param>
        public void AddObserver(IObserver observer)
        {
            ChangeInDownloadProgress += new DownloadProgressCallback(observer.Update);
        }
        
        /// <summary>
        /// Remove existing listener from The DownloadProgressCallback 
        /// </summary>
        /// <param name="observer">Removed observer</param>
        public void RemoveObserver(IObserver observer)
        {
            ChangeInDownloadProgress -= new DownloadProgressCallback(observer.Update);
        }

        /// <summary>
        /// Notify listeners about progress status
        /// </summary>
        public void Notify()
        {
            if(ChangeInDownloadProgress != null)
                ChangeInDownloadProgress(DownloaderState);
        }
    }
}
