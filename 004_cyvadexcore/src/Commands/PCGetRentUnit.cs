using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-rent-unit", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetRentUnit : BaseCommand
    {
        public PCGetRentUnit() { }
        public PCGetRentUnit(string json) : base(json) { }
    }
}
