using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "car-type", MemberSerialization = MemberSerialization.OptIn)]
    public class CarType : EST_BASE
    {
        [JsonProperty("car-type-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("name")]
        public string Name { get; set; } = "";

        public CarType() { }
        public CarType(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (CarType)_obj;
            base.CopyOf(st);
            Name = st.Name;
        }

        public override string ToString()
        {
            return Name;
        }

        public override BaseObject CopyOf()
        {
            var st = new CarType();
            st.CopyOf(this);
            return st;
        }
    }
}
