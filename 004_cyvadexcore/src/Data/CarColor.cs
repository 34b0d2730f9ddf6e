using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "car-color", MemberSerialization = MemberSerialization.OptIn)]
    public class CarColor : EST_BASE
    {
        [JsonProperty("car-color-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("name-frendly")]
        public string NameFrendly { get; set; } = "";

        [JsonProperty("full-name")]
        public string FullName { get; set; } = "";

        public CarColor() { }
        public CarColor(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (CarColor)_obj;
            base.CopyOf(st);
            NameFrendly = st.NameFrendly;
            FullName = st.FullName;
        }

        public override BaseObject CopyOf()
        {
            var st = new CarColor();
            st.CopyOf(this);
            return st;
        }
    }
}
