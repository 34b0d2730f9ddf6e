using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "inter-parameter", MemberSerialization = MemberSerialization.OptIn)]
    public class InterParameter : EST_BASE
    {
        [JsonProperty("inter-parameter-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public InterParameter() { }
        public InterParameter(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (InterParameter)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new InterParameter();
            st.CopyOf(this);
            return st;
        }
    }
}
