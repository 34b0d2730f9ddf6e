using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "phone-number", MemberSerialization = MemberSerialization.OptIn)]
    public class PhoneNumber : EST_BASE
    {
        [JsonProperty("phone-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("gender")]
        public int? Gender { get; set; }

        public DateTime? BirthDate { get; set; }

        [JsonProperty("birth-date")]
        public string BirthDateString
        {
            get { return datetime_to_string(BirthDate); }
            set { BirthDate = string_to_datetime_nullable(value); }
        }

        [JsonProperty("client-email")]
        public string ClientEmail { get; set; } = "";

        [JsonProperty("client-first-name")]
        public string ClientFirstName { get; set; } = "";

        [JsonProperty("client-last-name")]
        public string ClientLastName { get; set; } = "";

        [JsonProperty("client-middle-name")]
        public string ClientMiddleName { get; set; } = "";

        [JsonProperty("number")]
        public string Number { get; set; } = "";

        [JsonProperty("organization-name")]
        public string OrganizationName { get; set; } = "";

        public string PhoneId { get { return Id; } set { Id = value; } }

        public PhoneNumber() { }
        public PhoneNumber(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (PhoneNumber)_obj;
            base.CopyOf(st);
            Gender = st.Gender;
            BirthDate = st.BirthDate;
            ClientEmail = st.ClientEmail;
            ClientFirstName = st.ClientFirstName;
            ClientLastName = st.ClientLastName;
            ClientMiddleName = st.ClientMiddleName;
            Number = st.Number;
            OrganizationName = st.OrganizationName;
        }

        public override BaseObject CopyOf()
        {
            var st = new PhoneNumber();
            st.CopyOf(this);
            return st;
        }
    }
}
