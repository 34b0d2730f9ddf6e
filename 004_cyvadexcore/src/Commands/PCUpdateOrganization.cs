using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// Stores the changed organization on the server, which pushes it back.
    /// </summary>
    [JsonObject(Id = "pc-update-organization", MemberSerialization = MemberSerialization.OptIn)]
    public class PCUpdateOrganization : BaseCommand
    {
        [JsonProperty("organization")]
        public Organization Organization { get; set; }

        public PCUpdateOrganization() { }
        public PCUpdateOrganization(string json) : base(json) { }
    }
}
