using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "client-tariff", MemberSerialization = MemberSerialization.OptIn)]
    public class TariffClient_old : EST_BASE
    {
        [JsonProperty("tariff-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("organization-id")]
        public string OrganizationId { get; set; } = "";

        [JsonProperty("service-type")]
        public EnumServiceType? ServiceType { get; set; }

        [JsonProperty("city-id")]
        public string CityId { get; set; } = "";

        [JsonProperty("cost-additional-address")]
        public decimal? CostAdditionalAddress { get; set; }

        [JsonProperty("cost-km")]
        public decimal? CostKM { get; set; }

        [JsonProperty("cost-time")]
        public decimal? CostTime { get; set; }

        [JsonProperty("minimum-km")]
        public int? MinimumKM { get; set; }

        [JsonProperty("minimum-sum")]
        public decimal? MinimumSum { get; set; }

        [JsonProperty("minimum-time")]
        public int? MinimumTime { get; set; }

        [JsonProperty("use-down-time-by-way")]
        public decimal? UseDownTimeByWay { get; set; }

        [JsonProperty("min-order-close-sum-priority")]
        public int? MinOrderCloseSumPriority { get; set; }

        /// <summary>
        /// The organizations whose tariffs were grouped into this one (filled by the client).
        /// </summary>
        public List<Organization> Organizations { get; set; } = new List<Organization>();

        [JsonProperty("order-count")]
        public decimal OrderCount { get; set; }

        [JsonProperty("local")]
        public bool Local { get; set; }

        public Organization Organization => ListOrganization.Get().Find(OrganizationId);

        [JsonProperty("hand")]
        public bool Hand { get; set; }

        public TariffClient_old() { }
        public TariffClient_old(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (TariffClient_old)_obj;
            base.CopyOf(st);
            OrganizationId = st.OrganizationId;
            ServiceType = st.ServiceType;
            CityId = st.CityId;
            CostAdditionalAddress = st.CostAdditionalAddress;
            CostKM = st.CostKM;
            CostTime = st.CostTime;
            MinimumKM = st.MinimumKM;
            MinimumSum = st.MinimumSum;
            MinimumTime = st.MinimumTime;
            UseDownTimeByWay = st.UseDownTimeByWay;
            MinOrderCloseSumPriority = st.MinOrderCloseSumPriority;
            Organizations = st.Organizations == null ? null : new List<Organization>(st.Organizations);
            OrderCount = st.OrderCount;
            Local = st.Local;
            Hand = st.Hand;
        }

        public override BaseObject CopyOf()
        {
            var st = new TariffClient_old();
            st.CopyOf(this);
            return st;
        }
    }
}
