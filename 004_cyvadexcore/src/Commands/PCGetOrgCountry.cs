using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-org-country", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetOrgCountry : BaseCommand
    {
        [JsonProperty("org-id")]
        public string OrgId { get; set; }

        public PCGetOrgCountry() { }
        public PCGetOrgCountry(string json) : base(json) { }
    }
}
