using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    [JsonObject(Id = "pc-delete-bad-story", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_PCDeleteBadStory : BaseCommand
    {
        [JsonProperty("bad-story-id")]
        public string BadStoryId { get; set; }

        public _JSON_PCDeleteBadStory() { }
        public _JSON_PCDeleteBadStory(string json) : base(json) { }
    }
}
