using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "pay-config", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_PayConfig : CYVADEX_BASE
    {
        [JsonProperty("pay-config-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public _ST_PayConfig() { }
        public _ST_PayConfig(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (_ST_PayConfig)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new _ST_PayConfig();
            st.CopyOf(this);
            return st;
        }
    }
}
