using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-unlock-driver", MemberSerialization = MemberSerialization.OptIn)]
    public class PCUnlockDriver : BaseCommand
    {
        [JsonProperty("driver-id")]
        public string DriverId { get; set; }

        [JsonProperty("driver-lock-id")]
        public string DriverLockId { get; set; }

        public PCUnlockDriver() { }
        public PCUnlockDriver(string json) : base(json) { }
    }
}
