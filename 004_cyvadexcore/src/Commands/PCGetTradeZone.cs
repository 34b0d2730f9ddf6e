using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-trade-zone", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetTradeZone : BaseCommand
    {
        [JsonProperty("city-id")]
        public string CityId { get; set; }

        [JsonProperty("organization-id")]
        public string OrganizationId { get; set; }

        public PCGetTradeZone() { }
        public PCGetTradeZone(string json) : base(json) { }
    }
}
