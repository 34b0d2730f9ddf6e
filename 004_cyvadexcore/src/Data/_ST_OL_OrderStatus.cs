using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "o-l_-order-status", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_OL_OrderStatus : EST_BASE
    {
        [JsonProperty("o-l_-order-status-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public EnumOnListOrderStatus OLStatus { get; set; }

        public int Procent { get; set; }

        public _ST_OL_OrderStatus() { }
        public _ST_OL_OrderStatus(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (_ST_OL_OrderStatus)_obj;
            base.CopyOf(st);
            OLStatus = st.OLStatus;
            Procent = st.Procent;
        }

        public override BaseObject CopyOf()
        {
            var st = new _ST_OL_OrderStatus();
            st.CopyOf(this);
            return st;
        }
    }
}
