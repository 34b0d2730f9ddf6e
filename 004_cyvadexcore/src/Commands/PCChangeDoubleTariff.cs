using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-change-double-tariff", MemberSerialization = MemberSerialization.OptIn)]
    public class PCChangeDoubleTariff : BaseCommand
    {
        [JsonProperty("set-double")]
        public int? SetDouble { get; set; }

        [JsonProperty("organization-id")]
        public string OrganizationId { get; set; }

        public PCChangeDoubleTariff() { }
        public PCChangeDoubleTariff(string json) : base(json) { }
    }
}
