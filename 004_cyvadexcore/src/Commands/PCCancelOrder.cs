using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-cancel-order", MemberSerialization = MemberSerialization.OptIn)]
    public class PCCancelOrder : BaseCommand
    {
        [JsonProperty("cancel-description")]
        public string CancelDescription { get; set; }

        [JsonProperty("order-cancel-type-id")]
        public string OrderCancelTypeId { get; set; }

        [JsonProperty("order-id")]
        public string OrderId { get; set; }

        [JsonProperty("with-forfeit")]
        public bool? WithForfeit { get; set; }

        public PCCancelOrder() { }
        public PCCancelOrder(string json) : base(json) { }
    }
}
