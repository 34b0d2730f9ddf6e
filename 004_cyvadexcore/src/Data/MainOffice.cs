using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "main-office", MemberSerialization = MemberSerialization.OptIn)]
    public class MainOffice : EST_BASE
    {
        [JsonProperty("main-office-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("city-id")]
        public string CityId { get; set; } = "";

        [JsonProperty("mandatory-distance")]
        public bool MandatoryDistance { get; set; }

        [JsonProperty("mandatory-sum")]
        public bool MandatorySum { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; } = "";

        [JsonProperty("organization-id")]
        public string OrganizationId { get; set; } = "";

        [JsonProperty("organization-receiver-id")]
        public string OrganizationReceiverId { get; set; } = "";

        [JsonProperty("phone-prefix")]
        public string PhonePrefix { get; set; } = "";

        [JsonProperty("short-name")]
        public string ShortName { get; set; } = "";

        public MainOffice() { }
        public MainOffice(string json) : base(json) { }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (MainOffice)_obj;
            base.CopyOf(st);
            CityId = st.CityId;
            MandatoryDistance = st.MandatoryDistance;
            MandatorySum = st.MandatorySum;
            Name = st.Name;
            OrganizationId = st.OrganizationId;
            OrganizationReceiverId = st.OrganizationReceiverId;
            PhonePrefix = st.PhonePrefix;
            ShortName = st.ShortName;
        }

        public override BaseObject CopyOf()
        {
            var st = new MainOffice();
            st.CopyOf(this);
            return st;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
