using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "car-brand", MemberSerialization = MemberSerialization.OptIn)]
    public class CarBrand : EST_BASE
    {
        [JsonProperty("car-brand-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("name-frendly")]
        public string NameFrendly { get; set; } = "";

        [JsonProperty("name")]
        public string Name { get; set; } = "";

        [JsonProperty("logo")]
        public byte[] Logo { get; set; }

        [JsonProperty("english-name")]
        public string EnglishName { get; set; } = "";

        public CarBrand() { }
        public CarBrand(string json) : base(json) { }

        // the car model list's brand filter shows brands by name
        public override string ToString()
        {
            return Name;
        }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (CarBrand)_obj;
            base.CopyOf(st);
            NameFrendly = st.NameFrendly;
            Name = st.Name;
            EnglishName = st.EnglishName;
            Logo = st.Logo == null ? null : (byte[])st.Logo.Clone();
        }

        public override BaseObject CopyOf()
        {
            var st = new CarBrand();
            st.CopyOf(this);
            return st;
        }
    }
}
