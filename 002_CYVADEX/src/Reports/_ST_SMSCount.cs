/*
 * Carries a count of SMS messages for one destination and an optional date, serialized by Json.NET
 * under the keys "sms-dest", "dto" and "cnt".
 */
using System;

using Newtonsoft.Json;

using cyvadex.core.Data;

namespace CYVADEX.Reports
{
    [JsonObject(Id = "report::sms-count", MemberSerialization = MemberSerialization.OptIn)]
    class _ST_SMSCount : BaseObject
    {
        [JsonProperty("sms-dest")]
        public string Dest
        {
            get { return sDest; }
            set { sDest = value; }
        }

        /// <summary>
        /// Has no JsonProperty attribute, so opt-in serialization skips it; the same date reaches
        /// JSON through DateString, which converts it with the inherited helpers.
        /// </summary>
        public DateTime? Date
        {
            get { return dtDate; }
            set { dtDate = value; }
        }

        [JsonProperty("dto")]
        public string DateString
        {
            get { return datetime_to_string(dtDate); }
            set { dtDate = string_to_datetime_nullable(value); }
        }

        [JsonProperty("cnt")]
        public int Count
        {
            get { return iCount; }
            set { iCount = value; }
        }

        private string sDest = "";
        private DateTime? dtDate;
        private int iCount;

        public _ST_SMSCount()
        {
        }

        public _ST_SMSCount(string json)
            : base(json)
        {
        }

        /// <summary>
        /// Copies only the three fields declared here, reading them directly from the source
        /// object, so a null source throws.
        /// </summary>
        public _ST_SMSCount(_ST_SMSCount stObject)
        {
            sDest = stObject.sDest;
            dtDate = stObject.dtDate;
            iCount = stObject.iCount;
        }
    }
}
