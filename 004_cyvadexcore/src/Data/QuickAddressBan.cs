using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "quick-address-ban", MemberSerialization = MemberSerialization.OptIn)]
    public class QuickAddressBan : EST_BASE
    {
        [JsonProperty("quick-address-ban-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("organization-id")]
        public string OrganizationId { get; set; } = "";

        [JsonProperty("quick-address-id")]
        public string QuickAddressId { get; set; } = "";

        public QuickAddressBan() { }
        public QuickAddressBan(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (QuickAddressBan)_obj;
            base.CopyOf(st);
            OrganizationId = st.OrganizationId;
            QuickAddressId = st.QuickAddressId;
        }

        public override BaseObject CopyOf()
        {
            var st = new QuickAddressBan();
            st.CopyOf(this);
            return st;
        }
    }
}
