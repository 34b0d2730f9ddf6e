using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-set-driver-shift-status", MemberSerialization = MemberSerialization.OptIn)]
    public class PCSetDriverShiftStatus : BaseCommand
    {
        [JsonProperty("driver-shift-id")]
        public string DriverShiftId { get; set; }

        [JsonProperty("staff-status-id")]
        public string StaffStatusId { get; set; }

        public PCSetDriverShiftStatus() { }
        public PCSetDriverShiftStatus(string json) : base(json) { }
    }
}
