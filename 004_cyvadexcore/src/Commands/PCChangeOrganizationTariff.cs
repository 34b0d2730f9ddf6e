using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-change-organization-tariff", MemberSerialization = MemberSerialization.OptIn)]
    public class PCChangeOrganizationTariff : BaseCommand
    {
        [JsonProperty("tariff-id")]
        public string TariffId { get; set; }

        public DateTime? StartDate { get; set; }

        [JsonProperty("start-date")]
        public string StartDateString
        {
            get { return datetime_to_string(StartDate); }
            set { StartDate = string_to_datetime_nullable(value); }
        }

        [JsonProperty("organization-id")]
        public string OrganizationId { get; set; }

        public PCChangeOrganizationTariff() { }
        public PCChangeOrganizationTariff(string json) : base(json) { }
    }
}
