using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "contractor", MemberSerialization = MemberSerialization.OptIn)]
    public class Contractor : EST_BASE
    {
        [JsonProperty("contractor-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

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

        [JsonProperty("tariff-id")]
        public string TariffId { get; set; } = "";

        public Contractor() { }
        public Contractor(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (Contractor)_obj;
            base.CopyOf(st);
            IdContractorClientTariff = st.IdContractorClientTariff;
            IdDriverClientTariff = st.IdDriverClientTariff;
            IdServiceLevel = st.IdServiceLevel;
            LockDate = st.LockDate;
            LockDescription = st.LockDescription;
            LockUserId = st.LockUserId;
            Name = st.Name;
            OrganizationId = st.OrganizationId;
            TariffId = st.TariffId;
        }

        public override BaseObject CopyOf()
        {
            var st = new Contractor();
            st.CopyOf(this);
            return st;
        }
    }
}
