using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-contractor-tariff", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetContractorTariff : BaseCommand
    {
        [JsonProperty("contractor-id")]
        public string ContractorId { get; set; }

        public PCGetContractorTariff() { }
        public PCGetContractorTariff(string json) : base(json) { }
    }
}
