using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "staff-status", MemberSerialization = MemberSerialization.OptIn)]
    public class StaffStatus : EST_BASE
    {
        [JsonProperty("staff-status-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("description")]
        public string Description { get; set; } = "";

        [JsonProperty("status-type")]
        public EnumStaffStatusType StatusType { get; set; }

        public StaffStatus() { }
        public StaffStatus(string json) : base(json) { }

        public override string ToString()
        {
            return Description;
        }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (StaffStatus)_obj;
            base.CopyOf(st);
            Description = st.Description;
            StatusType = st.StatusType;
        }

        public override BaseObject CopyOf()
        {
            var st = new StaffStatus();
            st.CopyOf(this);
            return st;
        }
    }
}
