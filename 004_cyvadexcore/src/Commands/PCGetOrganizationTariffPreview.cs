using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-organization-tariff-preview", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetOrganizationTariffPreview : BaseCommand
    {
        [JsonProperty("organization-id")]
        public string OrganizationId { get; set; }

        public PCGetOrganizationTariffPreview() { }
        public PCGetOrganizationTariffPreview(string json) : base(json) { }
    }
}
