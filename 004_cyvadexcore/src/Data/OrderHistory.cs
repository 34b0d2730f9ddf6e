using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "order-history", MemberSerialization = MemberSerialization.OptIn)]
    public class OrderHistory : EST_BASE
    {
        [JsonProperty("order-history-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("user-id")]
        public string UserId { get; set; } = "";

        public OrderHistory() { }
        public OrderHistory(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (OrderHistory)_obj;
            base.CopyOf(st);
            UserId = st.UserId;
        }

        public override BaseObject CopyOf()
        {
            var st = new OrderHistory();
            st.CopyOf(this);
            return st;
        }
    }
}
