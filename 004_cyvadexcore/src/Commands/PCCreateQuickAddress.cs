using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// Creates the quick address on the server; the answer carries it with its new id.
    /// </summary>
    [JsonObject(Id = "pc-create-quick-address", MemberSerialization = MemberSerialization.OptIn)]
    public class PCCreateQuickAddress : BaseCommand
    {
        [JsonProperty("quick-address")]
        public QuickAddress QuickAddress { get; set; }

        public PCCreateQuickAddress() { ResultType = EnumCommandResultType.String; }
        public PCCreateQuickAddress(string json) : base(json) { ResultType = EnumCommandResultType.String; }
    }
}
