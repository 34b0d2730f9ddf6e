using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-driver-lock-type", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetDriverLockType : BaseCommand
    {
        [JsonProperty("driver-lock-type-id")]
        public string DriverLockTypeId { get; set; }

        public PCGetDriverLockType() { }
        public PCGetDriverLockType(string json) : base(json) { }
    }
}
