using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-staff-fired", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetStaffFired : BaseCommand
    {
        public PCGetStaffFired() { }
        public PCGetStaffFired(string json) : base(json) { }
    }
}
