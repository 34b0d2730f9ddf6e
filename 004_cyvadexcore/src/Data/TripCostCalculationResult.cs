using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "trip-cost-calculation-result", MemberSerialization = MemberSerialization.OptIn)]
    public class TripCostCalculationResult : CYVADEX_BASE
    {
        [JsonProperty("trip-cost-calculation-result-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public TripCostCalculationResult() { }
        public TripCostCalculationResult(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (TripCostCalculationResult)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new TripCostCalculationResult();
            st.CopyOf(this);
            return st;
        }
    }
}
