using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-organization-config-param-value", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetOrganizationConfigParamValue : BaseCommand
    {
        [JsonProperty("organization-id")]
        public string OrganizationId { get; set; }

        [JsonProperty("config-id")]
        public string ConfigId { get; set; }

        public PCGetOrganizationConfigParamValue() { }
        public PCGetOrganizationConfigParamValue(string json) : base(json) { }
    }
}
