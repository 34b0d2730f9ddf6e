using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-create-service-level", MemberSerialization = MemberSerialization.OptIn)]
    public class PCCreateServiceLevel : BaseCommand
    {
        [JsonProperty("service-level")]
        public ServiceLevel ServiceLevel { get; set; }

        public PCCreateServiceLevel() { }
        public PCCreateServiceLevel(string json) : base(json) { }
    }
}
