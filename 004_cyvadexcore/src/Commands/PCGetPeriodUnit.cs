using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// Asks the units period payments are counted in.
    /// </summary>
    [JsonObject(Id = "pc-get-period-unit", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetPeriodUnit : BaseCommand
    {
        public PCGetPeriodUnit() { }
        public PCGetPeriodUnit(string json) : base(json) { }
    }
}
