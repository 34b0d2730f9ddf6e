using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "pc-buffer", MemberSerialization = MemberSerialization.OptIn)]
    public class PCBuffer : EST_BASE
    {
        [JsonProperty("pc-buffer-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public PCBuffer() { }
        public PCBuffer(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (PCBuffer)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new PCBuffer();
            st.CopyOf(this);
            return st;
        }
    }
}
