using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-phone", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetPhone : BaseCommand
    {
        [JsonProperty("phone-number")]
        public string PhoneNumber { get; set; }

        public PCGetPhone() { }
        public PCGetPhone(string json) : base(json) { }
    }
}
