using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-set-office-service-level", MemberSerialization = MemberSerialization.OptIn)]
    public class PCSetOfficeServiceLevel : BaseCommand
    {
        [JsonProperty("set-office-service-level")]
        public OfficeServiceLevel[] SetOfficeServiceLevelArray { get; set; }

        [JsonProperty("unset-office-service-level")]
        public string[] UnsetOfficeServiceLevelArray { get; set; }

        public PCSetOfficeServiceLevel() { }
        public PCSetOfficeServiceLevel(string json) : base(json) { }
    }
}
