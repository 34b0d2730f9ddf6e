using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "quick-address-type", MemberSerialization = MemberSerialization.OptIn)]
    public class QuickAddressType : EST_BASE
    {
        [JsonProperty("quick-address-type-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("class")]
        public EnumQuickAddressClass Class { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; } = "";

        // addresses of this type are listed after the others in the order entry's search
        [JsonProperty("no_search")]
        public bool NoSearch { get; set; }

        public QuickAddressType() { }
        public QuickAddressType(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (QuickAddressType)_obj;
            base.CopyOf(st);
            Class = st.Class;
            Name = st.Name;
        }

        public override BaseObject CopyOf()
        {
            var st = new QuickAddressType();
            st.CopyOf(this);
            return st;
        }
    }
}
