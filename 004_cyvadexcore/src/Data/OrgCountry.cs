using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "org-country", MemberSerialization = MemberSerialization.OptIn)]
    public class OrgCountry : CYVADEX_BASE
    {
        [JsonProperty("org-country-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public OrgCountry() { }
        public OrgCountry(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (OrgCountry)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new OrgCountry();
            st.CopyOf(this);
            return st;
        }
    }
}
