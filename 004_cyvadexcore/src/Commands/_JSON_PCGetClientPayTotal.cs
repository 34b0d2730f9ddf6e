using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-client-pay-total", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetClientPayTotal : BaseCommand
    {
        [JsonProperty("phone-id")]
        public string PhoneId { get; set; }

        [JsonProperty("phone-number")]
        public string PhoneNumber { get; set; }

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

        [JsonProperty("account-type")]
        public string AccountType { get; set; }

        [JsonProperty("client-office-id")]
        public string ClientOfficeId { get; set; }

        public _JSON_PCGetClientPayTotal() { }
        public _JSON_PCGetClientPayTotal(string json) : base(json) { }
    }
}
