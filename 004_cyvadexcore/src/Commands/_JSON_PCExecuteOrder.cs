using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-execute-order", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCExecuteOrder : BaseCommand
    {
        [JsonProperty("order-id")]
        public string OrderId { get; set; }

        public _JSON_PCExecuteOrder() { }
        public _JSON_PCExecuteOrder(string json) : base(json) { }
    }
}
