using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "period-payment-function", MemberSerialization = MemberSerialization.OptIn)]
    public class PeriodPaymentFunction : EST_BASE
    {
        [JsonProperty("period-payment-function-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("name")]
        public string Name { get; set; } = "";

        [JsonProperty("description")]
        public string Description { get; set; } = "";

        public PeriodPaymentFunction() { }
        public PeriodPaymentFunction(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (PeriodPaymentFunction)_obj;
            base.CopyOf(st);
            Name = st.Name;
            Description = st.Description;
        }

        public override BaseObject CopyOf()
        {
            var st = new PeriodPaymentFunction();
            st.CopyOf(this);
            return st;
        }
    }
}
