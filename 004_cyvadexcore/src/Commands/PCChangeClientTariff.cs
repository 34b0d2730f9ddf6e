using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-change-client-tariff", MemberSerialization = MemberSerialization.OptIn)]
    public class PCChangeClientTariff : BaseCommand
    {
        [JsonProperty("tariff")]
        public ClientTariff2 Tariff { get; set; }

        public PCChangeClientTariff() { }
        public PCChangeClientTariff(string json) : base(json) { }
    }
}
