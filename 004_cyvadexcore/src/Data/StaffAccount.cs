using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "staff-account", MemberSerialization = MemberSerialization.OptIn)]
    public class StaffAccount : CYVADEX_BASE
    {
        [JsonProperty("staff-account-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public StaffAccount() { }
        public StaffAccount(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (StaffAccount)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new StaffAccount();
            st.CopyOf(this);
            return st;
        }
    }
}
