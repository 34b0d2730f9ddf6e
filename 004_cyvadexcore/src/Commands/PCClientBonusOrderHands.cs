using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-client-bonus-order-hands", MemberSerialization = MemberSerialization.OptIn)]
    public class PCClientBonusOrderHands : BaseCommand
    {
        [JsonProperty("order-id")]
        public string OrderId { get; set; }

        [JsonProperty("client-transfer-sum")]
        public double? ClientTransferSum { get; set; }

        [JsonProperty("client-office-id")]
        public string ClientOfficeId { get; set; }

        public PCClientBonusOrderHands() { }
        public PCClientBonusOrderHands(string json) : base(json) { }
    }
}
