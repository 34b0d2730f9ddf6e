using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "quick-address", MemberSerialization = MemberSerialization.OptIn)]
    public class QuickAddress : EST_BASE
    {
        [JsonProperty("quick-address-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public QuickAddress() { }
        public QuickAddress(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (QuickAddress)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new QuickAddress();
            st.CopyOf(this);
            return st;
        }
    }
}
