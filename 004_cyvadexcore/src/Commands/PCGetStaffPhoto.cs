using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-staff-photo", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetStaffPhoto : BaseCommand
    {
        [JsonProperty("staff-id")]
        public string StaffId { get; set; }

        public PCGetStaffPhoto() { }
        public PCGetStaffPhoto(string json) : base(json) { }
    }
}
