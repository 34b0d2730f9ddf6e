using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "contractor-merged", MemberSerialization = MemberSerialization.OptIn)]
    public class Contractor : EST_BASE
    {
        [JsonProperty("contractor-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("default-arrive-minute")]
        public double? DefaultArriveMinute { get; set; }

        [JsonProperty("is-cashless")]
        public bool? IsCashless { get; set; }

        [JsonProperty("min-minute")]
        public double? MinMinute { get; set; }

        [JsonProperty("no-sell")]
        public bool? NoSell { get; set; }

        [JsonProperty("pay-sum-hour")]
        public decimal? PaySumHour { get; set; }

        [JsonProperty("pay-sum-idle-time")]
        public decimal? PaySumIdleTime { get; set; }

        [JsonProperty("pay-sum-km")]
        public decimal? PaySumKM { get; set; }

        [JsonProperty("pay-sum-min-km")]
        public decimal? PaySumMinKM { get; set; }

        [JsonProperty("pay-sum-min-minute")]
        public decimal? PaySumMinMinute { get; set; }

        [JsonProperty("round-sum")]
        public decimal? RoundSum { get; set; }

        [JsonProperty("tariff-cost-type")]
        public EnumTariffCostType TariffCostType { get; set; }

        [JsonProperty("tariff-pay-type")]
        public EnumTariffPayType TariffPayType { get; set; }

        [JsonProperty("service-id")]
        public string ServiceId { get; set; } = "";

        [JsonProperty("unbound-phone")]
        public bool? UnboundPhone { get; set; }

        [JsonProperty("list-phone")]
        public List<string> ListPhone { get; set; } = new List<string>();

        [JsonProperty("tariff-id")]
        public string TariffId { get; set; } = "";

        [JsonProperty("id-contractor-client-tariff")]
        public string IdContractorClientTariff { get; set; } = "";

        [JsonProperty("id-driver-client-tariff")]
        public string IdDriverClientTariff { get; set; } = "";

        [JsonProperty("id-service-level")]
        public string IdServiceLevel { get; set; } = "";

        public DateTime? LockDate { get; set; }

        [JsonProperty("lock-date")]
        public string LockDateString
        {
            get { return datetime_to_string(LockDate); }
            set { LockDate = string_to_datetime_nullable(value); }
        }

        [JsonProperty("lock-description")]
        public string LockDescription { get; set; } = "";

        [JsonProperty("lock-user-id")]
        public string LockUserId { get; set; } = "";

        [JsonProperty("name")]
        public string Name { get; set; } = "";

        [JsonProperty("organization-id")]
        public string OrganizationId { get; set; } = "";

        [JsonProperty("lock-info")]
        public string LockInfo { get; set; } = "";

        public Organization Organization => ListOrganization.Get().Find(OrganizationId);

        [JsonProperty("tariff-class")]
        public int TariffClass { get; set; }

        [JsonProperty("account-id")]
        public string AccountId { get; set; } = "";

        [JsonProperty("car-class-id")]
        public long? CarClassId { get; set; }

        [JsonProperty("contractor-password")]
        public string ContractorPassword { get; set; } = "";

        [JsonProperty("description")]
        public string Description { get; set; } = "";

        public Service Service => ListService.Find(ServiceId);

        public Contractor() { }
        public Contractor(string json) : base(json) { }

        public long CarClassId_()
        {
            return CarClassId.GetValueOrDefault();
        }

        public bool UnboundPhone_()
        {
            return UnboundPhone.HasValue && UnboundPhone.Value;
        }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (Contractor)_obj;
            base.CopyOf(st);
            DefaultArriveMinute = st.DefaultArriveMinute;
            IsCashless = st.IsCashless;
            MinMinute = st.MinMinute;
            NoSell = st.NoSell;
            PaySumHour = st.PaySumHour;
            PaySumIdleTime = st.PaySumIdleTime;
            PaySumKM = st.PaySumKM;
            PaySumMinKM = st.PaySumMinKM;
            PaySumMinMinute = st.PaySumMinMinute;
            RoundSum = st.RoundSum;
            TariffCostType = st.TariffCostType;
            TariffPayType = st.TariffPayType;
            ServiceId = st.ServiceId;
            UnboundPhone = st.UnboundPhone;
            ListPhone = st.ListPhone == null ? null : new List<string>(st.ListPhone);
            TariffId = st.TariffId;
            IdContractorClientTariff = st.IdContractorClientTariff;
            IdDriverClientTariff = st.IdDriverClientTariff;
            IdServiceLevel = st.IdServiceLevel;
            LockDate = st.LockDate;
            LockDescription = st.LockDescription;
            LockUserId = st.LockUserId;
            Name = st.Name;
            OrganizationId = st.OrganizationId;
            LockInfo = st.LockInfo;
            TariffClass = st.TariffClass;
            AccountId = st.AccountId;
            CarClassId = st.CarClassId;
            ContractorPassword = st.ContractorPassword;
            Description = st.Description;
        }

        public override BaseObject CopyOf()
        {
            var st = new Contractor();
            st.CopyOf(this);
            return st;
        }
    }
}
