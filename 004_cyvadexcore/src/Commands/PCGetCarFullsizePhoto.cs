using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-car-fullsize-photo", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetCarFullsizePhoto : BaseCommand
    {
        [JsonProperty("car-photo-id")]
        public string CarPhotoId { get; set; }

        public PCGetCarFullsizePhoto() { }
        public PCGetCarFullsizePhoto(string json) : base(json) { }
    }
}
