using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "sale-order-info", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_SaleOrderInfo : EST_BASE
    {
        [JsonProperty("sale-order-info-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public _ST_SaleOrderInfo() { }
        public _ST_SaleOrderInfo(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (_ST_SaleOrderInfo)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new _ST_SaleOrderInfo();
            st.CopyOf(this);
            return st;
        }
    }
}
