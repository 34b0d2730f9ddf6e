using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "user-phone", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_UserPhone : EST_BASE
    {
        [JsonProperty("user-phone-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("phone-number")]
        public string PhoneNumber { get; set; } = "";

        public _ST_UserPhone() { }
        public _ST_UserPhone(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (_ST_UserPhone)_obj;
            base.CopyOf(st);
            PhoneNumber = st.PhoneNumber;
        }

        public override BaseObject CopyOf()
        {
            var st = new _ST_UserPhone();
            st.CopyOf(this);
            return st;
        }
    }
}
