using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-end-all-driver-shift", MemberSerialization = MemberSerialization.OptIn)]
    public class PCEndAllDriverShift : BaseCommand
    {
        public PCEndAllDriverShift() { }
        public PCEndAllDriverShift(string json) : base(json) { }
    }
}
