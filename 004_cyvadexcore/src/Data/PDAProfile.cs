using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "pda-profile", MemberSerialization = MemberSerialization.OptIn)]
    public class PDAProfile : EST_BASE
    {
        [JsonProperty("pda-profile-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("organization-id")]
        public string OrganizationId { get; set; } = "";

        [JsonProperty("phone-id")]
        public string PhoneId { get; set; } = "";

        public DateTime? CreateDate { get; set; }

        [JsonProperty("create-date")]
        public string CreateDateString
        {
            get { return datetime_to_string(CreateDate); }
            set { CreateDate = string_to_datetime_nullable(value); }
        }

        [JsonProperty("imei")]
        public string IMEI { get; set; } = "";

        [JsonProperty("device-id")]
        public string DeviceId { get; set; } = "";

        [JsonProperty("pda-phone-type")]
        public string PDAPhoneType { get; set; } = "";

        public CarModel Model => ListCarModel.Get().Find(CarModelId);

        [JsonProperty("car-model-id")]
        public string CarModelId { get; set; } = "";

        [JsonProperty("phone-number")]
        public string PhoneNumber { get; set; } = "";

        [JsonProperty("pda-profile-alias")]
        public string PDAProfileAlias { get; set; } = "";

        [JsonProperty("pda-phone-type-id")]
        public string PDAPhoneTypeId { get; set; } = "";

        public PDAProfile() { }
        public PDAProfile(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (PDAProfile)_obj;
            base.CopyOf(st);
            OrganizationId = st.OrganizationId;
            PhoneId = st.PhoneId;
            CreateDate = st.CreateDate;
            IMEI = st.IMEI;
            DeviceId = st.DeviceId;
            PDAPhoneType = st.PDAPhoneType;
            CarModelId = st.CarModelId;
            PhoneNumber = st.PhoneNumber;
            PDAProfileAlias = st.PDAProfileAlias;
            PDAPhoneTypeId = st.PDAPhoneTypeId;
        }

        public override BaseObject CopyOf()
        {
            var st = new PDAProfile();
            st.CopyOf(this);
            return st;
        }
    }
}
