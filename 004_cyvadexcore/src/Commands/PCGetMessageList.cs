using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-message-list", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetMessageList : BaseCommand
    {
        [JsonProperty("order-id")]
        public string OrderId { get; set; }

        [JsonProperty("driver-id")]
        public string DriverId { get; set; }

        [JsonProperty("user-id")]
        public string UserId { get; set; }

        [JsonProperty("city-id")]
        public string CityId { get; set; }

        public PCGetMessageList() { }
        public PCGetMessageList(string json) : base(json) { }

        public PCGetMessageList(string _sOrderId, string _sDriverId, string _sUserId, string _sCityId)
        {
            OrderId = _sOrderId;
            DriverId = _sDriverId;
            UserId = _sUserId;
            CityId = _sCityId;
        }
    }
}
