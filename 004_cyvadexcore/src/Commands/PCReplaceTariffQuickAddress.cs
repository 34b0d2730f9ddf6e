using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-replace-tariff-quick-address", MemberSerialization = MemberSerialization.OptIn)]
    public class PCReplaceTariffQuickAddress : BaseCommand
    {
        [JsonProperty("tariff-quick-address")]
        public TariffQuickAddress TariffQuickAddress { get; set; }

        public PCReplaceTariffQuickAddress() { }
        public PCReplaceTariffQuickAddress(string json) : base(json) { }
    }
}
