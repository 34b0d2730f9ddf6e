using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "order-history", MemberSerialization = MemberSerialization.OptIn)]
    public class OrderHistory : CYVADEX_BASE
    {
        [JsonProperty("order-history-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public OrderHistory() { }
        public OrderHistory(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (OrderHistory)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new OrderHistory();
            st.CopyOf(this);
            return st;
        }
    }
}
