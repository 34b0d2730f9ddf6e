using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "order-phone", MemberSerialization = MemberSerialization.OptIn)]
    public class OrderPhone : EST_BASE
    {
        [JsonProperty("order-phone-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("city-id")]
        public string CityId { get; set; } = "";

        public DateTime? ClientBirthDate { get; set; }

        [JsonProperty("client-birth-date-string")]
        public string ClientBirthDateString { get; set; } = "";

        [JsonProperty("client-email")]
        public string ClientEmail { get; set; } = "";

        [JsonProperty("client-first-name")]
        public string ClientFirstName { get; set; } = "";

        [JsonProperty("client-gender")]
        public int ClientGender { get; set; }

        [JsonProperty("client-last-name")]
        public string ClientLastName { get; set; } = "";

        [JsonProperty("client-middle-name")]
        public string ClientMiddleName { get; set; } = "";

        [JsonProperty("customer-name")]
        public string CustomerName { get; set; } = "";

        public bool Exist => !string.IsNullOrEmpty(Number);

        public bool IsSet => !string.IsNullOrEmpty(Id) || !string.IsNullOrEmpty(Number);

        [JsonProperty("number")]
        public string Number { get; set; } = "";

        public string NumberFrendly => Number;

        [JsonProperty("organization-id")]
        public string OrganizationId { get; set; } = "";

        [JsonProperty("organization-name")]
        public string OrganizationName { get; set; } = "";

        [JsonProperty("phone-type")]
        public EnumPhoneType PhoneType { get; set; }

        public PhoneCustomer stInfoByContractor { get; set; } = new PhoneCustomer();

        [JsonProperty("gender")]
        public string Gender { get; set; } = "";

        /// <summary>
        /// Phone directory (GTS) info of the number; null when the directory has none.
        /// </summary>
        [JsonProperty("info-gts")]
        public PhoneGTSInfo Info_GTS { get; set; }

        public bool Exist_GTSInfo => Info_GTS != null;

        public OrderPhone() { }
        public OrderPhone(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (OrderPhone)_obj;
            base.CopyOf(st);
            CityId = st.CityId;
            ClientBirthDate = st.ClientBirthDate;
            ClientBirthDateString = st.ClientBirthDateString;
            ClientEmail = st.ClientEmail;
            ClientFirstName = st.ClientFirstName;
            ClientGender = st.ClientGender;
            ClientLastName = st.ClientLastName;
            ClientMiddleName = st.ClientMiddleName;
            CustomerName = st.CustomerName;
            Number = st.Number;
            OrganizationId = st.OrganizationId;
            OrganizationName = st.OrganizationName;
            PhoneType = st.PhoneType;
            stInfoByContractor = st.stInfoByContractor;
            Gender = st.Gender;
            Info_GTS = st.Info_GTS;
        }

        public override BaseObject CopyOf()
        {
            var st = new OrderPhone();
            st.CopyOf(this);
            return st;
        }
    }

    /// <summary>
    /// Phone directory (GTS) record of a number: the address it is registered at.
    /// </summary>
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class PhoneGTSInfo
    {
        [JsonProperty("address")]
        public PhoneAddress Address { get; set; }
    }
}
