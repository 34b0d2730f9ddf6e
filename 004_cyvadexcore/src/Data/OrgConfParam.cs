using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "org-conf-param", MemberSerialization = MemberSerialization.OptIn)]
    public class OrgConfParam : CYVADEX_BASE
    {
        [JsonProperty("org-conf-param-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public OrgConfParam() { }
        public OrgConfParam(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (OrgConfParam)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new OrgConfParam();
            st.CopyOf(this);
            return st;
        }
    }
}
