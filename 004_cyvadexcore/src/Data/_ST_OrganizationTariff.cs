using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "organization-tariff", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_OrganizationTariff : EST_BASE
    {
        [JsonProperty("organization-tariff-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("tariff-id")]
        public string TariffId { get; set; } = "";

        [JsonProperty("tariff")]
        public string TariffName { get; set; } = "";

        public OrganizationTariff Tariff => ListOrganizationTariff.Find(TariffId);

        public DateTime? BeginDate { get; set; }

        [JsonProperty("begin-date")]
        public string BeginDateString
        {
            get { return datetime_to_string(BeginDate); }
            set { BeginDate = string_to_datetime_nullable(value); }
        }

        public DateTime? EndDate { get; set; }

        [JsonProperty("end-date")]
        public string EndDateString
        {
            get { return datetime_to_string(EndDate); }
            set { EndDate = string_to_datetime_nullable(value); }
        }

        [JsonProperty("parent-tariff-id")]
        public string ParentTariffId { get; set; } = "";

        [JsonProperty("tariff-level-id")]
        public int TariffLevelId { get; set; }

        public Organization Organization => ListOrganization.Get().Find(OrganizationId);

        [JsonProperty("organization-id")]
        public string OrganizationId { get; set; } = "";

        public _ST_OrganizationTariff() { }
        public _ST_OrganizationTariff(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (_ST_OrganizationTariff)_obj;
            base.CopyOf(st);
            TariffId = st.TariffId;
            TariffName = st.TariffName;
            BeginDate = st.BeginDate;
            EndDate = st.EndDate;
            ParentTariffId = st.ParentTariffId;
            TariffLevelId = st.TariffLevelId;
            OrganizationId = st.OrganizationId;
        }

        public override BaseObject CopyOf()
        {
            var st = new _ST_OrganizationTariff();
            st.CopyOf(this);
            return st;
        }

        /// <summary>
        /// Same result as CopyOf(), but typed as _ST_OrganizationTariff.
        /// </summary>
        public _ST_OrganizationTariff Clone()
        {
            return (_ST_OrganizationTariff)CopyOf();
        }
    }
}
