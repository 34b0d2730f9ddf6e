/*
 * Carries one driver's entry for an order as JSON: driver id, distance in kilometres, travel time
 * in minutes and tariff id. It is built empty or from a JSON string through the base constructor.
 */
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "drivers-for-order", MemberSerialization = MemberSerialization.OptIn)]
    public class DBJsonDriverForOrder : BaseObject
    {
        [JsonProperty(PropertyName = "driver-id")]
        public string DriverId { get; set; }

        /// <summary>
        /// Nullable, so an entry without a distance or time keeps null rather than zero.
        /// </summary>
        [JsonProperty(PropertyName = "distance-km")]
        public double? DistanceKm { get; set; }

        [JsonProperty(PropertyName = "time-minutes")]
        public int? TimeMinutes { get; set; }

        [JsonProperty(PropertyName = "tariff-id")]
        public string TariffId { get; set; }

        public DBJsonDriverForOrder() : base() { }
        public DBJsonDriverForOrder(string json) : base(json) { }
    }
}
