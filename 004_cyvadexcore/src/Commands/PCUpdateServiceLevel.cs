using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-update-service-level", MemberSerialization = MemberSerialization.OptIn)]
    public class PCUpdateServiceLevel : BaseCommand
    {
        [JsonProperty("service-level")]
        public ServiceLevel ServiceLevel { get; set; }

        public PCUpdateServiceLevel() { }
        public PCUpdateServiceLevel(string json) : base(json) { }
    }
}
