using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "office-phone", MemberSerialization = MemberSerialization.OptIn)]
    public class OfficePhone : EST_BASE
    {
        [JsonProperty("office-phone-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("id-city")]
        public string IdCity { get; set; } = "";

        [JsonProperty("id-referrer-account")]
        public string IdReferrerAccount { get; set; } = "";

        [JsonProperty("number")]
        public string Number { get; set; } = "";

        public string NumberFrendly => Number;

        public Office Office => ListOffice.Get().Find(OfficeId);

        [JsonProperty("office-id")]
        public string OfficeId { get; set; } = "";

        [JsonProperty("referrer-phone-number")]
        public string ReferrerPhoneNumber { get; set; } = "";

        public OfficePhone() { }
        public OfficePhone(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (OfficePhone)_obj;
            base.CopyOf(st);
            IdCity = st.IdCity;
            IdReferrerAccount = st.IdReferrerAccount;
            Number = st.Number;
            OfficeId = st.OfficeId;
            ReferrerPhoneNumber = st.ReferrerPhoneNumber;
        }

        public override BaseObject CopyOf()
        {
            var st = new OfficePhone();
            st.CopyOf(this);
            return st;
        }
    }
}
