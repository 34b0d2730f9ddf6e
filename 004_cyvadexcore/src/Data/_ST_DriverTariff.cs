using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "default-driver-tariff", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_DriverTariff : EST_BASE
    {
        [JsonProperty("default-driver-tariff-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("min-km")]
        public decimal? MinKM { get; set; }

        [JsonProperty("pay-sum-min-km")]
        public decimal? PaySumMinKM { get; set; }

        [JsonProperty("pay-sum-km")]
        public decimal? PaySumKM { get; set; }

        [JsonProperty("min-minute")]
        public decimal? MinMinute { get; set; }

        [JsonProperty("pay-sum-min-minute")]
        public decimal? PaySumMinMinute { get; set; }

        [JsonProperty("pay-sum-hour")]
        public decimal? PaySumHour { get; set; }

        [JsonProperty("pay-sum-idle-time")]
        public decimal? PaySumIdleTime { get; set; }

        [JsonProperty("tariff-type")]
        public EnumTariffCostType TariffType { get; set; }

        public _ST_DriverTariff() { }
        public _ST_DriverTariff(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (_ST_DriverTariff)_obj;
            base.CopyOf(st);
            MinKM = st.MinKM;
            PaySumMinKM = st.PaySumMinKM;
            PaySumKM = st.PaySumKM;
            MinMinute = st.MinMinute;
            PaySumMinMinute = st.PaySumMinMinute;
            PaySumHour = st.PaySumHour;
            PaySumIdleTime = st.PaySumIdleTime;
            TariffType = st.TariffType;
        }

        public override BaseObject CopyOf()
        {
            var st = new _ST_DriverTariff();
            st.CopyOf(this);
            return st;
        }
    }
}
