using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-delete-cost-group", MemberSerialization = MemberSerialization.OptIn)]
    public class PCDeleteCostGroup : BaseCommand
    {
        [JsonProperty("cost-group-id")]
        public string CostGroupId { get; set; }

        public PCDeleteCostGroup() { }
        public PCDeleteCostGroup(string json) : base(json) { }
    }
}
