using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// Stores the changed contractor phone on the server, which pushes it back.
    /// </summary>
    [JsonObject(Id = "pc-update-contractor-phone", MemberSerialization = MemberSerialization.OptIn)]
    public class PCUpdateContractorPhone : BaseCommand
    {
        [JsonProperty("contractor-phone")]
        public ContractorPhone ContractorPhone { get; set; }

        public PCUpdateContractorPhone() { }
        public PCUpdateContractorPhone(string json) : base(json) { }
    }
}
