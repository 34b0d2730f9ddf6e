using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-client-accounts", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetClientAccounts : BaseCommand
    {
        [JsonProperty("city-id")]
        public string CityId { get; set; }

        [JsonProperty("client-office-id")]
        public string ClientOfficeId { get; set; }

        [JsonProperty("phone-id")]
        public string PhoneId { get; set; }

        public PCGetClientAccounts() { }
        public PCGetClientAccounts(string json) : base(json) { }
    }
}
