using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "order-history", MemberSerialization = MemberSerialization.OptIn)]
    public class OrderHistory : EST_BASE
    {
        [JsonProperty("order-history-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("user-id")]
        public string UserId { get; set; } = "";

        [JsonProperty("organization-id")]
        public string OrganizationId { get; set; } = "";

        [JsonProperty("status-begin")]
        public EnumOrderStatus StatusBegin { get; set; }

        [JsonProperty("status-end")]
        public EnumOrderStatus StatusEnd { get; set; }

        [JsonProperty("action")]
        public string Action { get; set; } = "";

        [JsonProperty("action-name")]
        public string ActionName { get; set; } = "";

        [JsonProperty("staff-name")]
        public string StaffName { get; set; } = "";

        public DateTime? DateTime { get; set; }

        [JsonProperty("date-time")]
        public string DateTimeString
        {
            get { return datetime_to_string(DateTime); }
            set { DateTime = string_to_datetime_nullable(value); }
        }

        [JsonProperty("action-info")]
        public string ActionInfo { get; set; } = "";

        [JsonProperty("is-success")]
        public bool IsSuccess { get; set; }

        [JsonProperty("organization")]
        public string Organization { get; set; } = "";

        [JsonProperty("sta")]
        public string Sta { get; set; } = "";

        public OrderHistory() { }
        public OrderHistory(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (OrderHistory)_obj;
            base.CopyOf(st);
            UserId = st.UserId;
            OrganizationId = st.OrganizationId;
            StatusBegin = st.StatusBegin;
            StatusEnd = st.StatusEnd;
            Action = st.Action;
            ActionName = st.ActionName;
            StaffName = st.StaffName;
            DateTime = st.DateTime;
            ActionInfo = st.ActionInfo;
            IsSuccess = st.IsSuccess;
            Organization = st.Organization;
            Sta = st.Sta;
        }

        public override BaseObject CopyOf()
        {
            var st = new OrderHistory();
            st.CopyOf(this);
            return st;
        }
    }
}
