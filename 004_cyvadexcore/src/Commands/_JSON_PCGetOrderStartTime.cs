using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-order-start-time", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetOrderStartTime : BaseCommand
    {
        [JsonProperty("order-id")]
        public string OrderId { get; set; }

        public _JSON_PCGetOrderStartTime() { ResultType = EnumCommandResultType.String; }
        public _JSON_PCGetOrderStartTime(string json) : base(json) { ResultType = EnumCommandResultType.String; }
    }
}
