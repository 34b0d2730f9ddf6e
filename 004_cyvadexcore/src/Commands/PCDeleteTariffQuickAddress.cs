using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-delete-tariff-quick-address", MemberSerialization = MemberSerialization.OptIn)]
    public class PCDeleteTariffQuickAddress : BaseCommand
    {
        [JsonProperty("tariff-quick-address")]
        public TariffQuickAddress TariffQuickAddress { get; set; }

        public PCDeleteTariffQuickAddress() { }
        public PCDeleteTariffQuickAddress(string json) : base(json) { }
    }
}
