using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "driver-queue", MemberSerialization = MemberSerialization.OptIn)]
    public class DriverQueue : EST_BASE
    {
        [JsonProperty("driver-queue-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public DriverQueue() { }
        public DriverQueue(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (DriverQueue)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new DriverQueue();
            st.CopyOf(this);
            return st;
        }
    }
}
