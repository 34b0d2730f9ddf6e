using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-distribution", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetDistribution : BaseCommand
    {
        [JsonProperty("organization-id")]
        public string OrganizationId { get; set; }

        public PCGetDistribution() { }
        public PCGetDistribution(string json) : base(json) { }
    }
}
