using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "organization-status", MemberSerialization = MemberSerialization.OptIn)]
    public class OrganizationStatus : EST_BASE
    {
        [JsonProperty("organization-status-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public Organization Organization => ListOrganization.Get().Find(Id);

        [JsonProperty("tariff")]
        public string Tariff { get; set; } = "";

        [JsonProperty("office-id")]
        public string OfficeId { get; set; } = "";

        public Office Office => ListOffice.Get().Find(OfficeId);

        [JsonProperty("order-class")]
        public int OrderClass { get; set; }

        public OrganizationStatus() { }
        public OrganizationStatus(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (OrganizationStatus)_obj;
            base.CopyOf(st);
            Tariff = st.Tariff;
            OfficeId = st.OfficeId;
            OrderClass = st.OrderClass;
        }

        public override BaseObject CopyOf()
        {
            var st = new OrganizationStatus();
            st.CopyOf(this);
            return st;
        }
    }
}
