using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "report::partner-program", MemberSerialization = MemberSerialization.OptIn)]
    public class PartnerProgram : EST_BASE
    {
        [JsonProperty("report::partner-program-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("dto")]
        public string Period { get; set; } = "";

        [JsonProperty("office-call-phone-number")]
        public string CallOfficePhone { get; set; } = "";

        [JsonProperty("city-name")]
        public string City { get; set; } = "";

        [JsonProperty("cancel-order-count")]
        public int CancelOrderCount { get; set; }

        [JsonProperty("done-order-count")]
        public int DoneOrderCount { get; set; }

        [JsonProperty("referrer-phone-number")]
        public string RefererPhone { get; set; } = "";

        [JsonProperty("refcode")]
        public string RefCode { get; set; } = "";

        [JsonProperty("order-count")]
        public int OrderCount { get; set; }

        [JsonProperty("income-sum")]
        public decimal IncomeSum { get; set; }

        [JsonProperty("invite-count")]
        public int InviteCount { get; set; }

        public PartnerProgram() { }
        public PartnerProgram(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (PartnerProgram)_obj;
            base.CopyOf(st);
            Period = st.Period;
            CallOfficePhone = st.CallOfficePhone;
            City = st.City;
            CancelOrderCount = st.CancelOrderCount;
            DoneOrderCount = st.DoneOrderCount;
            RefererPhone = st.RefererPhone;
            RefCode = st.RefCode;
            OrderCount = st.OrderCount;
            IncomeSum = st.IncomeSum;
            InviteCount = st.InviteCount;
        }

        public override BaseObject CopyOf()
        {
            var st = new PartnerProgram();
            st.CopyOf(this);
            return st;
        }
    }
}
