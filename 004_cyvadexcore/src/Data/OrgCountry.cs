using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "organization-country", MemberSerialization = MemberSerialization.OptIn)]
    public class OrgCountry : EST_BASE
    {
        [JsonProperty("organization-country-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("country-id")]
        public string CountryId { get; set; } = "";

        [JsonProperty("org-id")]
        public string OrgId { get; set; } = "";

        public OrgCountry() { }
        public OrgCountry(string json) : base(json) { }

        public static int CompareBy(EST_BASE _st1, EST_BASE _st2)
        {
            return string.Compare(((OrgCountry)_st1).CountryId, ((OrgCountry)_st2).CountryId, StringComparison.Ordinal);
        }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (OrgCountry)_obj;
            base.CopyOf(st);
            CountryId = st.CountryId;
            OrgId = st.OrgId;
        }

        public override BaseObject CopyOf()
        {
            var st = new OrgCountry();
            st.CopyOf(this);
            return st;
        }
    }
}
