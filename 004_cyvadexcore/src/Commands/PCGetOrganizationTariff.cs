using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-organization-tariff", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetOrganizationTariff : BaseCommand
    {
        public DateTime? Date { get; set; }

        [JsonProperty("date")]
        public string DateString
        {
            get { return datetime_to_string(Date); }
            set { Date = string_to_datetime_nullable(value); }
        }

        [JsonProperty("id-city")]
        public string IdCity { get; set; }

        public PCGetOrganizationTariff() { }
        public PCGetOrganizationTariff(string json) : base(json) { }
    }
}
