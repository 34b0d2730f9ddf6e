using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-tariff-pay-sum", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetTariffPaySum : BaseCommand
    {
        [JsonProperty("down-time")]
        public decimal? DownTime { get; set; }

        [JsonProperty("down-time-way")]
        public decimal? DownTimeWay { get; set; }

        [JsonProperty("path-km")]
        public decimal? PathKM { get; set; }

        [JsonProperty("path-minute")]
        public decimal? PathMinute { get; set; }

        [JsonProperty("tariff-id")]
        public string TariffId { get; set; }

        public PCGetTariffPaySum() { ResultType = EnumCommandResultType.Decimal; }
        public PCGetTariffPaySum(string json) : base(json) { ResultType = EnumCommandResultType.Decimal; }
    }
}
