/*
 * Carries the parameters of a partner-program report: a date range, an office-call id, and a
 * date-grouping type limited to 3 through 5. Both constructors set ResultType to String after the
 * base constructor has run, so that value replaces any the base set.
 */
using System;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-cmd-report::partner-program", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetReportPartnerProgram : BaseCommand
    {
        /// <summary>
        /// The dates default to DateTime.MaxValue and reach JSON only through BeginDateString and
        /// EndDateString.
        /// </summary>
        private DateTime _dtBeginDate = DateTime.MaxValue;

        public DateTime BeginDate { get { return _dtBeginDate; } set { _dtBeginDate = value; } }

        [JsonProperty("begin-dt")]
        public string BeginDateString
        {
            get { return datetime_to_string(_dtBeginDate); }
            set { _dtBeginDate = string_to_datetime(value); }
        }

        private DateTime _dtEndDate = DateTime.MaxValue;

        public DateTime EndDate { get { return _dtEndDate; } set { _dtEndDate = value; } }

        [JsonProperty("end-dt")]
        public string EndDateString
        {
            get { return datetime_to_string(_dtEndDate); }
            set { _dtEndDate = string_to_datetime(value); }
        }

        [JsonProperty("id-office-call")]
        public string OfficeCallId { get; set; }

        /// <summary>
        /// Defaults to 5. The setter throws ArgumentException for values below 3 or above 5 and
        /// leaves the field unchanged. Setting 4 stores 4; setting 6 throws, and 5 remains. JSON
        /// input runs through the same setter, so an out-of-range value also makes deserialization
        /// fail.
        /// </summary>
        private int _idDateGroupingType = 5;

        [JsonProperty("id-report-date-grouping-type")]
        public int DateGroupingType 
        { 
            get { return _idDateGroupingType; } 
            set { if ((value < 3) || (value > 5)) throw new ArgumentException("Неверный тип группировки. Используй 3-5"); _idDateGroupingType = value; } 
        }

        public _JSON_PCGetReportPartnerProgram() : base()
        {
            ResultType = EnumCommandResultType.String;
        }

        public _JSON_PCGetReportPartnerProgram(string json) : base(json)
        {
            ResultType = EnumCommandResultType.String;
        }
    }
}
