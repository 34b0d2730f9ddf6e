using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "city-phone-address", MemberSerialization = MemberSerialization.OptIn)]
    public class CityPhoneAddress : EST_BASE
    {
        [JsonProperty("city-phone-address-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public CityPhoneAddress() { }
        public CityPhoneAddress(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (CityPhoneAddress)_obj;
            base.CopyOf(st);
        }

        public override BaseObject CopyOf()
        {
            var st = new CityPhoneAddress();
            st.CopyOf(this);
            return st;
        }
    }
}
