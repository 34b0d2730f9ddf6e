using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// Deletes the quick address; the server answers with obj-del.
    /// </summary>
    [JsonObject(Id = "pc-delete-quick-address", MemberSerialization = MemberSerialization.OptIn)]
    public class PCDeleteQuickAddress : BaseCommand
    {
        [JsonProperty("quick-address-id")]
        public string QuickAddressId { get; set; }

        public PCDeleteQuickAddress() { }
        public PCDeleteQuickAddress(string json) : base(json) { }
    }
}
