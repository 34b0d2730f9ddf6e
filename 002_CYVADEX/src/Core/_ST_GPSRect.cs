using Newtonsoft.Json;

namespace CYVADEX.Core
{
    /// <summary>
    /// One area of the map whose tiles pc-get-tiles asks for: its top-left and bottom-right corners
    /// in degrees, as 006's tile regions (CacheHandling.GeoRectangle) give them.
    /// </summary>
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public struct _ST_GPSRect
    {
        [JsonProperty("top-left-latitude")]
        public double TopLeftLatitude;
        [JsonProperty("top-left-longitude")]
        public double TopLeftLongitude;
        [JsonProperty("bottom-right-latitude")]
        public double BottomRightLatitude;
        [JsonProperty("bottom-right-longitude")]
        public double BottomRightLongitude;
    }
}
