using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "car", MemberSerialization = MemberSerialization.OptIn)]
    public class Car : CYVADEX_BASE
    {
        [JsonProperty("car-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public Car() { }
        public Car(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (Car)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new Car();
            st.CopyOf(this);
            return st;
        }
    }
}
