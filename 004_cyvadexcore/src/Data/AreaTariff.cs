using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "area-tariff", MemberSerialization = MemberSerialization.OptIn)]
    public class AreaTariff : EST_BASE
    {
        [JsonProperty("area-tariff-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("area-from-id")]
        public string AreaFromId { get; set; } = "";

        [JsonProperty("area-to-id")]
        public string AreaToId { get; set; } = "";

        [JsonProperty("city-id")]
        public string CityId { get; set; } = "";

        [JsonProperty("is-editable")]
        public bool? IsEditable { get; set; }

        [JsonProperty("office-id")]
        public string OfficeId { get; set; } = "";

        public AreaTariff() { }
        public AreaTariff(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (AreaTariff)_obj;
            base.CopyOf(st);
            AreaFromId = st.AreaFromId;
            AreaToId = st.AreaToId;
            CityId = st.CityId;
            IsEditable = st.IsEditable;
            OfficeId = st.OfficeId;
        }

        public override BaseObject CopyOf()
        {
            var st = new AreaTariff();
            st.CopyOf(this);
            return st;
        }
    }
}
