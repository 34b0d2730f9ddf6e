using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// Asks the staff statuses (the server answers staff-status objects).
    /// </summary>
    [JsonObject(Id = "pc-get-staff-status", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetStaffStatus : BaseCommand
    {
        public PCGetStaffStatus() { }
        public PCGetStaffStatus(string json) : base(json) { }
    }
}
