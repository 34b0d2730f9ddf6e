using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-lock-driver-pda-profile", MemberSerialization = MemberSerialization.OptIn)]
    public class PCLockDriverPdaProfile : BaseCommand
    {
        [JsonProperty("driver-id")]
        public string DriverId { get; set; }

        [JsonProperty("lock-description")]
        public string LockDescription { get; set; }

        [JsonProperty("pda-lock-type-id")]
        public string PDALockTypeId { get; set; }

        public PCLockDriverPdaProfile() { }
        public PCLockDriverPdaProfile(string json) : base(json) { }
    }
}
