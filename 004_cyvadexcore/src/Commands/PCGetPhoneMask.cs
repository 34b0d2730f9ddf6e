using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// Asks the phone number patterns (all when PhoneMaskId is null).
    /// </summary>
    [JsonObject(Id = "pc-get-phone-mask", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetPhoneMask : BaseCommand
    {
        [JsonProperty("phone-mask-id")]
        public string PhoneMaskId { get; set; }

        public PCGetPhoneMask() { }
        public PCGetPhoneMask(string json) : base(json) { }
    }
}
