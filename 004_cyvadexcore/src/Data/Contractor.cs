using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "contractor", MemberSerialization = MemberSerialization.OptIn)]
    public class Contractor : CYVADEX_BASE
    {
        [JsonProperty("contractor-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public Contractor() { }
        public Contractor(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (Contractor)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new Contractor();
            st.CopyOf(this);
            return st;
        }
    }
}
