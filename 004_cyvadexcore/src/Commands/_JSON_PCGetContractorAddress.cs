using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-contractor-address", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCGetContractorAddress : BaseCommand
    {
        [JsonProperty("contractor-id")]
        public string ContractorId { get; set; }

        public _JSON_PCGetContractorAddress() { }
        public _JSON_PCGetContractorAddress(string json) : base(json) { }
    }
}
