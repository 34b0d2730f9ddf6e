using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-driver-arrive", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCDriverArrive : BaseCommand
    {
        [JsonProperty("order-id")]
        public string OrderId { get; set; }

        public _JSON_PCDriverArrive() { }
        public _JSON_PCDriverArrive(string json) : base(json) { }
    }
}
