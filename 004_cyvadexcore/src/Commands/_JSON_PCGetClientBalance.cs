using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-client-balance", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetClientBalance : BaseCommand
    {
        [JsonProperty("phone-id")]
        public string PhoneId { get; set; }

        [JsonProperty("phone-number")]
        public string PhoneNumber { get; set; }

        public DateTime? Date { get; set; }

        [JsonProperty("date")]
        public string DateString
        {
            get { return datetime_to_string(Date); }
            set { Date = string_to_datetime_nullable(value); }
        }

        [JsonProperty("client-office-id")]
        public string ClientOfficeId { get; set; }

        public _JSON_PCGetClientBalance() { }
        public _JSON_PCGetClientBalance(string json) : base(json) { }
    }
}
