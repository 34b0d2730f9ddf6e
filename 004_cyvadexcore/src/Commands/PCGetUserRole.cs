using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-user-role", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetUserRole : BaseCommand
    {
        [JsonProperty("user-id")]
        public string UserId { get; set; }

        public PCGetUserRole() { }
        public PCGetUserRole(string json) : base(json) { }
    }
}
