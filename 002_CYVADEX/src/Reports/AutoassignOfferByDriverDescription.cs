/*
 * Holds the detail record nested in each by-driver offer, built from the JSON text of that offer's
 * description field. The time travels as a string and is kept as the nullable Time. Each other
 * member maps one JSON key, with is-fineable carried as an int and the fine sum as a decimal.
 */
using System;

using Newtonsoft.Json;

using cyvadex.core.Data;

namespace CYVADEX.Reports
{
    [JsonObject(Id = "report::autoassign-offer-by-driver-description", MemberSerialization = MemberSerialization.OptIn)]
    public class AutoassignOfferByDriverDescription : BaseObject
    {
        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("time")]
        public string TimeString
        {
            get { return datetime_to_string(Time); }
            set { Time = string_to_datetime_nullable(value); }
        }

        [JsonProperty("callsign")]
        public string Callsign { get; set; }

        [JsonProperty("gps-group")]
        public int GPSGroup { get; set; }

        [JsonProperty("is-fineable")]
        public int IsFineable { get; set; }

        [JsonProperty("fine-sum")]
        public decimal FineSum { get; set; }

        [JsonProperty("latitude")]
        public double latitude { get; set; }

        [JsonProperty("longitude")]
        public double longitude { get; set; }

        public DateTime? Time { get; set; }


        public AutoassignOfferByDriverDescription()
        {
        }

        public AutoassignOfferByDriverDescription(string json) : base(json)
        {
        }
    }
}
