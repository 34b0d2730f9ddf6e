using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-unset-local-car-class", MemberSerialization = MemberSerialization.OptIn)]
    public class PCUnsetLocalCarClass : BaseCommand
    {
        [JsonProperty("car-model-id")]
        public string CarModelId { get; set; }

        public PCUnsetLocalCarClass() { }
        public PCUnsetLocalCarClass(string json) : base(json) { }
    }
}
