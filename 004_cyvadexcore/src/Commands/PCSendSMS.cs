using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-send-sms", MemberSerialization = MemberSerialization.OptIn)]
    public class PCSendSMS : BaseCommand
    {
        [JsonProperty("phone-number")]
        public string PhoneNumber { get; set; }

        [JsonProperty("staff-id")]
        public string StaffId { get; set; }

        [JsonProperty("organization-id")]
        public string OrganizationId { get; set; }

        [JsonProperty("sms-text")]
        public string SMSText { get; set; }

        [JsonProperty("is-free")]
        public bool? IsFree { get; set; }

        public PCSendSMS() { }
        public PCSendSMS(string json) : base(json) { }
    }
}
