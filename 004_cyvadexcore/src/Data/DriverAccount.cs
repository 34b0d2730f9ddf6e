using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "driver-account", MemberSerialization = MemberSerialization.OptIn)]
    public class DriverAccount : CYVADEX_BASE
    {
        [JsonProperty("driver-account-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public DriverAccount() { }
        public DriverAccount(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (DriverAccount)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new DriverAccount();
            st.CopyOf(this);
            return st;
        }
    }
}
