using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "driver-total-rate", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_DriverTotalRate : EST_BASE
    {
        [JsonProperty("staff-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("office-id")]
        public string OfficeId { get; set; } = "";

        public Office Office => ListOffice.Get().Find(OfficeId);

        [JsonProperty("rate-value")]
        public string RateValue { get; set; } = "";

        public _ST_DriverTotalRate() { }
        public _ST_DriverTotalRate(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (_ST_DriverTotalRate)_obj;
            base.CopyOf(st);
            OfficeId = st.OfficeId;
            RateValue = st.RateValue;
        }

        public override BaseObject CopyOf()
        {
            var st = new _ST_DriverTotalRate();
            st.CopyOf(this);
            return st;
        }
    }
}
