using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-autoassign-offers-by-driver", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetAutoassignOffersByDriver : BaseCommand
    {
        [JsonProperty("driver-id")]
        public string DriverId { get; set; }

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

        public PCGetAutoassignOffersByDriver() { }
        public PCGetAutoassignOffersByDriver(string json) : base(json) { }
    }
}
