using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-stop-distribution", MemberSerialization = MemberSerialization.OptIn)]
    public class PCStopDistribution : BaseCommand
    {
        [JsonProperty("distribution-id")]
        public string DistributionId { get; set; }

        public PCStopDistribution() { ResultType = EnumCommandResultType.Int; }
        public PCStopDistribution(string json) : base(json) { ResultType = EnumCommandResultType.Int; }
    }
}
