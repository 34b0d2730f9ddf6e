using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-delete-pda-profile-owner", MemberSerialization = MemberSerialization.OptIn)]
    public class PCDeletePDAProfileOwner : BaseCommand
    {
        [JsonProperty("pda-profile-owner-id")]
        public string PDAProfileOwnerId { get; set; }

        public PCDeletePDAProfileOwner() { }
        public PCDeletePDAProfileOwner(string json) : base(json) { }
    }
}
