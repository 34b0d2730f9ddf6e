using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "organization-phone", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_OrganizationPhone : EST_BASE
    {
        [JsonProperty("organization-phone-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public _ST_OrganizationPhone() { }
        public _ST_OrganizationPhone(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (_ST_OrganizationPhone)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new _ST_OrganizationPhone();
            st.CopyOf(this);
            return st;
        }
    }
}
