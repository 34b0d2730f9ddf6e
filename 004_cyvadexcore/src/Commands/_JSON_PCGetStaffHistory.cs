using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-staff-history", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetStaffHistory : BaseCommand
    {
        [JsonProperty("staff-id")]
        public string StaffId { get; set; }

        public _JSON_PCGetStaffHistory() { }
        public _JSON_PCGetStaffHistory(string json) : base(json) { }
    }
}
