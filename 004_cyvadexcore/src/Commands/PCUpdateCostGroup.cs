using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-update-cost-group", MemberSerialization = MemberSerialization.OptIn)]
    public class PCUpdateCostGroup : BaseCommand
    {
        [JsonProperty("cost-group")]
        public CostGroup CostGroup { get; set; }

        public PCUpdateCostGroup() { }
        public PCUpdateCostGroup(string json) : base(json) { }
    }
}
