using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-unsell-order", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCUnsellOrder : BaseCommand
    {
        [JsonProperty("order-id")]
        public string OrderId { get; set; }

        public _JSON_PCUnsellOrder() { }
        public _JSON_PCUnsellOrder(string json) : base(json) { }
    }
}
