using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// Stores the changed car on the server, which pushes it back.
    /// </summary>
    [JsonObject(Id = "pc-update-car", MemberSerialization = MemberSerialization.OptIn)]
    public class PCUpdateCar : BaseCommand
    {
        [JsonProperty("car")]
        public Car Car { get; set; }

        public PCUpdateCar() { }
        public PCUpdateCar(string json) : base(json) { }
    }
}
