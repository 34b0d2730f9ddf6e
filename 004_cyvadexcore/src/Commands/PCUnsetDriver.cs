using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-unset-driver", MemberSerialization = MemberSerialization.OptIn)]
    public class PCUnsetDriver : BaseCommand
    {
        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("driver-id")]
        public string DriverId { get; set; }

        [JsonProperty("order-id")]
        public string OrderId { get; set; }

        [JsonProperty("unset-driver-type-id")]
        public string UnsetDriverTypeId { get; set; }

        public PCUnsetDriver() { }
        public PCUnsetDriver(string json) : base(json) { }
    }
}
