using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-enable-organization-tariff2", MemberSerialization = MemberSerialization.OptIn)]
    public class PCEnableOrganizationTariff2 : BaseCommand
    {
        [JsonProperty("organization-id")]
        public string OrganizationId { get; set; }

        public PCEnableOrganizationTariff2() { }
        public PCEnableOrganizationTariff2(string json) : base(json) { }
    }
}
