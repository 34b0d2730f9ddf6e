using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "office-phone", MemberSerialization = MemberSerialization.OptIn)]
    public class OfficePhone : CYVADEX_BASE
    {
        [JsonProperty("office-phone-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public OfficePhone() { }
        public OfficePhone(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (OfficePhone)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new OfficePhone();
            st.CopyOf(this);
            return st;
        }
    }
}
