using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-report-call-stat-agg", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetReportCallStatAgg : BaseCommand
    {
        [JsonProperty("organization-id")]
        public string OrganizationId { get; set; }

        [JsonProperty("begin-date")]
        public string BeginDate { get; set; }

        [JsonProperty("end-date")]
        public string EndDate { get; set; }

        public PCGetReportCallStatAgg() { }
        public PCGetReportCallStatAgg(string json) : base(json) { }
    }
}
