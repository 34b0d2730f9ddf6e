using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-update-phone-name", MemberSerialization = MemberSerialization.OptIn)]
    public class PCUpdatePhoneName : BaseCommand
    {
        [JsonProperty("phone-name")]
        public PhoneName PhoneName { get; set; }

        public PCUpdatePhoneName() { }
        public PCUpdatePhoneName(string json) : base(json) { }
    }
}
