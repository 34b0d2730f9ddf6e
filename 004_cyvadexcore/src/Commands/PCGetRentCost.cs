using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-rent-cost", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetRentCost : BaseCommand
    {
        [JsonProperty("cost-group-id")]
        public string CostGroupId { get; set; }

        [JsonProperty("car-id")]
        public string CarId { get; set; }

        public DateTime? Date { get; set; }

        [JsonProperty("date")]
        public string DateString
        {
            get { return datetime_to_string(Date); }
            set { Date = string_to_datetime_nullable(value); }
        }

        [JsonProperty("rent-cost-id")]
        public string RentCostId { get; set; }

        public PCGetRentCost() { }
        public PCGetRentCost(string json) : base(json) { }
    }
}
