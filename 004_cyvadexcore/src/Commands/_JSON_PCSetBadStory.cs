using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-set-bad-story", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCSetBadStory : BaseCommand
    {
        [JsonProperty("phone-number")]
        public string PhoneNumber { get; set; }

        [JsonProperty("address-id")]
        public string AddressId { get; set; }

        [JsonProperty("order-cancel-type-id")]
        public string OrderCancelTypeId { get; set; }

        [JsonProperty("cancel-description")]
        public string CancelDescription { get; set; }

        [JsonProperty("office-call-id")]
        public string OfficeCallId { get; set; }

        public _JSON_PCSetBadStory() { }
        public _JSON_PCSetBadStory(string json) : base(json) { }
    }
}
