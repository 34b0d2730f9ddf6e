using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "staff", MemberSerialization = MemberSerialization.OptIn)]
    public class Staff : CYVADEX_BASE
    {
        [JsonProperty("staff-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public Staff() { }
        public Staff(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (Staff)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new Staff();
            st.CopyOf(this);
            return st;
        }
    }
}
