using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "order-cancel-type", MemberSerialization = MemberSerialization.OptIn)]
    public class OrderCancelType : CYVADEX_BASE
    {
        [JsonProperty("order-cancel-type-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public OrderCancelType() { }
        public OrderCancelType(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (OrderCancelType)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new OrderCancelType();
            st.CopyOf(this);
            return st;
        }
    }
}
