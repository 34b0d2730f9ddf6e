/*
 * Holds one period row of the autoassign offer report, read from and written to JSON by Newtonsoft
 * with opt-in members, and orders rows by period start. The start time travels in JSON as a
 * string. BaseObject helpers convert that string to and from the nullable BeginPeriod, so both
 * properties share one value.
 */
using System;

using Newtonsoft.Json;

using cyvadex.core.Data;

namespace CYVADEX.Reports
{
    [JsonObject(Id = "report::autoassign-offer", MemberSerialization = MemberSerialization.OptIn)]
    public class AutoassignOffer : BaseObject
    {
        [JsonProperty("period-start-time")]
        public string BeginPeriodString
        {
            get { return datetime_to_string(BeginPeriod); }
            set { BeginPeriod = string_to_datetime_nullable(value); }
        }

        [JsonProperty("accepted-offer-count")]
        public int AcceptedCount { get; set; }

        [JsonProperty("declined-offer-count")]
        public int DeclinedCount { get; set; }

        [JsonProperty("expired-offer-count")]
        public int ExpiredCount { get; set; }

        [JsonProperty("recalled-offer-count")]
        public int RecallCount { get; set; }

        public DateTime? BeginPeriod { get; set; }

        public AutoassignOffer()
        {
        }

        public AutoassignOffer(string json) : base(json)
        {
        }


        /// <summary>
        /// Rows with no object or no start time sort first. For example, a null row against one
        /// starting at 08:00 gives -1, two undated rows give 0, and two dated rows compare by their
        /// DateTime.
        /// </summary>
        public static int CompareByDate(AutoassignOffer stObj1, AutoassignOffer stObj2)
        {
            if (((stObj1 == null) || !stObj1.BeginPeriod.HasValue) && ((stObj2 == null) || !stObj2.BeginPeriod.HasValue))
                return 0;
            if ((stObj1 == null) || !stObj1.BeginPeriod.HasValue)
                return -1;
            try
            {
                if ((stObj2 == null) || !stObj2.BeginPeriod.HasValue)
                    return 1;
                return stObj1.BeginPeriod.Value.CompareTo(stObj2.BeginPeriod.Value);
            }
            catch { return 0; }
        }
    }
}
