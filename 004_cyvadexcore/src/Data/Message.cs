using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "message", MemberSerialization = MemberSerialization.OptIn)]
    public class Message : CYVADEX_BASE
    {
        [JsonProperty("message-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public Message() { }
        public Message(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (Message)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new Message();
            st.CopyOf(this);
            return st;
        }
    }
}
