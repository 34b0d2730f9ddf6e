using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-complete-client-tariff", MemberSerialization = MemberSerialization.OptIn)]
    public class PCCompleteClientTariff : BaseCommand
    {
        [JsonProperty("tariff-id")]
        public string TariffId { get; set; }

        public PCCompleteClientTariff() { }
        public PCCompleteClientTariff(string json) : base(json) { }
    }
}
