using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "rate-item-value-list", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_RateItemValueList : EST_BASE
    {
        [JsonProperty("rate-item-value-list-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public _ST_RateItemValueList() { }
        public _ST_RateItemValueList(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (_ST_RateItemValueList)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new _ST_RateItemValueList();
            st.CopyOf(this);
            return st;
        }
    }
}
