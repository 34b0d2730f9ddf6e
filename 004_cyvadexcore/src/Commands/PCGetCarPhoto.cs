using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// Asks the photos of a car; they come back as car-photo objects.
    /// </summary>
    [JsonObject(Id = "pc-get-car-photo", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetCarPhoto : BaseCommand
    {
        [JsonProperty("car-id")]
        public string CarId { get; set; }

        public PCGetCarPhoto() { }
        public PCGetCarPhoto(string json) : base(json) { }
    }
}
