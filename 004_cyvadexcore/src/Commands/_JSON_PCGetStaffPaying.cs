/*
 * A command for staff payments within a period, with begin and end dates and an organization id.
 * Unlike the nullable dates in other commands, each bound is a plain DateTime that starts at
 * DateTime.MaxValue. Each is converted through datetime_to_string and the non-nullable
 * string_to_datetime helper, so JSON carries only the string forms.
 */
using System;

using Newtonsoft.Json;

using cyvadex.core.Data;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// time range payments
    /// </summary>
    [JsonObject(Id = "pc-get-staff-paying", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetStaffPaying : BaseCommand
    {
        /// <summary>
        /// period begin date
        /// </summary>
        private DateTime dtBeginDate = DateTime.MaxValue;

        /// <summary>
        /// interval begin date
        /// </summary>
        public DateTime BeginDate
        {
            get
            {
                return dtBeginDate;
            }

            set
            {
                dtBeginDate = value;
            }
        }

        /// <summary>
        /// interval start date (string)
        /// </summary>
        [JsonProperty("begin-date")]
        public string BeginDateString
        {
            get
            {
                // Writes whatever the field holds, so an unset bound goes out as the text for
                // DateTime.MaxValue rather than as null.
                return datetime_to_string(dtBeginDate);
            }
            set
            {
                // Parsed with string_to_datetime, whose result is assigned to a non-nullable
                // DateTime, so this bound has no null state to fall back on.
                dtBeginDate = string_to_datetime(value);
            }
        }

        /// <summary>
        /// period end date
        /// </summary>
        private DateTime dtEndDate = DateTime.MaxValue;

        /// <summary>
        /// interval finish date
        /// </summary>
        public DateTime EndDate
        {
            get
            {
                return dtEndDate;
            }

            set
            {
                dtEndDate = value;
            }
        }

        /// <summary>
        /// interval finish date (string)
        /// </summary>
        [JsonProperty("end-date")]
        public string EndDateString
        {
            get
            {
                return datetime_to_string(dtEndDate);
            }
            set
            {
                dtEndDate = string_to_datetime(value);
            }
        }

        /// <summary>
        /// Starts null, unlike the two dates, which never hold null.
        /// </summary>
        private string sOrganizationId = null;
        /// <summary>
        /// organization identifier
        /// </summary>
        [JsonProperty("organization-id")]
        public string OrganizationId
        {
            get
            {
                return sOrganizationId;
            }

            set
            {
                sOrganizationId = value;
            }
        }

        public _JSON_PCGetStaffPaying()
        {
        }

        public _JSON_PCGetStaffPaying(string json)
            : base(json)
        {
        }
    }
}
