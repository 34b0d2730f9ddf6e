using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "shift", MemberSerialization = MemberSerialization.OptIn)]
    public class Shift : EST_BASE
    {
        [JsonProperty("shift-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("organization-id")]
        public string OrganizationId { get; set; } = "";

        [JsonProperty("shift-name")]
        public string ShiftName { get; set; } = "";

        public Shift() { }
        public Shift(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (Shift)_obj;
            base.CopyOf(st);
            OrganizationId = st.OrganizationId;
            ShiftName = st.ShiftName;
        }

        public override BaseObject CopyOf()
        {
            var st = new Shift();
            st.CopyOf(this);
            return st;
        }
    }
}
