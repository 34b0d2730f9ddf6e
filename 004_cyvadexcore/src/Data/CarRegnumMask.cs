using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "car-regnum-mask", MemberSerialization = MemberSerialization.OptIn)]
    public class CarRegnumMask : CYVADEX_BASE
    {
        [JsonProperty("car-regnum-mask-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public CarRegnumMask() { }
        public CarRegnumMask(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (CarRegnumMask)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new CarRegnumMask();
            st.CopyOf(this);
            return st;
        }
    }
}
