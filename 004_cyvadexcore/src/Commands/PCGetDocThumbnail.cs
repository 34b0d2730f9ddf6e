using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-get-doc-thumbnail", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetDocThumbnail : BaseCommand
    {
        [JsonProperty("owner-id")]
        public string OwnerId { get; set; }

        public PCGetDocThumbnail() { }
        public PCGetDocThumbnail(string json) : base(json) { }
    }
}
