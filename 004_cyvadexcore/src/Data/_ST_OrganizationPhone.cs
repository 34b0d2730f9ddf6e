using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "organization-phone", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_OrganizationPhone : EST_BASE
    {
        public override EnumDBObjectType Type => EnumDBObjectType.OrganizationPhone;

        [JsonProperty("organization-phone-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("is-public")]
        public bool? IsPublic { get; set; }

        [JsonProperty("organization-id")]
        public string OrganizationId { get; set; } = "";

        [JsonProperty("number-frendly")]
        public string NumberFrendly { get; set; } = "";

        public Organization Organization => ListOrganization.Get().Find(OrganizationId);

        [JsonProperty("number")]
        public string Number { get; set; } = "";

        [JsonProperty("notification-flag")]
        public int? NotificationFlag { get; set; }

        public _ST_OrganizationPhone() { }
        public _ST_OrganizationPhone(string json) : base(json) { }

        public _ST_OrganizationPhone Clone()
        {
            return (_ST_OrganizationPhone)CopyOf();
        }

        public bool IsPublic_()
        {
            return IsPublic.HasValue && IsPublic.Value;
        }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (_ST_OrganizationPhone)_obj;
            base.CopyOf(st);
            IsPublic = st.IsPublic;
            OrganizationId = st.OrganizationId;
            NumberFrendly = st.NumberFrendly;
            Number = st.Number;
            NotificationFlag = st.NotificationFlag;
        }

        public override BaseObject CopyOf()
        {
            var st = new _ST_OrganizationPhone();
            st.CopyOf(this);
            return st;
        }
    }
}
