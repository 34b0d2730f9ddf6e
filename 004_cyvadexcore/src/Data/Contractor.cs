using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using cyvadex.core.Commands;
using cyvadex.core.Utils;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "contractor-merged", MemberSerialization = MemberSerialization.OptIn)]
    public class Contractor : EST_BASE
    {
        public override EnumDBObjectType Type => EnumDBObjectType.Contractor;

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
        public EnumTariffClass TariffClass { get; set; }

        [JsonProperty("account-id")]
        public string AccountId { get; set; } = "";

        [JsonProperty("car-class-id")]
        public long? CarClassId { get; set; }

        [JsonProperty("contractor-password")]
        public string ContractorPassword { get; set; } = "";

        [JsonProperty("description")]
        public string Description { get; set; } = "";

        [JsonProperty("min-km")]
        public decimal? MinKM { get; set; }

        [JsonProperty("round-time")]
        public int? RoundTime { get; set; }

        [JsonProperty("min-balance")]
        public decimal? MinBalance { get; set; }

        [JsonProperty("show-sum")]
        public bool? ShowSum { get; set; }

        [JsonProperty("show-distance")]
        public bool? ShowDistance { get; set; }

        [JsonProperty("show-time")]
        public bool? ShowTime { get; set; }

        [JsonProperty("mandatory-distance")]
        public bool? MandatoryDistantce { get; set; }

        [JsonProperty("mandatory-sum")]
        public bool? MandatorySum { get; set; }

        [JsonProperty("mandatory-dispatcher-close")]
        public bool? MandatoryDispatcherClose { get; set; }

        [JsonProperty("control-phone-number")]
        public string ControlPhoneNumber { get; set; } = "";

        [JsonProperty("contractor-full-name")]
        public string ContractorFullName { get; set; } = "";

        [JsonProperty("inn")]
        public string INN { get; set; } = "";

        [JsonProperty("kpp")]
        public string KPP { get; set; } = "";

        [JsonProperty("address-de-jure")]
        public string AddressDeJure { get; set; } = "";

        [JsonProperty("driver-tariff-cost-type")]
        public EnumTariffCostType DriverTariffCostType { get; set; }

        [JsonProperty("driver-pay-sum-km")]
        public decimal? DriverPaySumKM { get; set; }

        [JsonProperty("driver-pay-sum-hour")]
        public decimal? DriverPaySumHour { get; set; }

        [JsonProperty("driver-pay-sum-idle-time")]
        public decimal? DriverPaySumIdleTime { get; set; }

        [JsonProperty("driver-pay-sum-min-km")]
        public decimal? DriverPaySumMinKM { get; set; }

        [JsonProperty("driver-min-km")]
        public decimal? DriverMinKM { get; set; }

        [JsonProperty("driver-pay-sum-min-minute")]
        public decimal? DriverPaySumMinMinute { get; set; }

        [JsonProperty("driver-min-minute")]
        public double? DriverMinMinute { get; set; }

        [JsonProperty("driver-percent-of-contr-sum")]
        public decimal? DriverPercentOfContrSum { get; set; }

        public Service Service => ListService.Find(ServiceId);

        public Contractor() { }
        public Contractor(string json) : base(json) { }

        public override string ToString()
        {
            return Name;
        }

        public long CarClassId_()
        {
            return CarClassId.GetValueOrDefault();
        }

        public bool UnboundPhone_()
        {
            return UnboundPhone.HasValue && UnboundPhone.Value;
        }

        public bool ShowSum_() { return ShowSum.HasValue && ShowSum.Value; }
        public bool ShowDistance_() { return ShowDistance.HasValue && ShowDistance.Value; }
        public bool ShowTime_() { return ShowTime.HasValue && ShowTime.Value; }
        public bool MandatoryDistantce_() { return MandatoryDistantce.HasValue && MandatoryDistantce.Value; }
        public bool MandatorySum_() { return MandatorySum.HasValue && MandatorySum.Value; }
        public bool MandatoryDispatcherClose_() { return MandatoryDispatcherClose.HasValue && MandatoryDispatcherClose.Value; }

        /// <summary>
        /// The balance of the contractor's account now, or at the date given; null when the server gives none.
        /// </summary>
        public decimal? GetBalance(DateTime? _dt = null)
        {
            // the balance comes as the answer's decimal (the command's ResultType), as _List_PayClass reads it
            var cmd = new PCGetAccountBalance { AccountId = AccountId, Date = _dt };
            decimal? d = null;
            if (Global.Commander.action(cmd, true, _obj => d = (_obj as List<object>)?.Find(x => x is decimal) as decimal?) != 0)
                return null;
            return d;
        }

        public override void Refresh() => RefreshFrom(ListContractor.Get().Find(Id)); // an edit rolled back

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
            MinKM = st.MinKM;
            RoundTime = st.RoundTime;
            MinBalance = st.MinBalance;
            ShowSum = st.ShowSum;
            ShowDistance = st.ShowDistance;
            ShowTime = st.ShowTime;
            MandatoryDistantce = st.MandatoryDistantce;
            MandatorySum = st.MandatorySum;
            MandatoryDispatcherClose = st.MandatoryDispatcherClose;
            ControlPhoneNumber = st.ControlPhoneNumber;
            ContractorFullName = st.ContractorFullName;
            INN = st.INN;
            KPP = st.KPP;
            AddressDeJure = st.AddressDeJure;
            DriverTariffCostType = st.DriverTariffCostType;
            DriverPaySumKM = st.DriverPaySumKM;
            DriverPaySumHour = st.DriverPaySumHour;
            DriverPaySumIdleTime = st.DriverPaySumIdleTime;
            DriverPaySumMinKM = st.DriverPaySumMinKM;
            DriverMinKM = st.DriverMinKM;
            DriverPaySumMinMinute = st.DriverPaySumMinMinute;
            DriverMinMinute = st.DriverMinMinute;
            DriverPercentOfContrSum = st.DriverPercentOfContrSum;
        }

        public override BaseObject CopyOf()
        {
            var st = new Contractor();
            st.CopyOf(this);
            return st;
        }
    }
}
