using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "period-payment", MemberSerialization = MemberSerialization.OptIn)]
    public class PeriodPayment : EST_BASE
    {
        public override EnumDBObjectType Type => EnumDBObjectType.PeriodPayment;

        [JsonProperty("period-payment-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("organization-id")]
        public string OrganizationId { get; set; } = "";

        [JsonProperty("pay-sum")]
        public decimal? PaySum { get; set; }

        [JsonProperty("period-unit-id")]
        public string PeriodUnitId { get; set; } = "";

        [JsonProperty("name")]
        public string Name { get; set; } = "";

        public PeriodUnit PeriodUnit => ListPeriodUnit.Find(PeriodUnitId);

        [JsonProperty("is-prepayment")]
        public bool IsPrepayment { get; set; }

        [JsonProperty("is-fixed-sum")]
        public bool IsFixedSum { get; set; }

        [JsonProperty("pay-type-id")]
        public string PayTypeId { get; set; } = "";

        public PayType PayType => ListPayType.Find(PayTypeId);

        public Organization Organization => string.IsNullOrEmpty(OrganizationId) ? null : ListOrganization.Get().Find(OrganizationId);

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// The payment's flags: IsPrepaid and IsFixedSum stand in IsPrepayment and IsFixedSum,
        /// the other bits are kept as set.
        /// </summary>
        public EnumPeriodPaymentFunctionFlag FunctionFlag
        {
            get
            {
                return etOtherFlags | (IsPrepayment ? EnumPeriodPaymentFunctionFlag.IsPrepaid : 0)
                    | (IsFixedSum ? EnumPeriodPaymentFunctionFlag.IsFixedSum : 0);
            }
            set
            {
                IsPrepayment = (value & EnumPeriodPaymentFunctionFlag.IsPrepaid) != 0;
                IsFixedSum = (value & EnumPeriodPaymentFunctionFlag.IsFixedSum) != 0;
                etOtherFlags = value & ~(EnumPeriodPaymentFunctionFlag.IsPrepaid | EnumPeriodPaymentFunctionFlag.IsFixedSum);
            }
        }
        private EnumPeriodPaymentFunctionFlag etOtherFlags;

        public DateTime? StartDate { get; set; }

        [JsonProperty("start-date")]
        public string StartDateString
        {
            get { return datetime_to_string(StartDate); }
            set { StartDate = string_to_datetime_nullable(value); }
        }

        public PeriodPayment() { }
        public PeriodPayment(string json) : base(json) { }

        public override void Refresh() => RefreshFrom(ListPeriodPayment.Get().Find(Id)); // an edit rolled back

        public override void CopyOf(BaseObject _obj)
        {
            var st = (PeriodPayment)_obj;
            base.CopyOf(st);
            OrganizationId = st.OrganizationId;
            PaySum = st.PaySum;
            PeriodUnitId = st.PeriodUnitId;
            Name = st.Name;
            IsPrepayment = st.IsPrepayment;
            IsFixedSum = st.IsFixedSum;
            StartDate = st.StartDate;
            PayTypeId = st.PayTypeId;
            etOtherFlags = st.etOtherFlags;
        }

        public override BaseObject CopyOf()
        {
            var st = new PeriodPayment();
            st.CopyOf(this);
            return st;
        }
    }
}
