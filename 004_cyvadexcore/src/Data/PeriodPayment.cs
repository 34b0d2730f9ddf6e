using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "period-payment", MemberSerialization = MemberSerialization.OptIn)]
    public class PeriodPayment : EST_BASE
    {
        [JsonProperty("period-payment-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public PeriodPayment() { }
        public PeriodPayment(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (PeriodPayment)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new PeriodPayment();
            st.CopyOf(this);
            return st;
        }
    }
}
