using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-delete-service-level", MemberSerialization = MemberSerialization.OptIn)]
    public class PCDeleteServiceLevel : BaseCommand
    {
        [JsonProperty("service-level-id")]
        public string ServiceLevelId { get; set; }

        public PCDeleteServiceLevel() { }
        public PCDeleteServiceLevel(string json) : base(json) { }
    }
}
