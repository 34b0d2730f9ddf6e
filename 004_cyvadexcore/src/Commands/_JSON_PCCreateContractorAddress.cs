using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-create-contractor-address", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCCreateContractorAddress : BaseCommand
    {
        [JsonProperty("contractor-address")]
        public _ST_ContractorAddress ContractorAddress { get; set; }

        public _JSON_PCCreateContractorAddress() { ResultType = EnumCommandResultType.String; }
        public _JSON_PCCreateContractorAddress(string json) : base(json) { ResultType = EnumCommandResultType.String; }
    }
}
