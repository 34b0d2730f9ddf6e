using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "organization", MemberSerialization = MemberSerialization.OptIn)]
    public class Organization : EST_BASE
    {
        [JsonProperty("organization-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("callsign")]
        public string Callsign { get; set; } = "";

        [JsonProperty("city-id")]
        public string CityId { get; set; } = "";

        [JsonProperty("inter-param-interact")]
        public InterParameter InterParamInteract { get; set; }

        [JsonProperty("is-double-tariff")]
        public bool IsDoubleTariff { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; } = "";

        public string NameWithCity => Name + (string.IsNullOrEmpty(CityName) ? "" : " (" + CityName + ")");

        [JsonProperty("settlement-id")]
        public string SettlementId { get; set; } = "";

        [JsonProperty("tariff-two-zero-enabled")]
        public bool TariffTwoZeroEnabled { get; set; }

        [JsonProperty("tariff-two-zero-turn-on-disabled")]
        public bool TariffTwoZeroTurnOnDisabled { get; set; }

        [JsonProperty("town-id")]
        public string TownId { get; set; } = "";

        [JsonProperty("town-phone-code")]
        public string TownPhoneCode { get; set; } = "";

        public Organization() { }
        public Organization(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (Organization)_obj;
            base.CopyOf(st);
            Callsign = st.Callsign;
            CityId = st.CityId;
            IsDoubleTariff = st.IsDoubleTariff;
            Name = st.Name;
            SettlementId = st.SettlementId;
            TariffTwoZeroEnabled = st.TariffTwoZeroEnabled;
            TariffTwoZeroTurnOnDisabled = st.TariffTwoZeroTurnOnDisabled;
            TownId = st.TownId;
            TownPhoneCode = st.TownPhoneCode;
        }

        public override BaseObject CopyOf()
        {
            var st = new Organization();
            st.CopyOf(this);
            return st;
        }
    }
}
