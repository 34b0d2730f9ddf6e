using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "car-class", MemberSerialization = MemberSerialization.OptIn)]
    public class CarClass : EST_BASE
    {
        [JsonProperty("car-class-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public long? CarClassId { get { long v; return long.TryParse(Id, out v) ? v : (long?)null; } set { Id = value?.ToString() ?? ""; } }

        [JsonProperty("is-hidden")]
        public bool IsHidden { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; } = "";

        [JsonProperty("city-id")]
        public string CityId { get; set; } = "";

        public CarClass() { }
        public CarClass(string json) : base(json) { }

        // the lists and combo boxes of car classes show them by name
        public override string ToString()
        {
            return Name;
        }

        public long CarClassId_()
        {
            return CarClassId.GetValueOrDefault();
        }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (CarClass)_obj;
            base.CopyOf(st);
            IsHidden = st.IsHidden;
            Name = st.Name;
            CityId = st.CityId;
        }

        public override BaseObject CopyOf()
        {
            var st = new CarClass();
            st.CopyOf(this);
            return st;
        }
    }
}
