using System;
using System.Threading;
using System.Net;

namespace CacheHandling
{
    /// <summary>
    /// Class for downloading bytes of tiles
    /// </summary>
    internal class TileBytesDownloader
    {
        /// <summary>
        /// Download bytes of the given tile and return them
        /// </summary>
        /// <param name="address">address of downloading</param>
        /// <param name="attemptCount">defines attempt count for downloading</param>
        /// <returns>downloaded bytes</returns>
        public static byte[] Download(Uri address,int attemptCount)
        {         
            // Tries up to attemptCount times with 10 ms between tries, and rethrows the last
            // WebException. With attemptCount 0 or less it returns null without trying.
            byte[] mapBytes = null;
            WebClient web = new WebClient();
            for (int i = 1; i <= attemptCount; i++)
            {
                try
                {
                    mapBytes = web.DownloadData(address);
                    return mapBytes;
                }
                catch (WebException)
                {
                    if (i == attemptCount)
                        throw;
                    Thread.Sleep(10);
                }
            }
            return mapBytes;
        }

        /// <summary>
        /// Download bytes of the given tile and return them
        /// </summary>
        /// <param name="address">address of downloading</param>
        /// <param name="attemptCount">defines attempt count for downloading</param>
        /// <param name="increaseMillisecondsTimeout">defines on how much every attempt timout increases</param>
        /// <returns>downloaded bytes</returns>
        public static byte[] Download(Uri address, int attemptCount, int increaseMillisecondsTimeout)
        {
            // Adds increaseMillisecondsTimeout to the wait after each failure: 500, 1000, 1500 ms
            // and so on. The waits are only sleeps between tries, not request timeouts.
            byte[] mapBytes = null;
            WebClient web = new WebClient();
            int timeout = 0;
            for (int i = 1; i <= attemptCount; i++)
            {
                timeout += increaseMillisecondsTimeout;
                try
                {
                    mapBytes = web.DownloadData(address);
                    return mapBytes;
                }
                catch (WebException)
                {
                    if (i == attemptCount)
                        throw;
                    Thread.Sleep(timeout);
                }
            }
            return mapBytes;
        }
    }
}
