using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "contractor-2.0", MemberSerialization = MemberSerialization.OptIn)]
    public class Contractor110 : EST_BASE
    {
        [JsonProperty("contractor-2.0-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public Contractor110() { }
        public Contractor110(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (Contractor110)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new Contractor110();
            st.CopyOf(this);
            return st;
        }
    }
}
