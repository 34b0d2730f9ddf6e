using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-create-phone-name", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCCreatePhoneName : BaseCommand
    {
        [JsonProperty("phone-name")]
        public PhoneName PhoneName { get; set; }

        public _JSON_PCCreatePhoneName() { }
        public _JSON_PCCreatePhoneName(string json) : base(json) { }
    }
}
