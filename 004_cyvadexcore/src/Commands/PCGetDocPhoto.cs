using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-doc-photo", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetDocPhoto : BaseCommand
    {
        [JsonProperty("doc-photo-id")]
        public string DocPhotoId { get; set; }

        public PCGetDocPhoto() { }
        public PCGetDocPhoto(string json) : base(json) { }
    }
}
