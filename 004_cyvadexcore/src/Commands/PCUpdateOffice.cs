using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// Stores the changed office on the server, which pushes it back.
    /// </summary>
    [JsonObject(Id = "pc-update-office", MemberSerialization = MemberSerialization.OptIn)]
    public class PCUpdateOffice : BaseCommand
    {
        [JsonProperty("office")]
        public Office Office { get; set; }

        public PCUpdateOffice() { }
        public PCUpdateOffice(string json) : base(json) { }
    }
}
