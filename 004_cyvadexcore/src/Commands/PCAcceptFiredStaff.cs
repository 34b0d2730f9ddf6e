using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-accept-fired-staff", MemberSerialization = MemberSerialization.OptIn)]
    public class PCAcceptFiredStaff : BaseCommand
    {
        public DateTime? AcceptDate { get; set; }

        [JsonProperty("accept-date")]
        public string AcceptDateString
        {
            get { return datetime_to_string(AcceptDate); }
            set { AcceptDate = string_to_datetime_nullable(value); }
        }

        [JsonProperty("callsign-name")]
        public string CallsignName { get; set; }

        [JsonProperty("check-accept-date")]
        public bool? CheckAcceptDate { get; set; }

        [JsonProperty("office-id")]
        public string OfficeId { get; set; }

        [JsonProperty("staff-id")]
        public string StaffId { get; set; }

        public PCAcceptFiredStaff() { }
        public PCAcceptFiredStaff(string json) : base(json) { }
    }
}
