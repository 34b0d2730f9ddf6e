using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-org-account", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetOrgAccount : BaseCommand
    {
        [JsonProperty("org-id")]
        public string OrgId { get; set; }

        public PCGetOrgAccount() { }
        public PCGetOrgAccount(string json) : base(json) { }
    }
}
