using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "car-kind", MemberSerialization = MemberSerialization.OptIn)]
    public class CarKind : EST_BASE
    {
        [JsonProperty("car-kind-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("name")]
        public string Name { get; set; } = "";

        [JsonProperty("name-frendly")]
        public string NameFrendly { get; set; } = "";

        public CarKind() { }
        public CarKind(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (CarKind)_obj;
            base.CopyOf(st);
            Name = st.Name;
            NameFrendly = st.NameFrendly;
        }

        public override BaseObject CopyOf()
        {
            var st = new CarKind();
            st.CopyOf(this);
            return st;
        }
    }
}
