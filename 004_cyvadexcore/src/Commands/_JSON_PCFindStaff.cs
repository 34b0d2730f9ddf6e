using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-find-staff", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCFindStaff : BaseCommand
    {
        [JsonProperty("last-name")]
        public string LastName { get; set; }

        [JsonProperty("first-name")]
        public string FirstName { get; set; }

        [JsonProperty("middle-name")]
        public string MiddleName { get; set; }

        public DateTime? BirthDate { get; set; }

        [JsonProperty("birth-date")]
        public string BirthDateString
        {
            get { return datetime_to_string(BirthDate); }
            set { BirthDate = string_to_datetime_nullable(value); }
        }

        [JsonProperty("pension-insurance")]
        public string PensionInsurance { get; set; }

        [JsonProperty("tax-num")]
        public string TaxNum { get; set; }

        [JsonProperty("doc-ser")]
        public string DocSer { get; set; }

        [JsonProperty("doc-num")]
        public string DocNum { get; set; }

        public DateTime? DocDate { get; set; }

        [JsonProperty("doc-date")]
        public string DocDateString
        {
            get { return datetime_to_string(DocDate); }
            set { DocDate = string_to_datetime_nullable(value); }
        }

        public _JSON_PCFindStaff() { }
        public _JSON_PCFindStaff(string json) : base(json) { }
    }
}
