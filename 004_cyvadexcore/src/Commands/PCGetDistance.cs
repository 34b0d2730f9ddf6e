using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-distance", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetDistance : BaseCommand
    {
        [JsonProperty("city-id")]
        public string CityId { get; set; }

        [JsonProperty("coords")]
        public GeoCoordinate[] Coords { get; set; }

        [JsonProperty("need-route")]
        public int? NeedRoute { get; set; }

        public PCGetDistance() { }
        public PCGetDistance(string json) : base(json) { }
    }
}
