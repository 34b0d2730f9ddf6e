using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// Stores the changed contractor on the server, which pushes it back.
    /// </summary>
    [JsonObject(Id = "pc-update-contractor", MemberSerialization = MemberSerialization.OptIn)]
    public class PCUpdateContractor : BaseCommand
    {
        [JsonProperty("contractor")]
        public Contractor Contractor { get; set; }

        public PCUpdateContractor() { }
        public PCUpdateContractor(string json) : base(json) { }
    }
}
