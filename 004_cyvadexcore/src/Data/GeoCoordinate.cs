/*
 * Geographic point serialized with opt-in JSON. Latitude and longitude start at 0 when absent.
 * Azimuth is nullable, so a missing "azimuth" key stays null rather than becoming 0.
 */
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
  [JsonObject(Id = "geo-coordinate", MemberSerialization = MemberSerialization.OptIn)]
  public class GeoCoordinate : BaseObject
  {
    private double dLatitude = 0;
    [JsonProperty("latitude")]
    public double Latitude { get { return dLatitude; } set { dLatitude = value; } }

    private double dLongitude = 0;
    [JsonProperty("longitude")]
    public double Longitude { get { return dLongitude; } set { dLongitude = value; } }

    [JsonProperty("azimuth")]
    public double? Azimuth { get; set; }
    public GeoCoordinate() { }
    public GeoCoordinate(string json) : base(json) { }


  }
}
