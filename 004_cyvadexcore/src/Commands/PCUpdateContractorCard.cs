using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-update-contractor-card", MemberSerialization = MemberSerialization.OptIn)]
    public class PCUpdateContractorCard : BaseCommand
    {
        [JsonProperty("contractor-card")]
        public ContractorCard ContractorCard { get; set; }

        public PCUpdateContractorCard() { }
        public PCUpdateContractorCard(string json) : base(json) { }
    }
}
