namespace CacheHandling
{
    /// <summary>
    /// Refers to coordinates in georgaphic format
    /// </summary>
    public class GeoRectangle
    {
        public float TopLeftLongitude { get; set; }
        public float TopLeftLatitude { get; set; }
        public float BottomRightLongitude { get; set; }        
        public float BottomRightLatitude { get; set; }

        /// <summary>
        /// Instantiates new instance of GeoRectangle class
        /// </summary>
        /// <param name="topLeftLongitude">value for TopLeftLongitude property</param>
        /// <param name="topLeftLatitude">value for TopLeftLatitude property</param>
        /// <param name="bottomRightLongitude">value for BottomRightLongitude property</param>
        /// <param name="bottomRightLatitude">value for BottomRightLatitude property</param>
        public GeoRectangle(float topLeftLongitude, float topLeftLatitude, float bottomRightLongitude, float bottomRightLatitude)
        {
            TopLeftLatitude = topLeftLatitude;
            TopLeftLongitude = topLeftLongitude;
            BottomRightLatitude = bottomRightLatitude;
            BottomRightLongitude = bottomRightLongitude;
        }
    }
}
