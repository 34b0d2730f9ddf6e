using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-publish-client-tariff", MemberSerialization = MemberSerialization.OptIn)]
    public class PCPublishClientTariff : BaseCommand
    {
        [JsonProperty("tariff-id")]
        public string TariffId { get; set; }

        public PCPublishClientTariff() { }
        public PCPublishClientTariff(string json) : base(json) { }
    }
}
