using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "phone-order", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_PhoneOrder : EST_BASE
    {
        [JsonProperty("phone-order-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("order-id")]
        public string OrderId { get; set; } = "";

        [JsonProperty("_CID_")]
        public int cid { get; set; }

        public _ST_PhoneOrder() { }
        public _ST_PhoneOrder(string json) : base(json) { }

        /// <summary>
        /// The order the answer names, from the lists the client holds.
        /// </summary>
        public Order getOrder()
        {
            return _List_Orders.Find(OrderId);
        }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (_ST_PhoneOrder)_obj;
            base.CopyOf(st);
            OrderId = st.OrderId;
            cid = st.cid;
        }

        public override BaseObject CopyOf()
        {
            var st = new _ST_PhoneOrder();
            st.CopyOf(this);
            return st;
        }
    }
}
