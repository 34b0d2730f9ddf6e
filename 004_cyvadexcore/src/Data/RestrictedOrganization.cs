using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "restricted-organizations", MemberSerialization = MemberSerialization.OptIn)]
    public class RestrictedOrganization : EST_BASE
    {
        [JsonProperty("restricted-organizations-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public RestrictedOrganization() { }
        public RestrictedOrganization(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (RestrictedOrganization)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new RestrictedOrganization();
            st.CopyOf(this);
            return st;
        }
    }
}
