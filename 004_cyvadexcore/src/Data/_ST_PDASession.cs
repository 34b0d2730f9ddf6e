using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "pda-session", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_PDASession : EST_BASE
    {
        [JsonProperty("staff-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("device-profile-id")]
        public string DeviceProfileId { get; set; } = "";

        public _ST_PDASession() { }
        public _ST_PDASession(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (_ST_PDASession)_obj;
            base.CopyOf(st);
            DeviceProfileId = st.DeviceProfileId;
        }

        public override BaseObject CopyOf()
        {
            var st = new _ST_PDASession();
            st.CopyOf(this);
            return st;
        }
    }
}
