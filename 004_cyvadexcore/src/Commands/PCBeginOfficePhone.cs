using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-begin-office-phone", MemberSerialization = MemberSerialization.OptIn)]
    public class PCBeginOfficePhone : BaseCommand
    {
        [JsonProperty("office-phone")]
        public OfficePhone OfficePhone { get; set; }

        public PCBeginOfficePhone() { }
        public PCBeginOfficePhone(string json) : base(json) { }
    }
}
