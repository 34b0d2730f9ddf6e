using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-cost-group", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetCostGroup : BaseCommand
    {
        public PCGetCostGroup() { }
        public PCGetCostGroup(string json) : base(json) { }
    }
}
