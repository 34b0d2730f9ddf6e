using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "staff-pay", MemberSerialization = MemberSerialization.OptIn)]
    public class StaffPay : EST_BASE
    {
        [JsonProperty("staff-pay-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public DateTime? PayDateTime { get; set; }

        [JsonProperty("pay-date-time")]
        public string PayDateTimeString
        {
            get { return datetime_to_string(PayDateTime); }
            set { PayDateTime = string_to_datetime_nullable(value); }
        }

        public PayType PayType => ListPayType.Find(PayTypeId);

        [JsonProperty("sum-in")]
        public double SumIn { get; set; }

        [JsonProperty("direction-type")]
        public PayDirectionType DirectionType { get; set; }

        [JsonProperty("sum")]
        public double Sum { get; set; }

        [JsonProperty("sum-out")]
        public double SumOut { get; set; }

        [JsonProperty("text")]
        public string Text { get; set; } = "";

        [JsonProperty("user-id")]
        public string UserId { get; set; } = "";

        public Staff User => ListStaff.Get().Find(UserId);

        [JsonProperty("pay-storno-id")]
        public string PayStornoId { get; set; } = "";

        [JsonProperty("storno-type-id")]
        public string StornoTypeId { get; set; } = "";

        [JsonProperty("pay-type-id")]
        public string PayTypeId { get; set; } = "";

        public StaffPay() { }
        public StaffPay(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (StaffPay)_obj;
            base.CopyOf(st);
            PayDateTime = st.PayDateTime;
            SumIn = st.SumIn;
            DirectionType = st.DirectionType;
            Sum = st.Sum;
            SumOut = st.SumOut;
            Text = st.Text;
            UserId = st.UserId;
            PayStornoId = st.PayStornoId;
            StornoTypeId = st.StornoTypeId;
            PayTypeId = st.PayTypeId;
        }

        public override BaseObject CopyOf()
        {
            var st = new StaffPay();
            st.CopyOf(this);
            return st;
        }
    }
}
