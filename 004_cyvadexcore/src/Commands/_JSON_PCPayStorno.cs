using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-pay-storno", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCPayStorno : BaseCommand
    {
        [JsonProperty("pay-id")]
        public string PayId { get; set; }

        [JsonProperty("pay-text")]
        public string PayText { get; set; }

        public _JSON_PCPayStorno() { }
        public _JSON_PCPayStorno(string json) : base(json) { }
    }
}
