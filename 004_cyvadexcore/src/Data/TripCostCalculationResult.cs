using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "trip-cost-calculation-result", MemberSerialization = MemberSerialization.OptIn)]
    public class TripCostCalculationResult : EST_BASE
    {
        [JsonProperty("trip-details")]
        public TripDetails TripDetails { get; set; }

        [JsonProperty("organization-currency")]
        public OrganizationCurrency OrganizationCurrency { get; set; }

        [JsonProperty("trip-details-close")]
        public TripDetails TripDetailsClose { get; set; }

        [JsonProperty("contractor-trip-details-close")]
        public TripDetails ContractorTripDetailsClose { get; set; }

        public TripCostCalculationResult() { }
        public TripCostCalculationResult(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (TripCostCalculationResult)_obj;
            base.CopyOf(st);
            TripDetails = st.TripDetails;
            OrganizationCurrency = st.OrganizationCurrency;
            TripDetailsClose = st.TripDetailsClose;
            ContractorTripDetailsClose = st.ContractorTripDetailsClose;
        }

        public override BaseObject CopyOf()
        {
            var st = new TripCostCalculationResult();
            st.CopyOf(this);
            return st;
        }
    }
}
