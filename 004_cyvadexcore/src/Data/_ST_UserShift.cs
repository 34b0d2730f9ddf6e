using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "user-shift", MemberSerialization = MemberSerialization.OptIn)]
    public class _ST_UserShift : EST_BASE
    {
        [JsonProperty("user-shift-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        public Office Office => ListOffice.Get().Find(OfficeId);

        public UserRole Role => ListRole.Find(RoleId);

        [JsonProperty("office-id")]
        public string OfficeId { get; set; } = "";

        [JsonProperty("role-id")]
        public string RoleId { get; set; } = "";

        [JsonProperty("user-id")]
        public string UserId { get; set; } = "";

        [JsonProperty("user-shift-status")]
        public _ET_UserShiftStatus UserShiftStatus { get; set; }

        [JsonProperty("ip-address")]
        public string IPAddress { get; set; } = "";

        [JsonProperty("office-short-name")]
        public string OfficeShortName { get; set; } = "";

        [JsonProperty("office-name")]
        public string OfficeName { get; set; } = "";

        [JsonProperty("role-name")]
        public string RoleName { get; set; } = "";

        [JsonProperty("user-name")]
        public string UserName { get; set; } = "";

        [JsonProperty("phone-number")]
        public string PhoneNumber { get; set; } = "";

        [JsonProperty("software-version")]
        public string SoftwareVersion { get; set; } = "";

        [JsonProperty("user-shift-status-string")]
        public string UserShiftStatusString { get; set; } = "";

        [JsonProperty("user-shift-status-string-with-time")]
        public string UserShiftStatusStringWithTime { get; set; } = "";

        [JsonProperty("order-class")]
        public int OrderClass { get; set; }

        public _ST_UserShift() { }
        public _ST_UserShift(string json) : base(json) { }

        public _ST_UserShift Clone()
        {
            return (_ST_UserShift)CopyOf();
        }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (_ST_UserShift)_obj;
            base.CopyOf(st);
            OfficeId = st.OfficeId;
            RoleId = st.RoleId;
            UserId = st.UserId;
            UserShiftStatus = st.UserShiftStatus;
            IPAddress = st.IPAddress;
            OfficeShortName = st.OfficeShortName;
            OfficeName = st.OfficeName;
            RoleName = st.RoleName;
            UserName = st.UserName;
            PhoneNumber = st.PhoneNumber;
            SoftwareVersion = st.SoftwareVersion;
            UserShiftStatusString = st.UserShiftStatusString;
            UserShiftStatusStringWithTime = st.UserShiftStatusStringWithTime;
            OrderClass = st.OrderClass;
        }

        public override BaseObject CopyOf()
        {
            var st = new _ST_UserShift();
            st.CopyOf(this);
            return st;
        }
    }
}
