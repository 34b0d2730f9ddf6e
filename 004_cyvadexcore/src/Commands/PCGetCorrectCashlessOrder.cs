using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-correct-cashless-order", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetCorrectCashlessOrder : BaseCommand
    {
        [JsonProperty("order-id")]
        public string OrderId { get; set; }

        public PCGetCorrectCashlessOrder() { }
        public PCGetCorrectCashlessOrder(string json) : base(json) { }
    }
}
