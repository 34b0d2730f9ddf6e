using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "organization-relation", MemberSerialization = MemberSerialization.OptIn)]
    public class OrganizationRelation : EST_BASE
    {
        [JsonProperty("organization-relation-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public OrganizationRelation() { }
        public OrganizationRelation(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (OrganizationRelation)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new OrganizationRelation();
            st.CopyOf(this);
            return st;
        }
    }
}
