using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "user-shift", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_UserShift : CYVADEX_BASE
    {
        [JsonProperty("user-shift-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public _ST_UserShift() { }
        public _ST_UserShift(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (_ST_UserShift)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new _ST_UserShift();
            st.CopyOf(this);
            return st;
        }
    }
}
