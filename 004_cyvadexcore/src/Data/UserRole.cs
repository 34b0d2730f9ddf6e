using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObject(Id = "user-role", MemberSerialization = MemberSerialization.OptIn)]
    public class UserRole : EST_BASE
    {
        [JsonProperty("user-role-id")]
        public new string Id { get { return base.Id; } set { base.Id = value; } }

        [JsonProperty("name")]
        public string Name { get; set; } = "";

        [JsonProperty("is-hidden")]
        public bool IsHidden { get; set; }

        [JsonProperty("city-id")]
        public string CityId { get; set; } = "";

        [JsonProperty("client-phone-prefix")]
        public string ClientPhonePrefix { get; set; } = "";

        [JsonProperty("driver-phone-prefix")]
        public string DriverPhonePrefix { get; set; } = "";

        [JsonProperty("is-dispatcher")]
        public bool prpIsDispatcher { get; set; }

        [JsonProperty("is-assistant-dispatcher")]
        public bool prpIsAssistantDispatcher { get; set; }

        [JsonProperty("is-administrator")]
        public bool prpIsAdministrator { get; set; }

        public UserRole() { }
        public UserRole(string json) : base(json) { }

        public override string ToString()
        {
            return Name;
        }

        public override void CopyOf(BaseObject _obj)
        {
            var st = (UserRole)_obj;
            base.CopyOf(st);
            Name = st.Name;
            IsHidden = st.IsHidden;
            CityId = st.CityId;
            ClientPhonePrefix = st.ClientPhonePrefix;
            DriverPhonePrefix = st.DriverPhonePrefix;
            prpIsDispatcher = st.prpIsDispatcher;
            prpIsAssistantDispatcher = st.prpIsAssistantDispatcher;
            prpIsAdministrator = st.prpIsAdministrator;
        }

        public override BaseObject CopyOf()
        {
            var st = new UserRole();
            st.CopyOf(this);
            return st;
        }
    }
}
