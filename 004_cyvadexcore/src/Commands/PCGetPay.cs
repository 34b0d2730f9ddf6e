using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-pay", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetPay : BaseCommand
    {
        [JsonProperty("account-id")]
        public string AccountId { get; set; }

        public DateTime? BeginDate { get; set; }

        [JsonProperty("begin-date")]
        public string BeginDateString
        {
            get { return datetime_to_string(BeginDate); }
            set { BeginDate = string_to_datetime_nullable(value); }
        }

        public DateTime? EndDate { get; set; }

        [JsonProperty("end-date")]
        public string EndDateString
        {
            get { return datetime_to_string(EndDate); }
            set { EndDate = string_to_datetime_nullable(value); }
        }

        [JsonProperty("pay-type-id")]
        public string PayTypeId { get; set; }

        [JsonProperty("db-cr")]
        public string DB_CR { get; set; }

        [JsonProperty("with-storno")]
        public bool? WithStorno { get; set; }

        [JsonProperty("account-query-type")]
        public int? AccountQueryType { get; set; }

        [JsonProperty("organization-id")]
        public string OrganizationId { get; set; }

        [JsonProperty("account-type")]
        public string AccountType { get; set; }

        public PCGetPay() { }
        public PCGetPay(string json) : base(json) { }
    }
}
