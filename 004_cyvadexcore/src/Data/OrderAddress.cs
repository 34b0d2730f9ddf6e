using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "order-address", MemberSerialization = MemberSerialization.OptIn)]
    public class OrderAddress : CYVADEX_BASE
    {
        [JsonProperty("order-address-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public OrderAddress() { }
        public OrderAddress(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (OrderAddress)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new OrderAddress();
            st.CopyOf(this);
            return st;
        }
    }
}
