using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "current-phone-order", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_CurrentPhoneOrders : EST_BASE
    {
        [JsonProperty("current-phone-order-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("order-id")]
        public string OrderId { get; set; } = "";

        [JsonProperty("_CID_")]
        public int cid { get; set; }

        public _ST_CurrentPhoneOrders() { }
        public _ST_CurrentPhoneOrders(string json) : base(json) { }

        /// <summary>
        /// The order the answer names, from the lists the client holds.
        /// </summary>
        public Order getOrder()
        {
            return _List_Orders.Find(OrderId);
        }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (_ST_CurrentPhoneOrders)_obj;
            base.CopyOf(st);
            OrderId = st.OrderId;
            cid = st.cid;
        }

        public override BaseObject CopyOf()
        {
            var st = new _ST_CurrentPhoneOrders();
            st.CopyOf(this);
            return st;
        }
    }
}
