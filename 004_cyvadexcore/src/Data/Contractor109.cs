using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "contractor", MemberSerialization = MemberSerialization.OptIn)]
    public class Contractor109 : EST_BASE
    {
        [JsonProperty("contractor-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public Contractor109() { }
        public Contractor109(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (Contractor109)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new Contractor109();
            st.CopyOf(this);
            return st;
        }
    }
}
