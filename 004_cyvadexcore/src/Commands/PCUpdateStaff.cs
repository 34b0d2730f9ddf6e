using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-update-staff", MemberSerialization = MemberSerialization.OptIn)]
    public class PCUpdateStaff : BaseCommand
    {
        [JsonProperty("begin-car-id")]
        public string[] BeginCarId { get; set; }

        [JsonProperty("change-user-password")]
        public ChangeUserPasswordSub ChangeUserPasswordSub { get; set; }

        [JsonProperty("check-accept-date")]
        public bool? CheckAcceptDate { get; set; }

        [JsonProperty("default-car-id")]
        public string DefaultCarId { get; set; }

        [JsonProperty("delete-staff-photo")]
        public bool? DeleteStaffPhoto { get; set; }

        [JsonProperty("delete-user")]
        public DeleteUserSub DeleteUserSub { get; set; }

        [JsonProperty("end-car-id")]
        public string[] EndCarId { get; set; }

        [JsonProperty("locked")]
        public bool? Locked { get; set; }

        [JsonProperty("pass-param-usage")]
        public int? PassParamUsage { get; set; }

        [JsonProperty("passwd-hash")]
        public string PasswordHash { get; set; }

        [JsonProperty("passwd-salt")]
        public string PasswordSalt { get; set; }

        [JsonProperty("phone-number")]
        public string PhoneNumber { get; set; }

        [JsonProperty("photo")]
        public byte[] Photo { get; set; }

        [JsonProperty("revoke-roles-id")]
        public string[] RevokeRolesId { get; set; }

        [JsonProperty("roles-id")]
        public string[] RolesId { get; set; }

        [JsonProperty("shift-force")]
        public bool? ShiftForce { get; set; }

        [JsonProperty("staff")]
        public Staff Staff { get; set; }

        [JsonProperty("staff-id")]
        public string StaffId { get; set; }

        [JsonProperty("user-id")]
        public string UserId { get; set; }

        [JsonProperty("user-name")]
        public string UserName { get; set; }

        public PCUpdateStaff() { }
        public PCUpdateStaff(string json) : base(json) { }
    }
}
