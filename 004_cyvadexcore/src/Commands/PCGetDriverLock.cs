using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-driver-lock", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetDriverLock : BaseCommand
    {
        [JsonProperty("driver-id")]
        public string DriverId { get; set; }

        [JsonProperty("only-current")]
        public bool? OnlyCurrent { get; set; }

        public PCGetDriverLock() { }
        public PCGetDriverLock(string json) : base(json) { }
    }
}
