using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-set-trade-zone", MemberSerialization = MemberSerialization.OptIn)]
    public class PCSetTradeZone : BaseCommand
    {
        [JsonProperty("exclude-settlement-ids")]
        public string[] ExcludeSettlementIds { get; set; }

        [JsonProperty("include-settlement-ids")]
        public string[] IncludeSettlementIds { get; set; }

        [JsonProperty("organization-id")]
        public string OrganizationId { get; set; }

        public PCSetTradeZone() { }
        public PCSetTradeZone(string json) : base(json) { }
    }
}
