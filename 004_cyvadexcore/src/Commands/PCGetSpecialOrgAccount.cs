using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-special-org-account", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetSpecialOrgAccount : BaseCommand
    {
        [JsonProperty("organization-id")]
        public string OrganizationId { get; set; }

        public PCGetSpecialOrgAccount() { }
        public PCGetSpecialOrgAccount(string json) : base(json) { }
    }
}
