using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-set-current-user-role", MemberSerialization = MemberSerialization.OptIn)]
    public class PCSetCurrentUserRole : BaseCommand
    {
        [JsonProperty("role-id")]
        public string RoleId { get; set; }

        public PCSetCurrentUserRole() { }
        public PCSetCurrentUserRole(string json) : base(json) { }
    }
}
