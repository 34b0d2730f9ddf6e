using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-contractor-pay", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetContractorPay : BaseCommand
    {
        [JsonProperty("id-contractor")]
        public string IdContractor { get; set; }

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

        [JsonProperty("with-storno")]
        public bool? WithStorno { get; set; }

        [JsonProperty("account-type")]
        public string AccountType { get; set; }

        [JsonProperty("id-pay-type")]
        public string IdPayType { get; set; }

        [JsonProperty("db-cr")]
        public string DB_CR { get; set; }

        public PCGetContractorPay() { }
        public PCGetContractorPay(string json) : base(json) { }
    }
}
