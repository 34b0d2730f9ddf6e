using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-delete-doc-photo", MemberSerialization = MemberSerialization.OptIn)]
    public class PCDeleteDocPhoto : BaseCommand
    {
        [JsonProperty("doc-photo-id")]
        public string DocPhotoId { get; set; }

        public PCDeleteDocPhoto() { }
        public PCDeleteDocPhoto(string json) : base(json) { }
    }
}
