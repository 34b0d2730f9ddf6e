using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-phone-customer", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetPhoneCustomer : BaseCommand
    {
        [JsonProperty("organization-id")]
        public string OrganizationId { get; set; }

        [JsonProperty("phone-id")]
        public string PhoneId { get; set; }

        public PCGetPhoneCustomer() { }
        public PCGetPhoneCustomer(string json) : base(json) { }
    }
}
