using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-dismiss-staff", MemberSerialization = MemberSerialization.OptIn)]
    public class PCDismissStaff : BaseCommand
    {
        [JsonProperty("check-dismiss-date")]
        public bool? CheckDismissDate { get; set; }

        public DateTime? DismissDate { get; set; }

        [JsonProperty("dismiss-date")]
        public string DismissDateString
        {
            get { return datetime_to_string(DismissDate); }
            set { DismissDate = string_to_datetime_nullable(value); }
        }

        [JsonProperty("dismiss-info")]
        public string DismissInfo { get; set; }

        [JsonProperty("dismiss-with-car")]
        public bool? DismissWithCar { get; set; }

        [JsonProperty("force")]
        public int? Force { get; set; }

        [JsonProperty("staff-dismiss-type-id")]
        public string StaffDismissTypeId { get; set; }

        [JsonProperty("staff-id")]
        public string StaffId { get; set; }

        public PCDismissStaff() { }
        public PCDismissStaff(string json) : base(json) { }
    }
}
