using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-delete-contractor-card", MemberSerialization = MemberSerialization.OptIn)]
    public class PCDeleteContractorCard : BaseCommand
    {
        [JsonProperty("contractor-id")]
        public string ContractorId { get; set; }

        public PCDeleteContractorCard() { }
        public PCDeleteContractorCard(string json) : base(json) { }
    }
}
