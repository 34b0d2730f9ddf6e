using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "tariff-item", MemberSerialization = MemberSerialization.OptIn)]
    public class TariffItem : EST_BASE
    {
        [JsonProperty("tariff-item-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("tariff")]
        public OrganizationTariff Tariff { get; set; }

        [JsonProperty("item-value")]
        public decimal ItemValue { get; set; }

        [JsonProperty("tariff-pattern-name")]
        public string TariffPatternName { get; set; } = "";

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

        public _ST_Unit Unit => _List_Unit.Find(UnitId);

        [JsonProperty("unit-id")]
        public string UnitId { get; set; } = "";

        [JsonProperty("tariff-id")]
        public string TariffId { get; set; } = "";

        public TariffItem() { }
        public TariffItem(string json) : base(json) { }

        public TariffItem Clone()
        {
            return (TariffItem)CopyOf();
        }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (TariffItem)_obj;
            base.CopyOf(st);
            Tariff = st.Tariff;
            ItemValue = st.ItemValue;
            TariffPatternName = st.TariffPatternName;
            BeginDate = st.BeginDate;
            EndDate = st.EndDate;
            UnitId = st.UnitId;
            TariffId = st.TariffId;
        }

        public override BaseObject CopyOf()
        {
            var st = new TariffItem();
            st.CopyOf(this);
            return st;
        }
    }
}
