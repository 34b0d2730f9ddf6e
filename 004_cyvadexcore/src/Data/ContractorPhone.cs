using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "contractor-phone", MemberSerialization = MemberSerialization.OptIn)]
    public class ContractorPhone : EST_BASE
    {
        public override EnumDBObjectType Type => EnumDBObjectType.ContractorPhone;

        [JsonProperty("contractor-phone-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("contractor-id")]
        public string ContractorId { get; set; } = "";

        [JsonProperty("phone-id")]
        public string PhoneId { get; set; } = "";

        [JsonProperty("no-send-sms")]
        public bool? NoSendSMS { get; set; }

        [JsonProperty("number")]
        public string Number { get; set; } = "";

        [JsonProperty("last-name")]
        public string LastName { get; set; } = "";

        [JsonProperty("first-name")]
        public string FirstName { get; set; } = "";

        [JsonProperty("middle-name")]
        public string MiddleName { get; set; } = "";

        public DateTime? BirthDate { get; set; }

        [JsonProperty("birth-date")]
        public string BirthDateString
        {
            get { return datetime_to_string(BirthDate); }
            set { BirthDate = string_to_datetime_nullable(value); }
        }

        public DateTime? LockDate { get; set; }

        [JsonProperty("lock-date")]
        public string LockDateString
        {
            get { return datetime_to_string(LockDate); }
            set { LockDate = string_to_datetime_nullable(value); }
        }

        [JsonProperty("lock-description")]
        public string LockDescription { get; set; } = "";

        public Contractor Contractor => ListContractor.Get().Find(ContractorId);

        public string NumberFrendly => Number;

        public string FullName => string.Join(" ", new[] { LastName, FirstName, MiddleName }).Trim();

        /// <summary>The number and the caller's name, as the contractor address screen offers the phone.</summary>
        public override string ToString() => (NumberFrendly + " " + FullName).Trim();

        [JsonProperty("lock-info")]
        public string LockInfo { get; set; } = "";

        public ContractorPhone() { }
        public ContractorPhone(string json) : base(json) { }

        public ContractorPhone Clone()
        {
            return (ContractorPhone)CopyOf();
        }

        public bool NoSendSMS_()
        {
            return NoSendSMS.HasValue && NoSendSMS.Value;
        }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (ContractorPhone)_obj;
            base.CopyOf(st);
            ContractorId = st.ContractorId;
            PhoneId = st.PhoneId;
            NoSendSMS = st.NoSendSMS;
            Number = st.Number;
            LastName = st.LastName;
            FirstName = st.FirstName;
            MiddleName = st.MiddleName;
            BirthDate = st.BirthDate;
            LockDate = st.LockDate;
            LockDescription = st.LockDescription;
            LockInfo = st.LockInfo;
        }

        public override BaseObject CopyOf()
        {
            var st = new ContractorPhone();
            st.CopyOf(this);
            return st;
        }
    }
}
