using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-find-address-street", MemberSerialization = MemberSerialization.OptIn)]
    public class PCFindAddressStreet : BaseCommand
    {
        [JsonProperty("city-id")]
        public string CityId { get; set; }

        [JsonProperty("settlement-id")]
        public string SettlementId { get; set; }

        [JsonProperty("pattern")]
        public string Pattern { get; set; }

        [JsonProperty("max-count")]
        public int? MaxCount { get; set; }

        public PCFindAddressStreet() { }
        public PCFindAddressStreet(string json) : base(json) { }
    }
}
