using System;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    /// <summary>
    /// One part of a trip cost: its code ("time", "distance", "downtime", "prepay", "discount",
    /// "dispatcher-specified", or the id of an additional service), its sum and the amount it was
    /// counted from (minutes, kilometres, pieces).
    /// </summary>
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class TripDetail
    {
        [JsonProperty("code")]
        public string Code { get; set; } = "";

        [JsonProperty("sum")]
        public decimal? Sum { get; set; }

        [JsonProperty("units")]
        public decimal? Units { get; set; }

        public TripDetail() { }

        public TripDetail(decimal? _sum, decimal? _units, string _code)
        {
            Sum = _sum;
            Units = _units;
            Code = _code;
        }
    }
}
