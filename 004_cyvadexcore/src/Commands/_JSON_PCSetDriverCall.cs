using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-set-driver-call", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCSetDriverCall : BaseCommand
    {
        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("order-id")]
        public string OrderId { get; set; }

        [JsonProperty("status")]
        public bool? Status { get; set; }

        public _JSON_PCSetDriverCall() { }
        public _JSON_PCSetDriverCall(string json) : base(json) { }
    }
}
