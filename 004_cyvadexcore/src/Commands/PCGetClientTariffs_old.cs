using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-client-tariffs", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetClientTariffs_old : BaseCommand
    {
        [JsonProperty("city-id")]
        public string CityId { get; set; }

        [JsonProperty("organization-id")]
        public string OrganizationId { get; set; }

        public PCGetClientTariffs_old() { }
        public PCGetClientTariffs_old(string json) : base(json) { }
    }
}
