using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "organization-currency", MemberSerialization = MemberSerialization.OptIn)]
    public class OrganizationCurrency : CYVADEX_BASE
    {
        [JsonProperty("organization-currency-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public OrganizationCurrency() { }
        public OrganizationCurrency(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (OrganizationCurrency)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new OrganizationCurrency();
            st.CopyOf(this);
            return st;
        }
    }
}
