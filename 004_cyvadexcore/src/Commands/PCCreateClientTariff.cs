using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-create-client-tariff", MemberSerialization = MemberSerialization.OptIn)]
    public class PCCreateClientTariff : BaseCommand
    {
        [JsonProperty("tariff")]
        public ClientTariff2 Tariff { get; set; }

        public PCCreateClientTariff() { }
        public PCCreateClientTariff(string json) : base(json) { }
    }
}
