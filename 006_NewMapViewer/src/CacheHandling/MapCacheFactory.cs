/*
 * Creates an IMapCache by handing the downloader and map provider to Cache.Create.
 */
namespace CacheHandling
{    
    public class MapCacheFactory
    {
        public IMapCache Create(ITileDownloader tileDownloader, IMapProvider mapProvider)
        {
            return Cache.Create(tileDownloader, mapProvider);
        }
    }
}
