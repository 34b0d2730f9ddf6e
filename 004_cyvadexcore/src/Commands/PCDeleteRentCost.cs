using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-delete-rent-cost", MemberSerialization = MemberSerialization.OptIn)]
    public class PCDeleteRentCost : BaseCommand
    {
        [JsonProperty("rent-cost-id")]
        public string RentCostId { get; set; }

        public PCDeleteRentCost() { }
        public PCDeleteRentCost(string json) : base(json) { }
    }
}
