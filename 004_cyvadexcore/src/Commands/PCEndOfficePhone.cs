using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-end-office-phone", MemberSerialization = MemberSerialization.OptIn)]
    public class PCEndOfficePhone : BaseCommand
    {
        [JsonProperty("office-id")]
        public string OfficeId { get; set; }

        [JsonProperty("phone-id")]
        public string PhoneId { get; set; }

        public PCEndOfficePhone() { }
        public PCEndOfficePhone(string json) : base(json) { }
    }
}
