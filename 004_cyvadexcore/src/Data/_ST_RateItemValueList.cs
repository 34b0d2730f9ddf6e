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

        [JsonProperty("rate-item-id")]
        public string RateItemId { get; set; } = "";

        [JsonProperty("rate-item-type-id")]
        public string RateItemTypeId { get; set; } = "";

        [JsonProperty("item-value")]
        public string ItemValue { get; set; } = "";

        [JsonProperty("interface-set")]
        public bool InterfaceSet { get; set; }

        public _ST_RateItemValueList() { }
        public _ST_RateItemValueList(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (_ST_RateItemValueList)_obj;
            base.CopyOf(st);
            RateItemId = st.RateItemId;
            RateItemTypeId = st.RateItemTypeId;
            ItemValue = st.ItemValue;
            InterfaceSet = st.InterfaceSet;
        }

        public override BaseObject CopyOf()
        {
            var st = new _ST_RateItemValueList();
            st.CopyOf(this);
            return st;
        }
    }
}
