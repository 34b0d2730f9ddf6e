using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "quick-address-type", MemberSerialization = MemberSerialization.OptIn)]
    public class QuickAddressType : CYVADEX_BASE
    {
        [JsonProperty("quick-address-type-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public QuickAddressType() { }
        public QuickAddressType(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (QuickAddressType)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new QuickAddressType();
            st.CopyOf(this);
            return st;
        }
    }
}
