using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "order-filter", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_OrderFilter : CYVADEX_BASE
    {
        [JsonProperty("order-filter-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public _ST_OrderFilter() { }
        public _ST_OrderFilter(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (_ST_OrderFilter)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new _ST_OrderFilter();
            st.CopyOf(this);
            return st;
        }
    }
}
