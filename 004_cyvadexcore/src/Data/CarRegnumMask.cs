using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "car-regnum-mask", MemberSerialization = MemberSerialization.OptIn)]
    public class CarRegnumMask : EST_BASE
    {
        [JsonProperty("car-regnum-mask-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("country-id")]
        public string CountryId { get; set; } = "";

        [JsonProperty("filter")]
        public string Filter { get; set; } = "";

        [JsonProperty("mask")]
        public string Mask { get; set; } = "";

        [JsonProperty("name")]
        public string Name { get; set; } = "";

        [JsonProperty("priority")]
        public int Priority { get; set; }

        public System.Text.RegularExpressions.Regex Regex => new System.Text.RegularExpressions.Regex(string.IsNullOrEmpty(Filter) ? ".*" : Filter);

        public Country Country => ListCountry.Get().Find(CountryId);

        [JsonProperty("city-id")]
        public string CityId { get; set; } = "";

        public CarRegnumMask() { }
        public CarRegnumMask(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (CarRegnumMask)_obj;
            base.CopyOf(st);
            CountryId = st.CountryId;
            Filter = st.Filter;
            Mask = st.Mask;
            Name = st.Name;
            Priority = st.Priority;
            CityId = st.CityId;
        }

        public override BaseObject CopyOf()
        {
            var st = new CarRegnumMask();
            st.CopyOf(this);
            return st;
        }
    }
}
