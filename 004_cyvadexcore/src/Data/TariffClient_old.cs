using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "tariff-client_old", MemberSerialization = MemberSerialization.OptIn)]
    public class TariffClient_old : CYVADEX_BASE
    {
        [JsonProperty("tariff-client_old-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public TariffClient_old() { }
        public TariffClient_old(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (TariffClient_old)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new TariffClient_old();
            st.CopyOf(this);
            return st;
        }
    }
}
