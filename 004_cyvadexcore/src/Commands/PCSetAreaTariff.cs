using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-set-area-tariff", MemberSerialization = MemberSerialization.OptIn)]
    public class PCSetAreaTariff : BaseCommand
    {
        [JsonProperty("area-tariffs")]
        public AreaTariff[] AreaTariffs { get; set; }

        [JsonProperty("unset-area-tariff-ids")]
        public string[] UnsetAreaTariffIds { get; set; }

        public PCSetAreaTariff() { }
        public PCSetAreaTariff(string json) : base(json) { }
    }
}
