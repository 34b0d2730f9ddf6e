using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-end-driver-shift", MemberSerialization = MemberSerialization.OptIn)]
    public class PCEndDriverShift : BaseCommand
    {
        [JsonProperty("driver-shift-id")]
        public string DriverShiftId { get; set; }

        [JsonProperty("force")]
        public bool? Force { get; set; }

        public PCEndDriverShift() { }
        public PCEndDriverShift(string json) : base(json) { }
    }
}
