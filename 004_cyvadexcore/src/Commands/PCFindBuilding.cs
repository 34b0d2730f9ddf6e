using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-find-building", MemberSerialization = MemberSerialization.OptIn)]
    public class PCFindBuilding : BaseCommand
    {
        [JsonProperty("street-id")]
        public string StreetId { get; set; }

        [JsonProperty("max-count")]
        public int? MaxCount { get; set; }

        [JsonProperty("house")]
        public string House { get; set; }

        public PCFindBuilding() { }
        public PCFindBuilding(string json) : base(json) { }
    }
}
