using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-car-type", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetCarType : BaseCommand
    {
        public PCGetCarType() { }
        public PCGetCarType(string json) : base(json) { }
    }
}
