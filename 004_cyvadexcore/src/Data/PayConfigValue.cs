using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "pay-config-value", MemberSerialization = MemberSerialization.OptIn)]
    public class PayConfigValue : CYVADEX_BASE
    {
        [JsonProperty("pay-config-value-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public PayConfigValue() { }
        public PayConfigValue(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (PayConfigValue)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new PayConfigValue();
            st.CopyOf(this);
            return st;
        }
    }
}
