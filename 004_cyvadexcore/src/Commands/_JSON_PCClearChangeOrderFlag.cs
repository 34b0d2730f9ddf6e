using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-clear-change-order-flag", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCClearChangeOrderFlag : BaseCommand
    {
        [JsonProperty("change-order-flag")]
        public long? OrderFlag { get; set; }

        [JsonProperty("order-id")]
        public string OrderId { get; set; }

        public _JSON_PCClearChangeOrderFlag() { }
        public _JSON_PCClearChangeOrderFlag(string json) : base(json) { }
    }
}
