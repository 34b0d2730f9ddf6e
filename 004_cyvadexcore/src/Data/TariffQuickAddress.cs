using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "t-tariff-quick-address", MemberSerialization = MemberSerialization.OptIn)]
    public class TariffQuickAddress : EST_BASE
    {
        [JsonProperty("t-tariff-quick-address-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("organization-id")]
        public string OrganizationId { get; set; } = "";

        [JsonProperty("quick-addr-id")]
        public string QuickAddressId { get; set; } = "";

        [JsonProperty("cost-providing")]
        public decimal? CostProviding { get; set; }

        [JsonProperty("cost-release")]
        public decimal? CostRelease { get; set; }

        [JsonProperty("cost-transit")]
        public decimal? CostTransit { get; set; }

        public QuickAddress QuickAddress => ListQuickAddress.Get().Find(QuickAddressId);

        public TariffQuickAddress() { }
        public TariffQuickAddress(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (TariffQuickAddress)_obj;
            base.CopyOf(st);
            OrganizationId = st.OrganizationId;
            QuickAddressId = st.QuickAddressId;
            CostProviding = st.CostProviding;
            CostRelease = st.CostRelease;
            CostTransit = st.CostTransit;
        }

        public override BaseObject CopyOf()
        {
            var st = new TariffQuickAddress();
            st.CopyOf(this);
            return st;
        }
    }
}
