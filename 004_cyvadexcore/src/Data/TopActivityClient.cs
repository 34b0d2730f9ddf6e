using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "report::top-activity-client", MemberSerialization = MemberSerialization.OptIn)]
    public class TopActivityClient : EST_BASE
    {
        [JsonProperty("report::top-activity-client-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("order-count")]
        public int OrderCount { get; set; }

        [JsonProperty("phone-number")]
        public string PhoneNumber { get; set; } = "";

        public TopActivityClient() { }
        public TopActivityClient(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (TopActivityClient)_obj;
            base.CopyOf(st);
            OrderCount = st.OrderCount;
            PhoneNumber = st.PhoneNumber;
        }

        public override BaseObject CopyOf()
        {
            var st = new TopActivityClient();
            st.CopyOf(this);
            return st;
        }
    }
}
