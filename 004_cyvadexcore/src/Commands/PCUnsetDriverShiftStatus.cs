using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-unset-driver-shift-status", MemberSerialization = MemberSerialization.OptIn)]
    public class PCUnsetDriverShiftStatus : BaseCommand
    {
        [JsonProperty("driver-shift-id")]
        public string DriverShiftId { get; set; }

        public PCUnsetDriverShiftStatus() { }
        public PCUnsetDriverShiftStatus(string json) : base(json) { }
    }
}
