using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-find-address", MemberSerialization = MemberSerialization.OptIn)]
    public class PCFindAddress : BaseCommand
    {
        [JsonProperty("pattern")]
        public string Pattern { get; set; }

        [JsonProperty("city-id")]
        public string CityId { get; set; }

        [JsonProperty("settlement-id")]
        public string SettlementId { get; set; }

        [JsonProperty("organization-id")]
        public string OrganizationId { get; set; }

        [JsonProperty("max-count")]
        public int? MaxCount { get; set; }

        [JsonProperty("phone-number")]
        public string PhoneNumber { get; set; }

        [JsonProperty("address-direction-type")]
        public EnumAddressDirectionType? AddressDirectionType { get; set; }

        public PCFindAddress() { }
        public PCFindAddress(string json) : base(json) { }
    }
}
