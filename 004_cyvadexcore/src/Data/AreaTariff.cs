using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "area-tariff", MemberSerialization = MemberSerialization.OptIn)]
    public class AreaTariff : CYVADEX_BASE
    {
        [JsonProperty("area-tariff-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public AreaTariff() { }
        public AreaTariff(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (AreaTariff)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new AreaTariff();
            st.CopyOf(this);
            return st;
        }
    }
}
