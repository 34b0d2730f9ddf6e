using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-contractor-card", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetContractorCard : BaseCommand
    {
        [JsonProperty("card-id")]
        public string CardId { get; set; }

        public PCGetContractorCard() { }
        public PCGetContractorCard(string json) : base(json) { }
    }
}
