using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "organization", MemberSerialization = MemberSerialization.OptIn)]
    public class Organization : CYVADEX_BASE
    {
        [JsonProperty("organization-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public Organization() { }
        public Organization(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (Organization)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new Organization();
            st.CopyOf(this);
            return st;
        }
    }
}
