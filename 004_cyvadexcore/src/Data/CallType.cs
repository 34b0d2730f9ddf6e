using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "call-type-reference", MemberSerialization = MemberSerialization.OptIn)]
    public class CallType : EST_BASE
    {
        [JsonProperty("call-type-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public CallType() { }
        public CallType(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (CallType)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new CallType();
            st.CopyOf(this);
            return st;
        }
    }
}
