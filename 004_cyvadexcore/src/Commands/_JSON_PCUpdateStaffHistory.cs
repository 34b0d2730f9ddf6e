using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-update-staff-history", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCUpdateStaffHistory : BaseCommand
    {
        [JsonProperty("staff-history")]
        public _ST_StaffHistory StaffHistory { get; set; }

        public _JSON_PCUpdateStaffHistory() { }
        public _JSON_PCUpdateStaffHistory(string json) : base(json) { }
    }
}
