using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "call-status-reference", MemberSerialization = MemberSerialization.OptIn)]
    public class CallStatus : EST_BASE
    {
        [JsonProperty("call-status-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public CallStatus() { }
        public CallStatus(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (CallStatus)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new CallStatus();
            st.CopyOf(this);
            return st;
        }
    }
}
