/*
 * Create returns null whatever map id it receives.
 */
namespace CacheHandling
{
    public class MapProviderFactory
    {
        public static IMapProvider Create(string mapId)
        {
            return null;
        }
    }
}
