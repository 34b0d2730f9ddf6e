using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-pda-profile-list", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetPDAProfileList : BaseCommand
    {
        [JsonProperty("device-profile-id")]
        public string DeviceProfileId { get; set; }

        [JsonProperty("organization-id")]
        public string OrganizationId { get; set; }

        [JsonProperty("driver-id")]
        public string DriverId { get; set; }

        public PCGetPDAProfileList() { }
        public PCGetPDAProfileList(string json) : base(json) { }
    }
}
