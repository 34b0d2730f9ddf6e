using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "demand", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_Demand : EST_BASE
    {
        [JsonProperty("demand-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("pay-direction")]
        public _ET_DemandPayDirection PayDirection { get; set; }

        [JsonProperty("org-src")]
        public string OrgSrcId { get; set; } = "";

        [JsonProperty("org-dst")]
        public string OrgDstId { get; set; } = "";

        public Organization OrgSrc => ListOrganization.Get().Find(OrgSrcId);

        public Organization OrgDst => ListOrganization.Get().Find(OrgDstId);

        [JsonProperty("pay-sum")]
        public decimal? PaySum { get; set; }

        [JsonProperty("demand-state")]
        public _ET_DemandState DemandState { get; set; }

        /// <summary>
        /// The state's text; it depends on the state alone.
        /// </summary>
        public string DemandStateString => DemandState.ToString();

        public string PayDirectionString => PayDirection == _ET_DemandPayDirection.Outgoing
            ? LocalizationStrings.CommonStrings.DEMAND_PAY_DIRECTION_0 : LocalizationStrings.CommonStrings.DEMAND_PAY_DIRECTION_1;

        public string DemandId { get { return Id; } set { Id = value; } }

        public DateTime? CreateDate { get; set; }

        [JsonProperty("create-date")]
        public string CreateDateString
        {
            get { return datetime_to_string(CreateDate); }
            set { CreateDate = string_to_datetime_nullable(value); }
        }

        [JsonProperty("order-info")]
        public string OrderInfo { get; set; } = "";

        [JsonProperty("order-id")]
        public string OrderId { get; set; } = "";

        public _ST_Demand() { }
        public _ST_Demand(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (_ST_Demand)_obj;
            base.CopyOf(st);
            PayDirection = st.PayDirection;
            OrgSrcId = st.OrgSrcId;
            OrgDstId = st.OrgDstId;
            PaySum = st.PaySum;
            DemandState = st.DemandState;
            CreateDate = st.CreateDate;
            OrderInfo = st.OrderInfo;
            OrderId = st.OrderId;
        }

        public override BaseObject CopyOf()
        {
            var st = new _ST_Demand();
            st.CopyOf(this);
            return st;
        }
    }
}
