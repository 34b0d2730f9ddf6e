using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-credit-org-account", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetCreditOrgAccount : BaseCommand
    {
        [JsonProperty("organization-id")]
        public string OrganizationId { get; set; }

        public _JSON_PCGetCreditOrgAccount() { }
        public _JSON_PCGetCreditOrgAccount(string json) : base(json) { }
    }
}
