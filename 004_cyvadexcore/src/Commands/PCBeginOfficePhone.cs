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

        /// <summary>
        /// The new phone's id comes back as a string result (ListOfficePhone.Create reads it).
        /// </summary>
        public PCBeginOfficePhone() { ResultType = EnumCommandResultType.String; }
        public PCBeginOfficePhone(string json) : base(json) { ResultType = EnumCommandResultType.String; }
    }
}
