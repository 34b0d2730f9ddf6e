using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// Asks the quick-address tariffs (of one organization when given).
    /// </summary>
    [JsonObject(Id = "pc-get-tariff-quick-address", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetTariffQuickAddress : BaseCommand
    {
        [JsonProperty("organization-id")]
        public string OrganizationId { get; set; }

        public PCGetTariffQuickAddress() { }
        public PCGetTariffQuickAddress(string json) : base(json) { }
    }
}
