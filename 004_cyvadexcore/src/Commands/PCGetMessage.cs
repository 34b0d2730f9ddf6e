using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-message", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetMessage : BaseCommand
    {
        public DateTime? CreateBeginDate { get; set; }

        [JsonProperty("create-begin-date")]
        public string CreateBeginDateString
        {
            get { return datetime_to_string(CreateBeginDate); }
            set { CreateBeginDate = string_to_datetime_nullable(value); }
        }

        public DateTime? CreateEndDate { get; set; }

        [JsonProperty("create-end-date")]
        public string CreateEndDateString
        {
            get { return datetime_to_string(CreateEndDate); }
            set { CreateEndDate = string_to_datetime_nullable(value); }
        }

        [JsonProperty("driver-from-id")]
        public string DriverFromId { get; set; }

        [JsonProperty("driver-to-id")]
        public string DriverToId { get; set; }

        [JsonProperty("order-id")]
        public string OrderId { get; set; }

        [JsonProperty("user-from-id")]
        public string UserFromId { get; set; }

        [JsonProperty("user-to-id")]
        public string UserToId { get; set; }

        [JsonProperty("with-order-sms")]
        public bool? WithOrderSMS { get; set; }

        public PCGetMessage() { }
        public PCGetMessage(string json) : base(json) { }
    }
}
