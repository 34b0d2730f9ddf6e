using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "order-cancel-type", MemberSerialization = MemberSerialization.OptIn)]
    public class OrderCancelType : EST_BASE
    {
        [JsonProperty("order-cancel-type-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("name")]
        public string Name { get; set; } = "";

        /// <summary>The cancel form's list shows the types themselves.</summary>
        public override string ToString() => Name;

        public OrderCancelType() { }
        public OrderCancelType(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (OrderCancelType)_obj;
            base.CopyOf(st);
            Name = st.Name;
        }

        public override BaseObject CopyOf()
        {
            var st = new OrderCancelType();
            st.CopyOf(this);
            return st;
        }
    }
}
