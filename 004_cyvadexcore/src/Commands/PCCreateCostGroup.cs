using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-create-cost-group", MemberSerialization = MemberSerialization.OptIn)]
    public class PCCreateCostGroup : BaseCommand
    {
        [JsonProperty("cost-group")]
        public CostGroup CostGroup { get; set; }

        public PCCreateCostGroup() { }
        public PCCreateCostGroup(string json) : base(json) { }
    }
}
