using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "phone-name", MemberSerialization = MemberSerialization.OptIn)]
    public class PhoneName : EST_BASE
    {
        [JsonProperty("phone-name-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("first-name")]
        public string FirstName { get; set; } = "";

        [JsonProperty("last-name")]
        public string LastName { get; set; } = "";

        [JsonProperty("middle-name")]
        public string MiddleName { get; set; } = "";

        [JsonProperty("phone-id")]
        public string PhoneId { get; set; } = "";

        public string PhoneNameId { get { return Id; } set { Id = value; } }

        public PhoneName() { }
        public PhoneName(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (PhoneName)_obj;
            base.CopyOf(st);
            FirstName = st.FirstName;
            LastName = st.LastName;
            MiddleName = st.MiddleName;
            PhoneId = st.PhoneId;
        }

        public override BaseObject CopyOf()
        {
            var st = new PhoneName();
            st.CopyOf(this);
            return st;
        }
    }
}
