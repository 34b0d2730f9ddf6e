using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "car-class", MemberSerialization = MemberSerialization.OptIn)]
    public class CarClass : CYVADEX_BASE
    {
        [JsonProperty("car-class-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public CarClass() { }
        public CarClass(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (CarClass)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new CarClass();
            st.CopyOf(this);
            return st;
        }
    }
}
