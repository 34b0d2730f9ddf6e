using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-client-accounts-with-order", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetClientAccountsWithOrder : BaseCommand
    {
        [JsonProperty("city-id")]
        public string CityId { get; set; }

        [JsonProperty("client-office-id")]
        public string ClientOfficeId { get; set; }

        [JsonProperty("order-id")]
        public string Orderid { get; set; }

        [JsonProperty("phone-id")]
        public string PhoneId { get; set; }

        public PCGetClientAccountsWithOrder() { }
        public PCGetClientAccountsWithOrder(string json) : base(json) { }
    }
}
