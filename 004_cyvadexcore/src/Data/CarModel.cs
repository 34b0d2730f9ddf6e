using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "car-model", MemberSerialization = MemberSerialization.OptIn)]
    public class CarModel : CYVADEX_BASE
    {
        [JsonProperty("car-model-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public CarModel() { }
        public CarModel(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (CarModel)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new CarModel();
            st.CopyOf(this);
            return st;
        }
    }
}
