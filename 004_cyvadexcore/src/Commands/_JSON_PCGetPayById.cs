using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-pay-by-id", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetPayById : BaseCommand
    {
        [JsonProperty("pay-id")]
        public string PayId { get; set; }

        public _JSON_PCGetPayById() { }
        public _JSON_PCGetPayById(string json) : base(json) { }
    }
}
