using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-staff", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetStaff : BaseCommand
    {
        [JsonProperty("staff-id")]
        public string StaffId { get; set; }

        public PCGetStaff() { }
        public PCGetStaff(string json) : base(json) { }
    }
}
