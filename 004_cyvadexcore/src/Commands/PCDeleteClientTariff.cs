using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-delete-client-tariff", MemberSerialization = MemberSerialization.OptIn)]
    public class PCDeleteClientTariff : BaseCommand
    {
        [JsonProperty("tariff-id")]
        public string TariffId { get; set; }

        public PCDeleteClientTariff() { }
        public PCDeleteClientTariff(string json) : base(json) { }
    }
}
