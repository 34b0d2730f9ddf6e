using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "phone-customer", MemberSerialization = MemberSerialization.OptIn)]
    public class PhoneCustomer : CYVADEX_BASE
    {
        [JsonProperty("phone-customer-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public PhoneCustomer() { }
        public PhoneCustomer(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (PhoneCustomer)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new PhoneCustomer();
            st.CopyOf(this);
            return st;
        }
    }
}
