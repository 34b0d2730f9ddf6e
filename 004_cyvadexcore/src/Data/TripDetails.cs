using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "trip-details", MemberSerialization = MemberSerialization.OptIn)]
    public class TripDetails : CYVADEX_BASE
    {
        [JsonProperty("trip-details-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public TripDetails() { }
        public TripDetails(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (TripDetails)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new TripDetails();
            st.CopyOf(this);
            return st;
        }
    }
}
