using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "pay-config-value", MemberSerialization = MemberSerialization.OptIn)]
    public class PayConfigValue : EST_BASE
    {
        [JsonProperty("pay-config-value-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("config-id")]
        public string ConfigId { get; set; } = "";

        [JsonProperty("office-id")]
        public string OfficeId { get; set; } = "";

        public PayConfigValue() { }
        public PayConfigValue(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (PayConfigValue)_obj;
            base.CopyOf(st);
            ConfigId = st.ConfigId;
            OfficeId = st.OfficeId;
        }

        public override BaseObject CopyOf()
        {
            var st = new PayConfigValue();
            st.CopyOf(this);
            return st;
        }
    }
}
