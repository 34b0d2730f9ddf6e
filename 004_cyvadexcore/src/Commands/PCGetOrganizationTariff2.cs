using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-organization-tariff2", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetOrganizationTariff2 : BaseCommand
    {
        [JsonProperty("organization-id")]
        public string OrganizationId { get; set; }

        public PCGetOrganizationTariff2() { }
        public PCGetOrganizationTariff2(string json) : base(json) { }
    }
}
