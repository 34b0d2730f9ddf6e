using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-address-area", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetAddressArea : BaseCommand
    {
        [JsonProperty("address-id")]
        public string AddressId { get; set; }

        public PCGetAddressArea() { }
        public PCGetAddressArea(string json) : base(json) { }
    }
}
