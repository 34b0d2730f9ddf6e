using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-order-info", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetOrderInfo : BaseCommand
    {
        [JsonProperty("order-id")]
        public string OrderId { get; set; }

        public PCGetOrderInfo() { }
        public PCGetOrderInfo(string json) : base(json) { }
    }
}
