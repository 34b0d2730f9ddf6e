using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "order-phone", MemberSerialization = MemberSerialization.OptIn)]
    public class OrderPhone : CYVADEX_BASE
    {
        [JsonProperty("order-phone-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public OrderPhone() { }
        public OrderPhone(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (OrderPhone)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new OrderPhone();
            st.CopyOf(this);
            return st;
        }
    }
}
