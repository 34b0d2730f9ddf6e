using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "car-type", MemberSerialization = MemberSerialization.OptIn)]
    public class CarType : CYVADEX_BASE
    {
        [JsonProperty("car-type-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public CarType() { }
        public CarType(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (CarType)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new CarType();
            st.CopyOf(this);
            return st;
        }
    }
}
