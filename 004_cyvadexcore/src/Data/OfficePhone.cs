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
        public override EnumDBObjectType Type => EnumDBObjectType.OfficePhone;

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

        [JsonProperty("number-frendly-referer")]
        public string NumberFrendlyReferer { get; set; } = "";

        [JsonProperty("ref-code")]
        public string RefCode { get; set; } = "";

        [JsonProperty("ref-link")]
        public string RefLink { get; set; } = "";

        [JsonProperty("order-class")]
        public int OrderClass { get; set; }

        [JsonProperty("car-id")]
        public string CarId { get; set; } = "";

        [JsonProperty("driver-id")]
        public string DriverId { get; set; } = "";

        public OfficePhone() { }
        public OfficePhone(string json) : base(json) { }

        public OfficePhone Clone()
        {
            return (OfficePhone)CopyOf();
        }

        public OfficePhone(string _sId, string _sOfficeId)
        {
            Id = _sId;
            OfficeId = _sOfficeId;
        }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (OfficePhone)_obj;
            base.CopyOf(st);
            IdCity = st.IdCity;
            IdReferrerAccount = st.IdReferrerAccount;
            Number = st.Number;
            OfficeId = st.OfficeId;
            ReferrerPhoneNumber = st.ReferrerPhoneNumber;
            NumberFrendlyReferer = st.NumberFrendlyReferer;
            RefCode = st.RefCode;
            RefLink = st.RefLink;
            OrderClass = st.OrderClass;
            CarId = st.CarId;
            DriverId = st.DriverId;
        }

        public override BaseObject CopyOf()
        {
            var st = new OfficePhone();
            st.CopyOf(this);
            return st;
        }
    }
}
