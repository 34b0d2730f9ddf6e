using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-main-staff-photo", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetMainStaffPhoto : BaseCommand
    {
        [JsonProperty("staff-id")]
        public string StaffId { get; set; }

        [JsonProperty("organization-id")]
        public string OrganizationId { get; set; }

        public _JSON_PCGetMainStaffPhoto() { }
        public _JSON_PCGetMainStaffPhoto(string json) : base(json) { }
    }
}
