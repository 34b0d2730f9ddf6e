using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "contractor-tariff", MemberSerialization = MemberSerialization.OptIn)]
    public class ContractorTariff : EST_BASE
    {
        [JsonProperty("contractor-tariff-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        private Contractor stContractor;
        /// <summary>
        /// The contractor from the list by ContractorId, or the one given to this tariff (the
        /// storage's default tariff has no contractor in the list); a tariff without a contractor
        /// (a new order's) has the default tariff's.
        /// </summary>
        public Contractor Contractor
        {
            get { return stContractor ?? (string.IsNullOrEmpty(ContractorId) ? ListContractorTariff.Find("1").Contractor : ListContractor.Get().Find(ContractorId)); }
            set { stContractor = value; }
        }

        /// <summary>
        /// Minutes from taking an order to the car's arrival by default (the contractor's).
        /// </summary>
        public double DefaultArriveMinute => Contractor == null ? 0 : Contractor.DefaultArriveMinute ?? 0;

        [JsonProperty("contractor-id")]
        public string ContractorId { get; set; } = "";

        [JsonProperty("contractor-name")]
        public string ContractorName { get; set; } = "";

        public DateTime? CustomerBirthDate { get; set; }

        [JsonProperty("customer-birth-date-string")]
        public string CustomerBirthDateString { get; set; } = "";

        [JsonProperty("customer-first-name")]
        public string CustomerFirstName { get; set; } = "";

        [JsonProperty("customer-last-name")]
        public string CustomerLastName { get; set; } = "";

        [JsonProperty("customer-middle-name")]
        public string CustomerMiddleName { get; set; } = "";

        [JsonProperty("is-unbound")]
        public bool IsUnbound { get; set; }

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

        [JsonProperty("no-sell")]
        public bool NoSell { get; set; }

        [JsonProperty("pay-type")]
        public EnumTariffPayType PayType { get; set; }

        public ContractorTariff() { }
        public ContractorTariff(string json) : base(json) { }

        public ContractorTariff Clone()
        {
            return (ContractorTariff)CopyOf();
        }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (ContractorTariff)_obj;
            base.CopyOf(st);
            ContractorId = st.ContractorId;
            ContractorName = st.ContractorName;
            CustomerBirthDate = st.CustomerBirthDate;
            CustomerBirthDateString = st.CustomerBirthDateString;
            CustomerFirstName = st.CustomerFirstName;
            CustomerLastName = st.CustomerLastName;
            CustomerMiddleName = st.CustomerMiddleName;
            IsUnbound = st.IsUnbound;
            LockDate = st.LockDate;
            LockDescription = st.LockDescription;
            LockUserId = st.LockUserId;
            Name = st.Name;
            NoSell = st.NoSell;
            PayType = st.PayType;
        }

        public override BaseObject CopyOf()
        {
            var st = new ContractorTariff();
            st.CopyOf(this);
            return st;
        }
    }
}
