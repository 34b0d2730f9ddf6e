using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "p-c-message", MemberSerialization = MemberSerialization.OptIn)]
    public class PCMessage : EST_BASE
    {
        [JsonProperty("p-c-message-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public PCMessage() { }
        public PCMessage(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (PCMessage)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new PCMessage();
            st.CopyOf(this);
            return st;
        }
    }
}
