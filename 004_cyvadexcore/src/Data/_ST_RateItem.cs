using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "rate-item", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_RateItem : EST_BASE
    {
        [JsonProperty("rate-item-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("organization-id")]
        public string OrganizationId { get; set; } = "";

        public _ST_RateItem() { }
        public _ST_RateItem(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (_ST_RateItem)_obj;
            base.CopyOf(st);
            OrganizationId = st.OrganizationId;
        }

        public override BaseObject CopyOf()
        {
            var st = new _ST_RateItem();
            st.CopyOf(this);
            return st;
        }
    }
}
