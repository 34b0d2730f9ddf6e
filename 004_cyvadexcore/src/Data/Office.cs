using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "office", MemberSerialization = MemberSerialization.OptIn)]
    public class Office : CYVADEX_BASE
    {
        [JsonProperty("office-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public Office() { }
        public Office(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (Office)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new Office();
            st.CopyOf(this);
            return st;
        }
    }
}
