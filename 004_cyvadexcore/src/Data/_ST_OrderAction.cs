using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "order-action", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_OrderAction : EST_BASE
    {
        [JsonProperty("order-action-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("status-begin")]
        public EnumOrderStatus StatusBegin { get; set; }

        [JsonProperty("db-action")]
        public EnumDBAction DBAction { get; set; }

        [JsonProperty("is-default")]
        public bool IsDefault { get; set; }

        public _ST_OrderAction() { }
        public _ST_OrderAction(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (_ST_OrderAction)_obj;
            base.CopyOf(st);
            StatusBegin = st.StatusBegin;
            DBAction = st.DBAction;
            IsDefault = st.IsDefault;
        }

        public override BaseObject CopyOf()
        {
            var st = new _ST_OrderAction();
            st.CopyOf(this);
            return st;
        }
    }
}
