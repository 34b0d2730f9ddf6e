using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-update-office-phone", MemberSerialization = MemberSerialization.OptIn)]
    public class PCUpdateOfficePhone : BaseCommand
    {
        [JsonProperty("office-phone")]
        public OfficePhone OfficePhone { get; set; }

        public PCUpdateOfficePhone() { }
        public PCUpdateOfficePhone(string json) : base(json) { }
    }
}
