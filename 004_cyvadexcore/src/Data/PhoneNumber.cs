using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "phone-number", MemberSerialization = MemberSerialization.OptIn)]
    public class PhoneNumber : CYVADEX_BASE
    {
        [JsonProperty("phone-number-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public PhoneNumber() { }
        public PhoneNumber(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (PhoneNumber)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new PhoneNumber();
            st.CopyOf(this);
            return st;
        }
    }
}
