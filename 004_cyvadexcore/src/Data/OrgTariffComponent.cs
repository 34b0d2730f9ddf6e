using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "org-tariff-component", MemberSerialization = MemberSerialization.OptIn)]
    public class OrgTariffComponent : EST_BASE
    {
        [JsonProperty("org-tariff-component-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public OrgTariffComponent() { }
        public OrgTariffComponent(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (OrgTariffComponent)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new OrgTariffComponent();
            st.CopyOf(this);
            return st;
        }
    }
}
