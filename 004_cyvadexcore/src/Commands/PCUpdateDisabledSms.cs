using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-update-disabled-sms", MemberSerialization = MemberSerialization.OptIn)]
    public class PCUpdateDisabledSms : BaseCommand
    {
        [JsonProperty("disable-sms-group-ids")]
        public string[] DisableSmsGroupIds { get; set; }

        [JsonProperty("enable-sms-group-ids")]
        public string[] EnableSmsGroupIds { get; set; }

        [JsonProperty("organization-id")]
        public string OrganizationId { get; set; }

        public PCUpdateDisabledSms() { }
        public PCUpdateDisabledSms(string json) : base(json) { }
    }
}
