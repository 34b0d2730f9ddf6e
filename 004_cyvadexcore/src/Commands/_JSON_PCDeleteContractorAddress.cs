using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-delete-contractor-address", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCDeleteContractorAddress : BaseCommand
    {
        [JsonProperty("contractor-address-id")]
        public string ContractorAddressId { get; set; }

        public _JSON_PCDeleteContractorAddress() { }
        public _JSON_PCDeleteContractorAddress(string json) : base(json) { }
    }
}
