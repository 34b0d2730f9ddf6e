using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "tariff", MemberSerialization = MemberSerialization.OptIn)]
    public class OrganizationTariff : EST_BASE
    {
        [JsonProperty("tariff-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("read-only")]
        public bool ReadOnly { get; set; }

        [JsonProperty("parent-tariff-id")]
        public string ParentTariffId { get; set; } = "";

        [JsonProperty("tariff-level-id")]
        public int TariffLevelId { get; set; }

        [JsonProperty("tariff")]
        public string Tariff { get; set; } = "";

        public string TariffId { get { return Id; } set { Id = value; } }

        [JsonProperty("is-hidden")]
        public bool IsHidden { get; set; }

        public override string ToString()
        {
            return Tariff;
        }

        public OrganizationTariff() { }
        public OrganizationTariff(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (OrganizationTariff)_obj;
            base.CopyOf(st);
            ReadOnly = st.ReadOnly;
            ParentTariffId = st.ParentTariffId;
            TariffLevelId = st.TariffLevelId;
            Tariff = st.Tariff;
            IsHidden = st.IsHidden;
        }

        public override BaseObject CopyOf()
        {
            var st = new OrganizationTariff();
            st.CopyOf(this);
            return st;
        }
    }
}
