using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// Creates a staff member, with a login when UserName is given; the answer carries the new staff.
    /// </summary>
    [JsonObject(Id = "pc-create-staff", MemberSerialization = MemberSerialization.OptIn)]
    public class PCCreateStaff : BaseCommand
    {
        [JsonProperty("staff")]
        public Staff Staff { get; set; }

        [JsonProperty("callsign-force")]
        public bool? CallsignForce { get; set; }

        [JsonProperty("user-name")]
        public string UserName { get; set; }

        [JsonProperty("passwd-hash")]
        public string PasswordHash { get; set; }

        [JsonProperty("passwd-salt")]
        public string PasswordSalt { get; set; }

        [JsonProperty("phone-number")]
        public string PhoneNumber { get; set; }

        [JsonProperty("roles-id")]
        public string[] RolesId { get; set; }

        [JsonProperty("photo")]
        public byte[] Photo { get; set; }

        [JsonProperty("file-name")]
        public string FileName { get; set; }

        public PCCreateStaff() { }
        public PCCreateStaff(string json) : base(json) { }
    }
}
