using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-sell-order", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCSellOrder : BaseCommand
    {
        [JsonProperty("order-id")]
        public string OrderId { get; set; }

        [JsonProperty("organization-buyer-id")]
        public string OrganizationBuyerId { get; set; }

        public _JSON_PCSellOrder() { }
        public _JSON_PCSellOrder(string json) : base(json) { }
    }
}
