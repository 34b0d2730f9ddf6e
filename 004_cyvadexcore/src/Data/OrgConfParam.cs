using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "org-conf-param", MemberSerialization = MemberSerialization.OptIn)]
    public class OrgConfParam : EST_BASE
    {
        [JsonProperty("org-conf-param-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("config-name")]
        public string ConfigName { get; set; } = "";

        [JsonProperty("config-class-flag")]
        public int ConfigClassFlag { get; set; }

        [JsonProperty("config-id")]
        public string ConfigId { get; set; } = "";

        [JsonProperty("config-value")]
        public string ConfigValue { get; set; } = "";

        public Organization Organization => ListOrganization.Get().Find(OrganizationId);

        [JsonProperty("organization-id")]
        public string OrganizationId { get; set; } = "";

        public OrgConfParam() { }
        public OrgConfParam(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (OrgConfParam)_obj;
            base.CopyOf(st);
            ConfigName = st.ConfigName;
            ConfigClassFlag = st.ConfigClassFlag;
            ConfigId = st.ConfigId;
            ConfigValue = st.ConfigValue;
            OrganizationId = st.OrganizationId;
        }

        public override BaseObject CopyOf()
        {
            var st = new OrgConfParam();
            st.CopyOf(this);
            return st;
        }
    }
}
