using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "phone-address", MemberSerialization = MemberSerialization.OptIn)]
    public class PhoneAddress : CYVADEX_BASE
    {
        [JsonProperty("phone-address-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public PhoneAddress() { }
        public PhoneAddress(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (PhoneAddress)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new PhoneAddress();
            st.CopyOf(this);
            return st;
        }
    }
}
