using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "phone-customer", MemberSerialization = MemberSerialization.OptIn)]
    public class PhoneCustomer : EST_BASE
    {
        [JsonProperty("phone-customer-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public DateTime? BirthDate { get; set; }

        [JsonProperty("gender")]
        public int? Gender { get; set; }

        [JsonProperty("birth-date")]
        public string BirthDateString
        {
            get { return datetime_to_string(BirthDate); }
            set { BirthDate = string_to_datetime_nullable(value); }
        }

        public DateTime? CustomerBirthDate { get; set; }

        [JsonProperty("customer-birth-date")]
        public string CustomerBirthDateString
        {
            get { return datetime_to_string(CustomerBirthDate); }
            set { CustomerBirthDate = string_to_datetime_nullable(value); }
        }

        [JsonProperty("customer-first-name")]
        public string CustomerFirstName { get; set; } = "";

        [JsonProperty("customer-last-name")]
        public string CustomerLastName { get; set; } = "";

        [JsonProperty("customer-middle-name")]
        public string CustomerMiddleName { get; set; } = "";

        [JsonProperty("id-contractor")]
        public string IdContractor { get; set; } = "";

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

        [JsonProperty("tariff-id")]
        public string TariffId { get; set; } = "";

        public PhoneCustomer() { }
        public PhoneCustomer(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (PhoneCustomer)_obj;
            base.CopyOf(st);
            BirthDate = st.BirthDate;
            Gender = st.Gender;
            CustomerBirthDate = st.CustomerBirthDate;
            CustomerFirstName = st.CustomerFirstName;
            CustomerLastName = st.CustomerLastName;
            CustomerMiddleName = st.CustomerMiddleName;
            IdContractor = st.IdContractor;
            LockDate = st.LockDate;
            LockDescription = st.LockDescription;
            LockUserId = st.LockUserId;
            TariffId = st.TariffId;
        }

        public override BaseObject CopyOf()
        {
            var st = new PhoneCustomer();
            st.CopyOf(this);
            return st;
        }
    }
}
