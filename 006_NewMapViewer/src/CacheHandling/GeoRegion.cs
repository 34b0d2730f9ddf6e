using System;
namespace CacheHandling
{
    /// <summary>
    /// Class for work with geographic regions
    /// </summary>
    public class GeoRegion
    {
        /// <summary>
        /// Checks correctness of the given region for the given map provider and given detailedLevel
        /// </summary>
        /// <param name="regionGeoCoord">i.e. tile boundaries</param>
        /// <param name="limitingLevel">maximum possible zoom of the given map</param>
        /// <param name="provider">provider of a map</param>
        /// <returns>true if parameters are correct, false otherwise</returns>
        public static bool Correct(GeoRectangle regionGeoCoord, int limitingLevel, IMapProvider provider)
        {
            const float eps = 1e-10f;
            if (Math.Abs(regionGeoCoord.TopLeftLongitude) - eps> provider.MaxLongitude || Math.Abs(regionGeoCoord.TopLeftLatitude) - eps > provider.MaxLatitude ||
                Math.Abs(regionGeoCoord.BottomRightLongitude) - eps > provider.MaxLongitude || Math.Abs(regionGeoCoord.BottomRightLatitude) - eps > provider.MaxLatitude)
                return false;
            // Rejects a top latitude below the bottom one, and a left longitude greater than the
            // right one.
            if (regionGeoCoord.TopLeftLatitude - regionGeoCoord.BottomRightLatitude < -eps ||
                regionGeoCoord.BottomRightLongitude - regionGeoCoord.TopLeftLongitude < -eps)
                return false;
            if (limitingLevel < 0 || limitingLevel > provider.MaxLevel)
                return false;
            return true;
        }
    }
}
