using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-begin-driver-shift", MemberSerialization = MemberSerialization.OptIn)]
    public class PCBeginDriverShift : BaseCommand
    {
        [JsonProperty("car-id")]
        public string CarId { get; set; }

        [JsonProperty("driver-id")]
        public string DriverId { get; set; }

        [JsonProperty("force")]
        public bool? Force { get; set; }

        public PCBeginDriverShift() { }
        public PCBeginDriverShift(string json) : base(json) { }
    }
}
