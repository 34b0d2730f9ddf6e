using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "phone-name", MemberSerialization = MemberSerialization.OptIn)]
    public class PhoneName : CYVADEX_BASE
    {
        [JsonProperty("phone-name-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public PhoneName() { }
        public PhoneName(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (PhoneName)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new PhoneName();
            st.CopyOf(this);
            return st;
        }
    }
}
