using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "phone-bad-story", MemberSerialization = MemberSerialization.OptIn)]
    public class PhoneBadStory : EST_BASE, IPhoneBadStory
    {
        [JsonProperty("phone-bad-story-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public DateTime? BeginDate { get; set; }

        [JsonProperty("begin-date")]
        public string BeginDateString
        {
            get { return datetime_to_string(BeginDate); }
            set { BeginDate = string_to_datetime_nullable(value); }
        }

        [JsonProperty("reason")]
        public string Reason { get; set; } = "";

        [JsonProperty("phone-number")]
        public string PhoneNumber { get; set; } = "";

        [JsonProperty("address-name")]
        public string AddressName { get; set; } = "";

        [JsonProperty("settlement-name")]
        public string SettlementName { get; set; } = "";

        [JsonProperty("settlement-socr")]
        public string SettlementSocr { get; set; } = "";

        [JsonProperty("city-name")]
        public string CityName { get; set; } = "";

        [JsonProperty("city-socr")]
        public string CitySocr { get; set; } = "";

        [JsonProperty("organization-id")]
        public string OrganizationId { get; set; } = "";

        [JsonProperty("organization-name")]
        public string OrganizationName { get; set; } = "";

        [JsonProperty("office-name")]
        public string OfficeName { get; set; } = "";

        public DateTime? ExpiationDate { get; set; }

        [JsonProperty("expiation-date")]
        public string ExpiationDateString
        {
            get { return datetime_to_string(ExpiationDate); }
            set { ExpiationDate = string_to_datetime_nullable(value); }
        }

        public DateTime? OrgExpiationDate { get; set; }

        [JsonProperty("org-expiation-date")]
        public string OrgExpiationDateString
        {
            get { return datetime_to_string(OrgExpiationDate); }
            set { OrgExpiationDate = string_to_datetime_nullable(value); }
        }

        public DateTime? DeleteDate { get; set; }

        [JsonProperty("delete-date")]
        public string DeleteDateString
        {
            get { return datetime_to_string(DeleteDate); }
            set { DeleteDate = string_to_datetime_nullable(value); }
        }

        public PhoneBadStory() { }
        public PhoneBadStory(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (PhoneBadStory)_obj;
            base.CopyOf(st);
            BeginDate = st.BeginDate;
            Reason = st.Reason;
            PhoneNumber = st.PhoneNumber;
            AddressName = st.AddressName;
            SettlementName = st.SettlementName;
            SettlementSocr = st.SettlementSocr;
            CityName = st.CityName;
            CitySocr = st.CitySocr;
            OrganizationId = st.OrganizationId;
            OrganizationName = st.OrganizationName;
            OfficeName = st.OfficeName;
            ExpiationDate = st.ExpiationDate;
            OrgExpiationDate = st.OrgExpiationDate;
            DeleteDate = st.DeleteDate;
        }

        public override BaseObject CopyOf()
        {
            var st = new PhoneBadStory();
            st.CopyOf(this);
            return st;
        }

        /// <summary>A bad story of the answer joins the list of the request it answers.</summary>
        public bool ExecuteGet(ContextPhoneBadStory _contextPhoneBadStory)
        {
            _contextPhoneBadStory.listPhoneBadStory.Add(this);
            return true;
        }
    }
}
