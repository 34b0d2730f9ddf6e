using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-driver-shift", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetDriverShift : BaseCommand
    {
        [JsonProperty("driver-shift-id")]
        public string DriverShiftId { get; set; }

        [JsonProperty("dbscn")]
        public long? SCN { get; set; }

        public PCGetDriverShift() { }
        public PCGetDriverShift(string json) : base(json) { }
    }
}
