using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// Deletes the contractor phone; the server answers with obj-del.
    /// </summary>
    [JsonObject(Id = "pc-delete-contractor-phone", MemberSerialization = MemberSerialization.OptIn)]
    public class PCDeleteContractorPhone : BaseCommand
    {
        [JsonProperty("contractor-phone-id")]
        public string ContractorPhoneId { get; set; }

        public PCDeleteContractorPhone() { }
        public PCDeleteContractorPhone(string json) : base(json) { }
    }
}
