/*
 * Commands about orders on a phone line over a period. The count request keeps its period bounds
 * as raw strings. The order request stores them as nullable DateTime values and exposes string
 * twins that convert through the datetime_to_string and string_to_datetime_nullable helpers. With
 * opt-in serialization only the string twins carry those dates in JSON, so code works with the
 * DateTime properties and the wire with the strings. A merged command wraps one of each request,
 * and either may be null.
 */
using System;

using Newtonsoft.Json;

using cyvadex.core.Data;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// order count on phone line
    /// </summary>
    [JsonObject(Id = "pc-get-phone-order-count", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetPhoneOrderCount : BaseCommand
    {
        /// <summary>
        /// phone line identifier
        /// </summary>
        private string sPhoneId = "";

        /// <summary>
        /// phone line identifier
        /// </summary>
        [JsonProperty("phone-id")]
        public string PhoneId
        {
            get
            {
                return sPhoneId;
            }
            set
            {
                sPhoneId = value;
            }
        }

        private string sOfficeCallId = "";
        /// <summary>
        /// office identifier
        /// </summary>
        [JsonProperty("office-call-id")]
        public string OfficeCallId
        {
            get
            {
                return sOfficeCallId;
            }

            set
            {
                sOfficeCallId = value;
            }
        }

        /// <summary>
        /// Stored as text with no parsing or checking, so whatever format the sender used is passed
        /// along unchanged. Compare the DateTime handling in _JSON_PCGetPhoneOrder.
        /// </summary>
        private string dtBeginDate = null;

        /// <summary>
        /// period begin date
        /// </summary>
        [JsonProperty("begin-dt")]
        public string BeginDate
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

        private string dtEndDate = null;

        /// <summary>
        /// period end date
        /// </summary>
        [JsonProperty("end-dt")]
        public string EndDate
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

        public _JSON_PCGetPhoneOrderCount()
        {
        }

        public _JSON_PCGetPhoneOrderCount(string json)
            : base(json)
        {
        }
    }

    /// <summary>
    /// orders to phone line
    /// </summary>
    [JsonObject(Id = "pc-get-phone-order", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetPhoneOrder : BaseCommand
    {
        /// <summary>
        /// phone line identifier
        /// </summary>
        private string sPhoneId = "";

        /// <summary>
        /// phone line identifier
        /// </summary>
        [JsonProperty("phone-id")]
        public string PhoneId
        {
            get
            {
                return sPhoneId;
            }
            set
            {
                sPhoneId = value;
            }
        }

        private string sOfficeCallId = "";
        /// <summary>
        /// office identifier
        /// </summary>
        [JsonProperty("office-call-id")]
        public string OfficeCallId
        {
            get
            {
                return sOfficeCallId;
            }

            set
            {
                sOfficeCallId = value;
            }
        }

        /// <summary>
        /// The only storage for the begin date. BeginDate and BeginDateString both read and write
        /// this field, so setting either one changes what the other returns.
        /// </summary>
        private DateTime? dtBeginDate = null;

        /// <summary>
        /// period begin date
        /// </summary>
        public DateTime? BeginDate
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
        /// period being date (string)
        /// </summary>
        [JsonProperty("begin-dt")]
        public string BeginDateString
        {
            get
            {
                // Passes the stored value, which may be null, to datetime_to_string, so the JSON
                // text is whatever that helper produces for it.
                return datetime_to_string(dtBeginDate);
            }

            set
            {
                // Reading JSON parses the text through string_to_datetime_nullable into the shared
                // field, and this is the only path by which begin-dt reaches BeginDate.
                dtBeginDate = string_to_datetime_nullable(value);
            }
        }

        /// <summary>
        /// Same pattern as the begin date: EndDate and EndDateString share this field.
        /// </summary>
        private DateTime? dtEndDate = null;

        /// <summary>
        /// period end date
        /// </summary>
        public DateTime? EndDate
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
        /// period end date (string)
        /// </summary>
        [JsonProperty("end-dt")]
        public string EndDateString
        {
            get
            {
                return datetime_to_string(dtEndDate);
            }

            set
            {
                dtEndDate = string_to_datetime_nullable(value);
            }
        }

        /// <summary>
        /// Defaults to 1 rather than 0, so a command built without setting it carries a width of 1.
        /// </summary>
        private int iPeriodWidth = 1;
        /// <summary>
        /// period width
        /// </summary>
        [JsonProperty("period-width")]
        public int PeriodWidth
        {
            get
            {
                return iPeriodWidth;
            }

            set
            {
                iPeriodWidth = value;
            }
        }

        public _JSON_PCGetPhoneOrder()
        {
        }

        public _JSON_PCGetPhoneOrder(string json)
            : base(json)
        {
        }
    }

    /// <summary>
    /// get orders. Count and (or) orders
    /// </summary>
    [JsonObject(Id = "pc-get-phone-order-merged", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetPhoneOrderMerged : BaseCommand
    {
        /// <summary>
        /// Null until set. A merged request may carry the count part, the order part or both, so
        /// readers must check each one for null.
        /// </summary>
        private _JSON_PCGetPhoneOrderCount stOrderCount = null;
        /// <summary>
        /// orders count
        /// </summary>
        [JsonProperty("order-count")]
        public _JSON_PCGetPhoneOrderCount OrderCount
        {
            get
            {
                return stOrderCount;
            }

            set
            {
                stOrderCount = value;
            }
        }

        private _JSON_PCGetPhoneOrder stOrder = null;
        /// <summary>
        /// orders
        /// </summary>
        [JsonProperty("order")]
        public _JSON_PCGetPhoneOrder Order
        {
            get
            {
                return stOrder;
            }

            set
            {
                stOrder = value;
            }
        }

        public _JSON_PCGetPhoneOrderMerged()
        {
        }

        public _JSON_PCGetPhoneOrderMerged(string json)
            : base(json)
        {
        }
    }
}
