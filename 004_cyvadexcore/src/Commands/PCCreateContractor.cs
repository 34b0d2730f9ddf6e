using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// Creates the contractor on the server; the answer carries it with its new id.
    /// </summary>
    [JsonObject(Id = "pc-create-contractor", MemberSerialization = MemberSerialization.OptIn)]
    public class PCCreateContractor : BaseCommand
    {
        [JsonProperty("contractor")]
        public Contractor Contractor { get; set; }

        public PCCreateContractor() { ResultType = EnumCommandResultType.String; }
        public PCCreateContractor(string json) : base(json) { ResultType = EnumCommandResultType.String; }
    }
}
