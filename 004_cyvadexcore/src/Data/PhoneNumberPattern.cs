using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "phone-number-pattern", MemberSerialization = MemberSerialization.OptIn)]
    public class PhoneNumberPattern : CYVADEX_BASE
    {
        [JsonProperty("phone-number-pattern-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public PhoneNumberPattern() { }
        public PhoneNumberPattern(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (PhoneNumberPattern)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new PhoneNumberPattern();
            st.CopyOf(this);
            return st;
        }
    }
}
