using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// Creates the car on the server; the answer carries it with its new id.
    /// </summary>
    [JsonObject(Id = "pc-create-car", MemberSerialization = MemberSerialization.OptIn)]
    public class PCCreateCar : BaseCommand
    {
        [JsonProperty("car")]
        public Car Car { get; set; }

        public PCCreateCar() { ResultType = EnumCommandResultType.String; }
        public PCCreateCar(string json) : base(json) { ResultType = EnumCommandResultType.String; }
    }
}
