using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-lock-driver", MemberSerialization = MemberSerialization.OptIn)]
    public class PCLockDriver : BaseCommand
    {
        [JsonProperty("driver-id")]
        public string DriverId { get; set; }

        [JsonProperty("driver-lock-type-id")]
        public string DriverLockTypeId { get; set; }

        [JsonProperty("lock-description")]
        public string LockDescription { get; set; }

        public DateTime? LockDate { get; set; }

        [JsonProperty("lock-date")]
        public string LockDateString
        {
            get { return datetime_to_string(LockDate); }
            set { LockDate = string_to_datetime_nullable(value); }
        }

        public DateTime? UnlockDate { get; set; }

        [JsonProperty("unlock-date")]
        public string UnlockDateString
        {
            get { return datetime_to_string(UnlockDate); }
            set { UnlockDate = string_to_datetime_nullable(value); }
        }

        [JsonProperty("cancel-order")]
        public bool? CancelOrder { get; set; }

        public PCLockDriver() { }
        public PCLockDriver(string json) : base(json) { }
    }
}
