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
        public int PayDirection { get; set; }

        [JsonProperty("org-src")]
        public string OrgSrc { get; set; } = "";

        [JsonProperty("org-dst")]
        public string OrgDst { get; set; } = "";

        [JsonProperty("pay-sum")]
        public decimal? PaySum { get; set; }

        [JsonProperty("demand-state")]
        public int DemandState { get; set; }

        [JsonProperty("demand-state-string")]
        public string DemandStateString { get; set; } = "";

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
            OrgSrc = st.OrgSrc;
            OrgDst = st.OrgDst;
            PaySum = st.PaySum;
            DemandState = st.DemandState;
            DemandStateString = st.DemandStateString;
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
