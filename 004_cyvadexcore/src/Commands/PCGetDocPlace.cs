using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-doc-place", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetDocPlace : BaseCommand
    {
        public PCGetDocPlace() { }
        public PCGetDocPlace(string json) : base(json) { }
    }
}
