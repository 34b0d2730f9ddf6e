/*
 * Holds one offer from the autoassign report broken down by driver, read from JSON, and orders
 * offers by creation time. Timestamps arrive as strings and are kept as nullable DateTime values.
 * The nested description arrives as raw JSON text, which the Description setter turns into an
 * AutoassignOfferByDriverDescription so its fields can be read directly.
 */
using System;

using Newtonsoft.Json;

using cyvadex.core.Data;

namespace CYVADEX.Reports
{
    [JsonObject(Id = "report::autoassign-offer-by-driver", MemberSerialization = MemberSerialization.OptIn)]
    public class AutoassignOfferByDriver : BaseObject
    {
        [JsonProperty("order-id")]
        public long OrderId { get; set; }

        [JsonProperty("offer-status-id")]
        public int OfferStatusId { get; set; }

        /// <summary>
        /// Turns the numeric status into a display name from the application options for codes 2 to
        /// 5. Any other code, such as 1 or 7, is shown as its number.
        /// </summary>
        public string OfferStatus
        {
            get
            {
                switch (OfferStatusId)
                {
                    case 2: return App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_OFFER_STATUS_ACCEPT.Name;
                    case 3: return App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_OFFER_STATUS_DECLINED.Name;
                    case 4: return App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_OFFER_STATUS_EXPIRED.Name;
                    case 5: return App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_OFFER_STATUS_RECALL.Name;
                    default: return OfferStatusId.ToString();
                }
            }
        }

        [JsonProperty("create-dt")]
        public string CreateDateTimeString
        {
            get { return datetime_to_string(CreateDateTime); }
            set { CreateDateTime = string_to_datetime_nullable(value); }
        }

        [JsonProperty("change-status-dt")]
        public string ChangeStatusDateTimeString
        {
            get { return datetime_to_string(ChangeStatusDateTime); }
            set { ChangeStatusDateTime = string_to_datetime_nullable(value); }
        }

        [JsonProperty("reaction")]
        public int ReactionTime { get; set; }

        [JsonProperty("distance")]
        public int Distance { get; set; }

        [JsonProperty("description")]
        public string Description
        {
            get { return sDescription; }
            // Keeps the raw text so it serializes back unchanged. It then wraps that text as the
            // value of a one-key JSON object whose key equals the description class's JsonObject
            // Id, so {"type":"x"} becomes
            // {"report::autoassign-offer-by-driver-description":{"type":"x"}} before it is passed
            // to that class's string constructor.
            set
            {
                sDescription = value;
                DescriptionObj = new AutoassignOfferByDriverDescription("{" + @"""report::autoassign-offer-by-driver-description"":" + sDescription + "}");
            }
        }

        public DateTime? CreateDateTime { get; set; }

        public DateTime? ChangeStatusDateTime { get; set; }

        public AutoassignOfferByDriverDescription DescriptionObj { get; set; }

        public AutoassignOfferByDriver()
        {
        }

        public AutoassignOfferByDriver(string json) : base(json)
        {
        }


        /// <summary>
        /// Offers with no object or no creation time sort first. Offers created at the same instant
        /// fall back to OrderId, so order 15 sorts before order 20.
        /// </summary>
        public static int CompareByDate(AutoassignOfferByDriver stObj1, AutoassignOfferByDriver stObj2)
        {
            if (((stObj1 == null) || !stObj1.CreateDateTime.HasValue) && ((stObj2 == null) || !stObj2.CreateDateTime.HasValue))
                return 0;
            if ((stObj1 == null) || !stObj1.CreateDateTime.HasValue)
                return -1;
            try
            {
                int iRes;
                if ((stObj2 == null) || !stObj2.CreateDateTime.HasValue)
                    return 1;
                iRes = stObj1.CreateDateTime.Value.CompareTo(stObj2.CreateDateTime.Value);
                if (iRes == 0)
                    iRes = stObj1.OrderId.CompareTo(stObj2.OrderId);
                return iRes;
            }
            catch { return 0; }
        }

        private string sDescription;
    }
}
