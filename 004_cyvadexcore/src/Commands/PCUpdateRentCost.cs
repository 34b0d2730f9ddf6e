using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-update-rent-cost", MemberSerialization = MemberSerialization.OptIn)]
    public class PCUpdateRentCost : BaseCommand
    {
        [JsonProperty("rent-cost-id")]
        public string RentCostId { get; set; }

        [JsonProperty("cost-value")]
        public decimal? CostValue { get; set; }

        public DateTime? StartDate { get; set; }

        [JsonProperty("start-date")]
        public string StartDateString
        {
            get { return datetime_to_string(StartDate); }
            set { StartDate = string_to_datetime_nullable(value); }
        }

        [JsonProperty("unit-id")]
        public string UnitId { get; set; }

        [JsonProperty("unit-count")]
        public int? UnitCount { get; set; }

        public PCUpdateRentCost() { }
        public PCUpdateRentCost(string json) : base(json) { }
    }
}
