/*
 * Carries a top-clients report request: a date range, optional office and organization ids, and a
 * Top count. Both constructors set ResultType to String.
 */
using System;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "report::pc-get-top-activity-clients", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetTopClient : BaseCommand
    {
        private long sOfficeId;
        private long sOrganizationId;
        private int iTop;
        /// <summary>
        /// The dates start at DateTime.MaxValue and reach JSON only through the begin-dt and end-dt
        /// string properties.
        /// </summary>
        private DateTime dtBeginDate = DateTime.MaxValue;
        private DateTime dtEndDate = DateTime.MaxValue;

        public DateTime BeginDate { get { return dtBeginDate; } set { dtBeginDate = value; } }

        [JsonProperty("begin-dt")]
        public string BeginDateString
        {
            get { return datetime_to_string(dtBeginDate); }
            set { dtBeginDate = string_to_datetime(value); }
        }

        public DateTime EndDate { get { return dtEndDate; } set { dtEndDate = value; } }

        [JsonProperty("end-dt")]
        public string EndDateString
        {
            get { return datetime_to_string(dtEndDate); }
            set { dtEndDate = string_to_datetime(value); }
        }

        /// <summary>
        /// Nullable auto-properties, so a request can leave out the office or organization, and the
        /// value stays null.
        /// </summary>
        [JsonProperty("id-office")]
        public Nullable<long> OfficeId { get; set; }

        [JsonProperty("id-organization")]
        public Nullable<long> OrganizationId { get; set; }

        /// <summary>
        /// Top defaults to 0 when it is not set.
        /// </summary>
        [JsonProperty("top")]
        public int Top { get { return iTop; } set { iTop = value; } }
        public _JSON_PCGetTopClient() : base()
        {
            // Set after the base constructor has run, so it replaces any ResultType the base
            // chose.
            ResultType = EnumCommandResultType.String;
        }

        public _JSON_PCGetTopClient(string json) : base(json)
        {
            ResultType = EnumCommandResultType.String;
        }
    }
}
