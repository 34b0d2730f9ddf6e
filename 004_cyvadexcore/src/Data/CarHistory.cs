using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "car-history", MemberSerialization = MemberSerialization.OptIn)]
    public class CarHistory : EST_BASE
    {
        [JsonProperty("car-history-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public CarHistory() { }
        public CarHistory(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (CarHistory)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new CarHistory();
            st.CopyOf(this);
            return st;
        }
    }
}
