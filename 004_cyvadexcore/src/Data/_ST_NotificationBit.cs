using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "notification-bit", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_NotificationBit : EST_BASE
    {
        [JsonProperty("notification-bit-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("notification-bit")]
        public int NotificationBit { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; } = "";

        public _ST_NotificationBit() { }
        public _ST_NotificationBit(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (_ST_NotificationBit)_obj;
            base.CopyOf(st);
            NotificationBit = st.NotificationBit;
            Description = st.Description;
        }

        public override BaseObject CopyOf()
        {
            var st = new _ST_NotificationBit();
            st.CopyOf(this);
            return st;
        }
    }
}
