using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-current-phone-orders", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetCurrentPhoneOrders : BaseCommand
    {
        [JsonProperty("phone-number")]
        public string PhoneNumber { get; set; }

        public _JSON_PCGetCurrentPhoneOrders() { }
        public _JSON_PCGetCurrentPhoneOrders(string json) : base(json) { }
    }
}
