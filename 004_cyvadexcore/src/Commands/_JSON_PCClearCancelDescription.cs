using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-clear-cancel-description", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCClearCancelDescription : BaseCommand
    {
        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("order-id")]
        public string OrderId { get; set; }

        public _JSON_PCClearCancelDescription() { }
        public _JSON_PCClearCancelDescription(string json) : base(json) { }
    }
}
