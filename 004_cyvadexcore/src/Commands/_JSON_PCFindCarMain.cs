using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-find-car-main", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCFindCarMain : BaseCommand
    {
        [JsonProperty("car-brand-id")]
        public string CarBrandId { get; set; }

        [JsonProperty("regnum")]
        public string Regnum { get; set; }

        [JsonProperty("car-model-id")]
        public string CarModelId { get; set; }

        [JsonProperty("engine-number")]
        public string EngineNumber { get; set; }

        [JsonProperty("chassis-number")]
        public string ChassisNumber { get; set; }

        [JsonProperty("body-number")]
        public string BodyNumber { get; set; }

        [JsonProperty("year")]
        public int? Year { get; set; }

        [JsonProperty("vin")]
        public string VIN { get; set; }

        [JsonProperty("max-count")]
        public int? MaxCount { get; set; }

        public _JSON_PCFindCarMain() { }
        public _JSON_PCFindCarMain(string json) : base(json) { }
    }
}
