using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-reset-for-sale", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCResetForSale : BaseCommand
    {
        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("order-id")]
        public string OrderId { get; set; }

        public _JSON_PCResetForSale() { }
        public _JSON_PCResetForSale(string json) : base(json) { }
    }
}
