using System;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    /// <summary>
    /// One part of a trip cost: its code ("time", "distance", "downtime", "prepay", "discount",
    /// ...), its sum and the amount it was counted from (minutes, kilometres).
    /// </summary>
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class TripDetail
    {
        [JsonProperty("code")]
        public string Code { get; set; } = "";

        [JsonProperty("sum")]
        public decimal? Sum { get; set; }

        [JsonProperty("value")]
        public decimal? Value { get; set; }

        public TripDetail() { }

        public TripDetail(decimal? _sum, decimal? _value, string _code)
        {
            Sum = _sum;
            Value = _value;
            Code = _code;
        }
    }
}
