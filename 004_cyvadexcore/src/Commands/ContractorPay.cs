using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// Posts a payment of the given pay type and sum onto a contractor's account.
    /// </summary>
    [JsonObject(Id = "pc-contractor-pay", MemberSerialization = MemberSerialization.OptIn)]
    public class ContractorPay : BaseCommand
    {
        [JsonProperty("contractor-id")]
        public string ContractorId { get; set; }

        [JsonProperty("pay-type-id")]
        public string PayTypeId { get; set; }

        [JsonProperty("pay-sum")]
        public double? PaySum { get; set; }

        [JsonProperty("pay-text")]
        public string PayText { get; set; }

        public ContractorPay() { }
        public ContractorPay(string json) : base(json) { }
    }
}
