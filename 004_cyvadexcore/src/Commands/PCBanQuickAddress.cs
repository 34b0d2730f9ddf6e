using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// Bans the quick address for the organization (PCUnbanQuickAddress lifts it).
    /// </summary>
    [JsonObject(Id = "pc-ban-quick-address", MemberSerialization = MemberSerialization.OptIn)]
    public class PCBanQuickAddress : BaseCommand
    {
        [JsonProperty("quick-address-id")]
        public string QuickAddressId { get; set; }

        [JsonProperty("organization-id")]
        public string OrganizationId { get; set; }

        public PCBanQuickAddress() { }
        public PCBanQuickAddress(string json) : base(json) { }
    }
}
