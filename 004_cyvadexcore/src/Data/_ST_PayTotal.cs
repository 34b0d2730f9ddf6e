using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "pay-total", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_PayTotal : EST_BASE
    {
        [JsonProperty("pay-total-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public _ST_PayTotal() { }
        public _ST_PayTotal(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (_ST_PayTotal)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new _ST_PayTotal();
            st.CopyOf(this);
            return st;
        }
    }
}
