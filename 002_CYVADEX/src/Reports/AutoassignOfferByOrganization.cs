/*
 * Holds one driver's totals in an organization's autoassign report: accepted, declined, expired
 * and recalled offer counts plus the loyality value, all read from JSON through opt-in members.
 * CompareByDriver orders these rows by driver identity.
 */
using Newtonsoft.Json;

using cyvadex.core.Data;

namespace CYVADEX.Reports
{
    [JsonObject(Id = "report::autoassign-offer-by-organization", MemberSerialization = MemberSerialization.OptIn)]
    public class AutoassignOfferByOrganization : BaseObject
    {
        [JsonProperty("driver-id")]
        public string DriverId { get; set; }

        [JsonProperty("driver-name")]
        public string DriverName { get; set; }

        [JsonProperty("driver-callsign")]
        public string DriverCallsign { get; set; }

        [JsonProperty("accepted-offer-count")]
        public int AcceptedCount { get; set; }

        [JsonProperty("declined-offer-count")]
        public int DeclinedCount { get; set; }

        [JsonProperty("expired-offer-count")]
        public int ExpiredCount { get; set; }

        [JsonProperty("recalled-offer-count")]
        public int RecallCount { get; set; }

        [JsonProperty("loyality")]
        public int Loyality { get; set; }


        public AutoassignOfferByOrganization()
        {
        }

        public AutoassignOfferByOrganization(string json) : base(json)
        {
        }

        /// <summary>
        /// Null rows sort first. Otherwise rows compare by callsign, then name, then id, each
        /// ordinal and with null read as empty. Ordinal means character codes decide, so callsign
        /// "A10" sorts before "A9" because '1' is below '9', and an empty callsign sorts before any
        /// other.
        /// </summary>
        public static int CompareByDriver(AutoassignOfferByOrganization stObj1, AutoassignOfferByOrganization stObj2)
        {
            if (stObj1 == null)
            {
                if (stObj2 == null)
                    return 0;
                return -1;
            }
            try
            {
                if (stObj2 == null)
                    return 1;
                int iRes = string.Compare(stObj1.DriverCallsign ?? "", stObj2.DriverCallsign ?? "", System.StringComparison.Ordinal);
                if (iRes == 0)
                    iRes = string.Compare(stObj1.DriverName ?? "", stObj2.DriverName ?? "", System.StringComparison.Ordinal);
                if (iRes == 0)
                    iRes = string.Compare(stObj1.DriverId ?? "", stObj2.DriverId ?? "", System.StringComparison.Ordinal);
                return iRes;
            }
            catch { return 0; }
        }
    }
}
