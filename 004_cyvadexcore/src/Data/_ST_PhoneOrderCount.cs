using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "phone-order-count", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_PhoneOrderCount : EST_BASE
    {
        [JsonProperty("phone-order-count-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("all-order-count")]
        public int? AllOrderCount { get; set; }

        [JsonProperty("all-cancel-order-count")]
        public int? AllCancelOrderCount { get; set; }

        [JsonProperty("order-count")]
        public int? OrderCount { get; set; }

        [JsonProperty("cancel-order-count")]
        public int? CancelOrderCount { get; set; }

        [JsonProperty("pda-order-count")]
        public int? PDAOrderCount { get; set; }

        [JsonProperty("pda-cancel-order-count")]
        public int? PDACancelOrderCount { get; set; }

        [JsonProperty("avg-pay-sum")]
        public decimal? AvgPaySum { get; set; }

        public DateTime? LastOrderDate { get; set; }

        [JsonProperty("last-order-date")]
        public string LastOrderDateString
        {
            get { return datetime_to_string(LastOrderDate); }
            set { LastOrderDate = string_to_datetime_nullable(value); }
        }

        [JsonProperty("order-id")]
        public string OrderId { get; set; } = "";

        [JsonProperty("_CID_")]
        public int cid { get; set; }

        public _ST_PhoneOrderCount() { }
        public _ST_PhoneOrderCount(string json) : base(json) { }

        /// <summary>
        /// The order the answer names, from the lists the client holds.
        /// </summary>
        public Order getOrder()
        {
            return _List_Orders.Find(OrderId);
        }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (_ST_PhoneOrderCount)_obj;
            base.CopyOf(st);
            AllOrderCount = st.AllOrderCount;
            AllCancelOrderCount = st.AllCancelOrderCount;
            OrderCount = st.OrderCount;
            CancelOrderCount = st.CancelOrderCount;
            PDAOrderCount = st.PDAOrderCount;
            PDACancelOrderCount = st.PDACancelOrderCount;
            AvgPaySum = st.AvgPaySum;
            LastOrderDate = st.LastOrderDate;
            OrderId = st.OrderId;
            cid = st.cid;
        }

        public override BaseObject CopyOf()
        {
            var st = new _ST_PhoneOrderCount();
            st.CopyOf(this);
            return st;
        }
    }
}
