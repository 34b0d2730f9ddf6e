using Newtonsoft.Json;
using cyvadex.core.Data;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// Request for the last checkups (ratings) of a driver and/or a car; the answer is a list of
    /// "rate" objects.
    /// </summary>
    [JsonObject(Id = "pc-get-rate", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetRate : BaseCommand
    {
        [JsonProperty("driver-id")]
        public string DriverId { get; set; }

        [JsonProperty("car-id")]
        public string CarId { get; set; }

        /// <summary>
        /// How many of the last checkups to return.
        /// </summary>
        [JsonProperty("checkup-number")]
        public int? CheckupNumber { get; set; }

        public _JSON_PCGetRate() { }
        public _JSON_PCGetRate(string json) : base(json) { }
    }
}
