using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-period-payment-instance", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetPeriodPaymentInstance : BaseCommand
    {
        [JsonProperty("category")]
        public int? Category { get; set; }

        public DateTime? Date { get; set; }

        [JsonProperty("date")]
        public string DateString
        {
            get { return datetime_to_string(Date); }
            set { Date = string_to_datetime_nullable(value); }
        }

        public PCGetPeriodPaymentInstance() { }
        public PCGetPeriodPaymentInstance(string json) : base(json) { }
    }
}
