using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// Stores the changed quick address on the server, which pushes it back.
    /// </summary>
    [JsonObject(Id = "pc-update-quick-address", MemberSerialization = MemberSerialization.OptIn)]
    public class PCUpdateQuickAddress : BaseCommand
    {
        [JsonProperty("quick-address")]
        public QuickAddress QuickAddress { get; set; }

        public PCUpdateQuickAddress() { }
        public PCUpdateQuickAddress(string json) : base(json) { }
    }
}
