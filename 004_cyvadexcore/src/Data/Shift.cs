using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "shift", MemberSerialization = MemberSerialization.OptIn)]
    public class Shift : CYVADEX_BASE
    {
        [JsonProperty("shift-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public Shift() { }
        public Shift(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (Shift)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new Shift();
            st.CopyOf(this);
            return st;
        }
    }
}
